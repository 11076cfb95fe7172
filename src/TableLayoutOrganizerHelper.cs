/*
 * Row-span and type-name checks shared by the organizer classes. The type checks compare
 * control.GetType().Name with the configuration arrays: exact and case-sensitive, without
 * namespace.
 */
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public static class TableLayoutOrganizerHelper
    {
        /// <summary>
        /// True when the control spans several rows and the current row is not the last one it
        /// spans. Example: a control at row 2 with span 3 gives false only when currentRowIndex is
        /// 4, and true at rows 2 and 3. A span of 1 is never skipped.
        /// </summary>
        internal static bool IsSkippingOverControlWithRowSpan(int currentRowIndex, Control control, TableLayoutPanel tableLayoutPanel)
        {
            bool result = false;
            int rowSpan = tableLayoutPanel.GetRowSpan(control);
            if (rowSpan > 1)
            {
                int row = tableLayoutPanel.GetRow(control);
                if (currentRowIndex - rowSpan + 1 != row)
                {
                    result = true;
                }
            }
            return result;
        }

        internal static bool IsControlVerticallyStretchable(Control control)
        {
            bool result = false;
            foreach (string verticallyStretchableControlTypeName in TableLayoutOrganizerConfiguration.VerticallyStretchableControlTypeNames)
            {
                if (control.GetType().Name.Equals(verticallyStretchableControlTypeName))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the stretchable check, this loop does not stop at the first match; the result is
        /// the same either way.
        /// </summary>
        internal static bool IsFormattableTopLevelContainerControl(Control control)
        {
            bool result = false;
            foreach (string containerControl in TableLayoutOrganizerConfiguration.FormattableTopLevelContainerControls)
            {
                if (control.GetType().Name.Equals(containerControl))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
