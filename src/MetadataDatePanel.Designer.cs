namespace BrariVan.Application.Framework.WinForms {
    partial class MetadataDatePanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The required checkbox.
        /// </summary>
        private BrariVanCheckBox requiredCheckBox;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            this.useCurrentDateCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.requiredCheckBox = new BrariVan.Application.Framework.WinForms.BrariVanCheckBox();
            this.requiredValidationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // useCurrentDateCheckBox
            // 
            this.useCurrentDateCheckBox.AutoSize = true;
            this.useCurrentDateCheckBox.CausesDirty = true;
            this.useCurrentDateCheckBox.Location = new System.Drawing.Point(0, 26);
            this.useCurrentDateCheckBox.Name = "useCurrentDateCheckBox";
            this.useCurrentDateCheckBox.Size = new System.Drawing.Size(108, 17);
            this.useCurrentDateCheckBox.TabIndex = 2;
            this.useCurrentDateCheckBox.Text = "Use Current Date";
            this.useCurrentDateCheckBox.UseVisualStyleBackColor = true;
            this.useCurrentDateCheckBox.CheckedChanged += new System.EventHandler(this.useCurrentDateCheckBox_CheckedChanged);
            // 
            // requiredCheckBox
            // 
            this.requiredCheckBox.AutoSize = true;
            this.requiredCheckBox.CausesDirty = true;
            this.requiredCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.requiredValidationBindingSource, "IsScreenRequired", true));
            this.requiredCheckBox.Location = new System.Drawing.Point(0, 3);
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
            // MetadataDatePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.useCurrentDateCheckBox);
            this.Controls.Add(this.requiredCheckBox);
            metadataLeaf1.ComponentName = "useCurrentDateCheckBox";
            metadataLeaf1.Id = 3251;
            metadataLeaf1.ThisComponent = this.useCurrentDateCheckBox;
            metadataLeaf2.ComponentName = "requiredCheckBox";
            metadataLeaf2.Id = 3235;
            metadataLeaf2.ThisComponent = this.requiredCheckBox;
            this.MetadataIds.Add(metadataLeaf1);
            this.MetadataIds.Add(metadataLeaf2);
            this.MinimumSize = new System.Drawing.Size(387, 104);
            this.Name = "MetadataDatePanel";
            this.Size = new System.Drawing.Size(387, 104);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize)(this.requiredValidationBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Use current date checkbox.
        /// </summary>
        private BrariVanCheckBox useCurrentDateCheckBox;


    }
}
