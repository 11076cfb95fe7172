using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Example.Guided
{
    /// <summary>
    /// The guided task "Schedule the task": open the schedule (main window), choose how often it runs and
    /// save it (schedule window). The main window's status bar tells how the task ended.
    /// </summary>
    public static class ScheduleGuide
    {
        public const string OpenStep = "Open";
        public const string FrequencyStep = "Frequency";
        public const string SaveStep = "Save";

        private static bool _listening;

        public static GuidedTask CreateTask()
        {
            GuidedTask task = new GuidedTask("ScheduleTask", 90260);
            task.Steps.AddLast(new GuidedStep(task, OpenStep, 90261, 90262, 90263) { AllowSystemExecution = true });
            task.Steps.AddLast(new GuidedStep(task, FrequencyStep, 90264, 90265, 90266) { AllowManualCompletion = true });
            task.Steps.AddLast(new GuidedStep(task, SaveStep, 90267, 90268, 90269) { AllowSystemExecution = true });
            return task;
        }

        public static void Run(MainWindow window)
        {
            if (!_listening)
            {
                _listening = true;
                GuidedTaskManager.Instance.TaskCompleted += (s, e) => window.ShowStatus("Guided task " + e.Task.TaskName + " completed");
                GuidedTaskManager.Instance.TaskCancelled += (s, e) => window.ShowStatus("Guided task " + e.Task.TaskName + " cancelled");
            }
            GuidedTaskManager.Instance.ExecuteTask(CreateTask(), window);
        }
    }
}
