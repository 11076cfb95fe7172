/*
 * Builds a filter window for a grid's view: for each column it offers the distinct values found in
 * the loaded rows. Apply turns the rows of field, operator, value and And/Or into one filter
 * string that becomes the view's non-column filter. BuildFilter does the conversion, and
 * FormatValue writes each value as a number or a quoted string.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace BrariVan.Example.Grid
{
    /// <summary>
    /// Conditions (field, operator, value, And/Or) over a grid's columns; Apply filters the grid with them.
    /// </summary>
    public class ConditionFilterForm : Form
    {
        private readonly BrariVanGridView _view;

        public ConditionFilterForm(BrariVanGridControl grid)
        {
            _view = (BrariVanGridView)grid.MainView;
            Text = "Filter";
            Size = new System.Drawing.Size(900, 200);
            Conditions = new MultiConditionControl();
            Conditions.FilterMultipleFields = true;
            Conditions.Dock = DockStyle.Top;
            var columns = new ArrayList();
            // Values are gathered per column from row handles 0 to DataRowCount - 1 as text,
            // skipping null and DBNull and keeping one copy of each.
            foreach (GridColumn column in _view.Columns)
            {
                columns.Add(column);
                var values = new ArrayList();
                for (int i = 0; i < _view.DataRowCount; i++)
                {
                    object value = _view.GetRowCellValue(i, column);
                    if (value != null && value != DBNull.Value && !values.Contains(value.ToString()))
                    {
                        values.Add(value.ToString());
                    }
                }
                // Sorted as strings, so for a number column "10" comes before "9".
                values.Sort();
                Conditions.SetValues(column, values);
            }
            Conditions.SetFields(columns, "Caption", "FieldName");
            Conditions.SetConditionOperators(ExpressionHelper.ExpressionOperators(typeof(string), true));
            Conditions.SetJoinOperators((IList)ExpressionHelper.BooleanOperators());
            var apply = new Button();
            apply.Text = "Apply";
            apply.Dock = DockStyle.Bottom;
            apply.Click += (s, e) =>
            {
                // A filter across columns is the view's non-column filter (its column filters are rebuilt from the columns).
                string filter = BuildFilter(Conditions, _view);
                // An empty filter is set as the empty string with no parentheses; any other is
                // wrapped whole in parentheses.
                _view.NonColumnFilter = filter.Length == 0 ? filter : "(" + filter + ")";
                _view.ApplyColumnsFilter();
            };
            Controls.Add(Conditions);
            Controls.Add(apply);
        }

        public MultiConditionControl Conditions { get; private set; }

        /// <summary>
        /// The conditions as filter text, joined in order by each row's And/Or. A row with no field or operator, or
        /// with no value where its operator takes one (all but blanks / non blanks), is left out.
        /// </summary>
        public static string BuildFilter(MultiConditionControl conditions, ColumnView view)
        {
            var filter = new StringBuilder();
            // The link chosen on the last row kept; it joins that row to the next row kept, with
            // And when it is null.
            ExpressionOperator join = null;
            for (int row = 0; row < conditions.RowCount; row++)
            {
                GridColumn column = view.Columns[Convert.ToString(conditions.ConditionField(row).EditValue)];
                var op = conditions.ConditionOperator(row).SelectedItem as ExpressionOperator;
                string value = conditions.ConditionValue(row).Text;
                bool takesValue = op != ExpressionHelper.Blanks && op != ExpressionHelper.NonBlanks;
                // A skipped row's link is never read: rows A (Or), B skipped and C give A and C
                // joined by A's Or.
                if (column == null || op == null || (takesValue && value.Length == 0))
                {
                    continue;
                }
                if (filter.Length > 0)
                {
                    filter.Append((join ?? ExpressionHelper.And).Value);
                }
                string clause = "[" + column.FieldName + "] " + op.Value;
                if (takesValue)
                {
                    clause += " " + FormatValue(column, value);
                }
                // For NotLike the whole clause is prefixed with Not.
                filter.Append(op == ExpressionHelper.NotLike ? "Not " + clause : clause);
                BrariVanComboBoxEdit link = conditions.ConditionLinkOperator(row);
                join = link == null ? null : link.SelectedItem as ExpressionOperator;
            }
            return filter.ToString();
        }

        private static string FormatValue(GridColumn column, string value)
        {
            decimal number;
            // Only non-string columns are tried as numbers, read in the current culture and
            // written invariant: with a comma decimal separator, "1.234,5" becomes 1234.5.
            if (column.ColumnType != typeof(string) && decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Everything else is quoted with inner quotes doubled, so O'Neil becomes 'O''Neil' and
            // "42" in a string column stays '42'.
            return "'" + value.Replace("'", "''") + "'";
        }
    }
}
