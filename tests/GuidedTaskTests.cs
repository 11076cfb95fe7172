/*
 * Runs the schedule guide through GuidedTaskManager twice on the main window. The first run goes
 * to completion across the main window and the schedule window it opens. The second run is
 * cancelled by closing the schedule window. The manager is a single shared instance, and the two
 * handlers record in ended which end event fired last.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Guided;
using BrariVan.Example.Schedules;
using Xunit;

namespace BrariVan.Tests
{
    public class GuidedTaskTests
    {
        private static ScheduleWindow OpenedSchedule()
        {
            // Other ScheduleWindows may still be open, so the last one listed in OpenForms is
            // taken.
            return System.Windows.Forms.Application.OpenForms.OfType<ScheduleWindow>().Last();
        }

        [Fact]
        public void ATaskRunsThroughItsStepsOverBothHostsAndClosingTheTargetCancelsIt()
        {
            var window = Start.Window;
            GuidedTaskManager manager = GuidedTaskManager.Instance;
            string ended = null;
            manager.TaskCompleted += (s, e) => ended = "completed";
            manager.TaskCancelled += (s, e) => ended = "cancelled";

            manager.ExecuteTask(ScheduleGuide.CreateTask(), window);
            // The first step's balloon points at the first control in the content panel.
            Assert.Same(window.Controls.OfType<ToolStripContainer>().Single().ContentPanel.Controls[0], manager.BalloonForm.TargetControl);
            window.Explorer.ExecuteCommand("Edit schedule");
            ScheduleWindow schedule = OpenedSchedule();
            Assert.Equal(ScheduleGuide.FrequencyStep, manager.CurrentStep.StepName);
            // After the frequency step, the save is what ends the task: it fires TaskCompleted and
            // clears both the current step and the balloon.
            manager.CompleteCurrentStep();
            Assert.True(schedule.Save());
            Assert.Equal("completed", ended);
            Assert.Null(manager.CurrentStep);
            Assert.Null(manager.BalloonForm);
            schedule.Close();

            manager.ExecuteTask(ScheduleGuide.CreateTask(), window);
            // Performing this step opens a schedule window, and closing that window cancels the
            // task.
            window.PerformStep(manager.CurrentStep);
            OpenedSchedule().Close();
            Assert.Equal("cancelled", ended);
            Assert.Null(manager.BalloonForm);
        }
    }
}
