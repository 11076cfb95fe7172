namespace BrariVan.Application.Framework.WinForms
{
    public class MetadataNumberPanel : MetadataEditorPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private BrariVanCheckBox requiredCheckBox;
        private System.Windows.Forms.BindingSource requiredValidationBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BrariVanLabeledTextBox defaultValueTextBox;
        private BrariVanLabeledTextBox minimumValueTextBox;
        private BrariVanLabeledTextBox maximumValueTextBox;
        private System.Windows.Forms.BindingSource rangeValidationBindingSource;
        public MetadataNumberPanel(MetadataEditorDialog parentForm)
            : base(parentForm)
        {
            InitializeComponent();
        }
        #region Binding
        protected override void BindPanelToData()
        {
            base.BindPanelToData();
            foreach (BrariVan.Core.BOM.Metadata.Validation validation in Metadata.Validations)
            {
                if (validation is BrariVan.Core.BOM.Metadata.RangeValidation)
                {
                    rangeValidationBindingSource.DataSource = (BrariVan.Core.BOM.Metadata.RangeValidation)validation;

                }
                else if (validation is BrariVan.Core.BOM.Metadata.RequiredValidation)
                {
                    requiredValidationBindingSource.DataSource = (BrariVan.Core.BOM.Metadata.RequiredValidation)validation;
                    requiredCheckBox.Enabled = (!((BrariVan.Core.BOM.Metadata.RequiredValidation)validation).IsServerRequired.Value);
                }
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf15 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf16 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf17 = new BrariVan.Core.Localization.MetadataLeaf();
            BrariVan.Core.Localization.MetadataLeaf metadataLeaf18 = new BrariVan.Core.Localization.MetadataLeaf();
            this.requiredCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.requiredValidationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.defaultValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.minimumValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.rangeValidationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.maximumValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeValidationBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // requiredCheckBox
            // 
            this.requiredCheckBox.AutoSize = true;
            this.requiredCheckBox.CausesDirty = true;
            this.requiredCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.requiredValidationBindingSource, "IsScreenRequired", true));
            this.requiredCheckBox.Location = new System.Drawing.Point(0, 0);
            this.requiredCheckBox.Margin = new System.Windows.Forms.Padding(0);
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
            // minimumValueTextBox
            // 
            this.minimumValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minimumValueTextBox.Caption = "Value1";
            this.minimumValueTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rangeValidationBindingSource, "MinValue", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.minimumValueTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.minimumValueTextBox.FormKey = null;
            this.minimumValueTextBox.HasPaddingForErrorIcon = true;
            this.minimumValueTextBox.Location = new System.Drawing.Point(0, 70);
            this.minimumValueTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.minimumValueTextBox.Name = "minimumValueTextBox";
            this.minimumValueTextBox.Size = new System.Drawing.Size(192, 35);
            this.minimumValueTextBox.TabIndex = 3;
            // 
            // rangeValidationBindingSource
            // 
            this.rangeValidationBindingSource.DataSource = typeof(BrariVan.Core.BOM.Metadata.RangeValidation);
            // 
            // maximumValueTextBox
            // 
            this.maximumValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maximumValueTextBox.Caption = "Value2";
            this.maximumValueTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rangeValidationBindingSource, "MaxValue", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.maximumValueTextBox.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this.maximumValueTextBox.FormKey = null;
            this.maximumValueTextBox.HasPaddingForErrorIcon = true;
            this.maximumValueTextBox.Location = new System.Drawing.Point(202, 70);
            this.maximumValueTextBox.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.maximumValueTextBox.Name = "maximumValueTextBox";
            this.maximumValueTextBox.Size = new System.Drawing.Size(182, 35);
            this.maximumValueTextBox.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.requiredCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.defaultValueTextBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.minimumValueTextBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.maximumValueTextBox, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(384, 104);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // MetadataNumberPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            metadataLeaf15.ComponentName = "requiredCheckBox";
            metadataLeaf15.Id = 3235;
            metadataLeaf15.ThisComponent = this.requiredCheckBox;
            metadataLeaf16.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf16.Id = 3245;
            metadataLeaf16.ThisComponent = this.defaultValueTextBox;
            metadataLeaf17.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf17.Id = 3246;
            metadataLeaf17.ThisComponent = this.minimumValueTextBox;
            metadataLeaf18.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf18.Id = 3247;
            metadataLeaf18.ThisComponent = this.maximumValueTextBox;
            base.MetadataIds.Add(metadataLeaf15);
            base.MetadataIds.Add(metadataLeaf16);
            base.MetadataIds.Add(metadataLeaf17);
            base.MetadataIds.Add(metadataLeaf18);
            this.MinimumSize = new System.Drawing.Size(387, 104);
            this.Name = "MetadataNumberPanel";
            this.Size = new System.Drawing.Size(387, 104);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeValidationBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
