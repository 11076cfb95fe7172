/*
 * Internal contract for a control that can be marked as required.
 */
namespace BrariVan.Application.Framework.WinForms
{
    internal interface IRequireCapable
    {
        bool IsRequired
        {
            get;
            set;
        }
    }
}
