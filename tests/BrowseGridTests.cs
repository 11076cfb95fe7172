using System.Data;
using System.Linq;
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
                Assert.Equal(Count(""), ((DataTable)form.Grid.DataSource).Rows.Count);

                view.ActiveFilter.Add(view.Columns["status"], new ColumnFilterInfo("[status] = 'Open'"));

                var rows = ((DataTable)form.Grid.DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(Count(" WHERE status = 'Open'"), rows.Count);
                Assert.All(rows, r => Assert.Equal("Open", r["status"]));

                view.ActiveFilter.Add(view.Columns["title"], new ColumnFilterInfo("[title] = 'No such order'"));
                Assert.Empty(((DataTable)form.Grid.DataSource).Rows);
            }
        }

        private static int Count(string where)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            using (session.Connect())
            {
                return (int)session.ExecuteScalar("SELECT COUNT(*) FROM workorder" + where);
            }
        }
    }
}
