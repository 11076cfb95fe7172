/*
 * Edits a text field's required flag, default value and maximum length, and keeps the length
 * within the field's storage capacity. BindPanelToData links the field's RequiredValidation to the
 * check box. PostBindPanelToData trims the default to the maximum length and registers a validator
 * on the length box that rejects values over Metadata.MaxFieldCapacity. Leaving the length box
 * reapplies the trim.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BrariVan.Core.BOM.Metadata;

namespace BrariVan.Application.Framework.WinForms
{
    public class MetadataStringPanel : MetadataEditorPanel
    {
        #region Members
        /// <summary>
        /// Label id passed to the localizer; the text it returns is formatted with the capacity as
        /// its only argument.
        /// </summary>
        private int CapacityExceededMetadataID = 4889;               
        #endregion

        #region Constructors
        public MetadataStringPanel(MetadataEditorDialog parentForm)
            : base(parentForm)
        {
            InitializeComponent();
        }
        #endregion

        #region Protected Methods
        protected override void BindPanelToData()
        {
            base.BindPanelToData();
            foreach (Validation val in Metadata.Validations)
            {
                if (val is RequiredValidation)
                {
                    requiredValidationBindingSource.DataSource = val;
                    requiredCheckBox.Enabled = !((RequiredValidation)val).IsServerRequired.Value;
                }
            }
        }

        protected override void PostBindPanelToData()
        {
            base.PostBindPanelToData();
            UpdateMaxLengthOnDefaultField();
            // Hooks maxLengthValidator_Validating to the length box through the parent form's
            // validator manager.
            ValidatorManager.RegisterCustomValidator(this.ParentBrariVanForm, maxLengthTextBox,
                -1,
                new CustomValidator.ValidatingEventHandler(maxLengthValidator_Validating));
        } 

        /// <summary>
        /// Does nothing while MaxFieldLength is null or negative, so any limit set earlier on the default box
        /// stays.
        /// </summary>
        private void UpdateMaxLengthOnDefaultField()
        {
            if (Metadata.MaxFieldLength != null && Metadata.MaxFieldLength.Value >= 0)
            {
                int maxFieldLength = Metadata.MaxFieldLength.Value;

                // Cuts the default down to the limit: with a limit of 5, a default of "Hello
                // World" becomes "Hello".
                if (defaultValueTextBox.Text.Length > maxFieldLength)
                    this.defaultValueTextBox.Text = this.defaultValueTextBox.Text.Substring(0, maxFieldLength);
                this.defaultValueTextBox.MaxFieldLength = maxFieldLength;
            }
        }

        /// <summary>
        /// Returns false when the field has no capacity. Otherwise it returns true unless the text
        /// parses as an integer no larger than the capacity. With capacity 255, "100" gives false,
        /// while "300" or empty text gives true.
        /// </summary>
        private bool IsCapacityExceeded(string maxLength)
        {
            int capacity;
            int maximumLenght;
            
            if (Metadata.MaxFieldCapacity == null) return false;
            capacity = Metadata.MaxFieldCapacity != null ? (Metadata.MaxFieldCapacity).GetValueOrDefault() : 0;
            if(int.TryParse(maxLength,out maximumLenght) && maximumLenght <= capacity)
                return false;  

            return true;
        }

        private void maxLengthTextBox_Validated(object sender, EventArgs e)
        {
            UpdateMaxLengthOnDefaultField();
        }


        private void maxLengthValidator_Validating(object sender, ValidatingCancelEventArgs e)
        {
            // Leaves the event untouched when the length fits, so only an over-capacity or
            // unparsable value marks an error.
            if (IsCapacityExceeded(this.maxLengthTextBox.Text))
            {
                CustomValidator validator = (CustomValidator)sender;
                int capacity = Metadata.MaxFieldCapacity != null ? (Metadata.MaxFieldCapacity).GetValueOrDefault() : 0;
                // The localized label is formatted with the capacity, so the message can show the
                // largest length allowed.
                validator.ErrorMessage = string.Format(ParentBrariVanForm.Localizer.GetLabelLocalized(CapacityExceededMetadataID), capacity);
                e.ValidationStatus = ControlValidationStatus.Error;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BrariVanCheckBox requiredCheckBox;
        private BindingSource requiredValidationBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BrariVanLabeledTextBox defaultValueTextBox;
        private BrariVanLabeledTextBox maxLengthTextBox; 

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            MetadataLeaf metadataLeaf1 = new MetadataLeaf();
            MetadataLeaf metadataLeaf2 = new MetadataLeaf();
            MetadataLeaf metadataLeaf3 = new MetadataLeaf();
            this.requiredCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.requiredValidationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.defaultValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.maxLengthTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.metadataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // requiredCheckBox
            // 
            this.requiredCheckBox.AutoSize = true;
            this.requiredCheckBox.CausesDirty = true;
            this.requiredCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.requiredValidationBindingSource, "IsScreenRequired", true));
            this.requiredCheckBox.Location = new System.Drawing.Point(0, 0);
            this.requiredCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.requiredCheckBox.Name = "requiredCheckBox";
            this.requiredCheckBox.Size = new System.Drawing.Size(69, 17);
            this.requiredCheckBox.TabIndex = 1;
            this.requiredCheckBox.Text = "Required";
            this.requiredCheckBox.UseVisualStyleBackColor = true;
            // 
            // requiredValidationBindingSource
            // 
            this.requiredValidationBindingSource.DataSource = typeof(BrariVan.Core.BOM.Metadata.RequiredValidation);
            // 
            // defaultValueTextBox
            // 
            this.defaultValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultValueTextBox.Caption = "Default Value";
            this.tableLayoutPanel1.SetColumnSpan(this.defaultValueTextBox, 2);
            this.defaultValueTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.metadataBindingSource, "DefaultValue", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.defaultValueTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.defaultValueTextBox.FormKey = null;
            this.defaultValueTextBox.HasPaddingForErrorIcon = true;
            this.defaultValueTextBox.Location = new System.Drawing.Point(0, 25);
            this.defaultValueTextBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.defaultValueTextBox.Name = "defaultValueTextBox";
            this.defaultValueTextBox.Size = new System.Drawing.Size(384, 35);
            this.defaultValueTextBox.TabIndex = 2;
            // 
            // maxLengthTextBox
            // 
            this.maxLengthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxLengthTextBox.Caption = "Maximum Length";
            this.tableLayoutPanel1.SetColumnSpan(this.maxLengthTextBox, 2);
            this.maxLengthTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.metadataBindingSource, "MaxFieldLength", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.maxLengthTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.maxLengthTextBox.FormKey = null;
            this.maxLengthTextBox.HasPaddingForErrorIcon = true;
            this.maxLengthTextBox.Location = new System.Drawing.Point(0, 70);
            this.maxLengthTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.maxLengthTextBox.Name = "maxLengthTextBox";
            this.maxLengthTextBox.Size = new System.Drawing.Size(384, 35);
            this.maxLengthTextBox.TabIndex = 3;
            this.maxLengthTextBox.Validated += new System.EventHandler(this.maxLengthTextBox_Validated);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.requiredCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.defaultValueTextBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.maxLengthTextBox, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(384, 104);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // MetadataStringPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            metadataLeaf1.ComponentName = "requiredCheckBox";
            metadataLeaf1.Id = 3235;
            metadataLeaf1.ThisComponent = this.requiredCheckBox;
            metadataLeaf2.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf2.Id = 3240;
            metadataLeaf2.ThisComponent = this.defaultValueTextBox;
            metadataLeaf3.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf3.Id = 3241;
            metadataLeaf3.ThisComponent = this.maxLengthTextBox;
            this.MetadataIds.Add(metadataLeaf1);
            this.MetadataIds.Add(metadataLeaf2);
            this.MetadataIds.Add(metadataLeaf3);
            this.MinimumSize = new System.Drawing.Size(387, 104);
            this.Name = "MetadataStringPanel";
            this.Size = new System.Drawing.Size(387, 104);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize)(this.metadataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
