namespace BrariVan.Application.Framework.WinForms
{
    partial class BrariVanLabeledListBox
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
            this.innerListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // innerListBox
            // 
            this.innerListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.innerListBox.FormattingEnabled = true;
            this.innerListBox.HorizontalScrollbar = true;
            this.innerListBox.Location = new System.Drawing.Point(0, 15);
            this.innerListBox.Margin = new System.Windows.Forms.Padding(0);
            this.innerListBox.Name = "innerListBox";
            this.innerListBox.Size = new System.Drawing.Size(200, 134);
            this.innerListBox.TabIndex = 1;
            this.innerListBox.SelectedIndexChanged += new System.EventHandler(this.ListBoxSelectedIndexChanged);
            // 
            // BrariVanLabeledListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.innerListBox);
            this.HasPaddingForErrorIcon = false;
            this.Name = "BrariVanLabeledListBox";
            this.Size = new System.Drawing.Size(200, 149);
            this.Controls.SetChildIndex(this.innerListBox, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox innerListBox;




    }
}
