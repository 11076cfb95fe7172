/*
 * Extends the grid view so that a user's layout can be saved, restored, reverted and cloned as a
 * managed view, and so that the owning grid control knows when it must reload data. Each save that
 * is not a capture or a shelve commits the layout: it clears Modified and stores a fresh in-memory
 * snapshot, and Revert later restores from that snapshot. Layout events mark the view Modified
 * only while the BeginLoad/EndLoad counter is zero, so programmatic loading never counts as a user
 * edit. Column drags, sorting, MaxRows, filters and added columns end in DataSpecificationChanged,
 * which the control handles by fetching new data. Expanded group rows, user format conditions and
 * the active filter are kept in extra serialized properties and replayed after each restore.
 * Filter popups put aliased filters first, followed by values that come either from the
 * ColumnFilterValuesNeeded event or from the rows already in the grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.IO;
using System.Drawing;
using System.Globalization;

using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Reflection;
using DevExpress.XtraEditors.Popup;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraEditors.NonPerpetual;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Xml;

using Microsoft.Win32;

using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Localization;
using BrariVan.Core.FileStorage;
using BrariVan.Utility.Common;
using BrariVan.Framework.ErrorHandling;

#endregion Using Directives

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanGridView : GridView, IManagedView
    {
        /// <summary>
        /// Placeholder id that NewId returns; it matches the starting value of _id and _metaDataId.
        /// </summary>
        private const int newId = -1;
        private ViewType _type = ViewType.Local;
        private int _metaDataId = -1;
        /// <summary>
        /// Set to true by the Layout handler when no load is running. Set back to false by a
        /// committing save and by Revert. The setter raises ModifiedChanged only when the value
        /// actually changes.
        /// </summary>
        private bool _modified = false;
        /// <summary>
        /// Layout snapshot that Revert restores. It is refilled by CaptureLayout, copied from a
        /// source view by CloneView, and written through the OriginalLayout property only while a
        /// modified view is being shelved.
        /// </summary>
        private MemoryStream _originalLayout = new MemoryStream();
        /// <summary>
        /// Count of visible columns taken when a column drag starts. The drop handler compares
        /// against it to tell whether a column was added to or removed from the view, rather than
        /// only moved.
        /// </summary>
        private int _visibleColumnCount = 0;
        /// <summary>
        /// True while a column is being dragged. OnAfterSorting checks it so that it does not queue
        /// a second data request, because the drop handler raises its own.
        /// </summary>
        private bool _dragging = false;
        /// <summary>
        /// Deferred request for DataSpecificationChanged. It is set by sorting and by the MaxRows
        /// setter, acted on in the Layout handler, and cleared every time RaiseDataSpecChanged
        /// runs.
        /// </summary>
        private bool _needToRaiseDataSpec = false;
        /// <summary>
        /// Once true, InitializeColumns returns at once. This stops a second metadata sync from
        /// overwriting columns that a clone has already set up.
        /// </summary>
        private bool _isColumnsInitialized = false;
        /// <summary>
        /// Nesting depth of BeginLoad calls. While it is above zero, layout changes are not treated
        /// as user modifications.
        /// </summary>
        private int _loading = 0;
        private int _autoRefreshIntervalInMinutes = 1;
        private bool _isSystemDefault = false;
        private int _maxRows = 0;
        private bool _autoRefresh = false;
        /// <summary>
        /// Serializable copies of the format conditions that have a column.
        /// SerializeFormatConditions fills it before each save, and DeserializeFormatConditions
        /// rebuilds FormatConditions from it after each restore.
        /// </summary>
        private ArrayList _userFormatConditions = new ArrayList();
        /// <summary>
        /// RowInfo entries that describe the currently expanded group rows by their content. The
        /// entries are serialized with the layout and replayed after a restore or a refilter,
        /// because group row handles are not stable across those.
        /// </summary>
        private ArrayList _expandedGroupRows = new ArrayList();
        private string _key = "";
        /// <summary>
        /// Set while CaptureLayout is writing the snapshot. Without it, SaveLayoutCore would call
        /// CaptureLayout again from inside that save and recurse without end.
        /// </summary>
        private bool _capturingLayout = false;
        private bool _active = false;
        /// <summary>
        /// Set while shelving or exporting. Such saves then leave Modified and the snapshot alone,
        /// and the OriginalLayout getter writes out the real snapshot so it is stored next to the
        /// modified layout.
        /// </summary>
        private bool _shelving = false;
        private int _id = -1;
        /// <summary>
        /// Set by the group expand and collapse handlers so that the Layout event that follows does
        /// not mark the view Modified. It is cleared after that event and when loading ends.
        /// </summary>
        private bool _groupRowChanging = false;
        private string _displayText = "";
        private int _linkedView = -1;
        private string _tablename = "";
        private bool _corrupted = false;
        /// <summary>
        /// Exception created by the last failed restore, exposed as LastError. It is stored before
        /// being thrown, so callers can read it after catching.
        /// </summary>
        private Exception _error = null;
        private int _versionNumber = 1;
        private BrariVan.Core.BOM.Common.GridViewInfo _gridViewInfo;
        private int _displayOrder = 0;
        /// <summary>
        /// Filter expression that belongs to no column. AddNonColumnFilterToController joins it to
        /// the controller's filter with the And token.
        /// </summary>
        private string _nonColumnFilter = "";
        /// <summary>
        /// Becomes true on any non-null assignment to NonColumnFilter, empty string included, and
        /// nothing in this class sets it back. Once true, every AddNonColumnFilterToController call
        /// also requests new data when a data source is present.
        /// </summary>
        private bool _hasNonColumnFilter = false;
        /// <summary>
        /// Value most recently assigned to ActiveFilterString. RevertFilter reapplies it.
        /// </summary>
        private string _originalFilterString = "";
        /// <summary>
        /// Filter string assigned before the view had any columns, so it could not be parsed yet.
        /// CloneView(Stream) applies it after the restore, and DeserializeFilter empties it.
        /// </summary>
        private string _filterString = "";
        /// <summary>
        /// Selection snapshot taken by CaptureSelectedRows. Depending on the mode, each entry holds
        /// a row handle or a primary key value.
        /// </summary>
        private RowInfo[] _selectedRows = new RowInfo[0];
        /// <summary>
        /// When true, the grid is taken to hold every record. Filter popups may then build their
        /// value lists from the grid instead of asking for them through an event.
        /// </summary>
        private bool _hasAllRecords = false;
        /// <summary>
        /// Column whose filter popup is open. FilterPopupDrawItem reads it to find the image editor
        /// for the list items.
        /// </summary>
        private BrariVanGridColumn _activeFilterColumn;
        /// <summary>
        /// Separates the four fields of one column entry in ActiveFilterString. Whole entries are
        /// separated by the And token instead.
        /// </summary>
        private const string ActiveFilterStringDelimiter = "|";

        #region BrariVanGridView

        /// <summary>
        /// Builds a view that is bound to no grid. The other constructor then applies the defaults
        /// only, with no synchronisation and no event binding.
        /// </summary>
        public BrariVanGridView()
            : this(null)
        {
        }

        /// <summary>
        /// The defaults always apply. Visual settings are copied from the grid's default view, and
        /// event handlers attached, only when a grid is supplied and AOM.TDE.IsRunning is true. The
        /// temporary view used inside SynchronizeVisual therefore never reacts to events.
        /// </summary>
        public BrariVanGridView(GridControl grid)
            : base(grid)
        {
            this.ApplyDefaults();

            if (grid != null && AOM.TDE.IsRunning)
            {
                this.SynchronizeVisual(grid.DefaultView);
                this.SyncGridProperties(grid.DefaultView as BrariVanGridView);
                this.BindEvents();
            }
        }

        public BrariVanGridView(BrariVanGridControl grid, string layoutXml)
            : base(grid)
        {
            // Loading is counted up before the restore so that Layout events fired while applying
            // the XML do not mark the view Modified. The finally block counts it down even if the
            // restore throws.
            this.BeginLoad();
            try
            {
                this.ApplyDefaults();
                // Visual settings are copied from the default view first, so that the restored
                // layout then overrides them wherever the layout holds a value.
                this.SynchronizeVisual(grid.DefaultView);
                this.RestoreLayoutFromXml(layoutXml);
                // Runs after the restore so that the multi-select, column-menu and editable
                // options follow the grid's default view rather than the saved layout, and the
                // filter editor and MRU lists stay turned off.
                this.SyncGridProperties(grid.DefaultView as BrariVanGridView);
                this.BindEvents();
                // Modified is itself a serialized property. If the layout was shelved while
                // modified, the restore has already brought back both Modified = true and the
                // saved OriginalLayout, so taking a new snapshot here would replace the pre-edit
                // baseline.
                if (!this.Modified)
                    this.CaptureLayout();
            }
            finally
            {
                this.EndLoad(); 
            }
        }

        public BrariVanGridView(BrariVanGridControl grid, Stream layout)
            : base(grid)
        {
            this.BeginLoad();
            try
            {
                this.ApplyDefaults();
                this.SynchronizeVisual(grid.DefaultView);
                // The caller's stream may have been written to or read already, so it is rewound
                // before the restore reads from it.
                layout.Seek(0L, SeekOrigin.Begin);
                this.RestoreLayoutFromStream(layout);
                this.SyncGridProperties(grid.DefaultView as BrariVanGridView); 
                this.BindEvents();
                if (!this.Modified)
                    this.CaptureLayout();
            }
            finally
            {
                this.EndLoad();
            }

        }

        public BrariVan.Core.BOM.Common.GridViewInfo GridViewInfo
        {
            get
            {
                return this._gridViewInfo;
            }
            set
            {
                this._gridViewInfo = value;
            }
        }

        /// <summary>
        /// Copies three behaviour options from the grid's default view when that view is a
        /// BrariVanGridView. The filter editor and both MRU filter lists are turned off in every
        /// case, even when baseView is null.
        /// </summary>
        private void SyncGridProperties(BrariVanGridView baseView)
        {
            if (baseView != null)
            {
                this.OptionsSelection.MultiSelect = baseView.OptionsSelection.MultiSelect;
                this.OptionsMenu.EnableColumnMenu = baseView.OptionsMenu.EnableColumnMenu;
                this.OptionsBehavior.Editable = baseView.OptionsBehavior.Editable;
            }
            this.OptionsFilter.AllowFilterEditor = false;
            this.OptionsFilter.AllowMRUFilterList = false;
            this.OptionsFilter.AllowColumnMRUFilterList = false;
        }

        /// <summary>
        /// Builds the system default view for a grid. It fills the columns from the data source,
        /// applies the grid's default field list, sets a localized caption, and records the result
        /// as the baseline layout. Load and update counters cover the whole build, so none of it
        /// marks the view Modified.
        /// </summary>
        public static BrariVanGridView DefaultView(BrariVanGridControl grid)
        {
            // When AOM.TDE.IsRunning is true this constructor already binds events. The BindEvents
            // call below first removes them again, so each handler ends up attached only once.
            BrariVanGridView view = new BrariVanGridView(grid);
            view.BeginLoad();
            view.BeginUpdate();
            try
            {
                view.Type = ViewType.System;
                view.BindEvents();
                view.PopulateColumns(grid.DataSource);

                view.SynchronizeVisual(grid.DefaultView);
                // An empty DefaultFields list leaves the visibility chosen by PopulateColumns.
                // Otherwise exactly the listed fields are shown: with DefaultFields {"Name"}, a
                // Name column is visible and every other column is hidden.
                if (grid.ActiveViewProperties.DefaultFields.Count > 0)
                {
                    foreach (BrariVanGridColumn col in view.Columns)
                    {
                        col.Visible = (grid.ActiveViewProperties.DefaultFields.Contains(col.FieldName));
                    }
                }

                if (GridLocalizer.Active is BrariVanGridLocalizer)
                    view.ViewCaption = (((BrariVanGridLocalizer)(GridLocalizer.Active)).GetLocalizedString(GridStringKeys.Default));
                else
                    view.ViewCaption = ("Default");

                view.IsSystemDefault = true;
                // Taken after IsSystemDefault is set, so Revert on the default view returns to
                // this freshly built layout.
                view.CaptureLayout();
            }
            finally
            {
                view.EndUpdate();
                view.EndLoad();
            }
            return view;
        }

        /// <summary>
        /// The cast depends on every column being a BrariVanGridColumn, which
        /// CreateColumnCollection ensures.
        /// </summary>
        protected override bool IsRoundDateTime(GridColumn column)
        {
            return ((BrariVanGridColumn)column).IsRoundDateTimeInternal;
        }

        /// <summary>
        /// Storing data settings and visual options makes every saved layout carry sorting,
        /// grouping, filters and view options. Revert and clone rely on that content.
        /// </summary>
        private void ApplyDefaults()
        {
            this.LookAndFeel.UseDefaultLookAndFeel = true;
            this.LookAndFeel.UseWindowsXPTheme = true;
            this.LookAndFeel.Style = LookAndFeelStyle.Office2003;
            this.PaintStyleName = "Office2003";

            this.OptionsLayout.StoreDataSettings = true;
            this.OptionsLayout.StoreVisualOptions = true;
            this.OptionsFilter.AllowFilterEditor = false;
            this.OptionsFilter.AllowMRUFilterList = false;
            this.OptionsFilter.AllowColumnMRUFilterList = false;
            this.OptionsDetail.EnableMasterViewMode = false;
            this.OptionsBehavior.Editable = true;
        }

        /// <summary>
        /// Exposes the protected base method so that other types in this assembly can get filter
        /// display text for a value.
        /// </summary>
        internal string FilterDisplayTextByColumn(GridColumn column, object val)
        {
            return GetFilterDisplayTextByColumn(column, val);
        }

        /// <summary>
        /// For check-box columns a non-null value is shown as its raw text, for example "True".
        /// Every other case goes to the base formatting.
        /// </summary>
        public override string GetDisplayTextByColumnValue(DevExpress.XtraGrid.Columns.GridColumn column, object val)
        {
            if (column.ColumnEdit is RepositoryItemCheckEdit && val != null)
                return val.ToString();
            else
                return base.GetDisplayTextByColumnValue(column, val);
        }

        /// <summary>
        /// Expects the controller to be a BrariVanGridControl and rebinds this view to that
        /// control's binding context, data source and data member.
        /// </summary>
        public void LinkDataSource(IViewManageable controller)
        {
            BrariVanGridControl grid = controller as BrariVanGridControl;

            SetDataSource(grid.BindingContext, grid.DataSource, grid.DataMember);
        }

        /// <summary>
        /// Binds the view to the data of the control's all-columns view for this table. A layout
        /// restored afterwards can then find every field it names, including fields the current
        /// data source lacks.
        /// </summary>
        protected void RevertAllColumnsDataSource()
        {
            SetDataSource(BrariVanGridControl.BindingContext, BrariVanGridControl.AllColumnsView(this.TableName).DataSource, BrariVanGridControl.DataMember);
        }

        /// <summary>
        /// Writes the current layout into a new memory stream that becomes the Revert baseline. The
        /// flag makes the nested SaveLayoutCore call skip its own commit step, and the finally
        /// block clears the flag even if the save fails.
        /// </summary>
        private void CaptureLayout()
        {
            _capturingLayout = true;
            try
            {
                _originalLayout = new MemoryStream();
                SaveLayoutToStream(_originalLayout);
            }
            finally
            {
                _capturingLayout = false;
            }
        }

        public void Revert()
        {
            Revert(true);
        }

        /// <summary>
        /// Restores the snapshot inside a data update block. It keeps Type, TableName and the
        /// filter, resyncs the columns with the table metadata, and clears Modified. If the
        /// snapshot is empty, only Modified is cleared. doRefresh controls whether new data is
        /// requested after EndDataUpdate.
        /// </summary>
        public void Revert(bool doRefresh)
        {
            BrariVanGridControl.BeginDataUpdate();
            try
            {
                if (_originalLayout.Length > 0)
                {
                    _originalLayout.Seek(0L, SeekOrigin.Begin);    
                    try
                    {
                        // The bytes are copied before the restore because restoring the snapshot
                        // can replace _originalLayout itself.
                        byte[] layoutArr = _originalLayout.ToArray();
                        this.RevertAllColumnsDataSource();

                        // The restore overwrites these values with the ones stored in the
                        // snapshot. Type and TableName are put back afterwards so that reverting
                        // does not change what kind of view this is or which table it queries.
                        ViewType viewType = this.Type;
                        string tableName = this.TableName;
                        string filterString = this.ActiveFilterString;
                        
                        RestoreLayoutFromStream(_originalLayout);
                        
                        this.Type = viewType;
                        this.TableName = tableName;
                        // The snapshot was saved without shelving, so its OriginalLayout entry is
                        // an empty stream, and restoring it empties _originalLayout. Rebuilding
                        // the stream from the copied bytes keeps the view able to revert again.
                        if (_originalLayout.Length == 0)
                        {
                            _originalLayout = new MemoryStream(layoutArr);
                        }
                        // The control's own data source is linked back only when the filter after
                        // the restore matches the one before, ignoring case. When the filters
                        // differ, the view stays on the all-columns data source.
                        if (filterString.Equals(this.ActiveFilterString, StringComparison.CurrentCultureIgnoreCase))
                            LinkDataSource(BrariVanGridControl);

                        this.SyncColumns(BrariVanGridControl.AllColumnsView(this.TableName));
                        AddAnyNewColumns(BrariVanGridControl.AllColumnsView(this.TableName));

                        AddNonColumnFilterToController();
                    }
                    catch (BaseException ex)
                    {
                        AOM.TDE.ShowErrorDialog(ex, GridErrorCode.UnableToRevertView);
                        CaptureLayout();
                    }
                }
                Modified = false;
            }
            finally
            {
                this.BrariVanGridControl.EndDataUpdate();
                if (doRefresh)
                {
                    RaiseDataSpecChanged();
                }
            }
        }

        /// <summary>
        /// Brings this view's columns in line with a metadata view. Columns found there take over
        /// its settings, and columns missing there are removed. A null metadata view leaves
        /// everything unchanged. For example, with columns A, B and C and metadata holding A and C,
        /// B is removed and A and C are updated.
        /// </summary>
        private void SyncColumns(BrariVanGridView metaDataView)
        {
            if (metaDataView == null) return;

            // The loop runs backwards because Remove shifts the later columns down; a forward loop
            // would skip the column right after each removed one.
            for (int i = this.Columns.Count - 1; i > -1; i--)
            {
                BrariVanGridColumn col = (this.Columns[i] as BrariVanGridColumn);
                BrariVanGridColumnCollection baseCols = (metaDataView.Columns as BrariVanGridColumnCollection);

                BrariVanGridColumn baseCol = (BrariVanGridColumn)baseCols.ColumnByFieldName(col.FieldName);
                if (baseCol != null)
                {
                    col.AssignColumn(baseCol);
                }
                else
                {
                    this.Columns.Remove(col);
                }
            }
        }

        public void ShelveLayoutToXml(string path)
        {
            ShelveLayoutToXml(path, OptionsLayoutBase.FullLayout);
        }

        /// <summary>
        /// Shelving saves the layout without committing it, so Modified stays as it is and no new
        /// snapshot is taken. If the view is modified, the OriginalLayout property writes the
        /// snapshot into the file too, so the pre-edit state can be restored later.
        /// </summary>
        public void ShelveLayoutToXml(string path, OptionsLayoutBase options)
        {
            _shelving = true;
            try
            {
                base.SaveLayoutToXml(path, options);
            }
            finally
            {
                _shelving = false;
            }
        }

        public void ShelveLayoutToRegistry(string path)
        {
            ShelveLayoutToRegistry(path, OptionsLayoutBase.FullLayout);
        }

        /// <summary>
        /// Same as the XML form, but the layout goes to the registry path.
        /// </summary>
        public void ShelveLayoutToRegistry(string path, OptionsLayoutBase options)
        {
            _shelving = true;
            try
            {
                base.SaveLayoutToRegistry(path, options);
            }
            finally
            {
                _shelving = false;
            }
        }

        public void ShelveLayoutToStream(Stream stream)
        {
            ShelveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
        }

        public void ShelveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            _shelving = true;
            try
            {
                // The stream is rewound so the layout is written from its start, whatever the
                // caller did with it before.
                stream.Seek(0L, SeekOrigin.Begin);
                base.SaveLayoutToStream(stream, options);
            }
            finally
            {
                _shelving = false;
            }
        }

        /// <summary>
        /// Every layout save passes through here. Format conditions are copied into the serialized
        /// list first. A save that is neither a capture nor a shelve counts as a commit: Modified
        /// is cleared before the base writes it, and the snapshot is refreshed.
        /// </summary>
        protected override void SaveLayoutCore(XtraSerializer serializer, object path, OptionsLayoutBase options)
        {
            SerializeFormatConditions();

            if (!_capturingLayout && !_shelving)
            {
                Modified = false;
                CaptureLayout();
            }
            base.SaveLayoutCore(serializer, path, options);
        }

        /// <summary>
        /// Checks the layout's root element before handing it to the base restore. Any failure is
        /// wrapped as an InvalidViewLayout GridException, stored in LastError and thrown. On
        /// success, expanded group rows and format conditions are replayed from the serialized
        /// lists, because the base restore only fills those lists and does not apply them.
        /// </summary>
        protected override void RestoreLayoutCore(XtraSerializer serializer, object path, OptionsLayoutBase options)
        {
            if (IsValidLayout(serializer, path))
            {
                try
                {
                    base.RestoreLayoutCore(serializer, path, options);
                }
                catch (Exception ex)
                {
                    _error = new GridException(ex, GridErrorCode.InvalidViewLayout, path);
                    throw _error;
                }

                DeserializeExpandedRows();
                DeserializeFormatConditions();
            }
            else
            {
                _error = new GridException(GridErrorCode.InvalidViewLayout, path);
                throw _error;
            }
        }

        /// <summary>
        /// Only XML serializers are checked; any other serializer is accepted as it is. The path
        /// may be a Stream, which is rewound for the base reader afterwards, or a file path, which
        /// is opened here and closed again. The layout is valid when the root element is
        /// XtraSerializer with application="View". Any read error makes it invalid.
        /// </summary>
        private bool IsValidLayout(XtraSerializer serializer, object path)
        {
            if (serializer is XmlXtraSerializer)
            {
                bool stream = false;
                Stream fileStream = path as Stream;
                if (fileStream == null)
                {
                    fileStream = new FileStream(path.ToString(), FileMode.Open, FileAccess.Read);
                    stream = true;
                }

                string expectedRootElement = "XtraSerializer";
                fileStream.Seek(0L, SeekOrigin.Begin);
                try
                {
                    XmlTextReader xReader = new XmlTextReader(fileStream);
                    // With no resolver, the reader looks up no external DTDs or entities while
                    // reading the root element.
                    xReader.XmlResolver = null;
                    xReader.MoveToContent();
                    return ((xReader.Name.Equals(expectedRootElement)) && xReader.GetAttribute("application") == "View");
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (stream)
                        fileStream.Close();
                    else
                        fileStream.Seek(0L, SeekOrigin.Begin);
                }

            }
            return true;
        }

        /// <summary>
        /// Conditions without a column are not kept, because restoring one later requires finding
        /// its column by field name.
        /// </summary>
        protected virtual void SerializeFormatConditions()
        {
            _userFormatConditions.Clear();
            foreach (StyleFormatCondition scondition in FormatConditions)
            {
                if (scondition.Column != null)
                    _userFormatConditions.Add(new SerializableStyleCondition(scondition));
            }
        }

        /// <summary>
        /// Rebuilds FormatConditions from the serialized list inside an update block. Entries whose
        /// field is no longer a column in this view are dropped from UserFormatConditions as well,
        /// so the next save does not write them again.
        /// </summary>
        protected virtual void DeserializeFormatConditions()
        {
            FormatConditions.BeginUpdate();
            FormatConditions.Clear();
            // Removal waits until after the index loop, because removing items during it would
            // shift the indexes and skip entries.
            List<SerializableStyleCondition> removeList = new List<SerializableStyleCondition>();

            for (int i = 0; i < UserFormatConditions.Count; i++)
            {
                SerializableStyleCondition scondition = (UserFormatConditions[i] as SerializableStyleCondition);
                if ((this.Columns.ColumnByFieldName(scondition.Column) != null))
                {
                    scondition.ConvertToStyleFormatCondition(this);
                }
                else
                {
                    removeList.Add(scondition);
                }
            }

            // cleanup bad columns from list of user conditions
            foreach (SerializableStyleCondition scondition in removeList)
            { 
                UserFormatConditions.Remove(scondition);
            }
            
            FormatConditions.EndUpdate();
        }

        /// <summary>
        /// Records the selected rows before a reload. With isDataRow, each entry stores the row's
        /// primary key instead of its handle, so the selection can be found again after the handles
        /// change. Nothing happens without a data source, and any exception is swallowed, leaving a
        /// partly filled array.
        /// </summary>
        protected internal void CaptureSelectedRows(bool isDataRow)
        {
            try
            {
                if (DataSource != null)
                {
                    int[] handles = this.GetSelectedRows();
                    _selectedRows = new RowInfo[handles.Length];

                    int index = 0;
                    foreach (int handle in handles)
                    {
                        _selectedRows[index] = BuildRowInfo(handle, isDataRow);
                        index++;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reselects the recorded rows and refocuses the one that was focused, all inside one
        /// selection batch. Rows that can no longer be found are skipped. If none match, the first
        /// row is selected and focused. An empty snapshot leaves the current selection untouched.
        /// </summary>
        protected internal void RestoreSelectedRows(bool isDataRow)
        {
            this.BeginSelection();
            try
            {
                if (_selectedRows.Length > 0)
                {
                    this.ClearSelection();
                    try
                    {
                        int rowHandle;
                        foreach (RowInfo rowInfo in _selectedRows)
                        {
                            rowHandle = GetRowHandleFromRowInfo(rowInfo, isDataRow);
                            if (this.IsValidRowHandle(rowHandle))
                            {
                                this.SelectRow(rowHandle);
                                if (rowInfo.Focused)
                                {
                                    this.FocusedRowHandle = rowHandle;
                                }
                            }
                        }
                    }
                    catch { }

                    if (this.SelectedRowsCount == 0 && this.IsValidRowHandle(0))
                    {
                        this.SelectRow(0);
                        this.FocusedRowHandle = 0;
                    }
                }
            }
            finally
            {
                this.EndSelection();
            }
        }

        /// <summary>
        /// Collapses every group and then expands again the groups recorded in ExpandedGroupRows.
        /// The expand and collapse handlers are detached during the replay so it does not rewrite
        /// the list it is reading. Modified is saved and restored, so the replay never counts as a
        /// user change.
        /// </summary>
        protected internal void DeserializeExpandedRows()
        {
            if (this.GroupedColumns.Count == 0)
                return;

            this.GroupRowCollapsed -= new RowEventHandler(BrariVanGridViewGroupRowCollapsed);
            this.GroupRowExpanded -= new RowEventHandler(BrariVanGridViewGroupRowExpanded);
            bool modified = Modified;
            this.BeginUpdate();
            try
            {
                CollapseAllGroupsNoClear();
                foreach (RowInfo rowInfo in _expandedGroupRows)
                {
                    ExpandRowByRowInfo(rowInfo);
                }
            }
            finally
            {
                this.EndUpdate();
                Modified = modified;
                this.GroupRowCollapsed += new RowEventHandler(BrariVanGridViewGroupRowCollapsed);
                this.GroupRowExpanded += new RowEventHandler(BrariVanGridViewGroupRowExpanded);
            }
        }

        /// <summary>
        /// Collapses through the base method but keeps the recorded list, which the replay still
        /// needs.
        /// </summary>
        private void CollapseAllGroupsNoClear()
        {
            base.CollapseAllGroups();
        }

        /// <summary>
        /// A user-requested collapse of every group leaves nothing expanded, so the recorded list
        /// is emptied as well.
        /// </summary>
        public override void CollapseAllGroups()
        {
            base.CollapseAllGroups();
            _expandedGroupRows.Clear();
        }

        /// <summary>
        /// After the base expands every group, the recorded list is rebuilt from scratch. Group row
        /// handles run downward from -1, so the loop walks -1, -2, … until it reaches an invalid
        /// handle. With three group rows, it records -1, -2 and -3 and stops at -4.
        /// </summary>
        public override void ExpandAllGroups()
        {
            base.ExpandAllGroups();

            _expandedGroupRows.Clear();
            if (this.GroupedColumns.Count != 0)
            {
                RowInfo rowInfo;
                for (int rowHandle = -1; rowHandle > int.MinValue; rowHandle--)
                {
                    if (!this.IsValidRowHandle(rowHandle))
                        break;

                    rowInfo = BuildGroupRowInfo(rowHandle);
                    _expandedGroupRows.Add(rowInfo);
                }
            }

        }

        /// <summary>
        /// Scans the group row handles from -1 downward for the first one whose content matches
        /// rowInfo. It returns int.MinValue, which is never a valid handle, when nothing is grouped
        /// or nothing matches.
        /// </summary>
        private int GetGroupedRowHandleFromRowInfo(RowInfo rowInfo)
        {
            if (this.GroupedColumns.Count != 0)
            {
                for (int rowHandle = -1; rowHandle > int.MinValue; rowHandle--)
                {
                    if (!this.IsValidRowHandle(rowHandle))
                        break;

                    if (EqualsRowInfo(rowHandle, rowInfo))
                    {
                        return rowHandle;
                    }
                }
            }

            return int.MinValue;
        }

        /// <summary>
        /// Group rows are found by their content. For data rows in data-row mode, RowHandle holds a
        /// primary key: the key is looked up in the BrariVanDataTable and the row's index there is
        /// turned into a controller row handle. When that lookup fails, or outside data-row mode,
        /// the stored number is returned as a handle as it is.
        /// </summary>
        private int GetRowHandleFromRowInfo(RowInfo rowInfo, bool isDataRow)
        {
            if (rowInfo.IsGroupRow)
                return GetGroupedRowHandleFromRowInfo(rowInfo);

            if (isDataRow)
            {
                BrariVanDataTable table = (this.DataController.DataSource as BrariVanDataTable);
                DataRow dataRow = table.Rows.Find(rowInfo.RowHandle);
                if (dataRow != null)
                {
                    int index = this.DataController.GetControllerRow(table.Rows.IndexOf(dataRow));
                    if (this.IsValidRowHandle(index))
                        return index;
                }
            }

            return rowInfo.RowHandle;
        }

        /// <summary>
        /// Does nothing when no group with matching content exists any more. The two false-free
        /// arguments to SetRowExpanded expand only this row and not its child groups.
        /// </summary>
        protected void ExpandRowByRowInfo(RowInfo rowInfo)
        {
            int handle = GetGroupedRowHandleFromRowInfo(rowInfo);
            if (this.IsValidRowHandle(handle))
                this.SetRowExpanded(handle, true, false);
        }


        /// <summary>
        /// Two group rows match when their levels are equal and their values are either both null
        /// or have the same ToString text. Below level 0, their RootValue parent paths must also be
        /// equal. For example, a "Dallas" group matches only under the same "|Texas|US" path.
        /// </summary>
        private bool EqualsRowInfo(int handle, RowInfo rowInfo)
        {
            RowInfo rInfo = BuildGroupRowInfo(handle);

            bool isEqual = ((rowInfo.Level == rInfo.Level) &&
                (((rowInfo.Value == null) && (rInfo.Value == null)) ||
                ((rowInfo.Value != null) && (rInfo.Value != null) && (rInfo.Value.ToString() == rowInfo.Value.ToString()))));

            if (rowInfo.Level != 0)
                isEqual = isEqual && (rInfo.RootValue == rowInfo.RootValue);

            return isEqual;
        }

        /// <summary>
        /// Copies another view's visual settings, format conditions, row limit, key, table,
        /// auto-refresh settings, expanded groups and non-column filter into this view. It then
        /// marks the columns initialized so that a later InitializeColumns does not overwrite them.
        /// </summary>
        public void CloneView(IManagedView sourceView, bool deepCopy)
        {
            BrariVanGridView sView = sourceView as BrariVanGridView;

            Synchronize(sView, SynchronizationMode.Visual);
            ApplyFormatConditions(sView.FormatConditions);
            MaxRows = sView.MaxRows;
            Key = sView.Key;
            TableName = sView.TableName;
            AutoRefresh = sView.AutoRefresh;
            AutoRefreshInterval = sView.AutoRefreshInterval;
            CloneGroupRows(sView);

            // The source's snapshot is copied only when the source is modified. This view can then
            // revert to the source's original rather than to its edited state. In every other case
            // this view keeps the snapshot it already had.
            if (deepCopy && sView.Modified)
            {
                byte[] layoutArr = sView._originalLayout.ToArray();
                _originalLayout = new MemoryStream(layoutArr);
            }


            // Columns that exist only in the table's all-columns view are added when the control
            // defines unbound fields.
            if (this.BrariVanGridControl != null && this.BrariVanGridControl.ActiveViewProperties != null && this.BrariVanGridControl.ActiveViewProperties.UnboundFields.Count > 0)
            {
                AddAnyNewColumns(this.BrariVanGridControl.AllColumnsView(sView.TableName));
            }
            NonColumnFilter = sView.NonColumnFilter;
            AddNonColumnFilterToController();
            this._isColumnsInitialized = true;
            this._originalFilterString = sView._originalFilterString;
            
        }

        /// <summary>
        /// Restores a layout into this existing view while keeping its TableName and MetaDataId,
        /// which the layout would otherwise overwrite. A filter that was deferred during the
        /// restore because no columns existed is applied afterwards. The snapshot is taken from the
        /// stream's bytes as they are, not by saving again.
        /// </summary>
        public void CloneView(Stream layout)
        {
            this.BeginUpdate();
            BeginLoad();
            try
            {
                string tableName = this.TableName;
                int metaId = this.MetaDataId;
                layout.Seek(0L, SeekOrigin.Begin);
                this.RestoreLayoutFromStream(layout);

                // While the restore was running, the ActiveFilterString setter may have stored the
                // filter in _filterString because the columns were not there yet. It is parsed now
                // that they exist.
                if (!String.IsNullOrEmpty(_filterString))
                {
                    this.DeserializeFilter(_filterString);
                }

                this.SyncGridProperties(this.GridControl.DefaultView as BrariVanGridView);

                this.TableName = tableName;
                this.MetaDataId = metaId;
                if (!this.Modified)
                    this.CaptureLayout(layout);
            }
            finally
            {
                this.EndUpdate();
                this.EndLoad();
            }
        }

        /// <summary>
        /// Reapplies the filter that was last assigned to ActiveFilterString. If none was assigned,
        /// the active filter is cleared.
        /// </summary>
        public void RevertFilter()
        {
            if (!String.IsNullOrEmpty(_originalFilterString))
            {
                this.DeserializeFilter(_originalFilterString);
                return;
            }

            this.ActiveFilter.Clear();
        }

        /// <summary>
        /// Copies the whole stream into a new snapshot, starting from position 0.
        /// </summary>
        private void CaptureLayout(Stream layout)
        {
            _originalLayout = new MemoryStream();
            layout.Seek(0L, SeekOrigin.Begin);
            byte[] buffer = new byte[layout.Length];
            layout.Read(buffer, 0, buffer.Length);
            _originalLayout.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Replaces this view's record of expanded group rows with the entries from the other view.
        /// </summary>
        protected void CloneGroupRows(BrariVanGridView view)
        {
            this.ExpandedGroupRows.Clear();
            this.ExpandedGroupRows.AddRange(view.ExpandedGroupRows);
        }

        /// <summary>
        /// Runs only once per view. It sets the non-column filter, syncs the columns with the
        /// metadata view and adds the ones missing here. It then replaces the group summaries with
        /// a single Count summary on the first column, for example a count over "Name" when Name is
        /// column 0. An empty view gets no summary.
        /// </summary>
        public void InitializeColumns(BrariVanGridView metaDataView)
        {
            if (_isColumnsInitialized)
                return;

            this.BeginLoad();
            this.BeginUpdate();
            NonColumnFilter = metaDataView.NonColumnFilter;
            SyncColumns(metaDataView);
            AddAnyNewColumns(metaDataView);

            this.GroupSummary.BeginUpdate();
            this.GroupSummary.Clear();
            if (this.Columns.Count > 0)
            {
                DevExpress.XtraGrid.GridGroupSummaryItem item = new GridGroupSummaryItem();
                item.FieldName = this.Columns[0].FieldName;
                item.SummaryType = DevExpress.Data.SummaryItemType.Count;
                this.GroupSummary.Add(item);
            }
            this.GroupSummary.EndUpdate();

            this.EndUpdate();
            this.EndLoad();
            this._isColumnsInitialized = true;
        }

        /// <summary>
        /// Adds each metadata column whose field this view lacks, copying its settings. Columns
        /// that already exist are not changed here.
        /// </summary>
        private void AddAnyNewColumns(BrariVanGridView metaDataView)
        {
            foreach (BrariVanGridColumn col in metaDataView.Columns)
            {
                if (this.Columns.ColumnByFieldName(col.FieldName) == null)
                {
                    BrariVanGridColumn newCol = this.Columns.AddField(col.FieldName) as BrariVanGridColumn;
                    newCol.AssignColumn(col);
                }
            }
        }

        /// <summary>
        /// Handlers are removed first, so calling this more than once, as the constructors and
        /// DefaultView do, never attaches a handler twice.
        /// </summary>
        private void BindEvents()
        {
            ClearEvents();

            DragObjectDrop += new DragObjectDropEventHandler(BrariVanGridViewDragObjectDrop);
            DragObjectOver += new DragObjectOverEventHandler(BrariVanGridViewDragObjectOver);
            CustomFilterDialog += new CustomFilterDialogEventHandler(BrariVanGridViewCustomFilterDialog);
            CustomUnboundColumnData += new CustomColumnDataEventHandler(BrariVanGridViewCustomUnboundColumnData);
            CustomDrawCell += new RowCellCustomDrawEventHandler(BrariVanGridViewCustomDrawCell);
            GroupRowExpanded += new RowEventHandler(BrariVanGridViewGroupRowExpanded);
            GroupRowCollapsed += new RowEventHandler(BrariVanGridViewGroupRowCollapsed);
            Layout += new EventHandler(BrariVanGridViewLayoutChanged);
            ShowFilterPopupListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(BrariVanGridViewShowFilterPopupListBox);
            CustomDrawFilterPanel += new CustomDrawObjectEventHandler(BrariVanGridViewOnCustomDrawFilterPanel);
            CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(BrariVanGridViewCustomDrawGroupRow);
            CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(BrariVanGridViewCustomColumnDisplayText);
            ValidatingEditor += new BaseContainerValidateEditorEventHandler(BrariVanGridViewValidatingEditor);
            CustomColumnSort += new CustomColumnSortEventHandler(BrariVanGridViewCustomColumnSort);
            

        }
        
        /// <summary>
        /// Removing a handler that is not attached has no effect on a C# event, so this is always
        /// safe to call before BindEvents.
        /// </summary>
        private void ClearEvents()
        {
            DragObjectDrop -= new DragObjectDropEventHandler(BrariVanGridViewDragObjectDrop);
            DragObjectOver -= new DragObjectOverEventHandler(BrariVanGridViewDragObjectOver);
            CustomFilterDialog -= new CustomFilterDialogEventHandler(BrariVanGridViewCustomFilterDialog);
            CustomUnboundColumnData -= new CustomColumnDataEventHandler(BrariVanGridViewCustomUnboundColumnData);
            CustomDrawCell -= new RowCellCustomDrawEventHandler(BrariVanGridViewCustomDrawCell);
            GroupRowExpanded -= new RowEventHandler(BrariVanGridViewGroupRowExpanded);
            GroupRowCollapsed -= new RowEventHandler(BrariVanGridViewGroupRowCollapsed);
            Layout -= new EventHandler(BrariVanGridViewLayoutChanged);
            ShowFilterPopupListBox -= new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(BrariVanGridViewShowFilterPopupListBox);
            CustomDrawFilterPanel -= new CustomDrawObjectEventHandler(BrariVanGridViewOnCustomDrawFilterPanel);
            CustomDrawGroupRow -= new RowObjectCustomDrawEventHandler(BrariVanGridViewCustomDrawGroupRow);
            CustomColumnDisplayText -= new CustomColumnDisplayTextEventHandler(BrariVanGridViewCustomColumnDisplayText);
            ValidatingEditor -= new BaseContainerValidateEditorEventHandler(BrariVanGridViewValidatingEditor);
            CustomColumnSort -= new CustomColumnSortEventHandler(BrariVanGridViewCustomColumnSort);
        }
        
        /// <summary>
        /// Replaces the filter panel text with a readable form of the active filter. The And and Or
        /// tokens become their display words, and the current-user alias becomes the session's
        /// client full name. The text area is widened to the measured text width plus 50 pixels,
        /// and the MRU button is moved to sit just after it.
        /// </summary>
        private void BrariVanGridViewOnCustomDrawFilterPanel(object sender, CustomDrawObjectEventArgs e)
        {
            GridFilterPanelInfoArgs info = (GridFilterPanelInfoArgs)e.Info;
            if (info == null)
                return;

            string displayText = FormattedFilter(false, true);
            displayText = displayText.Replace(ExpressionHelper.And.Value, ExpressionHelper.And.DisplayText);
            displayText = displayText.Replace(ExpressionHelper.Or.Value, ExpressionHelper.Or.DisplayText);
            // The cast assumes the active grid localizer is a BrariVanGridLocalizer.
            displayText = displayText.Replace(((BrariVanGridLocalizer)(GridLocalizer.Active)).GetLocalizedFilterAlias(AliasedFilter.CurrentUserFilterAlias), TDE.Session.ClientFullName);

            info.DisplayText = displayText;
            int width;
            width = (int)(e.Appearance.CalcTextSize(e.Graphics, info.DisplayText, int.MaxValue).Width) + 50;
            info.TextBounds = new Rectangle(info.TextBounds.Location, new Size(width, info.TextBounds.Height));
            Rectangle btnBounds = info.MRUButtonInfo.Bounds;
            info.MRUButtonInfo.Bounds = new Rectangle(width, btnBounds.Top, btnBounds.Width, btnBounds.Height);
        }

        /// <summary>
        /// Adjusts the filter popup list for a column. The leading MRU entries get their aliased
        /// text formatted, and a separator is inserted right after the custom-filter-dialog item.
        /// For columns with an image editor, the items are drawn as images.
        /// </summary>
        private void BrariVanGridViewShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            using (WaitCursor cursor = new WaitCursor())
            {

                int i = 0;
                _activeFilterColumn = (BrariVanGridColumn)e.Column;
                foreach (object obj in e.ComboBox.Items)
                {
                    // i is the 1-based position of the current item, so inserting at i puts the
                    // separator directly after the custom-dialog item.
                    i = i + 1;

                    if (obj is FilterItem)
                    {
                        FilterItem filteritem = obj as FilterItem;
                        if (filteritem.Text == GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.FilterCustomDialog))
                        {
                            e.ComboBox.Items.Insert(i, "-");

                            // If the item now after the new separator already has empty text, it
                            // is removed so that two spacers do not sit next to each other. Both
                            // branches leave the loop, because the item list has just been
                            // changed.
                            if (e.ComboBox.Items.Count > i + 1 && ((e.ComboBox.Items[i + 1]).ToString() == string.Empty))
                            {
                                //remove double spacers
                                e.ComboBox.Items.RemoveAt(i + 1);
                                break;
                            }

                            break;
                        }

                        // The first MRUFilters.Count items are the column's recent filters. Only
                        // those have their text reformatted through the column's alias formatting.
                        if ((i - 1) < e.Column.MRUFilters.Count)
                        {
                            filteritem.Text = _activeFilterColumn.DoFormatAliasedFilter(filteritem.Text, false, true);
                        }
                    }
                }

                if (_activeFilterColumn.HasImageEditor)
                   e.ComboBox.DrawItem += new ListBoxDrawItemEventHandler(FilterPopupDrawItem);
            }
        }

        /// <summary>
        /// Draws an image-editor filter item as its image, centered in the item bounds, instead of
        /// as text. Selected items are filled with the list box's highlight color, read from its
        /// non-public ViewInfo through reflection. Other items get the normal background. Items
        /// without an image entry are left to the default drawing.
        /// </summary>
        void FilterPopupDrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            if (e.Item != null && e.Item is FilterItem)
            {
                FilterItem filterItem = (FilterItem)e.Item;
                RepositoryItemImageComboBox editor = _activeFilterColumn.ColumnEdit as RepositoryItemImageComboBox;
                ImageComboBoxItem item = editor.Items.GetItem(filterItem.Value);
                if (item != null)
                {
                    ImageCollection col = (ImageCollection)editor.SmallImages;
                    Rectangle r = e.Bounds;
                    r.Inflate(-1, -1);
                    if (e.State == System.Windows.Forms.DrawItemState.Selected)
                    {
                        PopupListBoxForm form = (sender as IPopupControl).PopupWindow as PopupListBoxForm;

                        PropertyInfo pi = form.ListBox.GetType().GetProperty("ViewInfo",
                            BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(DevExpress.XtraEditors.ViewInfo.TextEditViewInfo),
                            new Type[0], new ParameterModifier[0]);

                        DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo vi = pi.GetValue(form.ListBox, null) as DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo;

                        Brush brush = e.Cache.GetSolidBrush(vi.GetHighlightColor());
                        e.Graphics.FillRectangle(brush, e.Bounds);                       
                    }
                    else
                    {
                        e.Appearance.DrawBackground(e.Cache, e.Bounds);
                    }

                    Image img = col.Images[item.ImageIndex];
                    // The image is centered horizontally. For bounds 100 pixels wide and an image
                    // 16 pixels wide, it is drawn at Bounds.X + 42, one pixel below the top.
                    e.Graphics.DrawImageUnscaled(img, e.Bounds.X + ((e.Bounds.Width / 2) - (img.Width /2)), e.Bounds.Y + 1);

                    // Marking the event handled stops the list box from drawing the item text over
                    // the image.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// After the data source changes, the controller's filter expression is rebuilt from the
        /// active column filters, or emptied when filtering is disabled. The non-column filter is
        /// then appended again.
        /// </summary>
        protected override void RaiseDataSourceChanged()
        {
            base.RaiseDataSourceChanged();

            if (this.ActiveFilterEnabled)
                DataController.FilterExpression = FormattedFilter(true, false);
            else
                DataController.FilterExpression = string.Empty;
            AddNonColumnFilterToController();
        }

        /// <summary>
        /// Removes the collapsed group from the expanded-row record. The flag stops the Layout
        /// event that follows from counting the collapse as a modification.
        /// </summary>
        private void BrariVanGridViewGroupRowCollapsed(object sender, RowEventArgs e)
        {
            _groupRowChanging = true;
            if (this.IsValidRowHandle(e.RowHandle))
            {
                RowInfo rowInfo = BuildGroupRowInfo(e.RowHandle);
                RemoveExpandedRow(rowInfo);
            }
        }

        /// <summary>
        /// Removes the first recorded entry that matches rowInfo, using the same level, value and
        /// parent-path test as EqualsRowInfo. The loop stops right after the removal, because
        /// continuing a foreach over a changed ArrayList would throw.
        /// </summary>
        private void RemoveExpandedRow(RowInfo rowInfo)
        {
            foreach (RowInfo expandedRow in _expandedGroupRows)
            {
                bool isEqual = ((rowInfo.Level == expandedRow.Level) &&
                    (((rowInfo.Value == null) && (expandedRow.Value == null)) ||
                    ((rowInfo.Value != null) && (expandedRow.Value != null) && (expandedRow.Value.ToString() == rowInfo.Value.ToString()))));

                if (rowInfo.Level != 0)
                    isEqual = isEqual && (expandedRow.RootValue == rowInfo.RootValue);

                if (isEqual)
                {
                    _expandedGroupRows.Remove(expandedRow);
                    break;
                }
            }
        }

        /// <summary>
        /// Describes a group row by its content rather than its handle: the group value, level,
        /// handle, whether it is a group row, and whether it has focus. RootValue joins the
        /// ancestor group values, nearest parent first, each preceded by "|". A Dallas group under
        /// Texas under US therefore gets "|Texas|US", and a null ancestor value adds just "|".
        /// </summary>
        private RowInfo BuildGroupRowInfo(int rowHandle)
        {
            RowInfo rowInfo;
            rowInfo.Value = GetGroupRowValue(rowHandle);
            rowInfo.Level = GetRowLevel(rowHandle);
            rowInfo.RowHandle = rowHandle;
            rowInfo.IsGroupRow = this.IsGroupRow(rowHandle);
            rowInfo.Focused = (this.FocusedRowHandle == rowHandle);

            string rootValue = "";
            int handle = this.GetParentRowHandle(rowHandle);
            while (this.IsValidRowHandle(handle))
            {
                object val = GetGroupRowValue(handle);
                rootValue += "|";
                rootValue += val == null ? "" : val.ToString();
                handle = this.GetParentRowHandle(handle);
            }

            rowInfo.RootValue = rootValue;
            return rowInfo;
        }

        /// <summary>
        /// Group rows get the full group description. In data-row mode, a data row stores its
        /// primary key value cast to int in RowHandle, which works only for integer keys. Otherwise
        /// it stores the handle itself.
        /// </summary>
        private RowInfo BuildRowInfo(int rowHandle, bool isDataRow)
        {
            if (this.IsGroupRow(rowHandle))
                return BuildGroupRowInfo(rowHandle);

            RowInfo rowInfo = new RowInfo();
            if (isDataRow)
            {
                BrariVanDataRow dRow = (BrariVanDataRow)this.GetDataRow(rowHandle);
                rowInfo.RowHandle = (int)dRow[BrariVanGridControl.PrimaryKeyField];
            }
            else
            {
                rowInfo.RowHandle = rowHandle;
            }

            rowInfo.Focused = (this.FocusedRowHandle == rowHandle);

            return rowInfo;
        }

        /// <summary>
        /// Adds the expanded group to the record by content. The flag stops the Layout event that
        /// follows from counting it as a modification.
        /// </summary>
        private void BrariVanGridViewGroupRowExpanded(object sender, RowEventArgs e)
        {
            _groupRowChanging = true;
            if (this.IsValidRowHandle(e.RowHandle))
            {
                RowInfo rowInfo = BuildGroupRowInfo(e.RowHandle);
                _expandedGroupRows.Add(rowInfo);
            }
        }

        /// <summary>
        /// When more than one row is selected, selected data rows other than the focused one are
        /// painted with the system highlight colors. Group rows, the focused row and single
        /// selections keep the normal look.
        /// </summary>
        private void BrariVanGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (this.SelectedRowsCount > 1 && e.RowHandle != this.FocusedRowHandle && this.IsRowSelected(e.RowHandle) && !this.IsGroupRow(e.RowHandle))
            {
                SolidBrush brush = new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
                e.Graphics.FillRectangle(brush, e.Bounds);
                e.Appearance.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
                brush.Dispose();
            }
        }

        /// <summary>
        /// For DateTime and nullable DateTime group columns, the text of DateTime.MinValue is
        /// removed from the group caption, in both full and short-date form, so groups holding that
        /// value show no date. Both strings use the current culture.
        /// </summary>
        private void BrariVanGridViewCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo; // cast IGroupRowInfo to GridGroupRowInfo
            if ((info.Column).ColumnType.Equals(typeof(System.DateTime)) || (info.Column).ColumnType.Equals(typeof(System.Nullable<System.DateTime>)))
            {
                string str;
                str = System.DateTime.MinValue.ToString();
                info.GroupText = info.GroupText.Replace(str, "");
                str = System.DateTime.MinValue.ToShortDateString();
                info.GroupText = info.GroupText.Replace(str, "");
            }
        }

        /// <summary>
        /// Applies only in the auto-filter row and only to a non-empty value. The value is valid
        /// when it converts to the focused column's type, so "abc" typed into an integer column is
        /// rejected. Other cells are not affected.
        /// </summary>
        private void BrariVanGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            BrariVanGridColumn focusedColumn = (this.FocusedColumn as BrariVanGridColumn);
            if (this.IsFilterRow(this.FocusedRowHandle) && e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
            {
                try
                {
                    Convert.ChangeType(e.Value, focusedColumn.ColumnType);
                    e.Valid = true;
                }
                catch
                {
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Columns whose display format string is "speed", "size", "ppm", "dpi" or "networkspeed"
        /// are sorted by the number parsed from their text instead of alphabetically. A null value
        /// is parsed as "0". The result is -1, 1 or 0 from comparing the two parsed numbers. Any
        /// other format, or no sort order, is left to the default sort.
        /// </summary>
        private void BrariVanGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.SortOrder != DevExpress.Data.ColumnSortOrder.None)
            {
                if (e.Column.DisplayFormat.FormatString == "speed")
                {
                    long p1 = NumericValueFormatter.SpeedFromString(e.Value1 == null ? "0" : e.Value1.ToString());
                    long p2 = NumericValueFormatter.SpeedFromString(e.Value2 == null ? "0" : e.Value2.ToString());
                    e.Result = p1 < p2 ? -1 : p1 > p2 ? 1 : 0;
                    e.Handled = true;
                    return;
                }
                else if (e.Column.DisplayFormat.FormatString == "size")
                {
                    long p1 = NumericValueFormatter.SizeFromString(e.Value1 == null ? "0" : e.Value1.ToString());
                    long p2 = NumericValueFormatter.SizeFromString(e.Value2 == null ? "0" : e.Value2.ToString());
                    e.Result = p1 < p2 ? -1 : p1 > p2 ? 1 : 0;
                    e.Handled = true;
                    return;
                }
                else if (e.Column.DisplayFormat.FormatString == "ppm")
                {
                    long p1 = NumericValueFormatter.PrinterSpeedFromString(e.Value1 == null ? "0" : e.Value1.ToString());
                    long p2 = NumericValueFormatter.PrinterSpeedFromString(e.Value2 == null ? "0" : e.Value2.ToString());
                    e.Result = p1 < p2 ? -1 : p1 > p2 ? 1 : 0;
                    e.Handled = true;
                    return;
                }
                else if (e.Column.DisplayFormat.FormatString == "dpi")
                {
                    long p1 = NumericValueFormatter.PrinterResolutionFromString(e.Value1 == null ? "0" : e.Value1.ToString());
                    long p2 = NumericValueFormatter.PrinterResolutionFromString(e.Value2 == null ? "0" : e.Value2.ToString());
                    e.Result = p1 < p2 ? -1 : p1 > p2 ? 1 : 0;
                    e.Handled = true;
                    return;
                }
                else if (e.Column.DisplayFormat.FormatString == "networkspeed")
                {
                    long p1 = NumericValueFormatter.NetworkSpeedFromString(e.Value1 == null ? "0" : e.Value1.ToString());
                    long p2 = NumericValueFormatter.NetworkSpeedFromString(e.Value2 == null ? "0" : e.Value2.ToString());
                    e.Result = p1 < p2 ? -1 : p1 > p2 ? 1 : 0;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Image combo columns whose editor produced empty text show the raw value instead. For
        /// date-time columns in data rows, a non-empty value is shown either as a full date and
        /// time or as a short date only, depending on IsRoundDateTime. The (DateTime) cast assumes
        /// such values hold DateTime.
        /// </summary>
        private void BrariVanGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if ((e != null) && (e.Column != null))
            {
                if (e.Column.ColumnEdit is RepositoryItemImageComboBox)
                {
                    if (string.IsNullOrEmpty(e.DisplayText) && (e.Value != null))
                    {
                        e.DisplayText = e.Value.ToString();
                    }
                }
                else
                {
                    BrariVanGridColumn col = e.Column as BrariVanGridColumn;
                    if (col.IsDateTimeColumn && (this.IsDataRow(e.RowHandle)))
                    {
                        if ((e.Value != null) && (!string.IsNullOrEmpty(e.Value.ToString())))
                        {
                            DateTime dt = (DateTime)e.Value;
                            e.DisplayText = !col.IsRoundDateTime ? dt.ToString() : dt.ToShortDateString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any layout change outside loading and outside a group expand or collapse marks the view
        /// Modified. A deferred data request queued by sorting or MaxRows is raised here. The group
        /// flag is cleared in every case so that it affects only one event.
        /// </summary>
        private void BrariVanGridViewLayoutChanged(object sender, EventArgs e)
        {
            if (_loading == 0 && !_groupRowChanging)
                this.Modified = true;

            if (_needToRaiseDataSpec)
                RaiseDataSpecChanged();
            
            _groupRowChanging = false;
        }

        /// <summary>
        /// Unbound columns get their values from the column itself, and only when the grid is
        /// reading a value.
        /// </summary>
        private void BrariVanGridViewCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if ((e.Column.UnboundType != DevExpress.Data.UnboundColumnType.Bound) && (e.IsGetData))
            {
                e.Value = ((BrariVanGridColumn)e.Column).UnboundValue(e.RowHandle);
            }
        }
        #endregion

        #region Menu
        /// <summary>
        /// Changes the built-in context menu before it is shown. The Best Fit All and Column
        /// Chooser items are removed when the control disallows them. On column menus, a Clear
        /// Grouping item is placed right after Clear Filter and an Auto Filter Row check item right
        /// after that. If Clear Filter is missing, both are appended to the end.
        /// </summary>
        protected override void RaiseShowGridMenu(GridMenuEventArgs e)
        {
            if ((e != null) && (e.Menu != null))
            {
                int cgCaptionIndex = -1;
                for (int i = 0; i < e.Menu.Items.Count; i++)
                {
                    DXMenuItem mItem = e.Menu.Items[i];
                    bool isBestFitAll = mItem.Caption == GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnBestFitAllColumns);
                    bool isColumnChooser = mItem.Caption == GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnColumnCustomization);
                    bool isClearFilter = mItem.Caption == GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnClearFilter);
                    if ((isBestFitAll && !this.BrariVanGridControl.ShowBestFitAllColumns) || (isColumnChooser && !this.BrariVanGridControl.AllowCustomizing))
                    {
                        e.Menu.Items.Remove(mItem);
                        // After a removal the next item moves into slot i, so i is stepped back to
                        // examine that slot again.
                        i--;
                    }
                    else if (isClearFilter)
                    {
                        // For example, with Clear Filter at index 5, Clear Grouping goes to index
                        // 6 and Auto Filter Row to index 7.
                        cgCaptionIndex = i + 1;
                    }

                }
                if (e.Menu.MenuType == GridMenuType.Column)
                {
                    AddClearGroupingItem(e.Menu, cgCaptionIndex);
                    AddAutoFilterItem(e.Menu, cgCaptionIndex == -1 ? -1 : cgCaptionIndex + 1);
                }
            }
            base.RaiseShowGridMenu(e);
        }

        /// <summary>
        /// The check mark shows whether the auto-filter row is currently visible, and clicking
        /// toggles it.
        /// </summary>
        private void AddAutoFilterItem(GridViewMenu menu, int insertIndex)
        {
            BrariVanGridLocalizer loc = GridLocalizer.Active as BrariVanGridLocalizer;
            string msgCaption = loc.GetLocalizedString(GridStringKeys.AutoFilterRow);
            DXMenuCheckItem tmItem = new DXMenuCheckItem(msgCaption, OptionsView.ShowAutoFilterRow ,null , new EventHandler(this.AutoFilterRowClick));
            if (insertIndex == -1)
                menu.Items.Add(tmItem);
            else
                menu.Items.Insert(insertIndex, tmItem);
        }

        /// <summary>
        /// The item is greyed out when nothing is grouped.
        /// </summary>
        private void AddClearGroupingItem(GridViewMenu menu, int insertIndex)
        {
            BrariVanGridLocalizer loc = GridLocalizer.Active as BrariVanGridLocalizer;
            string msgCaption = loc.GetLocalizedString(GridStringId.MenuGroupPanelClearGrouping);
            DXMenuItem tmItem = new DXMenuItem(msgCaption, new EventHandler(this.ClearGroupingClick), null);
            tmItem.Enabled = this.GroupCount > 0;
            if (insertIndex == -1)
                menu.Items.Add(tmItem);
            else
                menu.Items.Insert(insertIndex, tmItem);
        }

        private void AutoFilterRowClick(object sender, EventArgs e)
        {
            this.OptionsView.ShowAutoFilterRow = !this.OptionsView.ShowAutoFilterRow;
        }

        private void ClearGroupingClick(object sender, EventArgs e)
        {
            this.ClearGrouping();
        }
        #endregion

        protected override string ViewName
        {
            get
            {
                return "BrariVanGridView";
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BrariVanGridControl BrariVanGridControl
        {
            get { return GridControl as BrariVanGridControl; }
        }

        /// <summary>
        /// When the dragged column is not grouped, the number of visible columns at the start of
        /// the drag is recorded for the drop handler.
        /// </summary>
        private void BrariVanGridViewDragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is BrariVanGridColumn)
            {
                 BrariVanGridColumn col = (BrariVanGridColumn)e.DragObject;
                 if (col.GroupIndex == -1)
                 {
                     _visibleColumnCount = this.VisibleColumns.Count;
                 }
                _dragging = true;
            }
        }

        /// <summary>
        /// A dropped grouped column always requests new data. An ungrouped column does so only when
        /// the number of visible columns changed, meaning it was shown or hidden. With 5 columns
        /// visible at the start and 4 at the drop, new data is requested. A plain reorder that
        /// keeps 5 does not request it. Cancelled drops request nothing.
        /// </summary>
        private void BrariVanGridViewDragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            if (e.DragObject is BrariVanGridColumn)
            {
                if (!e.Canceled)
                {
                    BrariVanGridColumn col = (BrariVanGridColumn)e.DragObject;
                    if (col.GroupIndex == -1)
                    {
                        if (this.VisibleColumns.Count != _visibleColumnCount)
                        {
                            RaiseDataSpecChanged();
                        }
                    }
                    else
                    {
                        RaiseDataSpecChanged();
                    }
                }
                _dragging = false;
            }
        }
        /// <summary>
        /// After the base applies the column filters, the controller's filter expression is
        /// rebuilt, the non-column filter is appended and the expanded groups are replayed.
        /// </summary>
        public override void ApplyColumnsFilter()
        {
            
            int handle = FocusedRowHandle;
            base.ApplyColumnsFilter();

            //inorder to get current filter values
            RaiseDataSpecChanged();

            if (ActiveFilterEnabled)
                DataController.FilterExpression = FormattedFilter(true, false);
            else
                DataController.FilterExpression = string.Empty;
            AddNonColumnFilterToController();

            DeserializeExpandedRows();

            // When the focused handle was 0, FocusedRowChanged is raised from 0 to the current
            // handle. Listeners are then notified even if the handle did not change while the row
            // behind it did.
            if (handle == 0)
                this.RaiseFocusedRowChanged(handle, FocusedRowHandle);
        }

        /// <summary>
        /// Joins the non-column filter to the controller's filter. For example, "[A] = 1" becomes
        /// "[A] = 1", then the And token, then the non-column filter. An empty controller filter
        /// becomes just the non-column filter. Once a non-column filter has been assigned, new data
        /// is requested whenever a data source is present.
        /// </summary>
        internal void AddNonColumnFilterToController()
        {
            if (!string.IsNullOrEmpty(NonColumnFilter))
            {
                // Add any non-column filters
                if (DataController.FilterExpression.Length > 0)
                    DataController.FilterExpression = DataController.FilterExpression + ExpressionHelper.And.Value + NonColumnFilter;
                else
                    DataController.FilterExpression = NonColumnFilter;
            }
            if (_hasNonColumnFilter && this.DataSource != null)
            {
                RaiseDataSpecChanged();
            }
        }

        /// <summary>
        /// Enabling only redraws. Disabling also requests new data, empties the controller's filter
        /// expression and appends the non-column filter again, so that filter stays in force.
        /// </summary>
        protected override void OnActiveFilterEnabledChanged()
        {
            base.OnActiveFilterEnabledChanged();
            LayoutChanged();
            if (!ActiveFilterEnabled)
            {
                RaiseDataSpecChanged();
                DataController.FilterExpression = string.Empty;
                AddNonColumnFilterToController();
            }
        }

        /// <summary>
        /// A sort queues a data request for the next Layout event, except during a column drag,
        /// where the drop handler decides instead.
        /// </summary>
        protected override void OnAfterSorting()
        {
            base.OnAfterSorting();
            if (!_dragging)
                _needToRaiseDataSpec = true;
        }

        /// <summary>
        /// A field in the control's HiddenFields list is never shown, whatever the base would
        /// allow.
        /// </summary>
        protected override bool CanShowColumn(GridColumn column)
        {
            bool hidden = false;
            if (this.BrariVanGridControl != null)
            {
                hidden = (this.BrariVanGridControl.ActiveViewProperties.HiddenFields.Contains(column.FieldName));
            }
            return base.CanShowColumn(column) && !hidden;
        }

        /// <summary>
        /// With a control present, hidden fields are also kept out of the customization form.
        /// Without one, the base decides.
        /// </summary>
        protected override bool CanShowColumnInCustomizationForm(GridColumn col)
        {
            if (this.BrariVanGridControl != null)
                return !this.BrariVanGridControl.ActiveViewProperties.HiddenFields.Contains(col.FieldName);
            return base.CanShowColumnInCustomizationForm(col);
        }

        /// <summary>
        /// Makes every column of this view a BrariVanGridColumn. The casts throughout this class
        /// depend on that.
        /// </summary>
        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BrariVanGridColumnCollection(this);
        }

        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DefaultValue(ViewType.Local)]
        [Description("Gets or Sets the type of view.")]
        public ViewType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        [Browsable(false)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or Sets the type of view.")]
        [DefaultValue("")]
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or Sets if the view is active.")]
        [DefaultValue(false)]
        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
            }
        }

        [Browsable(false)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or Sets original layout stream.")]
        public MemoryStream OriginalLayout
        {
            // Returns the real snapshot only while shelving a modified view, so it is written only
            // into shelved layouts. Every other save, including CaptureLayout, writes an empty
            // stream, and restoring such a layout sets the snapshot to empty.
            get
            {
                if (_shelving && Modified)
                    return _originalLayout;
                else
                    return new MemoryStream();
            }
            set
            {
                _originalLayout = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(1)]
        public int VersionNumber
        {
            get
            {
                return _versionNumber;
            }
            set
            {
                _versionNumber = value;
            }
        }
        [Browsable(false)]
        [DefaultValue(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DisplayOrder
        {
            get
            {
                return _displayOrder;
            }
            set
            {
                _displayOrder = value;
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSystemDefault
        {
            get
            {
                return _isSystemDefault;
            }
            set
            {
                _isSystemDefault = value;
            }
        }

        [DefaultValue(-1)]
        [Browsable(false)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LinkedView
        {
            get
            {
                return _linkedView;
            }
            set
            {
                _linkedView = value;
            }
        }

        [DefaultValue("")]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Description("Gets or Sets the tablename/viewname used to build a data query. Leave blank to use the table/view of the grid control.")]
        public string TableName
        {
            get
            {
                // An empty table name falls back to the table in the control's active view
                // properties.
                if (string.IsNullOrEmpty(_tablename) && BrariVanGridControl != null)
                {
                    return BrariVanGridControl.ActiveViewProperties.TableName;
                }
                return _tablename;
            }
            set
            {
                _tablename = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NonColumnFilter
        {
            get
            {
                return _nonColumnFilter;
            }
            set
            {
                // An empty string still counts as a set filter here; only null leaves the flag as
                // it was.
                _nonColumnFilter = value;
                if (_nonColumnFilter != null)
                    _hasNonColumnFilter = true;
            }
        }

        [Category("Data")]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DefaultValue(0)]
        [Description("Gets or Sets the max rows to return for the view. -1 equals all rows, 0 equals Grid default")]
        public int MaxRows
        {
            get
            {
                return _maxRows;
            }
            // Acts only when the value changes. It queues a data request and runs the Layout
            // handler directly, which marks the view Modified when it is not loading and raises
            // the request at once. Cached filter value lists are cleared because they depended on
            // the old row limit.
            set
            {
                if (value != _maxRows)
                {
                    _maxRows = value;
                    _needToRaiseDataSpec = true;
                    BrariVanGridViewLayoutChanged(this, new EventArgs());
                    ClearColumnFilterCache();
                }
            }
        }

        [Category("Data")]
        [DefaultValue(1)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Description("Gets or Sets interval in minutes of data auto refresh")]
        public int AutoRefreshInterval
        {
            get
            {
                return _autoRefreshIntervalInMinutes;
            }
            set
            {
                _autoRefreshIntervalInMinutes = value;
            }

        }
        [Category("Data")]
        [DefaultValue(false)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Description("Gets or Sets whether the view auto refreshes its data")]
        public bool AutoRefresh
        {
            get
            {
                return _autoRefresh;
            }
            set
            {
                _autoRefresh = value;
            }
        }
        [Category("MetaData")]
        [DefaultValue(-1)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Description("Gets or Sets the metadata id.")]
        public int MetaDataId
        {
            get
            {
                return _metaDataId;
            }
            set
            {
                _metaDataId = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Description("Gets whether the view has been modified.")]
        public bool Modified
        {
            get { return _modified; }
            set
            {
                if (value != _modified)
                {
                    _modified = value;
                    RaiseModifiedChanged();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(-1)]
        [Description("Gets or sets the unique id of the view")]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public void RefreshDataSpecification()
        {
            RaiseDataSpecChanged();
        }

        /// <summary>
        /// Data requests are dropped while the view is loading, initializing, disposing or without
        /// view info, and while the control is missing, disposing or already changing data.
        /// </summary>
        protected virtual bool CanAcceptDataChange()
        {
            if (this.IsLoading || this.ViewInfo == null || this.fInitializeCounter != 0 || this.ViewDisposing)
                return false;

            if (this.BrariVanGridControl == null || this.BrariVanGridControl.GridDisposing || this.BrariVanGridControl.IsDataChanging)
                return false;

            return true;
        }
        
        /// <summary>
        /// The deferred flag is cleared even when the request is dropped. A suppressed request is
        /// therefore lost rather than retried later.
        /// </summary>
        protected void RaiseDataSpecChanged()
        {
            _needToRaiseDataSpec = false;
            if (!CanAcceptDataChange())
                return;

            if (this.BrariVanGridControl != null)
            {
                // The delegate is copied first, so a handler removed between the null check and
                // the call cannot cause a null invocation.
                EventHandler dataSpecificationChanged = DataSpecificationChanged;
                if (dataSpecificationChanged != null)
                {
                    dataSpecificationChanged(this, new EventArgs());
                }
            }
        }

        protected void RaiseAutoRefreshChanged()
        {
            EventHandler autoRefreshChanged = AutoRefreshChanged;
            if (autoRefreshChanged != null)
            {
                autoRefreshChanged(this, new EventArgs());
            }
        }

        protected virtual void RaiseColumnVisibleIndexChanged(ColumnVisibleIndexChangedEventArgs e)
        {
            EventHandler<ColumnVisibleIndexChangedEventArgs> columnVisibleIndexChanged = ColumnVisibleIndexChanged;
            if (columnVisibleIndexChanged != null)
            {
                columnVisibleIndexChanged(this, e);
            }
        }



        private void RaiseModifiedChanged()
        {
            EventHandler modifiedChanged = ModifiedChanged;
            if (modifiedChanged != null)
            {
                modifiedChanged(this, new EventArgs());
            }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DevExpress.Utils.Serializing.XtraSerializablePropertyId(3)]
        public string ActiveFilterString
        {
            // Encodes the active filter as one entry per column, joined by the And token. Each
            // entry holds field, filter text, value and filter type, separated by "|", for example
            // "Status|[Status] = 'Open'|Open|AutoFilter". Values are turned into typed strings by
            // passing CurrentCulture then InvariantCulture; DeserializeFilter passes the two in
            // the opposite order.
            get
            {
                string active = string.Empty;
                foreach (ViewColumnFilterInfo info in this.ActiveFilter)
                {
                    BrariVanGridColumn col = (BrariVanGridColumn)info.Column;
                    if (active.Length > 0)
                        active += ExpressionHelper.And.Value;

                    string displayValue = "";
                    string displayText = info.Filter.FilterString;

                    if (info.Filter.Value != null)
                    {
                        if (info.Filter.Type == ColumnFilterType.AutoFilter)
                        {
                            Expression[] rawdata = ExpressionHelper.ParseColumnFilter(col, true);
                            List<string> addedFilters = new List<string>();
                            // The empty string is listed from the start so that it is never used
                            // as a Replace target, since string.Replace throws on an empty search
                            // value.
                            addedFilters.Add(string.Empty);

                            displayValue = info.Filter.Value.ToString();

                            foreach (Expression exp in rawdata)
                            {
                                if (!addedFilters.Contains(exp.Value))
                                {
                                    // For columns typed as object, the value type is taken from
                                    // the filter criteria instead of the column.
                                    string val = col.GetTypedValueString(exp.Value, col.ColumnType.Equals(typeof(object)) ? ValueTypeFromInfo(info) : col.ColumnType, System.Globalization.CultureInfo.CurrentCulture, CultureInfo.InvariantCulture);
                                    displayValue = displayValue.Replace(exp.Value, val);
                                    addedFilters.Add(exp.Value);
                                }
                            }
                        }
                        else
                        {
                            BrariVanGridColumn c = (BrariVanGridColumn)info.Column;
                            string strval = info.Filter.Value.ToString();
                            displayValue = c.GetTypedValueString(strval, col.ColumnType.Equals(typeof(object)) ? ValueTypeFromInfo(info) : col.ColumnType, System.Globalization.CultureInfo.CurrentCulture, CultureInfo.InvariantCulture);

                            // For MRU filters, the value text inside the filter text is swapped
                            // for the converted display value.
                            if (info.Filter.Type == ColumnFilterType.Mru)
                            {
                                string mruDisplayText = col.GetTypedValueString(displayValue, col.ColumnType, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CultureInfo.CurrentCulture);
                                displayText = displayText.Replace(mruDisplayText, displayValue);
                            }
                        }
                    }

                    active += string.Format("{0}{4}{1}{4}{2}{4}{3}", 
                        info.Column.FieldName, /*Filter Expression*/
                        displayText, /*Filter Display*/
                        displayValue, /*Filter Value*/
                        info.Filter.Type.ToString(),
                        ActiveFilterStringDelimiter);
                }

                return active;
            }
            set
            {
                // The value is always remembered for RevertFilter. When the view has no columns
                // yet, parsing waits in _filterString until CloneView(Stream) applies it.
                _originalFilterString = value;
                if (this.Columns.Count > 0)
                {
                    DeserializeFilter(value);
                }
                else
                {
                    _filterString = value;
                }
            }
        }

        /// <summary>
        /// For a single comparison, the type of its right-hand value is used. For a group, the
        /// first comparison found depth-first is used. Any other criteria, or none, fall back to
        /// the column type. The cast assumes the right operand is a constant value.
        /// </summary>
        private Type ValueTypeFromInfo(ViewColumnFilterInfo info)
        {
            CriteriaOperator filter = info.Filter.FilterCriteria;
            if (((filter is DevExpress.Data.Filtering.GroupOperator)))
            {
                GroupOperator g = filter as GroupOperator;
                return ValueTypeFromGroupOperator(g, info.Column);
            }
            else if ((filter is DevExpress.Data.Filtering.BinaryOperator))
            {
                BinaryOperator binOp = filter as BinaryOperator;
                return ((OperandValue)(binOp.RightOperand)).Value.GetType();
            }
            else
            {
                return info.Column.ColumnType;
            }
        }

        /// <summary>
        /// Returns on the first operand that is a group or a comparison, searching depth-first.
        /// Other operand kinds are skipped. An inner group returns its own result even if it
        /// contains no comparison, in which case the column type comes back.
        /// </summary>
        private Type ValueTypeFromGroupOperator(GroupOperator groupOperator, GridColumn column)
        {
            foreach (CriteriaOperator filter in groupOperator.Operands)
            {
                if (filter is DevExpress.Data.Filtering.GroupOperator)
                {
                    return ValueTypeFromGroupOperator((GroupOperator)filter, column);
                }
                else if (filter is DevExpress.Data.Filtering.BinaryOperator)
                {
                    BinaryOperator binOp = (BinaryOperator)filter;
                    return ((OperandValue)(binOp.RightOperand)).Value.GetType();
                }
            }
            return column.ColumnType;
        }

        /// <summary>
        /// Parses the ActiveFilterString format one column entry at a time. The fourth field is
        /// split at the first And token into the filter type and the rest of the string, and the
        /// loop repeats on that rest. Unknown field names are skipped, but parsing still goes on to
        /// the next entry. An entry with fewer than four fields adds no filter. ActiveFilterEnabled
        /// is saved first and restored at the end.
        /// </summary>
        private void DeserializeFilter(string filterString)
        {
            if (ValueUtility.IsEmptyOrNullString(filterString)) return;

            bool activeFilterEnabled = ActiveFilterEnabled;
            string[] delimiter = { ActiveFilterStringDelimiter };
            string[] valueDelimiter = { ExpressionHelper.And.Value };

            bool moreFilters = false;
            do
            {
                moreFilters = false;
                // Splitting into at most four parts leaves any later entries inside the fourth
                // part, to be separated by the And-token split below.
                string[] filterValues = filterString.Split(delimiter, 4, StringSplitOptions.None);
                string fieldName = filterValues[0];
                BrariVanGridColumn col = (this.Columns.ColumnByFieldName(fieldName) as BrariVanGridColumn);
                if (col != null && (filterValues.Length > 1))
                {
                    string value = filterValues[1];
                    object obj = null;
                    if ((filterValues.Length > 2) && (!string.IsNullOrEmpty(filterValues[2])))
                        obj = col.GetTypedValue(filterValues[2], col.ColumnType, System.Globalization.CultureInfo.InvariantCulture);

                    ColumnFilterType type = ColumnFilterType.AutoFilter;
                    if (filterValues.Length > 3)
                    {
                        string filterType = filterValues[3];
                        filterValues = filterType.Split(valueDelimiter, 2, StringSplitOptions.None);
                        if (filterValues.Length == 2)
                        {
                            filterType = filterValues[0];
                            filterString = filterValues[1];
                            moreFilters = true;
                        }

                        // Enum.Parse throws when the stored type name is not a ColumnFilterType
                        // member.
                        type = (ColumnFilterType)Enum.Parse(typeof(ColumnFilterType), filterType);

                        // The filter is added briefly so that its expressions can be parsed, each
                        // distinct value is rewritten from invariant to current-culture text, and
                        // the filter is removed again. The final Add below then uses the rewritten
                        // string as the value.
                        if (type == ColumnFilterType.AutoFilter && obj != null && !String.IsNullOrEmpty(obj.ToString()))
                        {
                            string convertedVal;
                            convertedVal = obj.ToString();
                            ActiveFilter.Add(col, new ColumnFilterInfo(type, obj, value));
                            ViewColumnFilterInfo info = this.ActiveFilter[col];
                            Expression[] rawdata = ExpressionHelper.ParseColumnFilter(col, true);
                            List<string> addedFilters = new List<string>();
                            addedFilters.Add(string.Empty);
                            foreach (Expression exp in rawdata)
                            {
                                if (!addedFilters.Contains(exp.Value))
                                {
                                    string val = col.GetTypedValueString(exp.Value, col.ColumnType.Equals(typeof(object)) ? ValueTypeFromInfo(info) : col.ColumnType, CultureInfo.InvariantCulture, System.Globalization.CultureInfo.CurrentCulture);
                                    convertedVal = convertedVal.Replace(exp.Value, val);
                                    addedFilters.Add(exp.Value);
                                }
                            }
                            ActiveFilter.Remove(col);

                            obj = convertedVal;
                        }

                        if (type == ColumnFilterType.Mru)
                        {
                            // Need to convert the display text to real filter text
                            // Real filter text is in the actual value
                            string row1 = col.GetTypedValueString(obj.ToString(), col.ColumnType, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.InvariantCulture); ; 
                            string row2 = obj.ToString();
                            value = value.Replace(row1, row2);
                        }
                        // ActiveFilter keeps at most one filter per column, so this replaces any
                        // earlier filter on the same field.
                        ActiveFilter.Add(col, new ColumnFilterInfo(type, obj, value));

                    }

                }
                else if (filterValues.Length > 3)
                {
                    // Entries for unknown columns still pass on the rest of the string after their
                    // type field.
                    filterValues = filterValues[3].Split(valueDelimiter, 2, StringSplitOptions.None);
                    if (filterValues.Length == 2)
                    {
                        filterString = filterValues[1];
                        moreFilters = true;
                    }
                }
            }
            while (moreFilters);
            // The pending filter has now been used, so it is emptied so that it is not applied a
            // second time.
            _filterString = "";
            this.ActiveFilterEnabled = activeFilterEnabled;
        }

        public string FormattedFilter()
        {
            return FormattedFilter(false, false, null);
        }

        /// <summary>
        /// When filtering is disabled, this returns an empty string. Otherwise it returns every
        /// column filter except the given column's.
        /// </summary>
        public string FormattedFilterExcludingColumn(BrariVanGridColumn columnToExclude)
        {
            if (this.ActiveFilterEnabled)
                return FormattedFilter(false, false, columnToExclude);
            else
                return "";
        }

        public string FormattedFilter(bool isFilterExpression, bool isDisplay)
        {
            return FormattedFilter(isFilterExpression, isDisplay, null);
        }

        /// <summary>
        /// Joins each column's aliased filter text with the And token and skips the excluded
        /// column. When the text is neither a filter expression nor display text, each part is
        /// wrapped in parentheses, for example "(A)" And "(B)". An empty active filter gives an
        /// empty string.
        /// </summary>
        public string FormattedFilter(bool isFilterExpression, bool isDisplay, BrariVanGridColumn columnToExclude)
        {
            string  filter = string.Empty;

            foreach (ViewColumnFilterInfo info in this.ActiveFilter)
            {
                string fstr = "";
                BrariVanGridColumn tc = (BrariVanGridColumn)info.Column;

                if (tc != columnToExclude)
                {
                    if (filter.Length > 0)
                        filter += ExpressionHelper.And.Value;

                    if (!isFilterExpression && !isDisplay)
                    {
                        fstr = string.Format("({0})", tc.FormatAliasedFilter(isFilterExpression, isDisplay));
                    }
                    else
                    {
                        fstr = tc.FormatAliasedFilter(isFilterExpression, isDisplay);
                    }
                }
                filter += fstr;
            }

            return filter;
        }

        /// <summary>
        /// An aliased filter item adds its own prepared filter info for the column. Any other item
        /// goes to the base behaviour.
        /// </summary>
        protected override void ApplyColumnFilter(GridColumn column, FilterItem listBoxItem)
        {
            if (listBoxItem != null && listBoxItem.Value is AliasedFilter)
            {
                BrariVanGridLocalizer loc = GridLocalizer.Active as BrariVanGridLocalizer;
                AliasedFilter af = listBoxItem.Value as AliasedFilter;
                this.ActiveFilter.Add((GridColumn)column, af.FilterInfo);
            }
            else
            {
                base.ApplyColumnFilter(column, listBoxItem);
            }
        }

        /// <summary>
        /// Each column drops its cached filter values so that the next popup loads them again.
        /// </summary>
        public void ClearColumnFilterCache()
        {
            foreach (BrariVanGridColumn col in Columns)
            {
                col.ClearFilterCache();
            }
        }

        /// <summary>
        /// Exposes the popup value list, with all values requested, to other types in this
        /// assembly.
        /// </summary>
        internal object[] AvailableColumnValues(GridColumn column)
        {
            return GetFilterPopupValues(column, true);
        }

        protected bool IsRequiredDisplayText(DataColumnInfo column)
        {
            return column != null && DataController.SortClient != null && DataController.SortClient.RequireDisplayText(column);
        }

        protected override RepositoryItem GetColumnDefaultRepositoryItem(GridColumn column)
        {
            if (this.GridControl == null)
                return null;

            if (column.ColumnType.Equals(typeof(System.Nullable<System.DateTime>)))
                return new RepositoryItemDateEdit();

            return base.GetColumnDefaultRepositoryItem(column);
        }

        /// <summary>
        /// The grid's rows supply every value only when the view holds all records and this
        /// column's own filter is not in the active filter expression. With the column filtered,
        /// the rows would show only the values that filter lets through.
        /// </summary>
        private bool AllValuesAreInTheGrid(BrariVanGridColumn column)
        {
            return HasAllRecords && (String.IsNullOrEmpty(column.FilterInfo.FilterString) || !this.ActiveFilter.Expression.Contains(column.FilterInfo.FilterString));
        }

        /// <summary>
        /// Reloads the column's value count when the column asks for it, then reports whether its
        /// distinct value list counts as large.
        /// </summary>
        private bool SwitchToGridFiltering(BrariVanGridColumn column)
        {
            if (column.NeedToRefreshFilterList)
            {
                RaiseFilterValuesNeeded(column, true);
            }

            return column.HasLargeDistinctValueList;
        }

        [DefaultValue(false)]
        internal bool HasAllRecords
        {
            get { return _hasAllRecords; }
            set { _hasAllRecords = value; }
        }

        /// <summary>
        /// Builds the filter popup list: aliased filters first, then the values. For example, 2
        /// aliases and 5 values give 7 entries, with the aliases at positions 0 and 1. A missing
        /// value list counts as empty. Non-BrariVan columns use the base list unchanged.
        /// </summary>
        protected override object[] GetFilterPopupValues(GridColumn column, bool showAll)
        {
            using (WaitCursor cursor = new WaitCursor())
            {
                if (column is BrariVanGridColumn)
                {
                    BrariVanGridColumn col = column as BrariVanGridColumn;
                    object[] rawdata;
                    // Values come from the column's FilterValues when its mode is None, or when
                    // the mode is Default, the column is bound, and either the grid lacks some
                    // values or the column always fetches them. Every other case reads the values
                    // from the grid's rows.
                    if (col.FilterValueMode == FilterValueMode.None ||
                       (col.FilterValueMode == FilterValueMode.Default &&
                        col.UnboundType == DevExpress.Data.UnboundColumnType.Bound &&
                        (!AllValuesAreInTheGrid(col) || col.AlwaysGetFilterValues)))
                    {
                        rawdata = col.FilterValues;
                    }
                    else
                    {
                        rawdata = base.GetFilterPopupValues(column, showAll);
                    }

                    if (rawdata == null)
                        rawdata = new object[0];

                    object[] aliasedFilters = col.AvailableAliasFilters();
                    object[] result = new object[aliasedFilters.Length + rawdata.Length];
                    aliasedFilters.CopyTo(result, 0);
                    rawdata.CopyTo(result, aliasedFilters.Length);

                    return result;
                }
                else
                {
                    return base.GetFilterPopupValues(column, showAll);
                }
            }
        }

        [Category("Data")]
        [Description("Raised when the sort/group or columnlist of the view has changed and new data is needed")]
        public event EventHandler DataSpecificationChanged;

        [Category("Property Changed")]
        [Description("Raised when auto refresh properties change")]
        public event EventHandler AutoRefreshChanged;

        [Category("Property Changed")]
        [Description("Raised when a column's visible index has changed")]
        public event EventHandler<ColumnVisibleIndexChangedEventArgs> ColumnVisibleIndexChanged;

        protected internal virtual void RaiseFilterValuesNeeded(BrariVanGridColumn column)
        {
            RaiseFilterValuesNeeded(column, false);
        }

        /// <summary>
        /// A handler fills the event arguments, and the column's value list and large-list flag are
        /// then replaced from them. With no handler attached, the column is left unchanged.
        /// </summary>
        protected internal virtual void RaiseFilterValuesNeeded(BrariVanGridColumn column, bool countOnly)
        {
            EventHandler<FilterValuesNeededEventArgs> handler = ColumnFilterValuesNeeded;
            if (handler != null)
            {
                FilterValuesNeededEventArgs args = new FilterValuesNeededEventArgs(column, countOnly);
                handler(this, args);
                column.FilterValues = args.Items;
                column.HasLargeDistinctValueList = args.CountGreaterThenMaxRows; 
            }
        }

        [Category("Data")]
        [Description("Raised when the Filter Values are needed for a column")]
        public event EventHandler<FilterValuesNeededEventArgs> ColumnFilterValuesNeeded;


        /// <summary>
        /// Replaces the built-in custom filter dialog with ColumnFilterDialog. A cancelled dialog
        /// keeps the column's current filter, and the event is always marked handled.
        /// </summary>
        private void BrariVanGridViewCustomFilterDialog(object sender, CustomFilterDialogEventArgs e)
        {
            ColumnFilterInfo currentFilter = e.Column.FilterInfo;
            ColumnFilterDialog dlg = new ColumnFilterDialog();

            if (dlg.Execute((e.Column as BrariVanGridColumn)))
            {
                e.FilterInfo = dlg.FilterInfo;
            }
            else
            {
                e.FilterInfo = currentFilter;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Copies visual settings from another view but keeps this view's own columns and caption.
        /// Both are stashed in a throwaway view, the base copy runs, and they are then assigned
        /// back. If this view had no columns, the columns copied from the source remain.
        /// </summary>
        public override void SynchronizeVisual(BaseView viewSource)
        {
            this.BeginUpdate();
            BeginLoad();
            try
            {
                // A view built with a null grid attaches no handlers, so the temporary copy fires
                // nothing and is disposed when the block ends.
                using (BrariVanGridView tempView = new BrariVanGridView(null))
                {
                    tempView.AssignColumns(this, true);
                    tempView.ViewCaption = base.ViewCaption;
                    base.SynchronizeVisual(viewSource);
                    if (tempView.Columns.Count > 0)
                        this.AssignColumns(tempView, true);
                    base.ViewCaption = tempView.ViewCaption;
                }
            }
            finally
            {
                this.EndUpdate();
                EndLoad();
            }
        }

        public void BeginLoad()
        {
            _loading++;
        }

        /// <summary>
        /// The counter never drops below zero, so an extra EndLoad cannot leave later loads
        /// unbalanced. When it reaches zero, the group flag is cleared as well.
        /// </summary>
        public void EndLoad()
        {
            _loading--;
            if (_loading < 0)
                _loading = 0;

            if (_loading == 0)
                _groupRowChanging = false;
        }

        /// <summary>
        /// Adds an unbound column at the end of the visible columns, with the given display member
        /// and the default formatters. Its filter values come from the grid's rows.
        /// </summary>
        public BrariVanGridColumn AddUnboundColumn(string fieldName, string displayMember, UnboundColumnType colType)
        {
            BrariVanGridColumn newCol = this.Columns.AddField(fieldName) as BrariVanGridColumn;
            newCol.UnboundType = colType;
            newCol.DisplayMember = displayMember;
            newCol.FilterValueMode = FilterValueMode.Grid;
            newCol.VisibleIndex = int.MaxValue;
            newCol.AddDefaultFormatters();
            return newCol;
        }

        /// <summary>
        /// Adds the default formatters to every column.
        /// </summary>
        internal void AddFormatters()
        {
            foreach (BrariVanGridColumn col in Columns)
            {
                col.AddDefaultFormatters();
            }
        }

        [Description("Raised when modified state of the view changes")]
        [Category("Property Changed")]
        public event EventHandler ModifiedChanged;

        public BrariVanGridColumn AddColumnClone(BrariVanGridColumn col)
        {
            return AddColumnClone(col, int.MaxValue);
        }

        /// <summary>
        /// The clone goes right after the column under the point. If no column is there, it goes at
        /// the end.
        /// </summary>
        public BrariVanGridColumn AddColumnClone(BrariVanGridColumn col, System.Drawing.Point point)
        {
            GridHitInfo hitInfo = CalcHitInfo(point);
            GridColumn column = hitInfo.Column;
            int index = int.MaxValue;

            if (column != null)
            {
                index = column.VisibleIndex + 1;
            }
            
            return AddColumnClone(col, index);
        }

        /// <summary>
        /// Returns null and changes nothing when the field already exists. Otherwise it adds the
        /// column at the given position, copies the source settings, and requests data for the new
        /// field.
        /// </summary>
        public BrariVanGridColumn AddColumnClone(BrariVanGridColumn col, int index)
        {
            if (this.Columns.ColumnByFieldName(col.FieldName) == null)
            {
                BrariVanGridColumn newCol = this.Columns.AddField(col.FieldName) as BrariVanGridColumn;
                newCol.VisibleIndex = index;
                newCol.AssignColumn(col);
                RefreshDataSpecification();
                return newCol;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the built-in column chooser with CustomizeGridDialog. On OK, visibility,
        /// grouping, view options, row limit, auto-refresh and format conditions are applied inside
        /// data and view update blocks, and the view is marked Modified. New data is requested when
        /// a column starts or stops being shown, when MaxRows changes, or when the format rules
        /// changed.
        /// </summary>
        public override void ColumnsCustomization(System.Drawing.Point showPoint)
        {
            CustomizeGridDialog dlg = new CustomizeGridDialog(this.BrariVanGridControl);

            if (dlg.Execute(this))
            {
                this.BrariVanGridControl.FindForm().Refresh();
                this.BrariVanGridControl.BeginDataUpdate();
                this.BeginUpdate();

                bool needToRefreshOnData = false;

                try
                {
                    using (WaitCursor waitCursor = new WaitCursor())
                    {
                        System.Collections.IList visible = dlg.VisibleColumns;
                        System.Collections.IList grouped = dlg.GroupedColumns;


                        foreach (BrariVanGridColumn col in this.Columns)
                        {
                            int visibleIndex = visible.IndexOf(col);
                            int groupIndex = grouped.IndexOf(col);

                            // compare the old to the new state to see if a criteria refresh is needed
                            bool oldShowing = ((col.VisibleIndex != -1) || (col.GroupIndex != -1));
                            bool newShowing = ((visibleIndex != -1) || (groupIndex != -1));
                            if (oldShowing != newShowing)
                            {
                                needToRefreshOnData = true;
                            }
                            col.GroupIndex = groupIndex;

                            // Every column is hidden first, and the dialog's visible list is then
                            // numbered 0, 1, 2… in its order. Columns left out of that list stay
                            // hidden.
                            col.VisibleIndex = -1;
                        }

                        int actualVisibleIndex = 0;
                        foreach (BrariVanGridColumn col in dlg.VisibleColumns)
                        {
                            col.VisibleIndex = actualVisibleIndex;
                            actualVisibleIndex++;
                        }

                        this.OptionsView.ShowIndicator = dlg.ShowIndicator;
                        this.OptionsView.ShowGroupPanel = dlg.ShowGroupBox;
                        this.OptionsView.ShowAutoFilterRow = dlg.ShowAutoFilterRow;

                        if (MaxRows != dlg.MaxRows)
                        {
                            MaxRows = dlg.MaxRows;
                            needToRefreshOnData = true;
                        }

                        // Listeners are told only when the interval or the on/off setting actually
                        // changed.
                        if (AutoRefreshInterval != dlg.AutoRefreshInterval || AutoRefresh != dlg.AutoRefresh)
                        {
                            AutoRefresh = dlg.AutoRefresh;
                            AutoRefreshInterval = dlg.AutoRefreshInterval;
                            RaiseAutoRefreshChanged();
                        }

                        ApplyFormatConditions(dlg.FormatConditions);
                    }
                }
                finally
                {
                    this.EndUpdate();
                    this.BrariVanGridControl.EndDataUpdate();

                    if (needToRefreshOnData || dlg.FormatRulesModified)
                        RefreshDataSpecification();

                    this.Modified = true;
                }
            }
            else
            {
                // On cancel, the dialog's format conditions are still applied, but under a load
                // count so that Layout events do not mark the view Modified.
                BeginLoad();
                ApplyFormatConditions(dlg.FormatConditions);
                EndLoad();
            }
        }

        /// <summary>
        /// Rebuilds FormatConditions as BrariVanStyleFormatCondition copies of the given list,
        /// linked to this view's column with the same field name. The copied appearance has its
        /// high priority turned off.
        /// </summary>
        private void ApplyFormatConditions(IList conditions)
        {
            this.FormatConditions.BeginUpdate();
            this.FormatConditions.Clear();
            foreach (StyleFormatCondition condition in conditions)
            {
                BrariVanStyleFormatCondition sfc = new BrariVanStyleFormatCondition();
                // The condition is added to the collection before its column and values are set.
                this.FormatConditions.Add(sfc);

                sfc.Column = this.Columns.ColumnByFieldName(condition.Column.FieldName);
                sfc.Value1 = condition.Value1;
                sfc.Value2 = condition.Value2;
                sfc.Appearance.BackColor = condition.Appearance.BackColor;
                sfc.Appearance.ForeColor = condition.Appearance.ForeColor;
                sfc.Appearance.Font = new Font(condition.Appearance.Font, condition.Appearance.Font.Style); //reset the font, for some reason this is not preserved by default
                sfc.Condition = condition.Condition;
                sfc.ApplyToRow = condition.ApplyToRow;
                sfc.Appearance.Options.HighPriority = false;
                sfc.Tag = condition.Tag;
            }
            this.FormatConditions.EndUpdate();
        }

        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Description("Gets the handles of the groups rows that are expanded.")]
        [Browsable(false)]
        public ArrayList ExpandedGroupRows
        {
            get
            {
                return _expandedGroupRows;
            }
            set
            {
                _expandedGroupRows = value;
            }
        }

        [Browsable(false)]
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArrayList UserFormatConditions
        {
            get
            {
                return _userFormatConditions;
            }
            set
            {
                _userFormatConditions = value;
            }
        }

        /// <summary>
        /// True when any format condition targets this exact column object.
        /// </summary>
        public bool IsColumnInFormatRule(GridColumn col)
        {
            foreach (StyleFormatCondition condition in this.FormatConditions)
            {
                if (condition.Column == col)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the row with the given value in the given field through the data controller.
        /// </summary>
        public int GetRowHandleByValue(string fieldname, object value)
        {
            return DataController.FindRowByValue(fieldname, value);
        }
        
        /// <summary>
        /// Shows the custom display text, or the view caption when none is set. A corrupted view
        /// gets " &lt;…&gt;" with the localized corrupted label added, for example "Sales
        /// &lt;Corrupted&gt;". With any other localizer the label is empty, so " &lt;&gt;" is
        /// added.
        /// </summary>
        public string DisplayText
        {
            get
            {
                string corrupt = "";
                if (GridLocalizer.Active is BrariVanGridLocalizer)
                    corrupt = ((BrariVanGridLocalizer)(GridLocalizer.Active)).GetLocalizedString(GridStringKeys.Corrupted);
                string appendText = string.Format(" <{0}>", corrupt);

                string displayText = string.IsNullOrEmpty(_displayText) ? this.ViewCaption : _displayText;
                if (Corrupted)
                    displayText += appendText;

                return displayText;
            }
            set
            {
                _displayText = value;
            }
        }

        public bool Corrupted
        {
            get
            {
                return _corrupted;
            }
            set
            {
                _corrupted = value;
            }
        }

        public Exception LastError
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
            }
        }

        /// <summary>
        /// Writes the layout to XML as a shelve would, so exporting neither clears Modified nor
        /// replaces the snapshot.
        /// </summary>
        public void ExportView(string path, OptionsLayoutBase options)
        {
            _shelving = true;
            try
            {
                base.SaveLayoutToXml(path, options);
            }
            finally
            {
                _shelving = false;
            }
        }

        #region IManagedView Members
        string IManagedView.ViewCaption
        {
            get
            {
                return base.ViewCaption;
            }
            set
            {
                base.ViewCaption = value;
            }
        }

        /// <summary>
        /// Saves through the base method, so a call through the interface still passes through
        /// SaveLayoutCore and its commit step.
        /// </summary>
        void IManagedView.SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            base.SaveLayoutToStream(stream, options);
        }

        protected internal bool IsColumnsInitialized
        {
            get
            {
                return _isColumnsInitialized;
            }
            set
            {
                _isColumnsInitialized = value;
            }
        }

        /// <summary>
        /// Always returns the placeholder id -1.
        /// </summary>
        public int NewId
        {
            get
            {
                return newId;
            }
        }

        /// <summary>
        /// True when at least one column allows editing. A view without columns returns false.
        /// </summary>
        public bool IsEditable
        {
        	get 
	        { 
		        foreach (GridColumn col in Columns)
		        {
			        if (col.OptionsColumn.AllowEdit)
				        return true;
		        }
		        return false;
	        }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Icon 
        { 
            // The text of the view type, for example "System" or "Local".
            get { return this.Type.ToString(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IViewManageable Controller
        {
            // The controller is always this view's grid control, and assignments are ignored.
            get { return this.BrariVanGridControl; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        public string Module
        {
            // Always empty; assignments are ignored.
            get { return string.Empty; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewDisplayType DisplayType
        {
            // Always Grid; assignments are ignored.
            get { return ViewDisplayType.Grid; }
            set { }
        }

        public void DisposeView(bool disposing)
        {
            this.Dispose(disposing);
        }

        /// <summary>
        /// Saves the layout of a new, unbound view into a memory stream that is disposed straight
        /// away. Nothing is kept, so the only effect is that the layout save path runs once.
        /// </summary>
        public static void InitLayoutSerializationEngine()
        {
            using (BrariVanGridView view = new BrariVanGridView())
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    view.SaveLayoutToStream(stream);
                }
            }
        }
        #endregion

        #region RowInfo
        /// <summary>
        /// Identifies a row across reloads by content instead of by handle. Value, Level and
        /// RootValue describe a group row. RowHandle holds either a row handle or, in data-row
        /// mode, a primary key value. It is serializable so that ExpandedGroupRows can be written
        /// with the layout.
        /// </summary>
        [Serializable]
        protected struct RowInfo
        {
            public object Value;
            public int Level;
            public string RootValue;
            public int RowHandle;
            public bool IsGroupRow;
            public bool Focused;
        }
        #endregion
    }
}
