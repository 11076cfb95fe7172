/*
 * Three view categories; System is the zero default.
 */
namespace BrariVan.Application.Framework.WinForms
{
     public enum ViewType
    {
        System,
        Shared,
        Local
    }
}
