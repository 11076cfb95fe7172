/*
 * Internal two-way direction marker; Forward is the zero default.
 */
namespace BrariVan.Application.Framework.WinForms
{
    internal enum Direction
    {
        Forward,
        Reverse
    }
}
