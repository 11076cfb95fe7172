/*
 * Selects which command bar the CommandBarCollection indexer returns: the menu bar or the toolbar.
 */
namespace BrariVan.Application.Framework.AOM
{
    public enum CommandBarName
    {
        MainMenuBar,
        MainToolBar
    }
}
