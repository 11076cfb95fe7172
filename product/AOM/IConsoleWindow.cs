namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Marks the main window of the running application: it stays open while the application exits
    /// (ApplicationExiting closes the other forms).
    /// </summary>
    public interface IConsoleWindow
    {
    }
}
