/*
 * Tests that open a WorkOrderGridForm, filter or refresh its grid, and compare the rows it shows
 * with counts taken straight from the workorder table through a separate DBSession (Count). Each
 * test first asserts that Start.Window is set. Filters and view choices outlive the form and carry
 * over to the next grid, so the tests undo them before they finish.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;
using BrariVan.Example.Grid;
using DevExpress.XtraGrid.Columns;
using Xunit;

namespace BrariVan.Tests
{
    public class BrowseGridTests
    {
        [Fact]
        public void AColumnFilterQueriesTheMatchingWorkOrdersFromTheTable()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var view = (BrariVanGridView)form.Grid.MainView;
                // With no filter, the grid is expected to hold as many rows as the whole table;
                // Count("") counts every workorder row.
                Assert.Equal(Count(""), ((DataTable)form.Grid.DataSource).Rows.Count);

                // The grid's rows are read again from DataSource after the filter is added, and
                // their count must equal the SQL count with the same condition.
                view.ActiveFilter.Add(view.Columns["status"], new ColumnFilterInfo("[status] = 'Open'"));

                var rows = ((DataTable)form.Grid.DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(Count(" WHERE status = 'Open'"), rows.Count);
                Assert.All(rows, r => Assert.Equal("Open", r["status"]));

                // A title filter that matches no order leaves the data source with zero rows.
                view.ActiveFilter.Add(view.Columns["title"], new ColumnFilterInfo("[title] = 'No such order'"));
                Assert.Empty(((DataTable)form.Grid.DataSource).Rows);
            }
        }

        [Fact]
        public void TextTypedInTheAutoFilterRowQueriesTheMatchingWorkOrdersAndTextOfTheWrongTypeIsRefused()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                form.Show();
                var cells = form.Grid.Controls.OfType<DataGridView>().Single();
                // Text that does not fit the priority column is refused, so the row count stays at
                // the full table count.
                Type(cells, "priority", "x");
                Assert.Equal(Count(""), ((DataTable)form.Grid.DataSource).Rows.Count);

                // The partial text "Clo" is expected to return exactly the rows whose status is
                // 'Closed'.
                Type(cells, "status", "Clo");
                var rows = ((DataTable)form.Grid.DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(Count(" WHERE status = 'Closed'"), rows.Count);
                Assert.All(rows, r => Assert.Equal("Closed", r["status"]));
                Type(cells, "status", ""); // the changed view is kept for the next grid
            }
        }

        [Fact]
        public void TheCurrentUserAliasShowsTheWorkOrdersAssignedToTheSignedInUser()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var view = (BrariVanGridView)form.Grid.MainView;
                var column = (BrariVanGridColumn)view.Columns["assignedto"];
                // Single() requires the assignedto column to offer exactly one alias filter; the
                // test takes it as the current-user alias.
                var currentUser = (AliasedFilter)column.AvailableAliasFilters().Single();

                view.ActiveFilter.Add(column, currentUser.FilterInfo);

                // The alias resolves to the signed-in user's full name. The count is read from the
                // view's RowCount rather than from the data source.
                Assert.Equal(Count(" WHERE assignedto = '" + TDE.Session.ClientFullName + "'"), view.RowCount);
                view.ActiveFilter.Clear(); // the changed view is kept for the next grid
            }
        }

        [Fact]
        public void RefreshFromTheViewBarQueriesARowAddedMeanwhile()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                // Saved so that the finally block can restore it.
                IManagedView before = form.BrariVanGrid.ViewManager.ActiveView;
                Assert.True(form.BrariVanGrid.SelectViewByName("Open orders")); // fewer rows than the grid's maximum
                var viewBar = (ViewBar)form.Controls.Find("viewBar", true).Single();
                // Walks two levels of drop-down items under the view bar's menu and picks the one
                // whose Tag is the grid's main view; Single fails if there is none or more than
                // one.
                var current = viewBar.MenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>())
                    .SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Tag == form.Grid.MainView);
                // The row is inserted through a separate session, so the open form cannot know
                // about it until the view is refreshed.
                DBSession session = DBSession.OpenNew(TDE.Credentials);
                int id;
                using (session.Connect())
                {
                    // The new row's id is kept so the finally block can delete exactly that row.
                    id = session.ExecuteInsert("INSERT INTO workorder (title) VALUES (@p0)", "Added meanwhile");
                }
                try
                {
                    current.PerformClick();
                    Assert.Equal(Count(" WHERE status = 'Open'"), ((DataTable)form.Grid.DataSource).Rows.Count);
                }
                finally
                {
                    // Runs even when an assertion fails, so the added row never stays in the table
                    // for the following tests.
                    using (session.Connect())
                    {
                        session.ExecuteNonQuery("DELETE FROM workorder WHERE workorderid = @p0", id);
                    }
                    form.BrariVanGrid.ViewManager.ActiveView = before; // the next grid opens in its view again
                }
            }
        }

        /// <summary>Types text in a column's cell of the auto filter row (the first row) as a user does.</summary>
        private static void Type(DataGridView cells, string column, string text)
        {
            // Row 0 is the auto filter row; the cell is found by column name.
            cells.CurrentCell = cells.Rows[0].Cells[cells.Columns[column].Index];
            // BeginEdit(true) selects the cell's existing text, so assigning Text replaces it; the
            // test fails if the cell cannot enter edit mode.
            Assert.True(cells.BeginEdit(true));
            cells.EditingControl.Text = text;
            cells.EndEdit();
            // Processes pending window messages, so that work queued by the edit runs before the
            // caller reads the grid's rows.
            System.Windows.Forms.Application.DoEvents();
        }

        private static int Count(string where)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            using (session.Connect())
            {
                // The where text is appended directly after the table name, so it must begin with
                // a space; an empty string counts the whole table. The cast requires the scalar to
                // come back as an int.
                return (int)session.ExecuteScalar("SELECT COUNT(*) FROM workorder" + where);
            }
        }
    }
}
