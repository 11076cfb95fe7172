/*
 * Drives a ScheduleWindow's RecurrenceControl through its radio buttons, check boxes and editors,
 * found by control name. The first test reads a weekly recurrence straight off the control. The
 * second saves a monthly day and reads it back in a new window. The third saves an hourly schedule
 * and checks that closing asks for no further save. Each window is shown before its controls are
 * set.
 */
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common.ScheduledTasks;
using BrariVan.Example.Schedules;
using DevExpress.XtraEditors;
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
                // Both days are flags combined into one WeekDays value.
                Assert.Equal(WeekDays.Mon | WeekDays.Thu, control.Recurrence.WeekDays);
                // The control edits the window's own editable object, so what it reads is what
                // Save stores.
                Assert.Same(window.EditableObject, control.Recurrence);
            }
        }

        [Fact]
        public void AMonthlyDaySavedIsShownOnReopening()
        {
            Assert.NotNull(Start.Window);
            using (ScheduleWindow window = new ScheduleWindow())
            {
                window.Show();
                ((RadioButton)window.RecurrenceControl.Controls.Find("monthlyRadioButton", true)[0]).Checked = true;
                // Index 14 is the fifteenth entry, so the saved periodicity is 15 and the box
                // shows 15 on reopening.
                DayOfMonth(window).SelectedIndex = 14;
                Assert.True(window.Save());
            }
            using (ScheduleWindow reopened = new ScheduleWindow())
            {
                reopened.Show();
                Assert.Equal(FrequencyType.Monthly, reopened.RecurrenceControl.Recurrence.Frequency);
                // For a monthly schedule, the day of the month is kept in Periodicity.
                Assert.Equal(15, reopened.RecurrenceControl.Recurrence.Periodicity);
                Assert.Equal("15", DayOfMonth(reopened).Text);
            }
        }

        [Fact]
        public void ClosingAfterASaveFindsNothingLeftToSave()
        {
            Assert.NotNull(Start.Window);
            using (ScheduleWindow window = new ScheduleWindow())
            {
                window.Show();
                ((RadioButton)window.RecurrenceControl.Controls.Find("hourlyRadioButton", true)[0]).Checked = true;
                ((BrariVanLabeledSpinEdit)window.RecurrenceControl.Controls.Find("hourlyRecurrenceControl", true)[0].Controls.Find("periodicityNumericUpDown", true)[0]).Value = 3;
                Assert.True(window.Save());
                bool prompts = true;
                // The handler records ShouldPromptToSave and cancels the close, so the window
                // stays open until the using block disposes it.
                window.FormClosing += (s, e) => { prompts = window.ShouldPromptToSave(false); e.Cancel = true; };
                window.Close();
                // The save just made leaves nothing to prompt for.
                Assert.False(prompts);
            }
        }

        private static ComboBoxEdit DayOfMonth(ScheduleWindow window)
        {
            // Finds the labeled wrapper anywhere under the recurrence control and returns the
            // combo box edit inside it.
            return ((BrariVanLabeledComboBoxEdit)window.RecurrenceControl.Controls.Find("dayOfMonthComboBoxEdit", true)[0]).ComboBoxEdit;
        }
    }
}
