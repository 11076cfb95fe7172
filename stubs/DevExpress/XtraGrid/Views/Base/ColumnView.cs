// Stand-in for DevExpress (XtraGrid.Views.Base): a view of columns over the rows of a data source.
// Row handles: a data row's handle is its controller row (0..DataRowCount-1, in filter and sort order);
// group rows have handles -1, -2, ...; GridControl.InvalidRowHandle and AutoFilterRowHandle are the
// negative constants. The view keeps focus, selection, sort, grouping and the column filters, and raises
// its events when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Keeps a view's rows, focus, selection, sorting, grouping and filtering over a
    /// DataController. ApplySort builds the controller's sort keys from the grouped columns and
    /// then the sorted columns, and BuildVisibleRows walks the sorted rows to cut runs of equal
    /// grouped values into GroupRow trees. Expanded groups are remembered by a value-path key
    /// rather than by handle, so their state survives each rebuild, while handles are renumbered
    /// every time. Column filters and the leftover view filter are joined into the controller's
    /// FilterExpression, whose ListChanged event rebuilds the rows. BeginSort and EndSort defer
    /// ApplySort until the outermost EndSort.
    /// </summary>
    public abstract class ColumnView : BaseView, IDataControllerSort
    {
        /// <summary>A group row: the rows with one value of a grouped column (under its parent group).</summary>
        protected internal class GroupRow
        {
            public int Handle;
            public int Level;
            public GridColumn Column;
            public object Value;
            public int ParentHandle = GridControl.InvalidRowHandle;
            public string Key;
            public readonly List<int> Children = new List<int>();
            public int DataRowCount;
        }

        private readonly GridColumnCollection _columns;
        private readonly DataController _dataController = new DataController();
        private readonly ViewFilter _activeFilter;
        private readonly StyleFormatConditionCollection _formatConditions;
        private readonly ViewOptionsBehavior _optionsBehavior = new ViewOptionsBehavior();
        private readonly ViewOptionsSelection _optionsSelection = new ViewOptionsSelection();
        private readonly ViewOptionsView _optionsView = new ViewOptionsView();
        private readonly ViewOptionsFilter _optionsFilter = new ViewOptionsFilter();
        private readonly ViewOptionsLayout _optionsLayout = new ViewOptionsLayout();
        private readonly ViewOptionsCustomization _optionsCustomization = new ViewOptionsCustomization();
        private readonly List<int> _visibleRows = new List<int>();
        private readonly List<GroupRow> _groups = new List<GroupRow>();
        private readonly HashSet<string> _expandedGroups = new HashSet<string>();
        private readonly List<int> _selected = new List<int>();
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private bool _activeFilterEnabled = true;
        private string _extraFilter = string.Empty;
        private int _sortLock;
        private bool _selectionChangedPending;
        private int _topRowIndex;

        protected ColumnView()
        {
            _columns = CreateColumnCollection();
            _activeFilter = new ViewFilter(this);
            _formatConditions = new StyleFormatConditionCollection(this);
            _dataController.SortClient = this;
            _optionsView.Changed = LayoutChanged;
            _optionsSelection.Changed = LayoutChanged;
            _dataController.ListChanged += delegate { OnDataListChanged(); };
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler TopRowChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns
        {
            get { return _columns; }
        }

        protected virtual GridColumnCollection CreateColumnCollection()
        {
            return new GridColumnCollection(this);
        }

        [Browsable(false)]
        public DataController DataController
        {
            get { return _dataController; }
        }

        [Browsable(false)]
        public object DataSource
        {
            get { return _dataController.DataSource; }
        }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public ViewOptionsBehavior OptionsBehavior
        {
            get { return _optionsBehavior; }
        }

        public ViewOptionsSelection OptionsSelection
        {
            get { return _optionsSelection; }
        }

        public ViewOptionsView OptionsView
        {
            get { return _optionsView; }
        }

        public ViewOptionsFilter OptionsFilter
        {
            get { return _optionsFilter; }
        }

        public ViewOptionsLayout OptionsLayout
        {
            get { return _optionsLayout; }
        }

        public ViewOptionsCustomization OptionsCustomization
        {
            get { return _optionsCustomization; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StyleFormatConditionCollection FormatConditions
        {
            get { return _formatConditions; }
        }

        // ---- data source ----

        internal override void SetGridDataSource(object dataSource, string dataMember)
        {
            SetDataSource(GridControl == null ? null : GridControl.BindingContext, dataSource, dataMember);
        }

        /// <summary>Binds the view to a data source: columns are made when the view has none and AutoPopulateColumns is on.</summary>
        public virtual void SetDataSource(BindingContext context, object dataSource, string dataMember)
        {
            int oldFocused = _focusedRowHandle;
            _dataController.SetDataSource(dataSource, dataMember);
            if (_columns.Count == 0 && _optionsBehavior.AutoPopulateColumns && dataSource != null)
            {
                PopulateColumns();
            }
            _selected.Clear();
            ApplySort();
            RaiseDataSourceChanged();
            _focusedRowHandle = GridControl.InvalidRowHandle;
            int newFocused = RowCount > 0 ? GetVisibleRowHandle(0) : GridControl.InvalidRowHandle;
            SetFocusedRowHandleCore(newFocused, oldFocused);
            LayoutChanged();
        }

        private void OnDataListChanged()
        {
            int rowCount = _visibleRows.Count;
            BuildVisibleRows();
            if (_optionsSelection.MultiSelect && _visibleRows.Count != rowCount)
            {
                // Rows came or went: the selected handles name other rows now.
                ClearSelection();
            }
            if (_focusedRowHandle >= DataRowCount)
            {
                FocusedRowHandle = DataRowCount - 1;
            }
            LayoutChanged();
        }

        public void PopulateColumns()
        {
            PopulateColumns(_dataController.Columns);
        }

        /// <summary>Makes one visible column per field of <paramref name="dataSource"/>.</summary>
        public void PopulateColumns(object dataSource)
        {
            DataController probe = _dataController;
            if (dataSource != null && dataSource != _dataController.DataSource)
            {
                probe = new DataController();
                probe.SetDataSource(dataSource, string.Empty);
            }
            PopulateColumns(probe.Columns);
        }

        private void PopulateColumns(DataColumnInfoCollection fields)
        {
            BeginUpdate();
            try
            {
                _columns.Clear();
                int index = 0;
                foreach (DataColumnInfo info in fields)
                {
                    GridColumn column = _columns.AddField(info.Name);
                    if (!string.IsNullOrEmpty(info.Caption) && info.Caption != info.Name)
                    {
                        column.Caption = info.Caption;
                    }
                    column.VisibleIndex = index++;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual void RefreshData()
        {
            _dataController.Refresh();
            BuildVisibleRows();
            LayoutChanged();
        }

        // ---- rows ----

        [Browsable(false)]
        public override int DataRowCount
        {
            get { return _dataController.VisibleCount; }
        }

        /// <summary>The rows shown: data rows and group rows of expanded groups.</summary>
        [Browsable(false)]
        public virtual int RowCount
        {
            get { return _visibleRows.Count; }
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < _visibleRows.Count ? _visibleRows[rowVisibleIndex] : GridControl.InvalidRowHandle;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            return _visibleRows.IndexOf(rowHandle);
        }

        /// <summary>The row handle of a data source row (of a DataTable: its index in the table, whatever the sort).</summary>
        public int GetRowHandle(int listSourceRowIndex)
        {
            int row = _dataController.GetControllerRow(listSourceRowIndex);
            return row >= 0 ? row : GridControl.InvalidRowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row != null)
            {
                return row.Table.Rows.IndexOf(row);
            }
            return IsDataRow(rowHandle) ? _dataController.GetListSourceRowIndex(rowHandle) : -1;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle) || IsGroupRow(rowHandle);
        }

        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < DataRowCount;
        }

        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && -rowHandle - 1 < _groups.Count;
        }

        public virtual bool IsFilterRow(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? _dataController.GetRow(rowHandle) : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? _dataController.GetDataRow(rowHandle) : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null)
            {
                return null;
            }
            if (IsGroupRow(rowHandle))
            {
                GroupRow g = GetGroup(rowHandle);
                return g.Column == column ? g.Value : null;
            }
            if (!IsDataRow(rowHandle))
            {
                return null;
            }
            if (column.UnboundType != UnboundColumnType.Bound && !_dataController.Columns.ContainsName(column.FieldName))
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, _dataController.GetListSourceRowIndex(rowHandle), null, true);
                e.Row = GetRow(rowHandle);
                e.RowHandle = rowHandle;
                RaiseCustomUnboundColumnData(e);
                return e.Value;
            }
            return _dataController.GetRowValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = _columns.ColumnByFieldName(fieldName);
            return column != null ? GetRowCellValue(rowHandle, column) : (IsDataRow(rowHandle) ? _dataController.GetRowValue(rowHandle, fieldName) : null);
        }

        public virtual void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsDataRow(rowHandle) || column == null)
            {
                return;
            }
            if (column.UnboundType != UnboundColumnType.Bound && !_dataController.Columns.ContainsName(column.FieldName))
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, _dataController.GetListSourceRowIndex(rowHandle), value, false);
                e.Row = GetRow(rowHandle);
                e.RowHandle = rowHandle;
                RaiseCustomUnboundColumnData(e);
            }
            else
            {
                DataController.SetValue(GetRow(rowHandle), column.FieldName, value);
            }
            Invalidate();
        }

        /// <summary>The text a cell shows: the column's editor or display format, then CustomColumnDisplayText.</summary>
        public virtual string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            string text = GetDisplayTextByColumnValue(column, value);
            return RaiseCustomColumnDisplayText(rowHandle, column, value, text);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = _columns.ColumnByFieldName(fieldName);
            return column == null ? string.Empty : GetRowCellDisplayText(rowHandle, column);
        }

        public virtual string GetDisplayTextByColumnValue(GridColumn column, object val)
        {
            if (val == null || val == DBNull.Value)
            {
                return string.Empty;
            }
            if (column != null && column.ColumnEdit != null)
            {
                return column.ColumnEdit.GetDisplayText(column.DisplayFormat.IsEmpty ? column.ColumnEdit.DisplayFormat : column.DisplayFormat, val);
            }
            if (column != null && !column.DisplayFormat.IsEmpty)
            {
                return column.DisplayFormat.GetDisplayText(val);
            }
            return val.ToString();
        }

        protected string GetFilterDisplayTextByColumn(GridColumn column, object val)
        {
            return GetDisplayTextByColumnValue(column, val);
        }

        protected internal string RaiseCustomColumnDisplayText(int rowHandle, GridColumn column, object value, string text)
        {
            if (CustomColumnDisplayText == null || column == null)
            {
                return text;
            }
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text);
            e.ListSourceRowIndex = GetDataSourceRowIndex(rowHandle);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        protected virtual void RaiseCustomUnboundColumnData(CustomColumnDataEventArgs e)
        {
            if (CustomUnboundColumnData != null)
            {
                CustomUnboundColumnData(this, e);
            }
        }

        protected virtual bool IsRoundDateTime(GridColumn column)
        {
            return false;
        }

        /// <summary>
        /// Returns null in this stub, so GetRowCellRepositoryItem gives null for a column without
        /// ColumnEdit; DevExpress instead supplies a default editor for the column's data type.
        /// </summary>
        protected virtual RepositoryItem GetColumnDefaultRepositoryItem(GridColumn column)
        {
            return null;
        }

        /// <summary>The editor a cell uses: the column's, else the default for its type.</summary>
        public RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            return column == null ? null : (column.ColumnEdit ?? GetColumnDefaultRepositoryItem(column));
        }

        public virtual void DeleteSelectedRows()
        {
            int[] rows = GetSelectedRows();
            Array.Sort(rows);
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                if (IsDataRow(rows[i]))
                {
                    _dataController.DeleteRow(rows[i]);
                }
            }
            _selected.Clear();
            BuildVisibleRows();
            LayoutChanged();
            RaiseSelectionChanged(new SelectionChangedEventArgs());
        }

        // ---- focus ----

        [Browsable(false)]
        public virtual int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set
            {
                if (value != GridControl.InvalidRowHandle && !IsValidRowHandle(value) && !IsFilterRow(value))
                {
                    value = DataRowCount > 0 ? Math.Max(0, Math.Min(value, DataRowCount - 1)) : GridControl.InvalidRowHandle;
                }
                if (value == _focusedRowHandle)
                {
                    return;
                }
                int prev = _focusedRowHandle;
                SetFocusedRowHandleCore(value, prev);
            }
        }

        private void SetFocusedRowHandleCore(int value, int prev)
        {
            _focusedRowHandle = value;
            if (!_optionsSelection.MultiSelect)
            {
                bool changed = _selected.Count != 1 || _selected[0] != value;
                _selected.Clear();
                if (IsValidRowHandle(value))
                {
                    _selected.Add(value);
                }
                if (changed)
                {
                    RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, value));
                }
            }
            if (prev != value)
            {
                RaiseFocusedRowChanged(prev, value);
            }
            if (GridControl != null)
            {
                GridControl.ShowFocusedRow(this);
            }
        }

        protected virtual void RaiseFocusedRowChanged(int prevFocused, int focusedRowHandle)
        {
            if (FocusedRowChanged != null)
            {
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(prevFocused, focusedRowHandle));
            }
        }

        [Browsable(false)]
        public virtual GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set
            {
                if (_focusedColumn == value)
                {
                    return;
                }
                GridColumn prev = _focusedColumn;
                _focusedColumn = value;
                if (FocusedColumnChanged != null)
                {
                    FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prev, value));
                }
            }
        }

        [Browsable(false)]
        public int TopRowIndex
        {
            get { return _topRowIndex; }
            set
            {
                if (_topRowIndex != value)
                {
                    _topRowIndex = value;
                    RaiseTopRowChanged();
                }
            }
        }

        protected internal void RaiseTopRowChanged()
        {
            if (TopRowChanged != null)
            {
                TopRowChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only expands the row's parent groups in this stub: the invalidate argument is ignored
        /// and TopRowIndex is not changed. In DevExpress the view also scrolls so that the row
        /// comes into view.
        /// </summary>
        public virtual void MakeRowVisible(int rowHandle, bool invalidate)
        {
            GroupRow g = GetGroup(GetParentRowHandle(rowHandle));
            bool changed = false;
            while (g != null)
            {
                changed |= _expandedGroups.Add(g.Key);
                g = GetGroup(g.ParentHandle);
            }
            if (changed)
            {
                BuildVisibleRows();
                LayoutChanged();
            }
        }

        // ---- selection ----

        [Browsable(false)]
        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        /// <summary>The selected rows; without MultiSelect, the focused row (when valid).</summary>
        public int[] GetSelectedRows()
        {
            if (!_optionsSelection.MultiSelect)
            {
                return IsValidRowHandle(_focusedRowHandle) ? new int[] { _focusedRowHandle } : new int[0];
            }
            return _selected.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            return Array.IndexOf(GetSelectedRows(), rowHandle) >= 0;
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || _selected.Contains(rowHandle))
            {
                return;
            }
            if (!_optionsSelection.MultiSelect)
            {
                FocusedRowHandle = rowHandle;
                return;
            }
            _selected.Add(rowHandle);
            RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
            Invalidate();
        }

        public virtual void ClearSelection()
        {
            if (_selected.Count == 0)
            {
                return;
            }
            _selected.Clear();
            RaiseSelectionChanged(new SelectionChangedEventArgs());
            Invalidate();
        }

        /// <summary>Sets the selection to the rows the user picked in the display.</summary>
        internal void SetSelectionFromDisplay(List<int> handles)
        {
            bool same = handles.Count == _selected.Count && handles.TrueForAll(h => _selected.Contains(h));
            if (same)
            {
                return;
            }
            _selected.Clear();
            _selected.AddRange(handles);
            RaiseSelectionChanged(new SelectionChangedEventArgs());
        }

        protected virtual void RaiseSelectionChanged(SelectionChangedEventArgs e)
        {
            if (IsSelectionLockedCore)
            {
                _selectionChangedPending = true;
                return;
            }
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        protected override void OnSelectionUnlocked()
        {
            if (_selectionChangedPending)
            {
                _selectionChangedPending = false;
                RaiseSelectionChanged(new SelectionChangedEventArgs());
            }
            Invalidate();
        }

        // ---- columns ----

        [Browsable(false)]
        public GridColumnReadOnlyCollection VisibleColumns
        {
            get
            {
                List<GridColumn> list = new List<GridColumn>();
                foreach (GridColumn c in _columns)
                {
                    if (c.Visible && CanShowColumn(c))
                    {
                        list.Add(c);
                    }
                }
                list.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return new GridColumnReadOnlyCollection(list);
            }
        }

        [Browsable(false)]
        public GridColumnReadOnlyCollection SortedColumns
        {
            get
            {
                List<GridColumn> list = new List<GridColumn>();
                foreach (GridColumn c in _columns)
                {
                    if (c.SortOrder != ColumnSortOrder.None)
                    {
                        list.Add(c);
                    }
                }
                list.Sort((a, b) => a.GroupIndex >= 0 || b.GroupIndex >= 0 ? GroupKey(a).CompareTo(GroupKey(b)) : a.SortIndex.CompareTo(b.SortIndex));
                return new GridColumnReadOnlyCollection(list);
            }
        }

        private static int GroupKey(GridColumn c)
        {
            return c.GroupIndex >= 0 ? c.GroupIndex : 1000 + c.SortIndex;
        }

        [Browsable(false)]
        public GridColumnReadOnlyCollection GroupedColumns
        {
            get
            {
                List<GridColumn> list = new List<GridColumn>();
                foreach (GridColumn c in _columns)
                {
                    if (c.GroupIndex >= 0)
                    {
                        list.Add(c);
                    }
                }
                list.Sort((a, b) => a.GroupIndex.CompareTo(b.GroupIndex));
                return new GridColumnReadOnlyCollection(list);
            }
        }

        [Browsable(false)]
        public int GroupCount
        {
            get { return GroupedColumns.Count; }
        }

        protected virtual bool CanShowColumn(GridColumn column)
        {
            return true;
        }

        protected virtual bool CanShowColumnInCustomizationForm(GridColumn col)
        {
            return true;
        }

        internal void OnColumnAdded(GridColumn column)
        {
            if (column.Visible)
            {
                SetColumnVisibleIndex(column, column.VisibleIndex < 0 ? VisibleColumns.Count : column.VisibleIndex);
            }
            if (column.GroupIndex >= 0 || column.SortOrder != ColumnSortOrder.None)
            {
                ApplySort();
            }
            if (!column.FilterInfo.IsEmpty)
            {
                ApplyColumnsFilter();
            }
            LayoutChanged();
        }

        internal void OnColumnRemoved(GridColumn column)
        {
            if (_focusedColumn == column)
            {
                _focusedColumn = null;
            }
            Renumber(null, -1);
            if (column.GroupIndex >= 0 || column.SortOrder != ColumnSortOrder.None)
            {
                ApplySort();
            }
            if (!column.FilterInfo.IsEmpty)
            {
                ApplyColumnsFilter();
            }
            LayoutChanged();
        }

        internal void OnColumnsCleared()
        {
            _focusedColumn = null;
            ApplySort();
            ApplyColumnsFilter();
            LayoutChanged();
        }

        internal void OnColumnChanged(GridColumn column)
        {
            LayoutChanged();
        }

        internal void OnColumnVisibleChanged(GridColumn column)
        {
            if (column.Visible)
            {
                Renumber(column, int.MaxValue);
            }
            else
            {
                column.SetVisibleIndexCore(-1);
                Renumber(null, -1);
            }
            LayoutChanged();
        }

        internal void SetColumnVisibleIndex(GridColumn column, int index)
        {
            if (index < 0)
            {
                column.SetVisibleIndexCore(-1);
                Renumber(null, -1);
            }
            else
            {
                Renumber(column, index);
            }
            LayoutChanged();
        }

        /// <summary>Numbers the visible columns 0..n-1, putting <paramref name="moved"/> at <paramref name="index"/>.</summary>
        private void Renumber(GridColumn moved, int index)
        {
            List<GridColumn> list = new List<GridColumn>();
            foreach (GridColumn c in _columns)
            {
                if (c != moved && c.Visible && c.VisibleIndex >= 0)
                {
                    list.Add(c);
                }
            }
            list.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            if (moved != null)
            {
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), moved);
            }
            for (int i = 0; i < list.Count; i++)
            {
                list[i].SetVisibleIndexCore(i);
            }
        }

        public virtual void BestFitColumn(GridColumn column)
        {
            int width = TextRenderer.MeasureText(column.Caption, SystemFonts.DefaultFont).Width + 16;
            int count = Math.Min(DataRowCount, 200);
            for (int i = 0; i < count; i++)
            {
                width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(i, column) ?? string.Empty, SystemFonts.DefaultFont).Width + 8);
            }
            column.Width = width;
        }

        public virtual void BestFitColumns()
        {
            BeginUpdate();
            try
            {
                foreach (GridColumn c in VisibleColumns)
                {
                    BestFitColumn(c);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        // ---- sorting and grouping ----

        internal int NextSortIndex()
        {
            int max = -1;
            foreach (GridColumn c in _columns)
            {
                max = Math.Max(max, c.SortIndex);
            }
            return max + 1;
        }

        internal void OnColumnSortChanged(GridColumn column)
        {
            ApplySort();
        }

        internal void SetColumnGroupIndex(GridColumn column, int index)
        {
            List<GridColumn> grouped = new List<GridColumn>(GroupedColumns);
            grouped.Remove(column);
            if (index >= 0)
            {
                grouped.Insert(Math.Min(index, grouped.Count), column);
            }
            else
            {
                column.SetGroupIndexCore(-1);
            }
            for (int i = 0; i < grouped.Count; i++)
            {
                grouped[i].SetGroupIndexCore(i);
            }
            ApplySort();
        }

        public void BeginSort()
        {
            _sortLock++;
            BeginUpdate();
        }

        public void EndSort()
        {
            if (_sortLock > 0)
            {
                _sortLock--;
            }
            if (_sortLock == 0)
            {
                ApplySort();
            }
            EndUpdate();
        }

        public virtual void ClearSorting()
        {
            BeginSort();
            try
            {
                foreach (GridColumn c in _columns)
                {
                    if (c.GroupIndex < 0)
                    {
                        c.SetSortCore(ColumnSortOrder.None, -1);
                    }
                }
            }
            finally
            {
                EndSort();
            }
        }

        public virtual void ClearGrouping()
        {
            BeginSort();
            try
            {
                foreach (GridColumn c in _columns)
                {
                    c.SetGroupIndexCore(-1);
                }
            }
            finally
            {
                EndSort();
            }
        }

        /// <summary>Sorts the rows by the grouped columns, then the sorted columns, and rebuilds the group rows.</summary>
        protected void ApplySort()
        {
            if (_sortLock > 0)
            {
                return;
            }
            List<DataSortInfo> keys = new List<DataSortInfo>();
            foreach (GridColumn c in SortedColumns)
            {
                DataSortInfo key = new DataSortInfo(c.FieldName, c.SortOrder);
                if (c.SortMode == ColumnSortMode.Custom || c.SortMode == ColumnSortMode.DisplayText)
                {
                    GridColumn column = c;
                    key.Comparer = (a, b) => CompareCustom(column, a, b);
                }
                keys.Add(key);
            }
            foreach (GridColumn c in GroupedColumns)
            {
                if (c.SortOrder == ColumnSortOrder.None)
                {
                    keys.Insert(c.GroupIndex, new DataSortInfo(c.FieldName, ColumnSortOrder.Ascending));
                }
            }
            _dataController.SetSort(keys);
            BuildVisibleRows();
            OnAfterSorting();
            LayoutChanged();
        }

        /// <summary>Compares two list source rows of a column: CustomColumnSort (Custom mode) or display text.</summary>
        private int? CompareCustom(GridColumn column, int listSourceRow1, int listSourceRow2)
        {
            IList list = _dataController.ListSource;
            object v1 = DataController.GetValue(list[listSourceRow1], column.FieldName);
            object v2 = DataController.GetValue(list[listSourceRow2], column.FieldName);
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, v1, v2, column.SortOrder, listSourceRow1, listSourceRow2);
                CustomColumnSort(this, e);
                if (e.Handled)
                {
                    return e.Result;
                }
                return null;
            }
            if (column.SortMode == ColumnSortMode.DisplayText)
            {
                return string.Compare(GetDisplayTextByColumnValue(column, v1), GetDisplayTextByColumnValue(column, v2), StringComparison.CurrentCulture);
            }
            return null;
        }

        protected virtual void OnAfterSorting()
        {
        }

        /// <summary>Whether sorting compares a column's display text rather than its values.</summary>
        public virtual bool RequireDisplayText(DataColumnInfo column)
        {
            GridColumn c = column == null ? null : _columns.ColumnByFieldName(column.Name);
            return c != null && c.SortMode == ColumnSortMode.DisplayText;
        }

        // ---- group rows ----

        protected internal GroupRow GetGroup(int rowHandle)
        {
            int i = -rowHandle - 1;
            return rowHandle < 0 && i < _groups.Count ? _groups[i] : null;
        }

        private void BuildVisibleRows()
        {
            _groups.Clear();
            _visibleRows.Clear();
            List<GridColumn> grouped = new List<GridColumn>(GroupedColumns);
            int count = DataRowCount;
            if (grouped.Count == 0)
            {
                for (int i = 0; i < count; i++)
                {
                    _visibleRows.Add(i);
                }
                _selected.RemoveAll(h => h >= count || h < 0);
                return;
            }
            List<int> roots = new List<int>();
            GroupRow[] open = new GroupRow[grouped.Count];
            for (int row = 0; row < count; row++)
            {
                for (int level = 0; level < grouped.Count; level++)
                {
                    object value = _dataController.GetRowValue(row, grouped[level].FieldName);
                    if (open[level] != null && DataController.Compare(open[level].Value, value) == 0)
                    {
                        continue;
                    }
                    GroupRow g = new GroupRow();
                    g.Handle = -(_groups.Count + 1);
                    g.Level = level;
                    g.Column = grouped[level];
                    g.Value = value;
                    g.ParentHandle = level == 0 ? GridControl.InvalidRowHandle : open[level - 1].Handle;
                    g.Key = (level == 0 ? string.Empty : open[level - 1].Key + "\u0001") + Convert.ToString(value);
                    _groups.Add(g);
                    if (level == 0)
                    {
                        roots.Add(g.Handle);
                    }
                    else
                    {
                        open[level - 1].Children.Add(g.Handle);
                    }
                    open[level] = g;
                    for (int deeper = level + 1; deeper < grouped.Count; deeper++)
                    {
                        open[deeper] = null;
                    }
                }
                GroupRow leaf = open[grouped.Count - 1];
                leaf.Children.Add(row);
                for (GroupRow g = leaf; g != null; g = GetGroup(g.ParentHandle))
                {
                    g.DataRowCount++;
                }
            }
            foreach (int h in roots)
            {
                AddVisible(h);
            }
            _selected.RemoveAll(h => !IsValidRowHandle(h));
        }

        private void AddVisible(int handle)
        {
            _visibleRows.Add(handle);
            GroupRow g = GetGroup(handle);
            if (g != null && _expandedGroups.Contains(g.Key))
            {
                foreach (int child in g.Children)
                {
                    AddVisible(child);
                }
            }
        }

        public int GetRowLevel(int rowHandle)
        {
            GroupRow g = GetGroup(rowHandle);
            if (g != null)
            {
                return g.Level;
            }
            return GroupCount;
        }

        public int GetParentRowHandle(int rowHandle)
        {
            GroupRow g = GetGroup(rowHandle);
            if (g != null)
            {
                return g.ParentHandle;
            }
            foreach (GroupRow group in _groups)
            {
                if (group.Level == GroupCount - 1 && group.Children.Contains(rowHandle))
                {
                    return group.Handle;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        public int GetChildRowCount(int rowHandle)
        {
            GroupRow g = GetGroup(rowHandle);
            return g == null ? 0 : g.Children.Count;
        }

        public object GetGroupRowValue(int rowHandle)
        {
            GroupRow g = GetGroup(rowHandle);
            return g == null ? null : g.Value;
        }

        public bool GetRowExpanded(int rowHandle)
        {
            GroupRow g = GetGroup(rowHandle);
            return g != null && _expandedGroups.Contains(g.Key);
        }

        public virtual void SetRowExpanded(int rowHandle, bool expanded, bool recursive)
        {
            GroupRow g = GetGroup(rowHandle);
            if (g == null)
            {
                return;
            }
            SetExpandedCore(g, expanded, recursive);
            BuildVisibleRows();
            LayoutChanged();
        }

        private void SetExpandedCore(GroupRow g, bool expanded, bool recursive)
        {
            bool changed = expanded ? _expandedGroups.Add(g.Key) : _expandedGroups.Remove(g.Key);
            if (changed)
            {
                OnGroupRowExpandedChanged(g.Handle, expanded);
            }
            if (recursive)
            {
                foreach (int child in g.Children)
                {
                    GroupRow cg = GetGroup(child);
                    if (cg != null)
                    {
                        SetExpandedCore(cg, expanded, true);
                    }
                }
            }
        }

        protected virtual void OnGroupRowExpandedChanged(int rowHandle, bool expanded)
        {
        }

        public virtual void ExpandAllGroups()
        {
            foreach (GroupRow g in _groups)
            {
                SetExpandedCore(g, true, false);
            }
            BuildVisibleRows();
            LayoutChanged();
        }

        public virtual void CollapseAllGroups()
        {
            foreach (GroupRow g in _groups)
            {
                SetExpandedCore(g, false, false);
            }
            BuildVisibleRows();
            LayoutChanged();
        }

        // ---- filter ----

        [Browsable(false)]
        public ViewFilter ActiveFilter
        {
            get { return _activeFilter; }
        }

        [DefaultValue(true)]
        public bool ActiveFilterEnabled
        {
            get { return _activeFilterEnabled; }
            set
            {
                if (_activeFilterEnabled == value)
                {
                    return;
                }
                _activeFilterEnabled = value;
                ApplyFilterToController();
                OnActiveFilterEnabledChanged();
            }
        }

        protected virtual void OnActiveFilterEnabledChanged()
        {
        }

        /// <summary>The column filters and any other criteria set, joined with And.</summary>
        [Browsable(false)]
        public CriteriaOperator ActiveFilterCriteria
        {
            get
            {
                CriteriaOperator extra = null;
                try
                {
                    extra = CriteriaOperator.Parse(_extraFilter);
                }
                catch (Exception)
                {
                }
                return GroupOperator.And(_activeFilter.Criteria, extra);
            }
            set
            {
                ActiveFilterString = CriteriaOperator.ToString(value);
            }
        }

        /// <summary>
        /// The filter as criteria text. Setting it gives each And-part that names one column to that column's
        /// filter; the rest is kept as a filter of the view.
        /// </summary>
        [DefaultValue("")]
        public string ActiveFilterString
        {
            get
            {
                string columns = _activeFilter.Expression;
                if (_extraFilter.Length == 0)
                {
                    return columns;
                }
                return columns.Length == 0 ? _extraFilter : "(" + columns + ") And (" + _extraFilter + ")";
            }
            set
            {
                BeginUpdate();
                try
                {
                    foreach (GridColumn c in _columns)
                    {
                        c.SetFilterInfoCore(ColumnFilterInfo.Empty);
                    }
                    _extraFilter = string.Empty;
                    CriteriaOperator op = null;
                    try
                    {
                        op = CriteriaOperator.Parse(value);
                    }
                    catch (Exception)
                    {
                        _extraFilter = value ?? string.Empty;
                    }
                    List<CriteriaOperator> parts = new List<CriteriaOperator>();
                    GroupOperator and = op as GroupOperator;
                    if (and != null && and.OperatorType == GroupOperatorType.And)
                    {
                        parts.AddRange(and.Operands);
                    }
                    else if (!ReferenceEquals(op, null))
                    {
                        parts.Add(op);
                    }
                    CriteriaOperator rest = null;
                    foreach (CriteriaOperator part in parts)
                    {
                        string propertyName = SingleProperty(part);
                        GridColumn column = propertyName == null ? null : _columns.ColumnByFieldName(propertyName);
                        if (column != null && column.FilterInfo.IsEmpty)
                        {
                            column.SetFilterInfoCore(new ColumnFilterInfo(ColumnFilterType.Custom, null, part.ToString()));
                        }
                        else
                        {
                            rest = GroupOperator.And(rest, part);
                        }
                    }
                    if (!ReferenceEquals(rest, null))
                    {
                        _extraFilter = rest.ToString();
                    }
                }
                finally
                {
                    EndUpdate();
                }
                ApplyColumnsFilter();
            }
        }

        private static string SingleProperty(CriteriaOperator op)
        {
            BinaryOperator b = op as BinaryOperator;
            if (b != null)
            {
                OperandProperty p = b.LeftOperand as OperandProperty;
                return p != null && b.RightOperand is OperandValue ? p.PropertyName : null;
            }
            UnaryOperator u = op as UnaryOperator;
            if (u != null)
            {
                return SingleProperty(u.Operand) ?? (u.Operand is OperandProperty ? ((OperandProperty)u.Operand).PropertyName : null);
            }
            GroupOperator g = op as GroupOperator;
            if (g != null)
            {
                string name = null;
                foreach (CriteriaOperator o in g.Operands)
                {
                    string n = SingleProperty(o);
                    if (n == null || (name != null && !string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
                    {
                        return null;
                    }
                    name = n;
                }
                return name;
            }
            return null;
        }

        internal void OnColumnFilterChanged(GridColumn column)
        {
            if (IsLockUpdate)
            {
                return;
            }
            ApplyColumnsFilter();
        }

        /// <summary>Applies the column filters to the rows and raises ColumnFilterChanged.</summary>
        public virtual void ApplyColumnsFilter()
        {
            ApplyFilterToController();
        }

        private void ApplyFilterToController()
        {
            // The controller's ListChanged rebuilds the visible rows and the layout.
            _dataController.FilterExpression = _activeFilterEnabled ? CriteriaOperator.ToString(ActiveFilterCriteria) : string.Empty;
            if (!IsValidRowHandle(_focusedRowHandle))
            {
                FocusedRowHandle = RowCount > 0 ? GetVisibleRowHandle(0) : GridControl.InvalidRowHandle;
            }
        }

        /// <summary>The text a column's auto filter holds (its AutoFilter value).</summary>
        public string GetAutoFilterText(GridColumn column)
        {
            ColumnFilterInfo info = column.FilterInfo;
            return info.Type == ColumnFilterType.AutoFilter && info.Value != null ? Convert.ToString(info.Value) : string.Empty;
        }

        /// <summary>
        /// Sets a column's filter from text typed in the auto filter row: a text column matches the start
        /// (Like 'text%', or '%text%' for Contains, = for Equals); other columns match the typed value.
        /// </summary>
        public virtual void SetAutoFilterValue(GridColumn column, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                column.FilterInfo = ColumnFilterInfo.Empty;
                return;
            }
            Type type = Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType;
            CriteriaOperator op;
            if (type == typeof(string) || type == typeof(object))
            {
                switch (column.OptionsFilter.AutoFilterCondition)
                {
                    case AutoFilterCondition.Equals:
                        op = new BinaryOperator(column.FieldName, text, BinaryOperatorType.Equal);
                        break;
                    case AutoFilterCondition.Contains:
                        op = new BinaryOperator(column.FieldName, "%" + text + "%", BinaryOperatorType.Like);
                        break;
                    default:
                        op = new BinaryOperator(column.FieldName, text + "%", BinaryOperatorType.Like);
                        break;
                }
            }
            else
            {
                op = DevExpress.Data.Helpers.FilterHelper.CalcColumnFilterCriteriaByValue(column.FieldName, type, text, IsRoundDateTime(column), System.Globalization.CultureInfo.CurrentCulture);
            }
            column.FilterInfo = new ColumnFilterInfo(ColumnFilterType.AutoFilter, text, op.ToString());
        }

        public virtual void ClearColumnsFilter()
        {
            _extraFilter = string.Empty;
            _activeFilter.Clear();
        }

        /// <summary>The distinct values of a column (of the filtered rows unless <paramref name="showAll"/>), sorted.</summary>
        protected virtual object[] GetFilterPopupValues(GridColumn column, bool showAll)
        {
            List<object> values = new List<object>();
            if (showAll && !string.IsNullOrEmpty(_dataController.FilterExpression))
            {
                DataController all = new DataController();
                all.SetDataSource(_dataController.DataSource, _dataController.DataMember);
                for (int i = 0; i < all.VisibleCount; i++)
                {
                    AddDistinct(values, all.GetRowValue(i, column.FieldName));
                }
            }
            else
            {
                for (int i = 0; i < DataRowCount; i++)
                {
                    AddDistinct(values, GetRowCellValue(i, column));
                }
            }
            values.Sort(DataController.Compare);
            return values.ToArray();
        }

        private static void AddDistinct(List<object> values, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return;
            }
            foreach (object v in values)
            {
                if (DataController.Compare(v, value) == 0)
                {
                    return;
                }
            }
            values.Add(value);
        }

        // ---- editing ----

        [Browsable(false)]
        public bool IsEditing { get; private set; }

        /// <summary>Opens the focused cell's editor (in the grid's display when it shows this view).</summary>
        public virtual void ShowEditor()
        {
            if (IsEditing || !_optionsBehavior.Editable || _focusedColumn == null || !_focusedColumn.OptionsColumn.AllowEdit)
            {
                return;
            }
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.BeginEditCell(this);
            }
            else if (RaiseShowingEditor())
            {
                OnEditorShown();
            }
        }

        /// <summary>Asks ShowingEditor; false when a handler cancels.</summary>
        protected internal bool RaiseShowingEditor()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ShowingEditor != null)
            {
                ShowingEditor(this, e);
            }
            return !e.Cancel;
        }

        protected internal void OnEditorShown()
        {
            IsEditing = true;
            if (ShownEditor != null)
            {
                ShownEditor(this, EventArgs.Empty);
            }
        }

        public virtual void HideEditor()
        {
            if (!IsEditing)
            {
                return;
            }
            IsEditing = false;
            if (HiddenEditor != null)
            {
                HiddenEditor(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true in every case in this stub, whatever GridControl.EndEditCell does;
        /// DevExpress returns false when the edited value fails validation and is not posted.
        /// </summary>
        public virtual bool PostEditor()
        {
            if (GridControl != null)
            {
                GridControl.EndEditCell(this);
            }
            return true;
        }

        /// <summary>Asks ValidatingEditor whether a value typed into a cell is valid.</summary>
        protected internal virtual bool RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            if (ValidatingEditor != null)
            {
                ValidatingEditor(this, e);
            }
            return e.Valid;
        }

        // ---- synchronization and layout ----

        /// <summary>Takes the source's look, options and columns.</summary>
        public override void SynchronizeVisual(BaseView viewSource)
        {
            base.SynchronizeVisual(viewSource);
            ColumnView source = viewSource as ColumnView;
            if (source == null || source == this)
            {
                return;
            }
            _optionsSelection.MultiSelect = source.OptionsSelection.MultiSelect;
            _optionsBehavior.Editable = source.OptionsBehavior.Editable;
            _optionsView.ShowAutoFilterRow = source.OptionsView.ShowAutoFilterRow;
            _optionsView.ShowGroupPanel = source.OptionsView.ShowGroupPanel;
            _optionsView.ShowIndicator = source.OptionsView.ShowIndicator;
            _optionsView.ShowColumnHeaders = source.OptionsView.ShowColumnHeaders;
            _optionsView.ColumnAutoWidth = source.OptionsView.ColumnAutoWidth;
            AssignColumns(source, true);
        }

        /// <summary>Makes this view's columns copies of <paramref name="cv"/>'s.</summary>
        public virtual void AssignColumns(ColumnView cv, bool synchronize)
        {
            BeginUpdate();
            try
            {
                _columns.Clear();
                foreach (GridColumn source in cv.Columns)
                {
                    GridColumn column = _columns.Add();
                    column.Assign(source);
                    column.SetVisibleIndexCore(source.VisibleIndex);
                    column.SetSortCore(source.SortOrder, source.SortIndex);
                    column.SetGroupIndexCore(source.GroupIndex);
                    column.SetFilterInfoCore(source.FilterInfo);
                }
            }
            finally
            {
                EndUpdate();
            }
            ApplySort();
            ApplyFilterToController();
        }

        protected override void WriteLayout(XmlElement root, OptionsLayoutBase options)
        {
            base.WriteLayout(root, options);
            XmlElement columns = XtraSerializer.WriteValue(root, "Columns", null);
            columns.RemoveAttribute("null");
            columns.SetAttribute("iscollection", "true");
            foreach (GridColumn c in _columns)
            {
                XmlElement e = root.OwnerDocument.CreateElement("column");
                e.SetAttribute("FieldName", c.FieldName);
                e.SetAttribute("Name", c.Name ?? string.Empty);
                e.SetAttribute("Caption", c.Caption);
                e.SetAttribute("VisibleIndex", c.VisibleIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                e.SetAttribute("Width", c.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
                e.SetAttribute("SortOrder", c.SortOrder.ToString());
                e.SetAttribute("SortIndex", c.SortIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                e.SetAttribute("GroupIndex", c.GroupIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                e.SetAttribute("UnboundType", c.UnboundType.ToString());
                if (!c.FilterInfo.IsEmpty)
                {
                    XmlElement f = root.OwnerDocument.CreateElement("filter");
                    f.SetAttribute("Type", c.FilterInfo.Type.ToString());
                    f.SetAttribute("FilterString", c.FilterInfo.FilterString);
                    if (c.FilterInfo.Value != null)
                    {
                        XtraSerializer.WriteValue(f, "Value", c.FilterInfo.Value);
                    }
                    e.AppendChild(f);
                }
                XtraSerializer.WriteProperties(c, e);
                columns.AppendChild(e);
            }
            XtraSerializer.WriteValue(root, "ActiveFilterEnabled", _activeFilterEnabled);
            XtraSerializer.WriteValue(root, "ShowAutoFilterRow", _optionsView.ShowAutoFilterRow);
            XtraSerializer.WriteValue(root, "ShowGroupPanel", _optionsView.ShowGroupPanel);
            XtraSerializer.WriteValue(root, "ShowFooter", _optionsView.ShowFooter);
            XtraSerializer.WriteValue(root, "ViewFilter", _extraFilter);
        }

        protected override void ReadLayout(XmlElement root, OptionsLayoutBase options)
        {
            XmlElement columns = XtraSerializer.FindProperty(root, "Columns");
            if (columns != null)
            {
                BeginSort();
                try
                {
                    foreach (XmlNode n in columns.ChildNodes)
                    {
                        XmlElement e = n as XmlElement;
                        if (e == null || e.Name != "column")
                        {
                            continue;
                        }
                        GridColumn c = _columns.ColumnByFieldName(e.GetAttribute("FieldName"));
                        if (c == null)
                        {
                            c = _columns.AddField(e.GetAttribute("FieldName"));
                        }
                        if (e.HasAttribute("Name"))
                        {
                            c.Name = e.GetAttribute("Name");
                        }
                        c.Caption = e.GetAttribute("Caption");
                        c.Width = int.Parse(e.GetAttribute("Width"), System.Globalization.CultureInfo.InvariantCulture);
                        c.SetVisibleIndexCore(int.Parse(e.GetAttribute("VisibleIndex"), System.Globalization.CultureInfo.InvariantCulture));
                        c.SetSortCore((ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), e.GetAttribute("SortOrder")), int.Parse(e.GetAttribute("SortIndex"), System.Globalization.CultureInfo.InvariantCulture));
                        c.SetGroupIndexCore(int.Parse(e.GetAttribute("GroupIndex"), System.Globalization.CultureInfo.InvariantCulture));
                        if (e.HasAttribute("UnboundType"))
                        {
                            c.UnboundType = (UnboundColumnType)Enum.Parse(typeof(UnboundColumnType), e.GetAttribute("UnboundType"));
                        }
                        XmlElement f = e["filter"];
                        if (f != null)
                        {
                            XmlElement v = XtraSerializer.FindProperty(f, "Value");
                            c.SetFilterInfoCore(new ColumnFilterInfo((ColumnFilterType)Enum.Parse(typeof(ColumnFilterType), f.GetAttribute("Type")), v == null ? null : XtraSerializer.ReadValue(v, typeof(object)), f.GetAttribute("FilterString")));
                        }
                        else
                        {
                            c.SetFilterInfoCore(ColumnFilterInfo.Empty);
                        }
                        XtraSerializer.ReadProperties(c, e);
                    }
                }
                finally
                {
                    EndSort();
                }
            }
            XmlElement enabled = XtraSerializer.FindProperty(root, "ActiveFilterEnabled");
            if (enabled != null)
            {
                _activeFilterEnabled = (bool)XtraSerializer.ReadValue(enabled, typeof(bool));
            }
            foreach (string option in new string[] { "ShowAutoFilterRow", "ShowGroupPanel", "ShowFooter" })
            {
                XmlElement e = XtraSerializer.FindProperty(root, option);
                if (e != null)
                {
                    typeof(ViewOptionsView).GetProperty(option).SetValue(_optionsView, XtraSerializer.ReadValue(e, typeof(bool)), null);
                }
            }
            XmlElement extra = XtraSerializer.FindProperty(root, "ViewFilter");
            _extraFilter = extra == null ? string.Empty : ((string)XtraSerializer.ReadValue(extra, typeof(string)) ?? string.Empty);
            base.ReadLayout(root, options);
            ApplyColumnsFilter();
        }
    }
}
