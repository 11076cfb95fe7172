/*
 * Builds the example module's menus, search panel, toolbar and navigation bar group. Each job is a
 * name plus an action that opens its screen. AddJob makes each job a module command, with a Jobs
 * menu item and a navigation bar item that both run the command by name. Help is wired apart, into
 * the Help menu with F1 and a More drop-down. The lookup helpers open a list window whose New and
 * Edit items build their dialog through a callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Example.WorkOrders;
using BrariVan.Example.Grid;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Example.Lookups;
using BrariVan.Example.Search;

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
            // Stored before any AddJob call, since each job adds its item to this group.
            _navBarGroup = navBarGroup;
            HelpContextId = 1;
            MainMenuBar menuBar = (MainMenuBar)CommandBars[CommandBarName.MainMenuBar];
            // The Jobs menu must exist before the AddJob calls below, which register every job's
            // item under it.
            _jobsMenu = menuBar.Add("Jobs", 0, null);
            MenuBarItem viewMenu = menuBar.Add("View", 0, null);
            viewMenu.Add("View.Toolbars", 0, null);
            MenuBarItem helpMenu = menuBar.Add("Help", 0, null);

            // Registered once here; the picker job's action captures the returned search item and
            // hands it to each new picker window.
            EntitySearchItem workOrderSearch = WorkOrderSearch.Register(Module);
            BrariVanSearchToolStripPanel searchPanel = new BrariVanSearchToolStripPanel("Example.Search");
            searchPanel.Dock = DockStyle.Top;
            searchPanel.Height = 27;
            // Mono sizes a ToolStripTextBox by its text box's preferred width, 0: the search box keeps its designed width.
            ((ToolStripTextBox)searchPanel.ToolStrip.Items[0]).TextBox.MinimumSize = new Size(170, 0);
            ((MainWindow)CommandBars.ParentForm).ToolStripContainer.ContentPanel.Controls.Add(searchPanel);

            // One line per job: its menu text, shortcut and what opens its screen.
            AddJob("Recount work orders", Keys.None, () => RecountWorkOrders.Run((BrariVanWindow)Form));
            // Each action runs only when its command runs, so Form is read at that time, not while
            // the explorer is built; this job's description is both its name and the grid window's
            // button text.
            AddJob(CloseWorkOrdersAction.Description, Keys.None, () => TryGridForm.Show(CloseWorkOrdersAction.Description, CloseWorkOrdersAction.Run));
            AddJob("Filter work orders", Keys.None, () => TryGridForm.Show("Filter...", grid => new ConditionFilterForm(grid).Show()));
            AddJob("Categories", Keys.None, () => OpenCategories(Form));
            AddJob("User lookup 1", Keys.None, () => OpenUserLookups(Form));
            AddJob("Pick a work order", Keys.None, () => new WorkOrderPickersForm(workOrderSearch).Show(Form));
            // These casts assume the explorer's form is a MainWindow; another form type throws
            // InvalidCastException when the job runs.
            AddJob("Edit schedule", Keys.None, () => ((MainWindow)Form).OpenSchedule());
            AddJob("New work order wizard", Keys.None, () => new WorkOrders.NewWorkOrderWizard().ShowDialog(Form));
            AddJob("Guided task", Keys.None, () => Guided.ScheduleGuide.Run((MainWindow)Form));
            AddJob("Format a table layout", Keys.None, () => new Layout.LayoutDesignWindow().Show());
            // A null list makes WorkOrderGridForm read the workorder table; the next job passes
            // the 30-item sample list instead.
            AddJob("Browse work orders", Keys.Control | Keys.G, () => new Grid.WorkOrderGridForm(null).Show());
            AddJob("Work order list", Keys.None, () => new Grid.WorkOrderGridForm(Grid.WorkOrderItem.Sample()).Show());
            AddJob("Work orders", Keys.Control | Keys.W, () => new WorkOrders.WorkOrderList().Show());
            AddJob("New work order", Keys.None, () => WorkOrders.WorkOrderList.OpenNew());
            AddJob("Exit", Keys.Alt | Keys.F4, () => Form.Close());

            // Help does not go through AddJob: it gets no Jobs menu item or navigation bar item,
            // only the Help menu entry with F1 below and the More drop-down.
            Module.Commands.Add(new ExampleCommand(Module, "Help", OnHelp));
            RegisterCommand("Help");
            RegisterMenuItem(helpMenu, "Help.Contents", 0, null, "Help", OnHelp, Keys.F1);
            BrariVanNavBarDropDown more = new BrariVanNavBarDropDown();
            more.Caption = "More";
            more.ContextMenuStrip = new BrariVanContextMenuStrip();
            // The drop-down runs the command by name, while the Help menu item above is given
            // OnHelp as its own handler.
            more.ContextMenuStrip.Items.Add("Help", null, (s, e) => ExecuteCommand("Help"));
            _navBarGroup.ItemLinks.Add(more);
            _toolbarManager.BuildToolbar(new Toolbars.MainToolbarPanel(this));
        }

        /// <summary>The labels of the category dialog (product/Schema.sql, 35001-35006; 1757: a name already in the list).</summary>
        public static readonly SingleItemEditHelper CategoryDialogLabels = new SingleItemEditHelper(35001, 35002, 35003, 35004, 35005, 35006, 1757, "Name");

        /// <summary>Opens the categories list; its New and Edit open SingleFieldEditDialog.</summary>
        public static CategoriesForm<WorkOrderNoteCategory> OpenCategories(Form owner)
        {
            // Declared before it is assigned so the dialog factory can capture it; the factory
            // runs only when New or Edit is chosen, after the assignment, so form.Notify is the
            // created window's.
            CategoriesForm<WorkOrderNoteCategory> form = null;
            form = new CategoriesForm<WorkOrderNoteCategory>("Categories", (entry, change) =>
                new SingleFieldEditDialog<WorkOrderNoteCategory>(entry, change,
                    CategoryDialogLabels,
                    CategoriesForm<WorkOrderNoteCategory>.Find, CategoriesForm<WorkOrderNoteCategory>.Persist, form.Notify, 1));
            form.Show(owner);
            return form;
        }

        /// <summary>Opens the list of user lookup 1; its New and Edit open UserLookupCommonDialog.</summary>
        public static CategoriesForm<UserLookup1> OpenUserLookups(Form owner)
        {
            CategoriesForm<UserLookup1> form = null;
            form = new CategoriesForm<UserLookup1>("User lookup 1", (entry, change) =>
                new UserLookupCommonDialog<UserLookup1>(entry, change,
                    new UserLookupMetadataHelper(1751, 1752, 1753, 1754, 1756, 1755, 1757),
                    CategoriesForm<UserLookup1>.Find, CategoriesForm<UserLookup1>.Persist, form.Notify, "Name"));
            form.Show(owner);
            return form;
        }

        /// <summary>Adds a job's command to the module and shows it in the Jobs menu and the navigation bar.</summary>
        private void AddJob(string text, Keys shortcutKeys, Action open)
        {
            // The job's text is the command's name, the name the menu and navigation items run,
            // the menu item key's suffix and the observer key, so two jobs with one text would
            // share all of these.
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
