// Stand-in for DevExpress (XtraGrid.Columns): a column's filter.
using System;
using DevExpress.Data.Filtering;

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType { None, Value, Custom, AutoFilter, Mru }

    /// <summary>A column's filter: its kind, the value chosen and the criteria text.</summary>
    public class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();

        public ColumnFilterInfo()
        {
            Type = ColumnFilterType.None;
            FilterString = string.Empty;
        }

        public ColumnFilterInfo(string filterString)
            : this(ColumnFilterType.Custom, null, filterString)
        {
        }

        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString)
        {
            Type = type;
            Value = value;
            FilterString = filterString ?? string.Empty;
        }

        public ColumnFilterType Type { get; private set; }
        public object Value { get; private set; }
        public string FilterString { get; private set; }

        /// <summary>The parsed criteria (null if empty or not parseable).</summary>
        public CriteriaOperator FilterCriteria
        {
            get
            {
                // A filter string that cannot be parsed gives null here rather than the exception
                // CriteriaOperator.Parse throws.
                try
                {
                    return CriteriaOperator.Parse(FilterString);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public bool IsEmpty
        {
            get { return Type == ColumnFilterType.None || string.IsNullOrEmpty(FilterString); }
        }

        public override string ToString()
        {
            return FilterString;
        }
    }
}
