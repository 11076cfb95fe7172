namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A control (button, menu item, nav bar item, ...) that shows a command's state.
    /// </summary>
    public interface ICommandObserver
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }
}
