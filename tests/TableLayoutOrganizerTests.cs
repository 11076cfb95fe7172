/*
 * Checks that the layout window's smart tag gives the table's controls tab indexes row by row,
 * left to right.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Example.Layout;
using Xunit;

namespace BrariVan.Tests
{
    public class TableLayoutOrganizerTests
    {
        [Fact]
        public void TheSmartTagNumbersTheTabOrderByRowThenColumn()
        {
            Assert.NotNull(Start.Window);
            using (LayoutDesignWindow window = new LayoutDesignWindow())
            {
                window.Show();
                window.RunSmartTag();

                // Each control's site name identifies it; sorting by the TabIndex the smart tag
                // set gives label then box for each row.
                string[] order = window.Table.Controls.Cast<Control>().OrderBy(c => c.TabIndex).Select(c => c.Site.Name).ToArray();
                Assert.Equal(new[] { "titleLabel", "titleTextBox", "dueLabel", "dueTextBox", "descriptionLabel", "descriptionTextBox" }, order);
            }
        }
    }
}
