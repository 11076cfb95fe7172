using System;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The main window's menu bar: its items are the menus of the window's MenuStrip.
    /// </summary>
    public class MainMenuBar : MenuBarItem
    {
        private readonly MenuStrip _menuStrip;

        public MainMenuBar(MenuStrip menuStrip, Func<ToolStripMenuItem> createMenuItem)
            : base("MainMenuBar", null, createMenuItem)
        {
            _menuStrip = menuStrip;
        }

        protected override ToolStripItemCollection Items
        {
            get { return _menuStrip.Items; }
        }
    }
}
