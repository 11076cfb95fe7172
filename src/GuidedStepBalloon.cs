/*
 * Builds the contents of balloons for guided steps and glossary text. GuidedStepBalloonControl
 * lays out a bold caption, a body text and a bottom row of buttons, and turns each button click
 * into its Abort, Execute or Complete event. GuidedStepBalloonForm wraps that control and
 * re-raises the same three events with itself as sender, so listeners subscribe to the form.
 * GlossaryBalloonControl routes its Text to an inner label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The content of a guided step's balloon: the step's caption, description and instructions
    /// (localized from their metadata ids) and the buttons that complete, execute or abort the step.
    /// </summary>
    public class GuidedStepBalloonControl : UserControl
    {
        private readonly GuidedStep _guidedStep;
        private readonly Label _captionLabel = new Label();
        private readonly Label _textLabel = new Label();
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();
        private readonly Button _completeButton = new Button();
        private readonly Button _executeButton = new Button();
        private readonly Button _abortButton = new Button();

        public event EventHandler Abort;
        public event EventHandler Complete;
        public event EventHandler Execute;

        public GuidedStepBalloonControl(GuidedStep guidedStep)
        {
            // A null step fails at construction, since ShowStepText and the button visibility read
            // it at once.
            if (guidedStep == null)
            {
                throw new ArgumentNullException("guidedStep");
            }
            _guidedStep = guidedStep;

            Size = new Size(300, 150);
            _captionLabel.Dock = DockStyle.Top;
            // The bold font is derived from the control's current Font.
            _captionLabel.Font = new Font(Font, FontStyle.Bold);
            _captionLabel.Height = 20;
            _textLabel.Dock = DockStyle.Fill;
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            _buttonPanel.Height = 30;

            _abortButton.Text = "Cancel";
            _executeButton.Text = "Do It";
            _completeButton.Text = "Done";
            // Execute and Done show only when the step allows them; Cancel is always visible.
            _executeButton.Visible = guidedStep.AllowSystemExecution;
            _completeButton.Visible = guidedStep.AllowManualCompletion;
            _abortButton.Click += delegate { Raise(Abort); };
            _executeButton.Click += delegate { Raise(Execute); };
            _completeButton.Click += delegate { Raise(Complete); };
            // In a right-to-left flow the first control added sits rightmost, so Cancel is on the
            // right and Done on the left.
            _buttonPanel.Controls.AddRange(new Control[] { _abortButton, _executeButton, _completeButton });

            // The fill label is added first and the caption last, so the top and bottom docks are
            // laid out before the label fills the remaining space.
            Controls.Add(_textLabel);
            Controls.Add(_buttonPanel);
            Controls.Add(_captionLabel);
            ShowStepText();
        }

        public GuidedStep GuidedStep
        {
            get { return _guidedStep; }
        }

        private void ShowStepText()
        {
            // When TDE is not running, the caption is the plain step name and the body text stays
            // empty.
            if (!TDE.IsRunning)
            {
                _captionLabel.Text = _guidedStep.StepName;
                return;
            }
            BrariVan.Core.Localization.ILocalizer localizer = BrariVan.Core.Localization.Localization.GetDefaultLocalizer();
            _captionLabel.Text = localizer.GetLabelLocalized(_guidedStep.CaptionMetadataId);
            // The body is the description, a blank line, then the instructions.
            _textLabel.Text = localizer.GetLabelLocalized(_guidedStep.DescriptionMetadataId) + Environment.NewLine
                + Environment.NewLine + localizer.GetLabelLocalized(_guidedStep.InstructionsMetadataId);
        }

        private void Raise(EventHandler handler)
        {
            // Without subscribers a click does nothing.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// The balloon that points a guided step at its target control; it passes on its content's buttons.
    /// </summary>
    public class GuidedStepBalloonForm : BrariVanBalloonForm
    {
        public event EventHandler Abort;
        public event EventHandler Complete;
        public event EventHandler Execute;

        public GuidedStepBalloonForm(GuidedStepBalloonControl balloonControl)
            : base(balloonControl)
        {
            // The relays read the form's own events when a click happens, so handlers added after
            // construction still receive them.
            balloonControl.Abort += delegate { Raise(Abort); };
            balloonControl.Complete += delegate { Raise(Complete); };
            balloonControl.Execute += delegate { Raise(Execute); };
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                // The sender is the form, not the inner control.
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The content of a GlossaryBalloonForm: the text it explains.</summary>
    public class GlossaryBalloonControl : UserControl
    {
        private readonly Label _textLabel = new Label();

        public GlossaryBalloonControl()
        {
            Size = new Size(250, 100);
            _textLabel.Dock = DockStyle.Fill;
            Controls.Add(_textLabel);
        }

        /// <summary>
        /// Text reads and writes the inner label, so the text set on this control is the text
        /// shown.
        /// </summary>
        public override string Text
        {
            get { return _textLabel.Text; }
            set { _textLabel.Text = value; }
        }
    }
}
