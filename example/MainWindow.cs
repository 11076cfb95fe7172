/*
 * Builds the main window from a menu strip, a tool strip container holding a left-docked
 * navigation bar with one expanded "Jobs" group, and a status strip, then exposes the strip,
 * container and group for callers to fill. It also hosts one guided-task step.
 * RegisterStepHandlers keeps the step in _openStep and points the balloon at the navigation bar.
 * OpenSchedule, whether run by PerformStep or called directly, shows a new ScheduleWindow and
 * completes the current step only while _openStep is set. UnregisterStepHandlers clears _openStep,
 * so a later OpenSchedule only opens the window.
 */
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Example
{
    /// <summary>
    /// The main window: menu, toolbars, the module's navigation bar and the status bar.
    /// </summary>
    public class MainWindow : BrariVanWindow, IConsoleWindow, IGuidedStepHost
    {
        private readonly BrariVanMenuStrip _menuStrip = new BrariVanMenuStrip();
        private readonly ToolStripContainer _toolStripContainer = new ToolStripContainer();
        private readonly BrariVanNavigationBar _navigationBar = new BrariVanNavigationBar();
        private readonly BrariVanNavBarGroup _navBarGroup = new BrariVanNavBarGroup();
        private readonly BrariVanStatusStrip _statusStrip = new BrariVanStatusStrip();
        /// <summary>
        /// Non-null from RegisterStepHandlers until UnregisterStepHandlers, while a guided step
        /// waits for the schedule window to open.
        /// </summary>
        private GuidedStep _openStep;

        public MainWindow()
        {
            Name = "MainWindow";
            Text = TDE.ProductName + " - " + TDE.Session.ClientFullName;
            Size = new Size(1000, 700);
            _navBarGroup.Caption = "Jobs";
            _navBarGroup.Expanded = true;
            _navigationBar.Groups.Add(_navBarGroup);
            _navigationBar.Dock = DockStyle.Left;
            _navigationBar.Width = 220;
            _toolStripContainer.Dock = DockStyle.Fill;
            _toolStripContainer.ContentPanel.Controls.Add(_navigationBar);
            StatusLabel = new BrariVanToolStripStatusLabel();
            StatusLabel.Text = "Signed in as " + TDE.Session.ClientFullName;
            // Any help request raised by the window replaces the "Signed in as" text in the status
            // label with the help topic's map id.
            ApplicationHelpRequested += (s, e) => StatusLabel.Text = "Help topic " + e.ContextSensitiveHelpMapId;
            _statusStrip.Items.Add(StatusLabel);
            // WinForms docks the last-added control first, so the menu and status strips take
            // their edges before the Fill-docked container, which gets only the space between
            // them.
            Controls.Add(_toolStripContainer);
            Controls.Add(_statusStrip);
            Controls.Add(_menuStrip);
            MainMenuStrip = _menuStrip;
        }

        public MenuStrip MenuStrip
        {
            get { return _menuStrip; }
        }

        public ToolStripContainer ToolStripContainer
        {
            get { return _toolStripContainer; }
        }

        public BrariVanNavBarGroup NavBarGroup
        {
            get { return _navBarGroup; }
        }

        public ExampleExplorer Explorer { get; set; }

        /// <summary>The guided task's first step points at the navigation bar; opening the schedule does it.</summary>
        public BalloonDescriptor RegisterStepHandlers(GuidedStep guidedStep)
        {
            // Storing the step is what lets OpenSchedule tell that a guided task is waiting for
            // it.
            _openStep = guidedStep;
            return new BalloonDescriptor(_navigationBar);
        }

        public IGuidedStepHost UnregisterStepHandlers(GuidedStep guidedStep)
        {
            _openStep = null;
            return null;
        }

        public void PerformStep(GuidedStep guidedStep)
        {
            OpenSchedule();
        }

        /// <summary>Opens the schedule window (the job "Edit schedule"), which completes the guided task's waiting step.</summary>
        public void OpenSchedule()
        {
            Schedules.ScheduleWindow window = new Schedules.ScheduleWindow();
            window.Show();
            if (_openStep != null)
                GuidedTaskManager.Instance.CompleteCurrentStep(window);
        }
    }
}
