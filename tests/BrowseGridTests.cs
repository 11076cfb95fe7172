using System.Data;
using System.Linq;
using BrariVan.Application.Framework.WinForms;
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
                Assert.Equal(300, ((DataTable)form.Grid.DataSource).Rows.Count);

                view.ActiveFilter.Add(view.Columns["status"], new ColumnFilterInfo("[status] = 'Open'"));

                var rows = ((DataTable)form.Grid.DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(75, rows.Count);
                Assert.All(rows, r => Assert.Equal("Open", r["status"]));

                view.ActiveFilter.Add(view.Columns["title"], new ColumnFilterInfo("[title] = 'No such order'"));
                Assert.Empty(((DataTable)form.Grid.DataSource).Rows);
            }
        }
    }
}
