namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanLabeledButtonEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.innerButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.innerButtonEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(0, 0);
            this.buttonEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.buttonEdit1.MaximumSize = new System.Drawing.Size(0, 22);
            this.buttonEdit1.MinimumSize = new System.Drawing.Size(0, 21);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Size = new System.Drawing.Size(0, 20);
            this.buttonEdit1.TabIndex = 0;
            // 
            // innerButtonEdit
            // 
            this.innerButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.innerButtonEdit.Location = new System.Drawing.Point(0, 15);
            this.innerButtonEdit.Margin = new System.Windows.Forms.Padding(0);
            this.innerButtonEdit.MaximumSize = new System.Drawing.Size(0, 22);
            this.innerButtonEdit.MinimumSize = new System.Drawing.Size(0, 21);
            this.innerButtonEdit.Name = "innerButtonEdit";
            this.innerButtonEdit.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.innerButtonEdit.Size = new System.Drawing.Size(0, 21);
            this.innerButtonEdit.TabIndex = 1;
            this.innerButtonEdit.EditValueChanged += new System.EventHandler(this.innerButtonEdit_EditValueChanged);
            // 
            // BrariVanLabeledButtonEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.innerButtonEdit);
            this.Name = "BrariVanLabeledButtonEdit";
            this.Size = new System.Drawing.Size(200, 36);
            this.Controls.SetChildIndex(this.innerButtonEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.innerButtonEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.ButtonEdit innerButtonEdit;

    }
}
