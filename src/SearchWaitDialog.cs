/*
 * Modal wait box shown while a search runs; it closes when the search reports completion or the
 * user cancels. The public constructor centers the box over the parent form, stores the handler
 * and then blocks in ShowDialog. After load, the first timer tick stops the timer and loops on
 * DoEvents, keeping the UI responsive until IsCompleted or DialogCanceled becomes true. Cancel
 * sets DialogCanceled, which ends that loop and stays readable to the caller after the constructor
 * returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Core.Search;

namespace BrariVan.Application.Framework.WinForms
{
    public class SearchWaitDialog : BrariVanDialog
    {
        private const int WaitTextMetadataId = 715;
        private bool _dialogCanceled;
        private SearchEventHandler _searchEventHandler;


        public bool DialogCanceled
        {
            get { return _dialogCanceled; }
            set { _dialogCanceled = value; }
        }

        private SearchEventHandler SearchEventHandler
        {
            get { return _searchEventHandler; }
            set { _searchEventHandler = value; }
        }

        protected SearchWaitDialog()
        {
            InitializeComponent();
            // The designer gives the memo vertical scrollbars; they are removed here so the short
            // wait text shows without them.
            waitText.ScrollBars = ScrollBars.None;
        }

        public SearchWaitDialog(System.Windows.Forms.Form parentForm, SearchEventHandler searchEventHandler) : this()
        {
            if (parentForm != null)
            {
                int x, y;
                var startPoint = parentForm.Location;
                // Example: a parent at X=100 with width 600 and this box at width 278 gives x =
                // 100 + 322/2 = 261. Because of Math.Abs, a box wider than its parent is shifted
                // right rather than left.
                x = startPoint.X + Math.Abs((parentForm.Size.Width - this.Size.Width)) / 2;
                y = parentForm.Location.Y + Math.Abs((parentForm.Size.Height - this.Size.Height)) / 2;
                this.Location = new Point(x, y);
            }
            this.SearchEventHandler = searchEventHandler;
            // The constructor does not return until the dialog closes.
            this.ShowDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The timer starts only once the form has loaded, so the wait loop runs while the box
            // is visible.
            searchCompletedTimer.Enabled = true;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogCanceled = true;
            Close();
        }

        protected override void PostApplyMetadata()
        {
            base.PostApplyMetadata();
            // Replaces the designer text with the localized wait message after the metadata has
            // been applied.
            waitText.Text = Localizer.GetLabelLocalized(WaitTextMetadataId);
        }

        private void OnCheckActionCompleted(object sender, EventArgs e)
        {
            {
                // The timer is disabled first so that its ticks, which DoEvents would otherwise
                // dispatch, cannot re-enter this handler while the loop runs.
                this.searchCompletedTimer.Enabled = false;
                while (!SearchEventHandler.IsCompleted && !DialogCanceled)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                Close();
                System.Windows.Forms.Application.DoEvents();
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf3 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf5 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            this.cancelButton = new BrariVan.Application.Framework.WinForms.BrariVanButton();
            this.waitText = new BrariVan.Application.Framework.WinForms.BrariVanMemo();
            this.searchCompletedTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(91, 70);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(89, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // waitText
            // 
            this.waitText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.waitText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.waitText.Location = new System.Drawing.Point(10, 10);
            this.waitText.Margin = new System.Windows.Forms.Padding(0);
            this.waitText.Multiline = true;
            this.waitText.Name = "waitText";
            this.waitText.ReadOnly = true;
            this.waitText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.waitText.Size = new System.Drawing.Size(248, 40);
            this.waitText.TabIndex = 1;
            this.waitText.TabStop = false;
            this.waitText.Text = "Search in progress...";
            this.waitText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // searchCompletedTimer
            // 
            this.searchCompletedTimer.Tick += new System.EventHandler(this.OnCheckActionCompleted);
            // 
            // SearchWaitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(270, 101);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.waitText);
            this.FormMetadataId = 714;
            this.MaximumSize = new System.Drawing.Size(278, 128);
            metadataLeaf3.ComponentName = "cancelButton";
            metadataLeaf3.Id = 716;
            metadataLeaf3.ThisComponent = this.cancelButton;
            metadataLeaf5.ComponentName = "waitText";
            metadataLeaf5.Id = 715;
            metadataLeaf5.ThisComponent = this.waitText;
            this.MetadataIds.Add(metadataLeaf3);
            this.MetadataIds.Add(metadataLeaf5);
            this.MinimumSize = new System.Drawing.Size(278, 128);
            this.Name = "SearchWaitDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WaitDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private BrariVanMemo waitText;
        private BrariVanButton cancelButton;
        private System.Windows.Forms.Timer searchCompletedTimer;
    }
}
