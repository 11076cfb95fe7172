using DevExpress.XtraEditors.Controls;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A BrariVan implementation of the base XtraEditors localizer. This overrides the base ToString methods
    /// of the localizer and returns the string provided by our Localization class.
    /// </summary>
    public class BrariVanXtraEditorsLocalizer : Localizer
    {
        // Member that stores our localizer, retreives on-demand
        private ILocalizer _localizer;

        /// <summary>
        /// Returns the localized string for XtraEditors controls.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case (StringId.CheckChecked):
                    return Localizer.GetLabelLocalized(4741, "Checked");
                case (StringId.CheckIndeterminate):
                    return Localizer.GetLabelLocalized(4743, "Indeterminate");
                case (StringId.CheckUnchecked):
                    return Localizer.GetLabelLocalized(4742, "Unchecked");

                default:
                    return base.GetLocalizedString(id);
            }
        }


        // We retrieve this when we need it.
        private ILocalizer Localizer
        {
            get
            {
                // If they haven't given us a localizer, use the default localizer.
                if (_localizer == null)
                {
                    _localizer = Localization.GetDefaultLocalizer();
                }
                return _localizer;
            }
        }
    }
}
