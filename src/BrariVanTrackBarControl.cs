using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanTrackBarControl : UserControl
    {
        
        private System.ComponentModel.IContainer components;

		#region Constructor and Destructors

		public BrariVanTrackBarControl() {
			InitializeComponent();
		}
		#endregion
		#region Protected Methods/Virtual Functions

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
		#endregion

		#region Private Methods

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrackBarControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrackBarControl1";
            this.Size = new System.Drawing.Size(237, 39);
            this.ResumeLayout(false);
 
        }
		#endregion
		#endregion
    }

}
