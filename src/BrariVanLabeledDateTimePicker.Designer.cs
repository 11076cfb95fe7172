namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanLabeledDateTimePicker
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
            this.dateEdit = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateEdit
            // 
            this.dateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.dateEdit.EditValue = null;
            this.dateEdit.Location = new System.Drawing.Point(0, 15);
            this.dateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.dateEdit.Name = "dateEdit";
            this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit.Properties.MaxValue = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dateEdit.Properties.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateEdit.Size = new System.Drawing.Size(200, 20);
            this.dateEdit.TabIndex = 1;
            this.dateEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(dateEdit_CloseUp);
            this.dateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(dateEdit_KeyDown);
            this.dateEdit.DateTimeChanged += new System.EventHandler(dateEdit_DateTimeChanged);
            // 
            // BrariVanLabeledDateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateEdit);
            this.Name = "BrariVanLabeledDateTimePicker";
            this.Controls.SetChildIndex(this.dateEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.DateEdit dateEdit;

    }
}
