namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Enumerates valid outcome for a process
    /// </summary>
    public enum Outcome
    {
        /// <summary>
        /// the process has succeeded
        /// </summary>
        Succeeded,
        /// <summary>
        /// the process has failed
        /// </summary>
        Failed
    }
}
