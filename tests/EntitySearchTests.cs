/*
 * Drives EntitySearchDialog with the module's Work orders search item. It searches first with text
 * that matches nothing, then with a title that matches one row, and accepts that row to read it
 * back as a WorkOrderInfo. A second test lays out the main window's search tool strip and checks
 * the width of its text box.
 */
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Search;
using Xunit;

namespace BrariVan.Tests
{
    public class EntitySearchTests
    {
        /// <summary>
        /// Looks the item up by display name on each read. Single fails if the module has no such
        /// item or more than one.
        /// </summary>
        private static EntitySearchItem Item
        {
            get { return Start.Window.Explorer.Module.EntitySearchItems.Cast<EntitySearchItem>().Single(i => i.DisplayName == "Work orders"); }
        }

        [Fact]
        public void TheDialogSearchesThroughTheModulesItemAndHandsBackThePickedRowAsAnEntity()
        {
            var item = Item;
            using (var dialog = new EntitySearchDialog { EntitySearchItem = item })
            {
                dialog.Show();
                Assert.Equal("Find a work order", dialog.Text);
                dialog.SearchText = "no such order";
                ((Button)dialog.Controls.Find("searchButton", true).Single()).PerformClick();
                Assert.Equal("Nothing matches 'no such order'.", dialog.Controls.Find("nothingToShowLabel", true).Single().Text);
                dialog.SearchText = "Work order 123";
                ((Button)dialog.Controls.Find("searchButton", true).Single()).PerformClick();
                var grid = (BrariVanGrid)dialog.Controls.Find("searchResultsGrid", true).Single();
                // Exactly one source row must match the title, so row 0, focused below, is that
                // work order.
                Assert.Equal(1, grid.Grid.GetDataSourceItemCount());
                // Row 0 is focused before the accept button is clicked. The entity read back
                // afterwards is that row's work order.
                grid.ActiveView.FocusedRowHandle = 0;

                ((DialogButtonBar)dialog.Controls.Find("dialogButtonBar", true).Single()).AcceptButton.PerformClick();

                var workOrder = Assert.IsType<WorkOrderInfo>(dialog.SelectedEntity);
                Assert.Equal(123, workOrder.Id);
                Assert.Equal("Work order 123", workOrder.Title);
            }
        }

        [Fact]
        public void TheMainWindowsSearchPanelHasRoomToTypeTheSearchIn()
        {
            var panel = Start.Window.ToolStripContainer.ContentPanel.Controls.OfType<BrariVanSearchToolStripPanel>().Single();
            // Layout is forced first, so the width read is the laid-out size rather than whatever
            // the box had before layout.
            panel.ToolStrip.PerformLayout();

            Assert.True(panel.ToolStrip.Items.OfType<ToolStripTextBox>().Single().Width >= 100);
        }
    }
}
