/*
 * Shows the standard wait cursor through ApplicationCursor, passing 500 as its second argument.
 */
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class WaitCursor : ApplicationCursor
    {
        public WaitCursor()
            : base(Cursors.WaitCursor, 500d)
        {
        }
    } 
}
