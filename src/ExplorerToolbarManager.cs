/*
 * Adapts the generic toolbar manager to the application explorer. The tool strip container comes
 * from the explorer's main tool bar, and BuildToolbar finds the View > Toolbars menu item in the
 * main menu bar and passes it to the base class.
 */
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
	public class ExplorerToolbarManager  : ToolbarManager
	{
		private ApplicationExplorer _explorer;
		public ExplorerToolbarManager(ApplicationExplorer explorer) : base(((MainToolBar)explorer.CommandBars[CommandBarName.MainToolBar]).ToolStripContainer)
		{
			_explorer = explorer;
		}

		public void BuildToolbar(params BrariVanToolStripPanel[] toolStripPanels)
		{
			MainMenuBar menuBar = (MainMenuBar)_explorer.CommandBars[CommandBarName.MainMenuBar];
			MenuBarItem viewMenu = menuBar["View"];
			MenuBarItem viewToolbarsMenu = viewMenu["View.Toolbars"];
			// The menu bar item's WindowsTag must hold the WinForms menu item, or this cast
			// throws.
			BrariVanToolStripMenuItem viewToolbarsWindowsMenu = (BrariVanToolStripMenuItem)viewToolbarsMenu.WindowsTag;
			base.BuildToolbar(viewToolbarsWindowsMenu, toolStripPanels);
		}
	}
}
