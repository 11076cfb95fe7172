using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	public partial class BrariVanBalloonControl : BrariVanPanel
    {
        private IContainer components = null;

		public BrariVanBalloonControl()
		{
			InitializeComponent();
		}

		#region Methods
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void
        InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

		#endregion
    }
}
