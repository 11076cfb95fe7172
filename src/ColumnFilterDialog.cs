/*
 * Lets the user edit a grid column's filter as up to two rows, each an operator and a value,
 * joined by And or Or. Execute fills both operator lists for the column's type and loads the
 * current filter into the rows. It then shows the dialog modally and, on OK, turns each row into a
 * clause through FormatClause and FormatValue and combines the clauses into FilterInfo. The
 * helpers read the column that Execute stores, so they work only during an Execute call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The custom filter dialog of a BrariVanGridView column: one or two conditions (an operator of
    /// ExpressionHelper and a value) joined by And or Or. Execute shows it with the column's current
    /// filter and, on OK, FilterInfo holds the new filter.
    /// </summary>
    public class ColumnFilterDialog : BrariVanDialog
    {
        private readonly ComboBox _firstOperator = new ComboBox();
        private readonly TextBox _firstValue = new TextBox();
        private readonly RadioButton _andButton = new RadioButton();
        private readonly RadioButton _orButton = new RadioButton();
        private readonly ComboBox _secondOperator = new ComboBox();
        private readonly TextBox _secondValue = new TextBox();
        private readonly DialogButtonBar _buttonBar = new DialogButtonBar();
        /// <summary>
        /// Set by Execute and read by FormatClause and FormatValue for the field name and value
        /// type.
        /// </summary>
        private BrariVanGridColumn _column;
        /// <summary>
        /// Stays null until an Execute call is accepted, and keeps its last value after a cancel.
        /// </summary>
        private ColumnFilterInfo _filterInfo;

        public ColumnFilterDialog()
        {
            // Layout is suspended while the form is sized and its controls are placed, then
            // resumed once without an immediate layout pass.
            SuspendLayout();
            ClientSize = new Size(400, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ColumnFilterDialog";

            InitializeRow(_firstOperator, _firstValue, 10);
            _andButton.Text = ExpressionHelper.And.DisplayText.Trim();
            _andButton.Location = new Point(10, 38);
            _andButton.AutoSize = true;
            // And is the default join. Both radio buttons sit in the same container, so checking
            // Or in Execute unchecks And.
            _andButton.Checked = true;
            _orButton.Text = ExpressionHelper.Or.DisplayText.Trim();
            _orButton.Location = new Point(100, 38);
            _orButton.AutoSize = true;
            InitializeRow(_secondOperator, _secondValue, 62);

            _buttonBar.Name = "buttonBar";
            _buttonBar.Dock = DockStyle.Bottom;
            // OK is the result Execute compares ShowDialog against, so accepting through the bar
            // is what applies the filter.
            _buttonBar.AcceptResult = DialogResult.OK;
            _buttonBar.CancelResult = DialogResult.Cancel;
            _buttonBar.FormDefaultButtons = true;
            _buttonBar.HelpButton.Visible = false;
            Controls.AddRange(new Control[] { _firstOperator, _firstValue, _andButton, _orButton, _secondOperator, _secondValue, _buttonBar });
            ResumeLayout(false);
        }

        /// <summary>The filter the user made (set when Execute returned true).</summary>
        public ColumnFilterInfo FilterInfo
        {
            get { return _filterInfo; }
        }

        /// <summary>Shows the dialog for the column; true when the user accepted a filter.</summary>
        public bool Execute(BrariVanGridColumn column)
        {
            // A null column returns false without showing the dialog or touching FilterInfo.
            if (column == null)
            {
                return false;
            }
            _column = column;
            Text = column.Caption;
            // The lists are refilled on each call, so reusing the dialog for a column of another
            // type shows that type's operators.
            FillOperators(_firstOperator, ExpressionHelper.ExpressionOperators(column.ColumnType, true));
            FillOperators(_secondOperator, ExpressionHelper.ExpressionOperators(column.ColumnType, true));
            // The blank first entry of the second list is a string, not an ExpressionOperator. The
            // cast in Execute turns it into null, so FormatClause drops that row.
            _secondOperator.Items.Insert(0, string.Empty);

            Expression[] expressions = ExpressionHelper.ParseColumnFilter(column, false);
            ShowExpression(expressions, 0, _firstOperator, _firstValue);
            ShowExpression(expressions, 1, _secondOperator, _secondValue);
            // The join is taken from the first parsed expression; anything other than Or leaves
            // And checked.
            if (expressions.Length > 0 && expressions[0].Join == ExpressionHelper.Or)
            {
                _orButton.Checked = true;
            }

            // Cancel returns false and leaves FilterInfo as it was.
            if (ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            string filter = FormatClause(_firstOperator.SelectedItem as ExpressionOperator, _firstValue.Text);
            string second = FormatClause(_secondOperator.SelectedItem as ExpressionOperator, _secondValue.Text);
            // If only the second row has a clause, it becomes the whole filter. If both rows have
            // clauses, each is wrapped in parentheses around the join's Value, for example "(A)" +
            // Or.Value + "(B)".
            if (filter.Length == 0)
            {
                filter = second;
            }
            else if (second.Length > 0)
            {
                filter = string.Format("({0}){1}({2})", filter,
                    (_orButton.Checked ? ExpressionHelper.Or : ExpressionHelper.And).Value, second);
            }
            // An empty filter still returns true, with a ColumnFilterInfo built without a filter
            // string.
            _filterInfo = filter.Length == 0 ? new ColumnFilterInfo() : new ColumnFilterInfo(filter);
            return true;
        }

        private string FormatClause(ExpressionOperator op, string value)
        {
            // A null operator means no selection or the blank entry of the second list.
            if (op == null)
            {
                return string.Empty;
            }
            string field = "[" + _column.FieldName + "]";
            // Blanks and NonBlanks take no operand, so the value text is ignored for them.
            if (op == ExpressionHelper.Blanks || op == ExpressionHelper.NonBlanks)
            {
                return field + " " + op.Value;
            }
            // Any other operator with an empty value drops the row.
            if (value.Length == 0)
            {
                return string.Empty;
            }
            string clause = field + " " + op.Value + " " + FormatValue(value);
            // The "Not " prefix goes before the whole clause, field included.
            return op == ExpressionHelper.NotLike ? "Not " + clause : clause;
        }

        private string FormatValue(string value)
        {
            Type type = _column.ColumnType;
            // A parsable date is written between # signs in invariant yyyy-MM-dd HH:mm:ss form.
            // Unparsable text falls through to the quoted string form.
            if (type == typeof(DateTime))
            {
                DateTime date;
                if (DateTime.TryParse(value, out date))
                {
                    return "#" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                }
            }
            else if (type != null && type.IsPrimitive && type != typeof(char))
            {
                double number;
                // Primitive types except char are parsed as double with the user's culture and
                // written invariantly. Under a culture with a comma decimal separator, "1.234,5"
                // becomes 1234.5.
                if (double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                {
                    return number.ToString(CultureInfo.InvariantCulture);
                }
            }
            else if (type == typeof(decimal))
            {
                decimal number;
                if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                {
                    return number.ToString(CultureInfo.InvariantCulture);
                }
            }
            // All other types and unparsable values are quoted, with each single quote doubled, so
            // it's becomes 'it''s'.
            return "'" + value.Replace("'", "''") + "'";
        }

        private static void ShowExpression(Expression[] expressions, int index, ComboBox operators, TextBox value)
        {
            // A row is filled only when the parsed filter has an expression at that position with
            // an operator.
            if (index < expressions.Length && expressions[index].Operator != null)
            {
                operators.SelectedItem = expressions[index].Operator;
                value.Text = expressions[index].Value;
            }
            else
            {
                // Otherwise the first row selects its first operator, and the second row gets no
                // selection, which yields no clause.
                operators.SelectedIndex = index == 0 ? 0 : -1;
            }
        }

        private static void FillOperators(ComboBox comboBox, IList operators)
        {
            // Clearing first keeps repeated Execute calls from piling up duplicate operators.
            comboBox.Items.Clear();
            foreach (object op in operators)
            {
                comboBox.Items.Add(op);
            }
        }

        private static void InitializeRow(ComboBox operators, TextBox value, int top)
        {
            // DropDownList prevents typed text, so SelectedItem is always a listed item or null.
            operators.DropDownStyle = ComboBoxStyle.DropDownList;
            operators.Location = new Point(10, top);
            operators.Size = new Size(150, 21);
            value.Location = new Point(170, top);
            value.Size = new Size(220, 20);
        }
    }
}
