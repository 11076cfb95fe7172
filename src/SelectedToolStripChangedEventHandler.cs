namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Encapsulates a method that will be associated with the SelectedToolStripChangedEvent declared by the BrariVan File Association control.
    /// </summary>
    /// <param name="sender">BrariVan Active File Association control</param>
    /// <param name="ctsea"></param>
    public delegate void SelectedToolStripChangedEventHandler(object sender, CustomizeToolStripAvailableEventArgs ctsea);
}
