/*
 * A docked strip of accept, cancel and help buttons that report clicks as events and pass dialog
 * results to the containing form. Each click goes through Raise, which sets the form's
 * DialogResult for any result other than None and then calls the handler. FormDefaultButtons is
 * reapplied when the property changes, when the bar's parent changes and when its control is
 * created, because the form can only be found once the bar sits inside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The accept, cancel and help buttons of a dialog, right-aligned in a bar. The buttons are
    /// named acceptButton, cancelButton and helpButton, the names the dialogs' metadata uses.
    /// With FormDefaultButtons the form's AcceptButton and CancelButton are the bar's buttons.
    /// </summary>
    public class DialogButtonBar : BrariVanPanel
    {
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();
        private readonly BrariVanButton _acceptButton = new BrariVanButton();
        private readonly BrariVanButton _cancelButton = new BrariVanButton();
        private readonly BrariVanButton _helpButton = new BrariVanButton();
        private bool _formDefaultButtons;
        private DialogResult _acceptResult;
        private DialogResult _cancelResult;
        /// <summary>
        /// The form that already has the closing guard, so the guard is attached only once per
        /// form.
        /// </summary>
        private Form _closingForm;
        /// <summary>
        /// True only while Raise sets DialogResult and a handler is waiting to run. The closing
        /// guard cancels any close during that moment.
        /// </summary>
        private bool _applyingResult;

        public event EventHandler AcceptButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler HelpButtonClick;

        public DialogButtonBar()
        {
            // Tab order runs accept, cancel, help.
            InitializeButton(_helpButton, "helpButton", "Help", 2);
            InitializeButton(_cancelButton, "cancelButton", "Cancel", 1);
            InitializeButton(_acceptButton, "acceptButton", "OK", 0);
            // The handlers read the result fields at click time, so AcceptResult and CancelResult
            // can be changed after construction.
            _acceptButton.Click += delegate(object sender, EventArgs e) { Raise(AcceptButtonClick, e, _acceptResult); };
            _cancelButton.Click += delegate(object sender, EventArgs e) { Raise(CancelButtonClick, e, _cancelResult); };
            // Help passes None, so it never sets the form's DialogResult.
            _helpButton.Click += delegate(object sender, EventArgs e) { Raise(HelpButtonClick, e, DialogResult.None); };

            _buttonPanel.Name = "buttonPanel";
            _buttonPanel.Dock = DockStyle.Fill;
            _buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            _buttonPanel.WrapContents = false;
            _buttonPanel.AutoSize = true;
            _buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _buttonPanel.Margin = new Padding(0);
            // In a right-to-left flow the first button added sits rightmost, so help ends up on
            // the right and accept on the left.
            _buttonPanel.Controls.Add(_helpButton);
            _buttonPanel.Controls.Add(_cancelButton);
            _buttonPanel.Controls.Add(_acceptButton);
            Controls.Add(_buttonPanel);
            Size = new Size(300, 29);
        }

        [Browsable(false)]
        public BrariVanButton AcceptButton
        {
            get { return _acceptButton; }
        }

        [Browsable(false)]
        public BrariVanButton CancelButton
        {
            get { return _cancelButton; }
        }

        [Browsable(false)]
        public BrariVanButton HelpButton
        {
            get { return _helpButton; }
        }

        [DefaultValue(DialogResult.None)]
        [Description("The dialog result the accept button gives its form.")]
        public DialogResult AcceptResult
        {
            get { return _acceptResult; }
            set { _acceptResult = value; }
        }

        [DefaultValue(DialogResult.None)]
        [Description("The dialog result the cancel button gives its form.")]
        public DialogResult CancelResult
        {
            get { return _cancelResult; }
            set { _cancelResult = value; }
        }

        [DefaultValue(false)]
        [Description("Make the accept and cancel buttons the form's AcceptButton and CancelButton.")]
        public bool FormDefaultButtons
        {
            get { return _formDefaultButtons; }
            set
            {
                // If the bar is not on a form yet, nothing is set here; the parent-change and
                // create-control overrides apply it later. Setting false leaves the form's current
                // AcceptButton and CancelButton as they are.
                _formDefaultButtons = value;
                SetFormDefaultButtons();
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            SetFormDefaultButtons();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetFormDefaultButtons();
        }

        private void SetFormDefaultButtons()
        {
            Form form = FindForm();
            if (_formDefaultButtons && form != null)
            {
                form.AcceptButton = _acceptButton;
                form.CancelButton = _cancelButton;
            }
        }

        private static void InitializeButton(BrariVanButton button, string name, string text, int tabIndex)
        {
            button.Name = name;
            button.Text = text;
            button.TabIndex = tabIndex;
            button.Size = new Size(75, 23);
            button.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Gives the form the button's result, then raises the button's event (whose handler may set another
        /// result, None keeping the form open). Mono closes a modal form as soon as its DialogResult is set;
        /// that close, before the handler could save, is refused, so the form closes after the handler.
        /// </summary>
        private void Raise(EventHandler handler, EventArgs e, DialogResult result)
        {
            Form form = FindForm();
            if (result != DialogResult.None && form != null)
            {
                // A different form, for example after re-parenting, gets its own guard.
                if (_closingForm != form)
                {
                    _closingForm = form;
                    // The guard is combined with |= so a cancel set by other FormClosing handlers
                    // is kept.
                    form.FormClosing += delegate(object sender, FormClosingEventArgs args) { args.Cancel |= _applyingResult; };
                }
                // The guard is armed only when a handler exists; with no handler, the form may
                // close as soon as its result is set.
                _applyingResult = handler != null;
                try
                {
                    // The finally clears the flag even if setting DialogResult throws, so later
                    // closes are not blocked.
                    form.DialogResult = result;
                }
                finally
                {
                    _applyingResult = false;
                }
            }
            if (handler != null)
            {
                // The handler runs after the result is set. It can set form.DialogResult to None
                // to keep the form open, or set another result.
                handler(this, e);
            }
        }
    }
}
