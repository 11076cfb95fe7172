using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security.Utility;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Utility.Common.ComponentModel;
using BrariVan.Core.DAO;

namespace BrariVan.Application.TechnicianClient.AddIn.Administration
{
    /// <summary>
    /// This class provides a base implementation for any BrariVanApplicationExplorer. A BrariVanApplicationExplorer is a viewper that
    /// produces a visual components along a CommandBars.
    /// </summary>
    public abstract class BrariVanApplicationExplorer : ApplicationExplorer
    {
        #region Protected Members

        protected ExplorerToolbarManager _toolbarManager;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="module">Parent ApplicationModule that will manage this explorer.</param>
        /// <param name="commandBars">CommandBars that will be used by this explorer.</param>
        protected BrariVanApplicationExplorer(ApplicationModule module, CommandBarCollection commandBars) : base(module, commandBars)
        {
            _toolbarManager = new ExplorerToolbarManager(this);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Execute the specified command with these context.
        /// </summary>
        /// <param name="commandName">Command name to execute.</param>
        public void ExecuteCommand(string commandName)
        {
            ExplorerCommands[commandName].Execute(null);
        }

        /// <summary>
        /// Execute the specified command with these context and execution args.
        /// </summary>
        /// <param name="commandName">Command name to execute.</param>
        /// <param name="args">Execution args.</param>
        public void ExecuteCommand(string commandName, CommandExecutionEventArgs args)
        {
            ExplorerCommands[commandName].Execute(null, args);
        }

        /// <summary>
        /// Occurs when help is needed. Popup a popup window with help.
        /// </summary>
        /// <param name="sender">Sender of requesting help.</param>
        /// <param name="args">EventArgs.</param>
        public void OnHelp(object sender, EventArgs args)
        {
            OnHelp();
        }
        
        /// <summary>
        /// Occurs when help is needed. Popup a popup window with help.
        /// </summary>
        public void OnHelp()
        {
            if (this.Form != null)
            {
                this.Form.Help(HelpContextId);
            }
        }

        #endregion

        #region ApplicationExplorer Overrides

        /// <summary>
        /// Release all held resources by this BrariVanApplicationExplorer.
        /// </summary>
        protected override void DisposeCore()
        {
            // Release ExplorerToolbarManager.
            if (_toolbarManager != null)
            {
                _toolbarManager.Dispose();
                _toolbarManager = null;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates a new MenuBarItem within the specified MenuBar and associates the ApplicationCommand for this MenuBarItem.
        /// </summary>
        /// <param name="pMenuBar">Menu bar that will contain the new MenuBarItem.</param>
        /// <param name="itemName">Item name.</param>
        /// <param name="metadataId">Metadata id.</param>
        /// <param name="icon">Icon.</param>
        /// <param name="commandName">Command name.</param>
        /// <param name="onClickHandler">OnClick event handler.</param>
        /// <param name="order">Order that the new MenuBarItem should appear within the MenuBar.</param>
        /// <returns>A new MenuBarItem within the specified MenuBar associated with the ApplicationCommand for this MenuBarItem.</returns>
        protected MenuBarItem RegisterMenuItem(MenuBarItem pMenuBar, string itemName, int metadataId, object icon, string commandName, EventHandler<ItemEventArgs> onClickHandler, Keys shortcutKeys = Keys.None, int order = -1)
        {
            MenuBarItem item = (order == -1) ? pMenuBar.Add(itemName, metadataId, icon) : pMenuBar.Add(itemName, metadataId, order, icon);
            ExplorerCommandObservers[commandName].Add(item.CommandObserver);
            item.Click += onClickHandler;
            item.ShortcutKeys = shortcutKeys;
            return item;
        }

        /// <summary>
        /// Remove the MenuBarItem from the specified MenuBar and stop associating the ApplicationCommand for this MenuBarItem.
        /// </summary>
        /// <param name="pMenuBar">Menu bar that will contain the new MenuBarItem.</param>
        /// <param name="itemName">Item name.</param>
        /// <param name="commandName">Command name.</param>
        /// <param name="onClickHandler">OnClick event handler.</param>
        protected void UnRegisterMenuItem(MenuBarItem pMenuBar, string itemName, string commandName, EventHandler<ItemEventArgs> onClickHandler)
        {
            MenuBarItem item = pMenuBar[itemName];
            ExplorerCommandObservers[commandName].Remove(item.CommandObserver);
            item.Click -= onClickHandler;
            item.ShortcutKeys = Keys.None;
            pMenuBar.Remove(itemName);
        }

        /// <summary>
        /// Registers the ApplicationCommand for the specified ApplicationActivity.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        protected void RegisterCommand(string commandName)
        {
            this.RegisterCommand(commandName, this.Module);
        }

        /// <summary>
        /// Registers the ApplicationCommand for the specified ApplicationActivity from the specified ApplicationModule.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        /// <param name="module">Module that contains the specified command.</param>
        protected void RegisterCommand(string commandName, ApplicationModule module)
        {
            this.RegisterCommand(module.Commands[commandName]);
        }

        /// <summary>
        /// Registers the menu ApplicationCommand for the specified ApplicationActivity within the owning ApplicationModule.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        protected void RegisterMenuCommand(string commandName)
        {
            this.RegisterMenuCommand(commandName, this.Module);
        }

        /// <summary>
        /// Registers the menu ApplicationCommand for the specified ApplicationActivity from the specified ApplicationModule.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        /// <param name="module">Module that contains the specified command.</param>
        protected void RegisterMenuCommand(string commandName, ApplicationModule module)
        {
            string commandKey = module.FormatMenuCommandKey(base.CommandBars.ConsoleIdentifier, commandName);
            this.RegisterCommand(module.MenuItemsCommands[commandKey]);
        }

        /// <summary>
        /// Registers a specific ApplicationCommand.
        /// </summary>
        /// <param name="command">ApplicationCommand that should be registered.</param>
        protected void RegisterCommand(ApplicationCommand command)
        {
            command.ApplicationWindow = this;
            ExplorerCommands.Add(command);
            ExplorerCommandObservers.Add(command.Name, new CommandObserver(command));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the application form.
        /// </summary>
        public BrariVanForm Form
        {
            get { return this.CommandBars.ParentForm as BrariVanForm; }
        }

        #endregion
    }
}
