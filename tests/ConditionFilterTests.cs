/*
 * Builds three filter conditions in ConditionFilterForm over a grid bound to TryGridForm's table.
 * It applies them with the form's only button and compares the view's row count with
 * DataTable.Select on the same condition. The third row names a field but gets no value. After the
 * middle row is deleted, BuildFilter returns only the first condition.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using DevExpress.XtraGrid.Views.Base;
using Xunit;

namespace BrariVan.Tests
{
    public class ConditionFilterTests
    {
        [Fact]
        public void AddedRowsFilterTheGridAndARowWithNoValueOrADeletedRowIsLeftOut()
        {
            Assert.NotNull(Start.Window);
            DataTable table = TryGridForm.Load();
            var grid = new BrariVanGridControl();
            grid.DataSource = table;
            var view = (ColumnView)grid.MainView;
            using (var form = new ConditionFilterForm(grid))
            {
                MultiConditionControl conditions = form.Conditions;
                conditions.ConditionField(0).EditValue = "status";
                conditions.ConditionOperator(0).SelectedItem = ExpressionHelper.EqualTo;
                conditions.ConditionValue(0).Text = "Open";
                conditions.ConditionLinkOperator(0).SelectedItem = ExpressionHelper.Or;
                conditions.ConditionField(1).EditValue = "priority";
                conditions.ConditionOperator(1).SelectedItem = ExpressionHelper.GreaterThan;
                conditions.ConditionValue(1).Text = "2";
                // Rows 0 and 1 are written without adding a row, and RowCount is 3 after one
                // AddRow. So the control starts with two rows, and row 2 exists only from here on.
                conditions.AddRow();
                conditions.ConditionLinkOperator(1).SelectedItem = ExpressionHelper.Or;
                conditions.ConditionField(2).EditValue = "title";
                conditions.ConditionOperator(2).SelectedItem = ExpressionHelper.EqualTo;

                Assert.Equal(3, conditions.RowCount);
                Assert.True(conditions.ConditionValue(0).Properties.Items.Contains("Open"));
                form.Show();
                form.Controls.OfType<Button>().Single().PerformClick();
                // The title row has no value and adds nothing, so the expected count comes from
                // the first two conditions joined by Or.
                Assert.Equal(table.Select("status = 'Open' OR priority > 2").Length, view.DataRowCount);

                conditions.DeleteRow(1);
                Assert.Equal(2, conditions.RowCount);
                // With row 1 gone, only the status condition is left. The title row still has no
                // value, so it is not part of the string.
                Assert.Equal("[status] = 'Open'", ConditionFilterForm.BuildFilter(conditions, view));
            }
        }
    }
}
