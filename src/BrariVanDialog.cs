/*
 * A dialog that closes itself in a way that depends on whether it is modal. A modeless dialog
 * closes directly; a modal one sets DialogResult so the caller's ShowDialog call returns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Summary description for BrariVanDialog.
	/// </summary>
	public class BrariVanDialog : BrariVanForm
	{
		#region Constructors

		public BrariVanDialog() 
		{
			InitializeComponent();
		}

		public BrariVanDialog(System.ComponentModel.IEditableObject editableObject, AOM.EditableObjectChangeType editableObjectChangeType)
			: base(editableObject, editableObjectChangeType)
		{
			InitializeComponent();
		}

		public BrariVanDialog(System.ComponentModel.IEditableObject editableObject, DBSession dbSession) : base(editableObject, dbSession)
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// On a modal dialog, success sets OK and ends ShowDialog, while failure sets None so the
		/// dialog stays open. On a modeless dialog, a failed save leaves the window open.
		/// </summary>
		public void SaveAndClose()
		{
			if (Save())
			{
				if (!Modal)
				{
					Close();
					return;
				}
				DialogResult = DialogResult.OK;
			}
			else
			{
				if (Modal)
				{
					DialogResult = DialogResult.None;
					return;
				}
			}
		}

		public void CancelAndClose()
		{
			if (!Modal)
			{
				Close();
				return;
			}
			DialogResult = DialogResult.Cancel;
		}

		#endregion

		#region Properties

		/// <summary>
		/// These redeclarations give the WinForms designer defaults that match InitializeComponent,
		/// so the designer does not write these values out.
		/// </summary>
		[DefaultValue(false)]
		public new bool MaximizeBox
		{
			get { return base.MaximizeBox; } 
			set { base.MaximizeBox = value;}
		}

		[DefaultValue(false)]
		public new bool MinimizeBox
		{
			get { return base.MinimizeBox; }
			set { base.MinimizeBox = value; }
		}

		[DefaultValue(false)]
		public new bool ShowInTaskbar
		{
			get { return base.ShowInTaskbar; }
			set { base.ShowInTaskbar = value; }
		}

		[DefaultValue(false)]
		public new bool ShowIcon
		{
			get { return base.ShowIcon; }
			set { base.ShowIcon = value; }
		}

		[DefaultValue(FormStartPosition.CenterScreen)]
		public new FormStartPosition StartPosition
		{
			get { return base.StartPosition; }
			set { base.StartPosition = value; }
		}

		#endregion

		/// <summary>
		/// Fires this form's HelpRequest event.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
			// Unlike BrariVanWindow, Help runs here even while a mouse button is held down.
			Help();
		}

		private void InitializeComponent()
		{
			//-- No need to localize this call.
			this.SuspendLayout();

			// 
			// BrariVanDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new System.Drawing.Size(319, 283);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BrariVanDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

			//-- No need to localize this call.
			this.ResumeLayout(false);
		}
	}
}
