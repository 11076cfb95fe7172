using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    partial class EntitySearchControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Release all resources used by this control.
        /// </summary>
        /// <param name="disposing">Disposing</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

        #region Component Designer generated code

        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        private void InitializeComponent()
        {
            this.searchButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            comboBox.Size = new System.Drawing.Size(176, 21);
            //
            // addOnTheFlyButton
            //
            addOnTheFlyButton.Location = new System.Drawing.Point(178, 15);
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.searchButton.CausesValidation = false;
            this.searchButton.Location = new System.Drawing.Point(204, 15);
            this.searchButton.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(28, 21);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "...";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.button_Click);
            // 
            // EntitySearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchButton);
            this.HasPaddingForErrorIcon = false;
            this.Name = "EntitySearchControl";
            this.Size = new System.Drawing.Size(232, 36);
            this.Controls.SetChildIndex(this.addOnTheFlyButton, 0);
            this.Controls.SetChildIndex(this.comboBox, 0);
            this.Controls.SetChildIndex(this.searchButton, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button searchButton;
    }
}
