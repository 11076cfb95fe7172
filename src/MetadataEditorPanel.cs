using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Base of the panels of the metadata editor, one per validation data type. The panel edits the
    /// metadata of its MetadataEditorDialog: metadataBindingSource carries it to the panel's controls.
    /// </summary>
    public class MetadataEditorPanel : BrariVanPanel
    {
        private readonly MetadataEditorDialog _editorDialog;

        /// <summary>The metadata being edited, for the panels' bindings.</summary>
        protected BindingSource metadataBindingSource = new BindingSource();

        public MetadataEditorPanel()
        {
        }

        public MetadataEditorPanel(MetadataEditorDialog parentForm)
            : base(parentForm)
        {
            _editorDialog = parentForm;
        }

        /// <summary>The metadata the parent dialog edits.</summary>
        public BrariVan.Core.BOM.Metadata.Metadata Metadata
        {
            get { return _editorDialog != null ? _editorDialog.Metadata : null; }
        }

        protected override void BindPanelToData()
        {
            base.BindPanelToData();
            metadataBindingSource.DataSource = Metadata;
        }

        /// <summary>Shows the metadata's current values again (after they were changed in code).</summary>
        protected internal virtual void RefreshPanel()
        {
            metadataBindingSource.ResetBindings(false);
        }

        /// <summary>Removes the error, warning and information marks of the validators on the panel's controls.</summary>
        public void ClearValidationErrors()
        {
            BrariVanForm form = ParentBrariVanForm;
            if (form == null)
            {
                return;
            }
            foreach (BaseValidator validator in ValidatorManager.GetValidators(form, this, ValidationDepth.All))
            {
                form.ErrorProvider.SetError(validator.ErrorProviderControl, null);
                form.WarningProvider.SetError(validator.ErrorProviderControl, null);
                form.InfoProvider.SetError(validator.ErrorProviderControl, null);
            }
        }
    }
}
