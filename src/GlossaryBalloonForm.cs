using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Provides an implementation of a Glossary Balloon Form.
    /// </summary>
    public class GlossaryBalloonForm : BrariVanBalloonForm
    {
        /// <summary>
        /// CloseBalloon event handler
        /// </summary>
        public event EventHandler CloseBalloon;

        private IContainer components = null;

        /// <summary>
        /// Sets up Glossary Balloon form.
        /// </summary>
        /// <param name="balloonControl">Balloon control to host on balloon form</param>
        public GlossaryBalloonForm(GlossaryBalloonControl balloonControl): base(balloonControl)
        {
            InitializeComponent();
            this.BackColor = System.Drawing.Color.FromArgb(210, 224, 240);
        }

        /// <summary>
        /// Overridden. Wire up the CloseBalloon event notification
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            RaiseCloseBalloon();
        }

        /// <summary>
        /// Overridden. Wire up the CloseBalloon event notification
        /// </summary>
        /// <param name="msg">Reference to a Message.</param>
        /// <param name="keyData">Key data to be processed.</param>
        /// <returns>Boolean. True if key is processed, false if it is not.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool returnValue = false;
            if (msg.Msg == 256) //WM_KEYDOWN
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        RaiseCloseBalloon();
                        returnValue = true;
                        break;
                }
            }
            return returnValue || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Raises the CloseBalloon event.
        /// </summary>
        private void RaiseCloseBalloon()
        {
            if (this.CloseBalloon != null)
                this.CloseBalloon(this, EventArgs.Empty);
        }

        /// <summary>
        /// Overridden. Releases the resources used by the dialog box.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GlossaryBalloonForm";
        }
        #endregion
    }
}
