// Stand-in for DevExpress (XtraGrid): column filters, sort modes, format conditions and group summaries.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>A rule that gives cells (or whole rows) an appearance when a column's value meets a condition.</summary>
    public class StyleFormatCondition
    {
        private readonly AppearanceObjectEx _appearance = new AppearanceObjectEx();

        public StyleFormatCondition()
        {
        }

        public AppearanceObjectEx Appearance
        {
            get { return _appearance; }
        }

        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public object Tag { get; set; }
        [Browsable(false)]
        public FormatConditionCollectionBase Collection { get; internal set; }

        /// <summary>Takes over the condition, values, column and appearance of <paramref name="source"/>.</summary>
        public virtual void Assign(StyleFormatCondition source)
        {
            _appearance.Assign(source.Appearance);
            Condition = source.Condition;
            Column = source.Column;
            Value1 = source.Value1;
            Value2 = source.Value2;
            ApplyToRow = source.ApplyToRow;
            Tag = source.Tag;
        }

        public virtual bool IsValid
        {
            get { return Condition != FormatConditionEnum.None && (Value1 != null || Condition == FormatConditionEnum.Equal || Condition == FormatConditionEnum.NotEqual); }
        }

        /// <summary>Whether <paramref name="val"/> (a value of <paramref name="column"/>) meets the condition.</summary>
        public virtual bool CheckValue(object column, object val)
        {
            if (val == DBNull.Value)
            {
                val = null;
            }
            object v1 = Convert(Value1, val);
            object v2 = Convert(Value2, val);
            int c1 = DataController.Compare(val, v1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return c1 == 0;
                case FormatConditionEnum.NotEqual: return c1 != 0;
                case FormatConditionEnum.Less: return val != null && c1 < 0;
                case FormatConditionEnum.Greater: return val != null && c1 > 0;
                case FormatConditionEnum.LessOrEqual: return val != null && c1 <= 0;
                case FormatConditionEnum.GreaterOrEqual: return val != null && c1 >= 0;
                case FormatConditionEnum.Between: return val != null && c1 >= 0 && DataController.Compare(val, v2) <= 0;
                case FormatConditionEnum.NotBetween: return val != null && (c1 < 0 || DataController.Compare(val, v2) > 0);
                default: return false;
            }
        }

        protected object CheckNullValue(object val)
        {
            return val == DBNull.Value ? null : val;
        }

        private static object Convert(object condValue, object val)
        {
            if (condValue == null || val == null || condValue.GetType() == val.GetType() || !(val is IConvertible))
            {
                return condValue;
            }
            try
            {
                return System.Convert.ChangeType(condValue, val.GetType(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return condValue;
            }
        }
    }

    /// <summary>The base of format condition collections; compares values as conditions do.</summary>
    public abstract class FormatConditionCollectionBase : CollectionBase
    {
        public virtual int CompareValues(object val1, object val2)
        {
            if (val1 == DBNull.Value)
            {
                val1 = null;
            }
            if (val2 == DBNull.Value)
            {
                val2 = null;
            }
            if (val1 != null && val2 != null && val1.GetType() != val2.GetType() && val1 is IConvertible && val2 is IConvertible)
            {
                try
                {
                    val2 = System.Convert.ChangeType(val2, val1.GetType(), System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                }
            }
            return DataController.Compare(val1, val2);
        }
    }

    public class StyleFormatConditionCollection : FormatConditionCollectionBase
    {
        private readonly BaseView _view;
        private int _updateCount;

        public StyleFormatConditionCollection(BaseView view)
        {
            _view = view;
        }

        public BaseView View
        {
            get { return _view; }
        }

        public StyleFormatCondition this[int index]
        {
            get { return (StyleFormatCondition)List[index]; }
        }

        public int Add(StyleFormatCondition condition)
        {
            return List.Add(condition);
        }

        public void Remove(StyleFormatCondition condition)
        {
            if (List.Contains(condition))
            {
                List.Remove(condition);
            }
        }

        public bool Contains(StyleFormatCondition condition)
        {
            return List.Contains(condition);
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
            Changed();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((StyleFormatCondition)value).Collection = this;
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((StyleFormatCondition)value).Collection = null;
            Changed();
        }

        protected override void OnClearComplete()
        {
            Changed();
        }

        private void Changed()
        {
            if (_updateCount == 0 && _view != null)
            {
                _view.LayoutChanged();
            }
        }
    }

    public class GridSummaryItem
    {
        public GridSummaryItem()
        {
            FieldName = string.Empty;
            DisplayFormat = string.Empty;
        }

        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem()
        {
        }
    }

    public class GridGroupSummaryItemCollection : CollectionBase
    {
        private int _updateCount;

        public GridGroupSummaryItem this[int index]
        {
            get { return (GridGroupSummaryItem)List[index]; }
        }

        public int Add(GridGroupSummaryItem item)
        {
            return List.Add(item);
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
        }
    }
}
