using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common.ScheduledTasks;
using BrariVan.Example.Schedules;
using Xunit;

namespace BrariVan.Tests
{
    public class ScheduleTests
    {
        [Fact]
        public void AWeeklyScheduleSetThroughTheControlIsTheRecurrenceItReads()
        {
            Assert.NotNull(Start.Window);
            using (ScheduleWindow window = new ScheduleWindow())
            {
                window.Show();
                RecurrenceControl control = window.RecurrenceControl;
                ((RadioButton)control.Controls.Find("weeklyRadioButton", true)[0]).Checked = true;
                ((CheckBox)control.Controls.Find("_mondayBrariVanCheckBox", true)[0]).Checked = true;
                ((CheckBox)control.Controls.Find("_thursdayBrariVanCheckBox", true)[0]).Checked = true;

                Assert.Equal(FrequencyType.Weekly, control.Recurrence.Frequency);
                Assert.Equal(WeekDays.Mon | WeekDays.Thu, control.Recurrence.WeekDays);
                Assert.Same(window.EditableObject, control.Recurrence);
            }
        }
    }
}
