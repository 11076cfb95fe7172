using System;

using BrariVan.Core.BOM.Metadata;


namespace BrariVan.Application.Framework.WinForms {

    /// <summary>
    /// A metadata editor panel for metadata with a Date data type.
    /// </summary>
    public partial class MetadataDatePanel : MetadataEditorPanel {

        /// <summary>
        /// The required validation's binding source.
        /// </summary>
        private System.Windows.Forms.BindingSource requiredValidationBindingSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataDatePanel"/> class.
        /// </summary>
        /// <param name="parentForm">The parent form of the panel.</param>
        public MetadataDatePanel(MetadataEditorDialog parentForm) : base(parentForm) { this.InitializeComponent(); }

        protected override void BindPanelToData() {

            // Let the base panel do its work
            base.BindPanelToData();

            // Find the validations this metadata has and update any controls that have bindings to these validations
            foreach (Validation validation in this.Metadata.Validations) {

                // Required validation
                if (validation is RequiredValidation) {
                    this.requiredValidationBindingSource.DataSource = (RequiredValidation)validation;

                    // If this metadata is required in the server, disable the checkbox
                    this.requiredCheckBox.Enabled = !((RequiredValidation)validation).IsServerRequired.Value;
                }
            }

            // Update the panels to show their current values
            this.RefreshPanel();

        }

        /// <summary>
        /// Event handler for the MetadataDatePanel.useCurrentDateCheckBox.CheckedChanged event.
        /// </summary>
        /// <param name="sender">The component that's generating the event.</param>
        /// <param name="e">Additional event information.</param>
        private void useCurrentDateCheckBox_CheckedChanged(object sender, EventArgs e) {

            // If the use current date checkbox is checked, default the date to 0, otherwise null it
            this.Metadata.DefaultValue = (this.useCurrentDateCheckBox.Checked ? "0" : null);

        }


        /// <summary>
        /// Refreshes the appearance and data of the panel.
        /// </summary>
        protected internal override void RefreshPanel() {

            // Let the base panel refresh first
            base.RefreshPanel();

            // Refresh the checkboxes
            this.useCurrentDateCheckBox.Checked = (this.Metadata.DefaultValue == "0");

        }

    }

}
