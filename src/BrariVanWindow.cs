using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Summary description for BrariVanWindow.
	/// </summary>
	public class BrariVanWindow : BrariVanForm
	{
		private BrariVanToolStripStatusLabel _statusLabel;
		private BrariVanWindowSettings _userSettings;
		private System.ComponentModel.IContainer components;

		public BrariVanWindow()
		{
			InitializeComponent();
		}

		public BrariVanWindow(System.ComponentModel.IEditableObject editableObject, EditableObjectChangeType editableObjectChangeType) : base(editableObject, editableObjectChangeType)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the status label displayed by this form.
		/// </summary>
		protected BrariVanToolStripStatusLabel StatusLabel
		{
			get
			{
				return _statusLabel;
			}
			set
			{
				_statusLabel = value;
			}
		}

		/// <summary>
		/// Gets a boolean indicating whether the form has a status label.
		/// </summary>
		private bool HasStatusLabel
		{
			get
			{
				return StatusLabel != null;
			}
		}

		/// <summary>
		/// Gets or sets the user settings associated with this window.
		/// </summary>
		private BrariVanWindowSettings UserSettings
		{
			get
			{
				if (_userSettings == null) _userSettings = new BrariVanWindowSettings(this, UiUtils.CalculateControlKey(this));
				return _userSettings;
			}
		}

		/// <summary>
		/// Fires this form's HelpRequest event.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);

			//-- If the user is holding down a mouse button, bail out. Microsoft sends a HelpRequested
			//-- event from TreeView and ListBox controls if the user right-clicks on them. Although
			//-- this functionality is useful for other situations, it's annoying for us. We don't
			//-- want the users to see our Help topics every time they right-click on one of our
			//-- controls.
			if (MouseButtons != MouseButtons.None) return;

			Help();
		}

		/// <summary>
		/// Saves the content this form and then closes the form if the save operation is a success.
		/// </summary>
		protected virtual void SaveAndClose()
		{
			if (Save()) Close();
		}

		/// <summary>
		/// Does BrariVan-specific processing when this form is loaded.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			bool useStoredPreferences = false;

			if (!DesignMode)
			{
				//-- Get the form's user settings.
				useStoredPreferences = UseStoredPreferences();
				if (useStoredPreferences) SetLocationAndSize();
			}

			//-- Call base method.
			base.OnLoad(e);

			//-- Restore the window state (minimized, normal or maximized).
			if (!DesignMode)
			{
				if (useStoredPreferences)
					if (UserSettings.WindowState != FormWindowState.Minimized)
						WindowState = UserSettings.WindowState;
				ApplyUserSettingsRecursively(this);
			}
		}

		/// <summary>
		/// Does BrariVan-specific processing when this form is closing.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			//-- Call base method.
			base.OnClosing(e);

			//-- Save the window's size and position. The Width and the Height
			//-- properties of the size structure are preserved occording to
			//-- the window state. For example, if the window state is
			//-- WindowState.Maximized, Width and Height contain the
			//-- non-maximized window rectangle dimensions. If the window
			//-- state is WindowState.Normal, Width and Height contain the
			//-- current window rectangle. The same is true for the location
			//-- coordinates.
			if (WindowState == FormWindowState.Normal)
			{
				if (!IsFormOfSameKindAlreadyDisplayed()) UserSettings.Location = Location;
				UserSettings.Size = Size;
			}
			else
			{
				if (!IsFormOfSameKindAlreadyDisplayed()) UserSettings.Location = RestoreBounds.Location;
				UserSettings.Size = RestoreBounds.Size;
			}
			UserSettings.WindowState = WindowState;
			UserSettings.Save();

			//-- Reset the user settings to null to force a reload from the store later.
			_userSettings = null;
		}

		/// <summary>
		/// Checks if there are any forms of the same kind as this one that are already displayed.
		/// </summary>
		/// <returns></returns>
		private bool IsFormOfSameKindAlreadyDisplayed()
		{
			foreach (Form f in System.Windows.Forms.Application.OpenForms)
				if (!f.Equals(this))
					if (f.GetType().Equals(GetType()))
						return true;
			return false;
		}

		/// <summary>
		/// Sets the location and size that will be used when this window is displayed.
		/// </summary>
		private void SetLocationAndSize()
		{
			//-- Set the window's location.
			//-- Note that when the windows are cascaded, we don't try to
			//-- change the location.  This avoids odd situations where
			//-- we might stack up several Find/Replace boxes in the same
			//-- position.
			if (!IsFormOfSameKindAlreadyDisplayed())
			{
				StartPosition = FormStartPosition.Manual;
				Location = UserSettings.Location;
			}

			//-- Set the window's size.
			Size = UserSettings.Size;
		}

		/// <summary>
		/// Recursively applies user settings to each control under the parent control when its load method is called.
		/// </summary>
		/// <param name="parentControl"></param>
		private void ApplyUserSettingsRecursively(Control parentControl)
		{
			//-- Iterate each control.
			if (parentControl != null)
			{
				foreach (Control control in parentControl.Controls)
				{
					//-- If the control implements IPersistComponentSettings, load the settings.
					IPersistComponentSettings ipcs = control as IPersistComponentSettings;
					if (ipcs != null) ipcs.LoadComponentSettings();

					//-- Continue processing child containers.
					ApplyUserSettingsRecursively(control);
				}
			}
		}

		/// <summary>
		/// Gets a boolean indicating whether to load and save the window's location and size.
		/// </summary>
		/// <returns></returns>
		private bool UseStoredPreferences()
		{
			//-- Determine if settings have ever been stored before.
			if (!UserSettings.Size.Equals(new Size(0, 0)))
			{
				//-- Calculate lower-right corner of the window.
				Point windowLR = UserSettings.Location;
				windowLR = new Point(
					windowLR.X + UserSettings.Size.Width,
					UserSettings.Location.Y + UserSettings.Size.Height);

				//-- Calculate bounding rectangle for all screens.
				Rectangle bounds = Screen.PrimaryScreen.WorkingArea;
				foreach (Screen scr in Screen.AllScreens)
					bounds = Rectangle.Union(bounds, scr.WorkingArea);

				//-- If the window is located on or between screens, return TRUE.
				return bounds.Contains(UserSettings.Location) && bounds.Contains(windowLR);
			}

			//-- Settings have never been stored. Return FALSE.
			return false;
		}

		/// <summary>
		/// Displays a formatted status message on this form's status label. The message is formatted according to the rules in the <code>System.String.Format</code> method.
		/// </summary>
		/// <param name="statusMessage"></param>
		/// <param name="args"></param>
		public void ShowStatus(string statusMessage, params object[] args)
		{
			string formattedMessage = string.Format(statusMessage, args);
			ShowStatus(formattedMessage);
		}

		/// <summary>
		/// Displays a status message on this form's status label.
		/// </summary>
		/// <param name="statusMessage"></param>
		public void ShowStatus(string statusMessage)
		{
			//-- Should we show anything?
			if (HasStatusLabel) StatusLabel.Text = statusMessage;
		}

		/// <summary>
		/// Clears this form's status label.
		/// </summary>
		public void ClearStatus()
		{
			//-- Should we show anything?
			if (HasStatusLabel) StatusLabel.Text = "";
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
