// Stand-in for DevExpress (XtraGrid.Columns): a view's column (field, caption, visibility, width, sort, group,
// filter, editor and display format) and the column collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowSize = true;
            AllowSort = DefaultBoolean.Default;
            AllowGroup = DefaultBoolean.Default;
        }

        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool AllowSize { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public void Assign(OptionsColumn source)
        {
            AllowEdit = source.AllowEdit;
            AllowFocus = source.AllowFocus;
            AllowSize = source.AllowSize;
            AllowSort = source.AllowSort;
            AllowGroup = source.AllowGroup;
            FixedWidth = source.FixedWidth;
            ReadOnly = source.ReadOnly;
        }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowFilter = true;
            AllowAutoFilter = true;
            ImmediateUpdateAutoFilter = true;
        }

        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public void Assign(OptionsColumnFilter source)
        {
            AllowFilter = source.AllowFilter;
            AllowAutoFilter = source.AllowAutoFilter;
            ImmediateUpdateAutoFilter = source.ImmediateUpdateAutoFilter;
            AutoFilterCondition = source.AutoFilterCondition;
        }
    }

    public class GridColumn : Component
    {
        private string _fieldName = string.Empty;
        private string _caption = string.Empty;
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private ColumnSortOrder _sortOrder = ColumnSortOrder.None;
        private int _groupIndex = -1;
        private int _sortIndex = -1;
        private ColumnFilterInfo _filterInfo = ColumnFilterInfo.Empty;
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private readonly AppearanceObject _appearanceCell = new AppearanceObject();
        private readonly AppearanceObject _appearanceHeader = new AppearanceObject();
        private readonly OptionsColumn _optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter _optionsFilter = new OptionsColumnFilter();
        private readonly ArrayList _mruFilters = new ArrayList();
        private RepositoryItem _columnEdit;

        public GridColumn()
        {
            Tag = null;
            ToolTip = string.Empty;
            Name = string.Empty;
        }

        [Browsable(false)]
        public ColumnView View { get; internal set; }

        [Browsable(false)]
        public int ColumnHandle
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }

        [Browsable(false)]
        public int AbsoluteIndex
        {
            get { return ColumnHandle; }
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }

        [DefaultValue("")]
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value ?? string.Empty;
                Changed();
            }
        }

        /// <summary>
        /// In this stub, reading Caption gives the derived text when none is set. In DevExpress,
        /// Caption returns only what was set, and GetCaption gives the derived text.
        /// </summary>
        public string Caption
        {
            // Without a caption of its own, the field name with a space before each capital that follows a small letter.
            get { return string.IsNullOrEmpty(_caption) ? System.Text.RegularExpressions.Regex.Replace(_fieldName, "(?<=[a-z])(?=[A-Z])", " ") : _caption; }
            set
            {
                _caption = value ?? string.Empty;
                Changed();
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                {
                    return;
                }
                _visible = value;
                if (View != null)
                {
                    View.OnColumnVisibleChanged(this);
                }
                else if (!value)
                {
                    _visibleIndex = -1;
                }
            }
        }

        public int VisibleIndex
        {
            get { return _visible ? _visibleIndex : -1; }
            set
            {
                if (View != null)
                {
                    View.SetColumnVisibleIndex(this, value);
                }
                else
                {
                    _visibleIndex = value;
                    _visible = value >= 0;
                }
            }
        }

        internal void SetVisibleIndexCore(int index)
        {
            _visibleIndex = index;
            _visible = index >= 0;
        }

        public int Width
        {
            get { return _width; }
            set
            {
                _width = Math.Max(MinWidth, value);
                Changed();
            }
        }

        /// <summary>The least Width (20 unless set).</summary>
        public int MinWidth { get; set; } = 20;

        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (_sortOrder == value)
                {
                    return;
                }
                _sortOrder = value;
                if (value == ColumnSortOrder.None)
                {
                    _sortIndex = -1;
                }
                else if (_sortIndex < 0)
                {
                    _sortIndex = View == null ? 0 : View.NextSortIndex();
                }
                if (View != null)
                {
                    View.OnColumnSortChanged(this);
                }
            }
        }

        public int SortIndex
        {
            get { return _sortIndex; }
            set
            {
                _sortIndex = value;
                if (value < 0)
                {
                    _sortOrder = ColumnSortOrder.None;
                }
                else if (_sortOrder == ColumnSortOrder.None)
                {
                    _sortOrder = ColumnSortOrder.Ascending;
                }
                if (View != null)
                {
                    View.OnColumnSortChanged(this);
                }
            }
        }

        internal void SetSortCore(ColumnSortOrder order, int index)
        {
            _sortOrder = order;
            _sortIndex = index;
        }

        public ColumnSortMode SortMode { get; set; }

        public int GroupIndex
        {
            get { return _groupIndex; }
            set
            {
                if (_groupIndex == value)
                {
                    return;
                }
                if (View != null)
                {
                    View.SetColumnGroupIndex(this, value);
                }
                else
                {
                    _groupIndex = value;
                }
            }
        }

        internal void SetGroupIndexCore(int index)
        {
            _groupIndex = index;
            if (index >= 0 && _sortOrder == ColumnSortOrder.None)
            {
                _sortOrder = ColumnSortOrder.Ascending;
            }
        }

        public ColumnFilterInfo FilterInfo
        {
            get { return _filterInfo; }
            set
            {
                _filterInfo = value ?? ColumnFilterInfo.Empty;
                if (View != null)
                {
                    View.OnColumnFilterChanged(this);
                }
            }
        }

        internal void SetFilterInfoCore(ColumnFilterInfo info)
        {
            _filterInfo = info ?? ColumnFilterInfo.Empty;
        }

        [Browsable(false)]
        public ArrayList MRUFilters
        {
            get { return _mruFilters; }
        }

        public FormatInfo DisplayFormat
        {
            get { return _displayFormat; }
        }

        public AppearanceObject AppearanceCell
        {
            get { return _appearanceCell; }
        }

        public AppearanceObject AppearanceHeader
        {
            get { return _appearanceHeader; }
        }

        public OptionsColumn OptionsColumn
        {
            get { return _optionsColumn; }
        }

        public OptionsColumnFilter OptionsFilter
        {
            get { return _optionsFilter; }
        }

        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set
            {
                _columnEdit = value;
                Changed();
            }
        }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        /// <summary>The type of the column's values: from the data source, or from UnboundType.</summary>
        [Browsable(false)]
        public virtual Type ColumnType
        {
            get
            {
                switch (UnboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.Object: return typeof(object);
                }
                if (View != null)
                {
                    DataColumnInfo info = View.DataController.Columns[FieldName];
                    if (info != null)
                    {
                        return info.Type;
                    }
                }
                return typeof(object);
            }
        }

        [Browsable(false)]
        public bool DesignMode
        {
            get { return Site != null && Site.DesignMode; }
        }

        public void BestFit()
        {
            if (View != null)
            {
                View.BestFitColumn(this);
            }
        }

        public virtual void Assign(GridColumn column)
        {
            _fieldName = column.FieldName;
            _caption = column._caption;
            _width = column.Width;
            Name = column.Name;
            Tag = column.Tag;
            ToolTip = column.ToolTip;
            UnboundType = column.UnboundType;
            SortMode = column.SortMode;
            ShowButtonMode = column.ShowButtonMode;
            _columnEdit = column.ColumnEdit;
            _displayFormat.Assign(column.DisplayFormat);
            _optionsColumn.Assign(column.OptionsColumn);
            _optionsFilter.Assign(column.OptionsFilter);
        }

        private void Changed()
        {
            if (View != null)
            {
                View.OnColumnChanged(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && View != null && View.Columns.Contains(this))
            {
                View.Columns.Remove(this);
            }
            base.Dispose(disposing);
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>A view's columns. CreateColumn makes the column type the view uses.</summary>
    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView _view;

        public GridColumnCollection(ColumnView view)
        {
            _view = view;
        }

        public ColumnView View
        {
            get { return _view; }
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)List[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        public virtual GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List)
            {
                if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return c;
                }
            }
            return null;
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn column = CreateColumn();
            column.FieldName = fieldName;
            Add(column);
            return column;
        }

        public int Add(GridColumn column)
        {
            int i = List.IndexOf(column);
            return i >= 0 ? i : List.Add(column);
        }

        public GridColumn Add()
        {
            GridColumn column = CreateColumn();
            Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns)
            {
                Add(c);
            }
        }

        public void Remove(GridColumn column)
        {
            if (List.Contains(column))
            {
                List.Remove(column);
            }
        }

        public bool Contains(GridColumn column)
        {
            return List.Contains(column);
        }

        public int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn column = (GridColumn)value;
            column.View = _view;
            if (_view != null)
            {
                _view.OnColumnAdded(column);
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridColumn column = (GridColumn)value;
            if (_view != null)
            {
                _view.OnColumnRemoved(column);
            }
            column.View = null;
        }

        protected override void OnClearComplete()
        {
            if (_view != null)
            {
                _view.OnColumnsCleared();
            }
        }

        protected override void OnClear()
        {
            foreach (GridColumn c in List)
            {
                c.View = null;
            }
        }
    }

    /// <summary>A read-only list of columns (visible, grouped or sorted columns).</summary>
    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase, IEnumerable<GridColumn>
    {
        public GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn c in columns)
            {
                InnerList.Add(c);
            }
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)InnerList[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn c in InnerList)
                {
                    if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public bool Contains(GridColumn column)
        {
            return InnerList.Contains(column);
        }

        public int IndexOf(GridColumn column)
        {
            return InnerList.IndexOf(column);
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
        {
            foreach (GridColumn c in InnerList)
            {
                yield return c;
            }
        }
    }
}
