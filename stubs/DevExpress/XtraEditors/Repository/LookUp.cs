// Stand-in for DevExpress (XtraEditors.Repository): settings of the lookup editors (a list source, a value
// member and a display member) and the sorted view of a LookUpEdit's rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A list source seen as rows: the list (of an IList or IListSource) and its item properties by name.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;

        public RepositoryItemLookUpEditBase()
        {
            TextEditStyle = TextEditStyles.Standard;
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                OnDataSourceChanged();
            }
        }

        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        /// <summary>True: typing opens the drop-down at once.</summary>
        public bool ImmediatePopup { get; set; }

        protected virtual void OnDataSourceChanged()
        {
            OnPropertiesChanged();
        }

        /// <summary>Makes the settings take effect now (nothing is deferred here).</summary>
        public void ForceInitialize()
        {
            OnPropertiesChanged();
        }

        /// <summary>The rows of DataSource (empty when there is none).</summary>
        public IList GetList()
        {
            if (_dataSource == null)
            {
                return new object[0];
            }
            IList list = ListBindingHelper.GetList(_dataSource) as IList;
            return list ?? new object[0];
        }

        /// <summary>The value of a field of a row; an empty field name means the row itself.</summary>
        public object GetRowValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return row;
            }
            PropertyDescriptor property = ListBindingHelper.GetListItemProperties(_dataSource).Find(fieldName, true);
            if (property == null)
            {
                property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            }
            return property == null ? null : property.GetValue(row);
        }

        /// <summary>The list index of row <paramref name="rowIndex"/> as the editor shows the rows (list order here).</summary>
        protected virtual int GetListIndex(int rowIndex)
        {
            return rowIndex;
        }

        protected virtual int GetRowIndex(int listIndex)
        {
            return listIndex;
        }

        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            IList list = GetList();
            int index = GetListIndex(rowIndex);
            return index >= 0 && index < list.Count ? GetRowValue(list[index], fieldName) : null;
        }

        /// <summary>The row index (as shown) whose ValueMember equals the key, or -1.</summary>
        public int GetIndexByKeyValue(object keyValue)
        {
            if (keyValue == null || keyValue == DBNull.Value)
            {
                return -1;
            }
            IList list = GetList();
            for (int i = 0; i < list.Count; i++)
            {
                if (KeyEquals(GetRowValue(list[i], ValueMember), keyValue))
                {
                    return GetRowIndex(i);
                }
            }
            return -1;
        }

        public object GetKeyValue(int rowIndex)
        {
            return GetDataSourceValue(ValueMember, rowIndex);
        }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            int index = GetIndexByKeyValue(keyValue);
            if (index < 0)
            {
                return null;
            }
            return GetList()[GetListIndex(index)];
        }

        public object GetKeyValueByDisplayText(string displayText)
        {
            IList list = GetList();
            foreach (object row in list)
            {
                object display = GetRowValue(row, DisplayMember);
                if (display != null && string.Equals(display.ToString(), displayText, StringComparison.CurrentCultureIgnoreCase))
                {
                    return GetRowValue(row, ValueMember);
                }
            }
            return null;
        }

        /// <summary>The first row (as shown) whose display text starts with the text, or -1.</summary>
        public int FindRowIndexByText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }
            IList list = GetList();
            for (int i = 0; i < list.Count; i++)
            {
                object display = GetDataSourceValue(DisplayMember, i);
                if (display != null && display.ToString().StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        internal static bool KeyEquals(object a, object b)
        {
            if (object.Equals(a, b))
            {
                return true;
            }
            if (a == null || b == null || a == DBNull.Value || b == DBNull.Value)
            {
                return false;
            }
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try
                {
                    return Convert.ToDecimal(a) == Convert.ToDecimal(b);
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }
            }
            return false;
        }

        /// <summary>The display member of the row whose key is the value; the value itself when no row has it.</summary>
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            int index = GetIndexByKeyValue(editValue);
            object shown = index >= 0 ? GetDataSourceValue(DisplayMember, index) : editValue;
            string text = (shown == null || shown == DBNull.Value) ? NullText : format.GetDisplayText(shown);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEditBase source = item as RepositoryItemLookUpEditBase;
            if (source != null)
            {
                _dataSource = source._dataSource;
                _displayMember = source._displayMember;
                _valueMember = source._valueMember;
                ImmediatePopup = source.ImmediatePopup;
            }
        }
    }

    /// <summary>The rows of a LookUpEdit in the order shown (sorted by a column).</summary>
    public class LookUpListDataAdapter
    {
        private readonly RepositoryItemLookUpEdit _item;
        private List<int> _order;

        public LookUpListDataAdapter(RepositoryItemLookUpEdit item)
        {
            _item = item;
        }

        public int ItemCount
        {
            get { return _item.GetList().Count; }
        }

        internal void Reset()
        {
            _order = null;
        }

        /// <summary>Drops the order when the list changed size since it was sorted.</summary>
        private void CheckOrder()
        {
            if (_order != null && _order.Count != _item.GetList().Count)
            {
                _order = null;
            }
        }

        internal int ToListIndex(int rowIndex)
        {
            CheckOrder();
            return _order != null && rowIndex >= 0 && rowIndex < _order.Count ? _order[rowIndex] : rowIndex;
        }

        internal int ToRowIndex(int listIndex)
        {
            CheckOrder();
            return _order != null ? _order.IndexOf(listIndex) : listIndex;
        }

        public object GetValueAtIndex(string fieldName, int rowIndex)
        {
            return _item.GetDataSourceValue(fieldName, rowIndex);
        }

        public string GetCellString(LookUpColumnInfo column, int rowIndex)
        {
            return column.GetDisplayText(GetValueAtIndex(column.FieldName, rowIndex));
        }

        /// <summary>Orders the rows by the column's values (descending when the column says so).</summary>
        public void SortByColumn(LookUpColumnInfo column)
        {
            IList list = _item.GetList();
            List<int> order = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                order.Add(i);
            }
            if (column != null && column.SortOrder != ColumnSortOrder.None)
            {
                object[] keys = new object[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    keys[i] = _item.GetRowValue(list[i], column.FieldName);
                }
                int sign = column.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
                order.Sort(delegate(int a, int b)
                {
                    int c = Comparer.Default.Compare(keys[a] == DBNull.Value ? null : keys[a], keys[b] == DBNull.Value ? null : keys[b]);
                    return c != 0 ? sign * c : a.CompareTo(b);
                });
            }
            _order = order;
        }
    }

    /// <summary>A LookUpEdit's settings: the drop-down's columns, header and footer, sorting and auto search.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private readonly LookUpColumnInfoCollection _columns = new LookUpColumnInfoCollection();
        private readonly LookUpListDataAdapter _dataAdapter;

        public RepositoryItemLookUpEdit()
        {
            _dataAdapter = new LookUpListDataAdapter(this);
            ShowHeader = true;
            ShowFooter = true;
            SortColumnIndex = 0;
            AutoSearchColumnIndex = 0;
            DropDownRows = 7;
        }

        public override string EditorTypeName
        {
            get { return "LookUpEdit"; }
        }

        public LookUpColumnInfoCollection Columns
        {
            get { return _columns; }
        }

        [Browsable(false)]
        public LookUpListDataAdapter DataAdapter
        {
            get { return _dataAdapter; }
        }

        /// <summary>The appearance the drop-down measures and draws its text with.</summary>
        [Browsable(false)]
        public AppearanceObject Style
        {
            get { return Appearance; }
        }

        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public SearchMode SearchMode { get; set; }
        public int DropDownRows { get; set; }

        /// <summary>Whether the row under the mouse is highlighted in the drop-down.</summary>
        public bool HotBrariVanems { get; set; }

        public int SortColumnIndex { get; set; }
        public int AutoSearchColumnIndex { get; set; }

        protected override void OnDataSourceChanged()
        {
            _dataAdapter.Reset();
            base.OnDataSourceChanged();
        }

        protected override int GetListIndex(int rowIndex)
        {
            return _dataAdapter.ToListIndex(rowIndex);
        }

        protected override int GetRowIndex(int listIndex)
        {
            return _dataAdapter.ToRowIndex(listIndex);
        }

        /// <summary>The width a column needs for its caption and cells.</summary>
        public virtual int MeasureColumn(Graphics g, LookUpColumnInfo column)
        {
            int width = Style.CalcTextSize(g, column.Caption, 0).ToSize().Width;
            for (int i = 0; i < _dataAdapter.ItemCount; i++)
            {
                width = Math.Max(width, Style.CalcTextSize(g, _dataAdapter.GetCellString(column, i), 0).ToSize().Width);
            }
            return width + 6;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEdit source = item as RepositoryItemLookUpEdit;
            if (source != null)
            {
                _columns.Assign(source._columns);
                ShowHeader = source.ShowHeader;
                ShowFooter = source.ShowFooter;
                SearchMode = source.SearchMode;
                DropDownRows = source.DropDownRows;
                HotBrariVanems = source.HotBrariVanems;
                SortColumnIndex = source.SortColumnIndex;
                AutoSearchColumnIndex = source.AutoSearchColumnIndex;
            }
        }
    }

    /// <summary>A GridLookUpEdit's settings: the GridView its drop-down shows the DataSource with.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView _view;

        public override string EditorTypeName
        {
            get { return "GridLookUpEdit"; }
        }

        public GridView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new GridView();
                }
                return _view;
            }
            set { _view = value; }
        }

        /// <summary>Kept for the callers; rows are always read from the data source.</summary>
        public bool ServerMode { get; set; }

        /// <summary>The display text of the row at the index.</summary>
        public string GetDisplayText(int rowIndex)
        {
            object display = GetDataSourceValue(DisplayMember, rowIndex);
            return display == null || display == DBNull.Value ? NullText : DisplayFormat.GetDisplayText(display);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemGridLookUpEdit source = item as RepositoryItemGridLookUpEdit;
            if (source != null)
            {
                _view = source._view;
                ServerMode = source.ServerMode;
            }
        }
    }
}
