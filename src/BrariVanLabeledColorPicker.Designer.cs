namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanLabeledColorPicker
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.innerColorEdit = new DevExpress.XtraEditors.ColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.innerColorEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // innerColorEdit
            // 
            this.innerColorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.innerColorEdit.EditValue = global::System.Drawing.Color.Empty;
            this.innerColorEdit.Location = new System.Drawing.Point(0, 15);
            this.innerColorEdit.Name = "innerColorEdit";
            this.innerColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.innerColorEdit.Size = new System.Drawing.Size(200, 20);
            this.innerColorEdit.TabIndex = 1;
            this.innerColorEdit.ColorChanged += new System.EventHandler(this.innerColorEdit_ColorChanged);
            // 
            // BrariVanLabeledColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.innerColorEdit);
            this.Name = "BrariVanLabeledColorPicker";
            this.Controls.SetChildIndex(this.innerColorEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.innerColorEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ColorEdit innerColorEdit;

    }
}
