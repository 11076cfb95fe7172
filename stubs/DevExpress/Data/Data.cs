// Stand-in for DevExpress (Data): sort and column enums, selection events and the data controller that
// keeps a view's rows (the rows of its DataSource after filter and sort) by controller row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DevExpress.Data.Filtering;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs()
            : this(CollectionChangeAction.Refresh, -1)
        {
        }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    /// <summary>One field of the data source.</summary>
    public class DataColumnInfo
    {
        public DataColumnInfo(string name, Type type, string caption)
        {
            Name = name;
            Type = type;
            Caption = caption;
        }

        public string Name { get; private set; }
        public string Caption { get; private set; }
        public Type Type { get; private set; }
    }

    public class DataColumnInfoCollection : IEnumerable
    {
        private readonly List<DataColumnInfo> _list = new List<DataColumnInfo>();

        public int Count
        {
            get { return _list.Count; }
        }

        public DataColumnInfo this[int index]
        {
            get { return _list[index]; }
        }

        public DataColumnInfo this[string name]
        {
            get { return _list.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool ContainsName(string name)
        {
            return this[name] != null;
        }

        internal void Clear()
        {
            _list.Clear();
        }

        internal void Add(DataColumnInfo info)
        {
            _list.Add(info);
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    /// <summary>Asked by sorting whether a column sorts by its display text.</summary>
    public interface IDataControllerSort
    {
        bool RequireDisplayText(DataColumnInfo column);
    }

    /// <summary>A sort (or group) key: field and direction.</summary>
    public class DataSortInfo
    {
        public DataSortInfo(string fieldName, ColumnSortOrder order)
        {
            FieldName = fieldName;
            SortOrder = order;
        }

        public string FieldName { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }

        /// <summary>Compares two list source rows (ascending) in place of their values; null result: compare values.</summary>
        public Func<int, int, int?> Comparer { get; set; }
    }

    /// <summary>
    /// The rows of a data source (DataTable, DataView, IListSource, IList) after filter and sort.
    /// A controller row is an index into the visible rows; a list source row an index into the source.
    /// Filters go to a DataView's RowFilter; a plain list is filtered by evaluating the criteria.
    /// </summary>
    public class DataController
    {
        private object _dataSource;
        private string _dataMember = string.Empty;
        private IList _list;
        private DataView _view;
        private readonly List<int> _rows = new List<int>();
        private readonly DataColumnInfoCollection _columns = new DataColumnInfoCollection();
        private string _filterExpression = string.Empty;
        private List<DataSortInfo> _sort = new List<DataSortInfo>();
        private bool _sortInMemory;

        public event EventHandler ListChanged;

        public object DataSource
        {
            get { return _dataSource; }
            set { SetDataSource(value, _dataMember); }
        }

        public string DataMember
        {
            get { return _dataMember; }
        }

        public IDataControllerSort SortClient { get; set; }

        public DataColumnInfoCollection Columns
        {
            get { return _columns; }
        }

        public IList ListSource
        {
            get { return _list; }
        }

        /// <summary>The filter, in DataView RowFilter or criteria syntax.</summary>
        public string FilterExpression
        {
            get { return _filterExpression; }
            set
            {
                _filterExpression = value ?? string.Empty;
                Refresh();
                if (ListChanged != null)
                {
                    ListChanged(this, EventArgs.Empty); // the view shows the rows the filter leaves
                }
            }
        }

        public bool IsFiltered
        {
            get { return _filterExpression.Length > 0; }
        }

        public int VisibleCount
        {
            get { return _rows.Count; }
        }

        public void SetDataSource(object dataSource, string dataMember)
        {
            if (_list is IBindingList)
            {
                ((IBindingList)_list).ListChanged -= OnSourceListChanged;
            }
            _dataSource = dataSource;
            _dataMember = dataMember ?? string.Empty;
            _list = null;
            _view = null;
            object source = dataSource;
            if (source is DataSet)
            {
                DataSet ds = (DataSet)source;
                source = _dataMember.Length > 0 && ds.Tables.Contains(_dataMember) ? ds.Tables[_dataMember] : (ds.Tables.Count > 0 ? ds.Tables[0] : null);
            }
            if (source is DataTable)
            {
                _view = new DataView((DataTable)source);
                _list = _view;
            }
            else if (source is DataView)
            {
                DataView dv = (DataView)source;
                _view = new DataView(dv.Table, dv.RowFilter, dv.Sort, dv.RowStateFilter);
                _list = _view;
            }
            else if (source is IListSource)
            {
                IList list = ((IListSource)source).GetList();
                if (list is DataView)
                {
                    _view = new DataView(((DataView)list).Table);
                    _list = _view;
                }
                else
                {
                    _list = list;
                }
            }
            else if (source is IList)
            {
                _list = (IList)source;
            }
            if (_list is IBindingList)
            {
                ((IBindingList)_list).ListChanged += OnSourceListChanged;
            }
            BuildColumns();
            Refresh();
        }

        private void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                BuildRows();
                if (ListChanged != null)
                {
                    ListChanged(this, EventArgs.Empty);
                }
            }
        }

        private void BuildColumns()
        {
            _columns.Clear();
            if (_view != null)
            {
                foreach (DataColumn c in _view.Table.Columns)
                {
                    _columns.Add(new DataColumnInfo(c.ColumnName, c.DataType, c.Caption));
                }
            }
            else if (_list != null)
            {
                foreach (PropertyDescriptor pd in GetItemProperties())
                {
                    _columns.Add(new DataColumnInfo(pd.Name, pd.PropertyType, pd.DisplayName));
                }
            }
        }

        public PropertyDescriptorCollection GetItemProperties()
        {
            if (_list is ITypedList)
            {
                return ((ITypedList)_list).GetItemProperties(null);
            }
            if (_list != null && _list.Count > 0 && _list[0] != null)
            {
                return TypeDescriptor.GetProperties(_list[0]);
            }
            if (_list != null)
            {
                foreach (System.Reflection.PropertyInfo pi in _list.GetType().GetProperties())
                {
                    if (pi.Name == "Item" && pi.GetIndexParameters().Length == 1 && pi.PropertyType != typeof(object))
                    {
                        return TypeDescriptor.GetProperties(pi.PropertyType);
                    }
                }
            }
            return PropertyDescriptorCollection.Empty;
        }

        /// <summary>Sets the sort keys (group keys first) and rebuilds the rows.</summary>
        public void SetSort(IEnumerable<DataSortInfo> sort)
        {
            _sort = new List<DataSortInfo>(sort);
            Refresh();
        }

        public void Refresh()
        {
            if (_view != null)
            {
                _view.ListChanged -= OnSourceListChanged;
                try
                {
                    _view.RowFilter = ToRowFilter(_filterExpression);
                }
                catch (Exception)
                {
                    _view.RowFilter = string.Empty;
                }
                List<string> keys = new List<string>();
                _sortInMemory = false;
                foreach (DataSortInfo s in _sort)
                {
                    if (s.SortOrder != ColumnSortOrder.None && _view.Table.Columns.Contains(s.FieldName))
                    {
                        keys.Add("[" + s.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC"));
                    }
                    _sortInMemory |= s.Comparer != null;
                }
                _view.Sort = _sortInMemory ? string.Empty : string.Join(", ", keys.ToArray());
                _view.ListChanged += OnSourceListChanged;
            }
            BuildRows();
        }

        /// <summary>Turns a criteria string into DataView RowFilter syntax (a RowFilter passes unchanged).</summary>
        internal static string ToRowFilter(string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return string.Empty;
            }
            try
            {
                CriteriaOperator op = CriteriaOperator.Parse(filter);
                return op == null ? string.Empty : op.ToRowFilter();
            }
            catch (Exception)
            {
                return filter;
            }
        }

        private void BuildRows()
        {
            _rows.Clear();
            if (_list == null)
            {
                return;
            }
            CriteriaOperator criteria = null;
            if (_view == null && _filterExpression.Length > 0)
            {
                try
                {
                    criteria = CriteriaOperator.Parse(_filterExpression);
                }
                catch (Exception)
                {
                    criteria = null;
                }
            }
            for (int i = 0; i < _list.Count; i++)
            {
                if (criteria == null || criteria.Fit(name => GetValue(_list[i], name)))
                {
                    _rows.Add(i);
                }
            }
            if ((_view == null || _sortInMemory) && _sort.Count > 0)
            {
                _rows.Sort(CompareRows);
            }
        }

        private int CompareRows(int a, int b)
        {
            foreach (DataSortInfo s in _sort)
            {
                if (s.SortOrder == ColumnSortOrder.None)
                {
                    continue;
                }
                int? custom = s.Comparer == null ? null : s.Comparer(a, b);
                int r = custom.HasValue ? custom.Value : Compare(GetValue(_list[a], s.FieldName), GetValue(_list[b], s.FieldName));
                if (r != 0)
                {
                    return s.SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
            }
            return a.CompareTo(b);
        }

        public static int Compare(object x, object y)
        {
            bool xn = x == null || x == DBNull.Value;
            bool yn = y == null || y == DBNull.Value;
            if (xn || yn)
            {
                return xn == yn ? 0 : (xn ? -1 : 1);
            }
            if (x.GetType() == y.GetType() && x is IComparable)
            {
                return ((IComparable)x).CompareTo(y);
            }
            if (x is IConvertible && y is IConvertible && !(x is string) && !(y is string))
            {
                try
                {
                    return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
                }
                catch (Exception)
                {
                }
            }
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>The value of a field of one source row (DataRowView, DataRow or object property).</summary>
        public static object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            if (row is DataRowView)
            {
                DataRowView drv = (DataRowView)row;
                return drv.Row.Table.Columns.Contains(fieldName) && drv.Row.RowState != DataRowState.Detached && drv.Row.RowState != DataRowState.Deleted ? drv[fieldName] : null;
            }
            if (row is DataRow)
            {
                DataRow dr = (DataRow)row;
                return dr.Table.Columns.Contains(fieldName) ? dr[fieldName] : null;
            }
            object current = row;
            foreach (string part in fieldName.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                PropertyDescriptor pd = TypeDescriptor.GetProperties(current).Find(part, true);
                if (pd == null)
                {
                    return null;
                }
                current = pd.GetValue(current);
            }
            return current;
        }

        public static void SetValue(object row, string fieldName, object value)
        {
            if (row is DataRowView)
            {
                ((DataRowView)row)[fieldName] = value ?? DBNull.Value;
                return;
            }
            if (row is DataRow)
            {
                ((DataRow)row)[fieldName] = value ?? DBNull.Value;
                return;
            }
            PropertyDescriptor pd = row == null ? null : TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (pd != null && !pd.IsReadOnly)
            {
                pd.SetValue(row, value);
            }
        }

        /// <summary>
        /// Any controller row outside 0 to VisibleCount-1 gives -1, and every controller row is a
        /// visible data row. This stub never produces group rows, whereas DevExpress gives group
        /// rows negative row handles.
        /// </summary>
        public int GetListSourceRowIndex(int controllerRow)
        {
            return controllerRow >= 0 && controllerRow < _rows.Count ? _rows[controllerRow] : -1;
        }

        /// <summary>The controller row of a list source row (in a DataView: of a row index of the table).</summary>
        public int GetControllerRow(int listSourceRow)
        {
            if (_view != null && listSourceRow >= 0 && listSourceRow < _view.Table.Rows.Count)
            {
                DataRow target = _view.Table.Rows[listSourceRow];
                for (int i = 0; i < _rows.Count; i++)
                {
                    if (((DataRowView)_list[_rows[i]]).Row == target)
                    {
                        return i;
                    }
                }
                return -1;
            }
            return _rows.IndexOf(listSourceRow);
        }

        public object GetRow(int controllerRow)
        {
            int index = GetListSourceRowIndex(controllerRow);
            return index < 0 ? null : _list[index];
        }

        public object GetRowValue(int controllerRow, string fieldName)
        {
            return GetValue(GetRow(controllerRow), fieldName);
        }

        public DataRow GetDataRow(int controllerRow)
        {
            object row = GetRow(controllerRow);
            return row is DataRowView ? ((DataRowView)row).Row : row as DataRow;
        }

        public int FindRowByValue(string fieldName, object value)
        {
            for (int i = 0; i < _rows.Count; i++)
            {
                if (Compare(GetRowValue(i, fieldName), value) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public int FindRowByRowValue(object value)
        {
            for (int i = 0; i < _rows.Count; i++)
            {
                object row = GetRow(i);
                if (Equals(row, value) || (row is DataRowView && ((DataRowView)row).Row == value))
                {
                    return i;
                }
            }
            return -1;
        }

        public void DeleteRow(int controllerRow)
        {
            int index = GetListSourceRowIndex(controllerRow);
            if (index < 0)
            {
                return;
            }
            if (_view != null)
            {
                ((DataRowView)_list[index]).Row.Delete();
            }
            else if (!_list.IsReadOnly && !_list.IsFixedSize)
            {
                _list.RemoveAt(index);
            }
            BuildRows();
        }
    }
}
