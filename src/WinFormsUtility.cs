/*
 * Hides every control placed in a given row of a TableLayoutPanel and, when that row's style is
 * not AutoSize, sets its height to 0 so the row stops taking space.
 */
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Class to house wide controls functions
    /// </summary>
    public class WinFormsUtility
    {
        public static void HideRow(TableLayoutPanel table, int rowNumber)
        {
            foreach (Control control in table.Controls)
            {
                if (table.GetRow(control) == rowNumber)
                {
                    control.Visible = false;

                    // The height change runs only when the row holds at least one control, since
                    // it sits inside the loop.
                    if (table.RowStyles[rowNumber].SizeType != SizeType.AutoSize)
                        table.RowStyles[rowNumber].Height = 0;
                }
            }
        }
    }
}
