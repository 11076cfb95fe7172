using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DAO.Common;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.Schedules
{
    /// <summary>
    /// The detail window of the scheduled task: when it runs (its stored Recurrence, the first of the
    /// recurrence table, a new one until saved) in a RecurrenceControl.
    /// </summary>
    public class ScheduleWindow : BrariVanDetailWindow, IGuidedStepHost
    {
        private readonly RecurrenceControl _recurrenceControl = new RecurrenceControl();
        private readonly Button _saveButton = new Button { Text = "Save", Dock = DockStyle.Bottom };
        private readonly LinkLabel _glossaryLink = new LinkLabel { Text = "What is a recurrence?", Dock = DockStyle.Bottom };

        public ScheduleWindow()
            : this(Load())
        {
        }

        private ScheduleWindow(Recurrence recurrence)
            : base(recurrence, EditableObjectChangeType.Update)
        {
            Name = "ScheduleWindow";
            Text = "Scheduled task";
            ClientSize = new System.Drawing.Size(600, 260);
            _recurrenceControl.Name = "recurrenceControl";
            _recurrenceControl.Dock = DockStyle.Fill;
            _recurrenceControl.Recurrence = recurrence;
            _recurrenceControl.ParentBrariVanForm = this;
            _saveButton.Click += (s, e) => Save();
            _glossaryLink.LinkClicked += (s, e) => ShowGlossary();
            Controls.Add(_recurrenceControl);
            Controls.Add(_glossaryLink);
            Controls.Add(_saveButton);
        }

        /// <summary>The scheduled task as the toolbar's custom buttons see it: no token names it, so a token is empty.</summary>
        public override ApplicationEntity Entity
        {
            get { return new ScheduleEntity(); }
        }

        private class ScheduleEntity : ApplicationEntity
        {
        }

        public RecurrenceControl RecurrenceControl
        {
            get { return _recurrenceControl; }
        }

        /// <summary>Saves the recurrence as the visible panel has it (its week days are read back then).</summary>
        public override bool Save()
        {
            Recurrence edited = _recurrenceControl.Recurrence;
            return edited == EditableObject && base.Save();
        }

        /// <summary>The glossary's balloon for the term "recurrence"; Esc or leaving it closes it.</summary>
        public GlossaryBalloonForm ShowGlossary()
        {
            GlossaryBalloonForm balloon = new GlossaryBalloonForm(new GlossaryBalloonControl
            {
                Text = "Recurrence: when a scheduled task runs - every some hours or days, on days of the week, or on a day of the month."
            });
            balloon.CloseBalloon += (s, e) => balloon.Close();
            balloon.Show(_glossaryLink);
            return balloon;
        }

        public BalloonDescriptor RegisterStepHandlers(GuidedStep guidedStep)
        {
            if (guidedStep.StepName == Guided.ScheduleGuide.SaveStep)
            {
                Saved += CompleteSaveStep;
                return new BalloonDescriptor(_saveButton);
            }
            return new BalloonDescriptor(_recurrenceControl);
        }

        public IGuidedStepHost UnregisterStepHandlers(GuidedStep guidedStep)
        {
            Saved -= CompleteSaveStep;
            return null;
        }

        public void PerformStep(GuidedStep guidedStep)
        {
            Save();
        }

        private void CompleteSaveStep(object sender, EditableObjectChangeEventArgs e)
        {
            GuidedTaskManager.Instance.CompleteCurrentStep();
        }

        /// <summary>
        /// Validates the visible fields only, as WinForms on .NET does by default (Mono's ValidateChildren
        /// also validates the hidden frequency panels, whose bindings would write their own times back).
        /// Save asks this, and so does Mono's close before it asks whether to save changes.
        /// </summary>
        public override bool ValidateChildren()
        {
            return ValidateChildren(ValidationConstraints.Selectable | ValidationConstraints.Visible);
        }

        private static Recurrence Load()
        {
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                return RecurrenceDAO.Instance().Retrieve(session, 1) ?? new Recurrence();
            }
        }
    }
}
