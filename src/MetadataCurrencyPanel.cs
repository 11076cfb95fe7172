/*
 * Edits a money field's required flag, default value and minimum and maximum. It uses the same
 * bindings and layout as MetadataIntegerPanel, but its own ids for the three text boxes.
 * BindPanelToData puts the field's RangeValidation and RequiredValidation from
 * Metadata.Validations into the two binding sources that the range boxes and the check box read.
 * The boxes write back only when they validate.
 */
using System.ComponentModel;
using System.Windows.Forms;

using BrariVan.Core.BOM.Metadata;

namespace BrariVan.Application.Framework.WinForms
{
    public class MetadataCurrencyPanel : MetadataEditorPanel
    {

        #region Constructors

        public MetadataCurrencyPanel(MetadataEditorDialog parentForm)
            : base(parentForm)
        {
            InitializeComponent();
        }
        #endregion

        #region Protected Methods
        protected override void BindPanelToData()
        {
            base.BindPanelToData();
            
            // If several validations share a kind, the last one stays bound. A missing kind leaves
            // the source holding the designer's type.
            foreach (Validation val in Metadata.Validations)
            {
                if (val is RangeValidation)
                {
                    rangeValidationBindingSource.DataSource = val;
                }
                else if (val is RequiredValidation)
                {
                    requiredValidationBindingSource.DataSource = val;
                    // The box can be changed only when IsServerRequired is false.
                    requiredCheckBox.Enabled = !((RequiredValidation)val).IsServerRequired.Value;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes both binding sources created with it.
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
        private BrariVanLabeledTextBox minimumValueTextBox;
        private BrariVanLabeledTextBox maximumValueTextBox;
        private BindingSource rangeValidationBindingSource;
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
            MetadataLeaf metadataLeaf4 = new MetadataLeaf();
            this.requiredCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.requiredValidationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.defaultValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.minimumValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.rangeValidationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.maximumValueTextBox = new BrariVan.Application.Framework.WinForms.BrariVanLabeledTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.metadataBindingSource)).BeginInit();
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
            this.minimumValueTextBox.Caption = "Minimum Value";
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
            this.maximumValueTextBox.Caption = "Maximum Value";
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
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            // MetadataCurrencyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            metadataLeaf1.ComponentName = "requiredCheckBox";
            metadataLeaf1.Id = 3235;
            metadataLeaf1.ThisComponent = this.requiredCheckBox;
            metadataLeaf2.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf2.Id = 3248;
            metadataLeaf2.ThisComponent = this.defaultValueTextBox;
            metadataLeaf3.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf3.Id = 3249;
            metadataLeaf3.ThisComponent = this.minimumValueTextBox;
            metadataLeaf4.ComponentName = "BrariVanLabeledTextBox";
            metadataLeaf4.Id = 3250;
            metadataLeaf4.ThisComponent = this.maximumValueTextBox;
            this.MetadataIds.Add(metadataLeaf1);
            this.MetadataIds.Add(metadataLeaf2);
            this.MetadataIds.Add(metadataLeaf3);
            this.MetadataIds.Add(metadataLeaf4);
            this.MinimumSize = new System.Drawing.Size(387, 104);
            this.Name = "MetadataCurrencyPanel";
            this.Size = new System.Drawing.Size(387, 104);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize)(this.metadataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeValidationBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
