using BrariVan.Core.BOM.Common;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Interface common to Windows.Forms controls that implement a Recurrence control.
    /// </summary>
    public interface IRecurrenceControl
    {
        Recurrence Recurrence {get; set;}

    }
}
