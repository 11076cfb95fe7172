/*
 * Pairs a ToolStrip with an array of ToolStripItems in one holder.
 */
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class ToolStripWithItems
    {
        public ToolStrip Strip;
        public ToolStripItem[] Items;
    }
}
