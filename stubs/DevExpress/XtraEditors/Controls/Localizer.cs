// Stand-in for DevExpress (XtraEditors.Controls): the editors' string table and its replaceable localizer.
namespace DevExpress.XtraEditors.Controls
{
    public enum StringId
    {
        CheckChecked,
        CheckUnchecked,
        CheckIndeterminate
    }

    /// <summary>Hands out the editors' strings; Active is the one in use (a derived class may be installed).</summary>
    public class Localizer
    {
        private static Localizer _active;

        public static Localizer Active
        {
            get { return _active ?? (_active = new Localizer()); }
            set { _active = value; }
        }

        public virtual string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.CheckChecked:
                    return "Checked";
                case StringId.CheckUnchecked:
                    return "Unchecked";
                case StringId.CheckIndeterminate:
                    return "Indeterminate";
                default:
                    return id.ToString();
            }
        }
    }
}
