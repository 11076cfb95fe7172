using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Represents the method that will handle the SearchForEntity event of the ControlTabAttachment
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void SearchForEntityEventHandler(object sender, SearchForEntityEventArgs e);
}
