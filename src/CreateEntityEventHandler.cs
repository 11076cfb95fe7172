namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Implements the event handler for when the create entity menu is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e">See <see cref="CreateEntityEventArgs"/></param>
    public delegate void CreateEntityEventHandler(object sender, CreateEntityEventArgs e);
}
