using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

namespace BrariVan.Example
{
    /// <summary>
    /// The example module's explorer: one command, menu item and navigation bar item per job.
    /// </summary>
    public class ExampleExplorer : BrariVanApplicationExplorer
    {
        private readonly MenuBarItem _jobsMenu;
        private readonly BrariVanNavBarGroup _navBarGroup;

        public ExampleExplorer(ApplicationModule module, CommandBarCollection commandBars, BrariVanNavBarGroup navBarGroup)
            : base(module, commandBars)
        {
            _navBarGroup = navBarGroup;
            HelpContextId = 1;
            MainMenuBar menuBar = (MainMenuBar)CommandBars[CommandBarName.MainMenuBar];
            _jobsMenu = menuBar.Add("Jobs", 0, null);
            MenuBarItem helpMenu = menuBar.Add("Help", 0, null);

            // One line per job: its menu text, shortcut and what opens its screen.
            AddJob("Work orders", Keys.Control | Keys.W, () => new WorkOrders.WorkOrderList().Show());
            AddJob("New work order", Keys.None, () => WorkOrders.WorkOrderList.OpenNew());
            AddJob("Exit", Keys.Alt | Keys.F4, () => Form.Close());

            Module.Commands.Add(new ExampleCommand(Module, "Help", OnHelp));
            RegisterCommand("Help");
            RegisterMenuItem(helpMenu, "Help.Contents", 0, null, "Help", OnHelp, Keys.F1);
        }

        /// <summary>Adds a job's command to the module and shows it in the Jobs menu and the navigation bar.</summary>
        private void AddJob(string text, Keys shortcutKeys, Action open)
        {
            Module.Commands.Add(new ExampleCommand(Module, text, open));
            RegisterCommand(text);
            RegisterMenuItem(_jobsMenu, "Jobs." + text, 0, null, text, (s, e) => ExecuteCommand(text), shortcutKeys);
            BrariVanNavBarItem navItem = new BrariVanNavBarItem();
            navItem.Caption = text;
            navItem.LinkClicked += (s, e) => ExecuteCommand(text);
            _navBarGroup.ItemLinks.Add(navItem);
            ExplorerCommandObservers[text].Add(navItem);
        }
    }
}
