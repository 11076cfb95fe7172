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
    public class ScheduleWindow : BrariVanDetailWindow
    {
        private readonly RecurrenceControl _recurrenceControl = new RecurrenceControl();

        public ScheduleWindow()
            : this(Load())
        {
        }

        private ScheduleWindow(Recurrence recurrence)
            : base(recurrence, EditableObjectChangeType.Update)
        {
            Text = "Scheduled task";
            ClientSize = new System.Drawing.Size(600, 260);
            _recurrenceControl.Name = "recurrenceControl";
            _recurrenceControl.Dock = DockStyle.Fill;
            _recurrenceControl.Recurrence = recurrence;
            _recurrenceControl.ParentBrariVanForm = this;
            Button save = new Button { Text = "Save", Dock = DockStyle.Bottom };
            save.Click += (s, e) => Save();
            Controls.Add(_recurrenceControl);
            Controls.Add(save);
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

        private static Recurrence Load()
        {
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                return RecurrenceDAO.Instance().Retrieve(session, 1) ?? new Recurrence();
            }
        }
    }
}
