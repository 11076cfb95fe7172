using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms.Dialogs
{
	/// <summary>
    /// Dialog to run an action method once it is shown. The dialog provides feedback to the user that something
    /// is processing if the action is expected to take some time.
	/// </summary>
	public class WaitDialog : BrariVanDialog
	{
        #region Private Members

        private ActionMethodDelegate _actionMethod;
        private int _waitMessageMetadataId = -1;

        #endregion

        #region Protected Properties
        
        /// <summary>
        /// ActionMethod delegate is the method of an invoking class that must be run.
        /// </summary>
        protected ActionMethodDelegate ActionMethod
        {
            get
            {
                return _actionMethod;
            }
            set
            {
                _actionMethod = value;
            }
        }

        /// <summary>
        /// The text that should be displayed to notify the user of the delay.
        /// </summary>
        protected int WaitMessageMetadataId
        {
            get
            {
                return _waitMessageMetadataId;
            }
            set
            {
                _waitMessageMetadataId = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs object and initializes the component.
        /// </summary>
        protected WaitDialog()
		{
            // Required for Windows Form Designer support
            InitializeComponent();

            // Removes the scroll bar from the wait message
            waitText.ScrollBars = ScrollBars.None;

        }

        /// <summary>
        /// Constructs object and assigns the passed ActionMethodDelegate to ActionMethod
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="actionMethod"></param>
        /// <param name="formMetadataId">The metadataId of the form text</param>
        /// <param name="waitMessageMetadataId"></param>
        public WaitDialog(System.Windows.Forms.Form parentForm, ActionMethodDelegate actionMethod, int formMetadataId, int waitMessageMetadataId) : this()
        {
            this.ActionMethod = actionMethod;
            this.FormMetadataId = formMetadataId;
            this._waitMessageMetadataId = waitMessageMetadataId;

            // This will position the dialog in the center of the form calling this routine
            this.CenterWaitDialogOverParent(parentForm);

            // Display this dialog
            this.ShowDialog();
        }

        #endregion

        #region TDE Method


        /// <summary>
        /// Is called by the parent call, the ApplyMetadata method.
        /// </summary>
        /// <remarks>
        /// This provides an opportunity to set the wait message once the
        /// appropriate metadata localization language is set.
        /// </remarks>
        protected override void PostApplyMetadata()
        {
            waitText.Text = Localizer.GetLabelLocalized(this._waitMessageMetadataId);

        }

        #endregion
           
        #region Private Methods

        /// <summary>
        /// Centers the dialog over the parent form. If the parent form is null the dialog is not positioned.
        /// </summary>
        /// <param name="parentForm"></param>
        protected void CenterWaitDialogOverParent(Form parentForm)
        {
            // Assert that the parentForm is not null. If it is, then no actual positioning will occur.
            if (parentForm != null)
            {
                int locationX;
                int locationY;

                // Find the location of the parent form and use that as a new basis for centering this op
                locationX = parentForm.Location.X + (Math.Abs(parentForm.Size.Width - this.Size.Width)/2);
                locationY = parentForm.Location.Y + (Math.Abs(parentForm.Size.Height - this.Size.Height)/2);

                this.Location = new Point(locationX, locationY);

            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Starts the actionMethod when the form is shown.
        /// </summary>
        /// <remarks>
        /// The Shown event is fired before painting has occurred. We need painting to 
        /// occur so we delay the start of the actionMethod with a timer and give the dialog a chance to display.
        /// </remarks>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // If we're in design mode don't start the delayedStartTimer.
            if (TDE.IsRunning == true)
            {
                // First refresh the control so completely paints waitText
                waitText.Refresh();
                
                // Start the delayedStartTimer
                delayedStartTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Used to delay the start of the actionMethod.
        /// </summary>
        private void delayedStartTimer_Tick(object sender, System.EventArgs e)
        {
            // First disable the delayedStartTimer so it doesn't fire again.
            delayedStartTimer.Enabled = false;

            // Perform our actionMethod and close the dialog.
            this.PerformActionMethodAndClose();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Performs the provided actionMethod and closes the dialog.
        /// </summary>
        protected virtual void PerformActionMethodAndClose()
        {
            // Assert that the actionMethod is not null before it is executed.
            try
            {
                if (ActionMethod != null)
                {
                    ActionMethod();
                }
            }
            finally
            {
                Close();
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes of the resources (other than memory) used by WaitDialog.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            MetadataLeaf waitTextMetadataLeaf = new MetadataLeaf();
            this.waitText = new BrariVan.Application.Framework.WinForms.BrariVanMemo();
            this.delayedStartTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // waitText
            // 
            this.waitText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.waitText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.waitText.Location = new System.Drawing.Point(10, 10);
            this.waitText.Margin = new System.Windows.Forms.Padding(0);
            this.waitText.Multiline = true;
            this.waitText.Name = "waitText";
            this.waitText.ReadOnly = true;
            this.waitText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.waitText.Size = new System.Drawing.Size(229, 79);
            this.waitText.TabIndex = 0;
            this.waitText.TabStop = false;
            this.waitText.Text = "Deleting Assets...";
            this.waitText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // delayedStartTimer
            // 
            this.delayedStartTimer.Tick += new System.EventHandler(this.delayedStartTimer_Tick);
            // 
            // WaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 99);
            this.ControlBox = false;
            this.Controls.Add(this.waitText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(255, 124);
            waitTextMetadataLeaf.ComponentName = "waitText";
            waitTextMetadataLeaf.Id = -1;
            waitTextMetadataLeaf.ThisComponent = this.waitText;
            this.MetadataIds.Add(waitTextMetadataLeaf);
            this.MinimumSize = new System.Drawing.Size(255, 124);
            this.Name = "WaitDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "WaitDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private System.ComponentModel.IContainer components;
        private BrariVanMemo waitText;
        private Timer delayedStartTimer;
        #endregion
    }
}
