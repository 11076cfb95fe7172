/*
 * Internal marker for selecting nothing or everything; None is the zero default.
 */
namespace BrariVan.Application.Framework.WinForms
{
    internal enum Selection
    {
        None,
        All
    }
}
