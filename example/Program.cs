using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Framework.ErrorHandling;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;

namespace BrariVan.Example
{
    /// <summary>
    /// The start: signs in to the database as the user its setting names, loads the example module and runs
    /// the main window. The database file is the setting BRARIVAN_DB (environment or App.config); the user
    /// is BRARIVAN_USER (default "admin").
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            MainWindow window = Start();
            window.FormClosing += (s, e) => e.Cancel = e.CloseReason == CloseReason.UserClosing && !TDE.Exit();
            System.Windows.Forms.Application.Run(window);
            BrariVanSettingsProvider.PersistSettings();
        }

        /// <summary>
        /// Starts the host runtime signed in, installs the library's localizers, loads the module and
        /// returns the main window with the module's explorer active.
        /// </summary>
        public static MainWindow Start()
        {
            string userName = Setting("BRARIVAN_USER") ?? "admin";
            TDE.Start(userName);
            BrariVanSettingsProvider.ClientIdentifier = TDE.Session.ClientIdentifier.ToString();
            GridLocalizer.Active = new BrariVanGridLocalizer();
            Localizer.Active = new BrariVanXtraEditorsLocalizer();
            System.Windows.Forms.Application.ThreadException += (s, e) => ShowError(e.Exception);
            BrariVanForm.FormActivated += (s, e) => TDE.ActiveEditor = s as IEditor ?? TDE.ActiveEditor;
            ViewDefinition.SetSystemManifest(GridManifest);

            ApplicationModule module = new ApplicationModule("Example");
            module.EntityArgumentBindings = new[] { new CustomCommandArgumentBinding("WorkOrderId", "Work order id", "Id") };
            TDE.LoadModule(module);
            MainWindow window = new MainWindow();
            CommandBarCollection bars = new CommandBarCollection("Console", window, window.MenuStrip,
                window.ToolStripContainer, () => new BrariVanToolStripMenuItem());
            ExampleExplorer explorer = new ExampleExplorer(module, bars, window.NavBarGroup);
            TDE.ActiveExplorer = explorer;
            window.Explorer = explorer;
            return window;
        }

        /// <summary>What the grids' columns allow, per table (ViewDefinition.SystemManifest): a work order's
        /// assignee can be filtered by the current user.</summary>
        private const string GridManifest =
            "<grid><columns schema='workorder'><assignedto currentuserfilter='1' /></columns></grid>";

        /// <summary>Shows an error that a screen left unhandled in the product's error dialog; the program goes on.</summary>
        private static void ShowError(Exception exception)
        {
            TDE.ShowErrorDialog(exception as BaseException ?? new ApplicationErrorException(exception));
        }

        private static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? System.Configuration.ConfigurationManager.AppSettings[name];
        }
    }
}
