// Stand-in for DevExpress (XtraGrid.Views.Base): the view's active filter, one entry per filtered column.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, ColumnFilterInfo filter)
        {
            Column = column;
            Filter = filter;
        }

        public GridColumn Column { get; private set; }
        public ColumnFilterInfo Filter { get; private set; }
    }

    /// <summary>The columns' filters of a view; each entry is also the column's FilterInfo.</summary>
    public class ViewFilter : IEnumerable
    {
        private readonly ColumnView _view;

        public ViewFilter(ColumnView view)
        {
            _view = view;
        }

        private List<ViewColumnFilterInfo> Items
        {
            get
            {
                List<ViewColumnFilterInfo> list = new List<ViewColumnFilterInfo>();
                foreach (GridColumn c in _view.Columns)
                {
                    if (!c.FilterInfo.IsEmpty)
                    {
                        list.Add(new ViewColumnFilterInfo(c, c.FilterInfo));
                    }
                }
                return list;
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public ViewColumnFilterInfo this[GridColumn column]
        {
            get { return column == null || column.FilterInfo.IsEmpty ? null : new ViewColumnFilterInfo(column, column.FilterInfo); }
        }

        public void Add(GridColumn column, ColumnFilterInfo filter)
        {
            column.FilterInfo = filter;
        }

        public void Remove(GridColumn column)
        {
            column.FilterInfo = ColumnFilterInfo.Empty;
        }

        public void Clear()
        {
            _view.BeginUpdate();
            try
            {
                foreach (GridColumn c in _view.Columns)
                {
                    c.SetFilterInfoCore(ColumnFilterInfo.Empty);
                }
            }
            finally
            {
                _view.EndUpdate();
            }
            _view.ApplyColumnsFilter();
        }

        /// <summary>All the column filters joined with And.</summary>
        public CriteriaOperator Criteria
        {
            get
            {
                CriteriaOperator result = null;
                foreach (ViewColumnFilterInfo info in Items)
                {
                    result = GroupOperator.And(result, info.Filter.FilterCriteria);
                }
                return result;
            }
        }

        public string Expression
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (ViewColumnFilterInfo info in Items)
                {
                    CriteriaOperator op = info.Filter.FilterCriteria;
                    string s = ReferenceEquals(op, null) ? info.Filter.FilterString : op.ToString();
                    parts.Add(Items.Count > 1 ? "(" + s + ")" : s);
                }
                return string.Join(" And ", parts.ToArray());
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
