using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using Xunit;

namespace BrariVan.Tests
{
    public class TableLayoutTests
    {
        [Fact]
        public void HideRowHidesOnlyThatRowsControlsAndCollapsesIt()
        {
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 1, RowCount = 2 };
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            Label first = new Label(), second = new Label();
            table.Controls.Add(first, 0, 0);
            table.Controls.Add(second, 0, 1);

            WinFormsUtility.HideRow(table, 1);

            Assert.True(first.Visible);
            Assert.False(second.Visible);
            Assert.Equal(0, table.RowStyles[1].Height);
        }
    }
}
