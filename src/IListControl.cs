/*
 * Internal contract exposing only a read-only count of list items.
 */
namespace BrariVan.Application.Framework.WinForms
{
    internal interface IListControl
    {
        int ItemCount { get; }
    }
}
