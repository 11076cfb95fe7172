/*
 * Converts a grid StyleFormatCondition into a plain serializable object and back again. The
 * constructor copies the colours, font, row scope, column field name, operator, rule name (taken
 * from Tag) and both operand values. ConvertToStyleFormatCondition rebuilds a
 * BrariVanStyleFormatCondition on a given view by looking up the stored field name. Operand values
 * pass through the column's GetTypedValueString in both directions, with the culture arguments
 * swapped between them, unless the column reports them as aliased values, which are copied
 * unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Holds only the state needed to recreate a formatting rule; it keeps no reference to a view
    /// or column object, only the column's field name.
    /// </summary>
    [Serializable]
    public class SerializableStyleCondition
    {
        private Color _backColor;
        private Color _foreColor;
        private bool _applyToRow;
        private string _column;
        /// <summary>
        /// Operand values as converted by the constructor; null when the source value was null or
        /// its text was empty.
        /// </summary>
        private object _value1;
        private object _value2;
        private FormatConditionEnum _formatCondition;
        private string _ruleName;
        private Font _font;

        public SerializableStyleCondition()
        {}

        /// <summary>
        /// Reads condition.Column.FieldName and casts Column to BrariVanGridColumn for the value
        /// conversions, so the condition must already be bound to a column.
        /// </summary>
        public SerializableStyleCondition(StyleFormatCondition condition)
        {
            BackColor = condition.Appearance.BackColor;
            ForeColor = condition.Appearance.ForeColor;
            ApplyToRow = condition.ApplyToRow;
            Column = condition.Column.FieldName;

            BrariVanGridColumn column = condition.Column as BrariVanGridColumn;

            // Values whose text is empty are skipped, so Value1 stays null and
            // ConvertToStyleFormatCondition skips it as well.
            if (condition.Value1 != null && !String.IsNullOrEmpty(condition.Value1.ToString()))
            {
                // Passes CurrentCulture and then InvariantCulture; ConvertToStyleFormatCondition
                // passes the same pair in the opposite order.
                Value1 = column.IsAliasedValue(condition.Value1) ? condition.Value1 : column.GetTypedValueString(condition.Value1.ToString(), column.ColumnType, CultureInfo.CurrentCulture, CultureInfo.InvariantCulture);
            }

            if (condition.Value2 != null && !String.IsNullOrEmpty(condition.Value2.ToString()))
            {
                Value2 = column.IsAliasedValue(condition.Value2) ? condition.Value2 : column.GetTypedValueString(condition.Value2.ToString(), column.ColumnType, CultureInfo.CurrentCulture, CultureInfo.InvariantCulture);
            }
            
            FormatCondition = condition.Condition;
            // The rule name travels in the condition's Tag and is written back to Tag on restore.
            RuleName = condition.Tag.ToString();
            Font = condition.Appearance.Font;
        }

        /// <summary>
        /// Returns null when the view has no column with the stored field name, so a saved rule for
        /// a column the view lacks is not restored.
        /// </summary>
        public BrariVanStyleFormatCondition ConvertToStyleFormatCondition(BrariVanGridView view)
        {
            if (view.Columns.ColumnByFieldName(Column) == null)
            {
                return null;                
            }

            BrariVanStyleFormatCondition condition = new BrariVanStyleFormatCondition();         

            // The new condition joins the view's FormatConditions before any property is set, so
            // the returned object is already part of the view.
            view.FormatConditions.Add(condition);

            condition.Appearance.BackColor = BackColor;
            condition.Appearance.ForeColor = ForeColor;
            condition.ApplyToRow = ApplyToRow;

            BrariVanGridColumn column = view.Columns.ColumnByFieldName(Column) as BrariVanGridColumn;

            if (Value1 != null && !String.IsNullOrEmpty(Value1.ToString()))
            {
                // Culture pair swapped relative to the constructor; aliased values are assigned
                // unchanged.
                condition.Value1 = column.IsAliasedValue(Value1) ? Value1 : column.GetTypedValueString(Value1.ToString(), column.ColumnType, CultureInfo.InvariantCulture, CultureInfo.CurrentCulture);
            }

            if (Value2 != null && !String.IsNullOrEmpty(Value2.ToString()))
            {
                condition.Value2 = column.IsAliasedValue(Value2) ? Value2 : column.GetTypedValueString(Value2.ToString(), column.ColumnType, CultureInfo.InvariantCulture, CultureInfo.CurrentCulture);
            }

            condition.Condition = FormatCondition;
                        
            condition.Column = column;
            condition.Tag = RuleName;
            condition.Appearance.Font = Font;

            return condition;
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        public bool ApplyToRow
        {
            get { return _applyToRow; }
            set { _applyToRow = value; }
        }

        public string Column
        {
            get { return _column; }
            set { _column = value; }
        }

        public object Value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        public object Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }

        public FormatConditionEnum FormatCondition
        {
            get { return _formatCondition; }
            set { _formatCondition = value; }
        }

        public string RuleName
        {
            get { return _ruleName; }
            set { _ruleName = value; }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }        
    }
}
