using System;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The command bars of a console (main) window: its menu bar and its toolbars.
    /// </summary>
    public class CommandBarCollection
    {
        private readonly string _consoleIdentifier;
        private readonly Form _parentForm;
        private readonly MainMenuBar _mainMenuBar;
        private readonly MainToolBar _mainToolBar;

        /// <param name="consoleIdentifier">Names the console; menu command keys start with it.</param>
        /// <param name="parentForm">The window.</param>
        /// <param name="menuStrip">The window's menu strip, which shows the main menu bar.</param>
        /// <param name="toolStripContainer">The window's toolbar container.</param>
        /// <param name="createMenuItem">Makes the ToolStripMenuItems that show the menu bar's items.</param>
        public CommandBarCollection(string consoleIdentifier, Form parentForm, MenuStrip menuStrip,
            ToolStripContainer toolStripContainer, Func<ToolStripMenuItem> createMenuItem)
        {
            _consoleIdentifier = consoleIdentifier;
            _parentForm = parentForm;
            _mainMenuBar = new MainMenuBar(menuStrip, createMenuItem);
            _mainToolBar = new MainToolBar(toolStripContainer);
        }

        public string ConsoleIdentifier
        {
            get { return _consoleIdentifier; }
        }

        public Form ParentForm
        {
            get { return _parentForm; }
        }

        /// <summary>The MainMenuBar or the MainToolBar.</summary>
        public object this[CommandBarName name]
        {
            get { return name == CommandBarName.MainMenuBar ? (object)_mainMenuBar : _mainToolBar; }
        }
    }
}
