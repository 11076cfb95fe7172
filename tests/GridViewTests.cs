/*
 * Saves grid views of a WorkOrderGridForm with DoSaveViewAs and opens them again in a fresh form
 * through the view manager. The first test checks two things: switching to a saved view makes it
 * the grid's main view, and its caption appears in the view combo box. The second test checks that
 * hidden columns, sort order and filter survive the save. Each save happens in one form and each
 * check in another, so the results depend only on what was stored.
 */
using System.Data;
using System.Linq;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using Xunit;

namespace BrariVan.Tests
{
    public class GridViewTests
    {
        [Fact]
        public void ASavedViewIsLoadedFromTheDatabaseAndSwitchedTo()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var manager = form.BrariVanGrid.ViewManager;
                Assert.True(manager.DoSaveViewAs(manager.ActiveView, "My orders", ViewType.Local, false));
            }
            using (var form = new WorkOrderGridForm(null))
            {
                var manager = form.BrariVanGrid.ViewManager;
                // The saved view, as read back by the new form's manager and found by its caption.
                // Single fails unless exactly one view has that caption.
                IManagedView closed = manager.Views.Cast<IManagedView>().Single(v => v.ViewCaption == "My orders");

                manager.ActiveView = closed;

                Assert.Same(closed, form.Grid.MainView);
                Assert.Equal("My orders", form.ViewComboBox.Text);
            }
        }

        [Fact]
        public void SaveAsKeepsTheColumnsSortAndFilterOfTheView()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var source = (BrariVanGridView)form.Grid.MainView;
                source.Columns["assignedto"].Visible = false;
                source.Columns["title"].SortOrder = ColumnSortOrder.Descending;
                // Clears any existing filter first, so the saved filter holds only the status
                // condition.
                source.ActiveFilter.Clear();
                source.ActiveFilter.Add(source.Columns["status"], new ColumnFilterInfo("[status] = 'Closed'"));
                Assert.True(form.BrariVanGrid.ViewManager.DoSaveViewAs(source, "Closed orders", ViewType.Local, false));
            }
            using (var form = new WorkOrderGridForm(null))
            {
                var manager = form.BrariVanGrid.ViewManager;
                manager.ActiveView = manager.Views.Cast<IManagedView>().Single(v => v.ViewCaption == "Closed orders");
                var view = (BrariVanGridView)form.Grid.MainView;

                Assert.False(view.Columns["assignedto"].Visible);
                Assert.Equal(ColumnSortOrder.Descending, view.Columns["title"].SortOrder);
                // This reads the bound DataTable itself rather than the view. The check passes
                // only if the saved filter limits the rows that are loaded, not just the rows the
                // view shows.
                var rows = ((DataTable)form.Grid.DataSource).Rows.Cast<DataRow>().ToList();
                Assert.NotEmpty(rows);
                Assert.All(rows, r => Assert.Equal("Closed", r["status"]));
                manager.RemoveView(manager.ActiveView); // the next grid opens unfiltered again
            }
        }
    }
}
