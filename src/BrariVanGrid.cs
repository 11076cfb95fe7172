/*
 * Hosts a grid control with a view bar above it and an optional preview pane beside it, and
 * exposes the grid's data, views, selection and options as one panel. InitializeGrid hands the
 * data source to the grid data, lets the ViewManager load the views saved under ViewKey for the
 * given credentials, and then applies the Allow/Show/Store options to the loaded view. Each later
 * view change re-applies those options, and each data change can report a record count to the
 * status bar. The preview pane's dock and size persist through IPersistComponentSettings, and
 * FinalizeGrid closes the view session before re-initializing or disposing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using DevExpress.XtraGrid.Views.Grid;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The library's grid: a BrariVanGridControl showing the data handed to InitializeGrid, the view bar
    /// with the saved views of ViewKey (through a ViewManager), and an optional preview pane. The
    /// Allow*/Show*/Store* options apply to every view the grid shows. With SaveSettings the preview
    /// pane's place and size are kept in the user's settings under ViewKey.
    /// </summary>
    public class BrariVanGrid : BrariVanPanel, IPersistComponentSettings
    {
        /// <summary>
        /// Side length used for both width and height when the preview pane is shown while smaller
        /// than 10 pixels in either direction.
        /// </summary>
        private const int DefaultPreviewSize = 200;

        private readonly ViewBar viewBar = new ViewBar();
        private readonly BrariVanGridControl grid = new BrariVanGridControl();
        private readonly PreviewPane previewPane = new PreviewPane();
        private readonly Splitter previewSplitter = new Splitter();
        private readonly ViewManager _viewManager = new ViewManager();
        /// <summary>
        /// Starts as external data, so the grid shows whatever InitializeGrid or RefreshData pass
        /// in until GridData is replaced.
        /// </summary>
        private BaseGridData _gridData = new ExternalGridData();
        private readonly ReportRenderer _renderer = new ReportRenderer();
        private readonly HtmlRenderer _htmlRenderer = new HtmlRenderer();
        private readonly ViewDefinitionCollection _viewDefinitions = new ViewDefinitionCollection();

        private string _viewKey = string.Empty;
        private SecurityCredentials _credentials;
        private bool _isInitialized;
        private bool _allowColumnMenu = true;
        private bool _allowPreviewing = true;
        private PreviewLocation _previewPaneLocation = PreviewLocation.None;
        private RenderType _activeRenderType = RenderType.CrystalReport;
        private bool _showAutoFilterRow = true;
        private bool _showGroupPanel = true;
        private bool _showIndicator = true;
        private bool _multiSelect = true;
        private bool _storeFilter = true;
        private bool _storeGrouping = true;
        private bool _storeSorting = true;
        private bool _acceptsReturns = true;
        private bool _showStatus;
        private bool _allowReturnAllRecords = true;
        private bool _saveSettings = true;
        /// <summary>
        /// Created on first use by the Settings property and kept afterwards.
        /// </summary>
        private BrariVanGridSettings _settings;

        public event EventHandler<RowChangedEventArgs> SelectedRowChanged;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Subscribers are attached to the preview pane's own event, so this grid is not re-raising
        /// it.
        /// </summary>
        public event EventHandler<PreviewEventArgs> Previewing
        {
            add { previewPane.Previewing += value; }
            remove { previewPane.Previewing -= value; }
        }

        public BrariVanGrid()
        {
            // Layout is held off while the child controls are added and docked;
            // ResumeLayout(false) at the end releases it without forcing an immediate layout pass.
            SuspendLayout();
            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            // The grid's event is re-raised with this panel as sender; the handler is copied to a
            // local first so a subscriber removed between the null check and the call cannot cause
            // a null call.
            grid.FocusedRowChanged += delegate(object sender, RowChangedEventArgs e)
            {
                EventHandler<RowChangedEventArgs> handler = SelectedRowChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
            grid.SelectionChanged += delegate(object sender, DevExpress.Data.SelectionChangedEventArgs e)
            {
                DevExpress.Data.SelectionChangedEventHandler handler = SelectionChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
            grid.ViewDoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };

            viewBar.Name = "viewBar";
            viewBar.Dock = DockStyle.Top;
            // The view bar's refresh command re-runs the data specification of whatever grid data
            // is current when it fires, not the one present at construction.
            viewBar.RefreshGrid += delegate { _gridData.UpdateDataSpecification(true); };

            previewPane.Name = "previewPane";
            previewPane.Grid = grid;
            previewPane.Renderer = _renderer;
            ((Control)previewPane).Visible = false;
            previewSplitter.Visible = false;

            // The initial grid data is wired here by hand; the GridData setter does the same
            // unhook/hook for later replacements.
            _gridData.Grid = grid;
            _gridData.GridDataChanged += OnGridDataChanged;
            _viewManager.ManagedControl = grid;
            // Every view switch re-applies the grid's view options, so a newly loaded view always
            // gets the current Show/Allow/Store settings.
            _viewManager.ViewChanged += delegate { ApplyViewOptions(); };
            viewBar.ViewManager = _viewManager;

            // Add order sets docking: WinForms docks the last added control first, so the view bar
            // takes the full top edge, then the preview pane and its splitter take their edge, and
            // the grid, added first, fills what remains.
            Controls.Add(grid);
            Controls.Add(previewSplitter);
            Controls.Add(previewPane);
            Controls.Add(viewBar);
            Name = "BrariVanGrid";
            ResumeLayout(false);
        }

        #region Parts

        [Browsable(false)]
        public BrariVanGridControl Grid
        {
            get { return grid; }
        }

        /// <summary>What fills the grid: by default the data handed to InitializeGrid; a database grid data (SqlGridData) queries the table of ActiveViewDefinition itself.</summary>
        [Browsable(false)]
        public BaseGridData GridData
        {
            get { return _gridData; }
            // Value must not be null, since the new object's Grid is set at once. The old grid
            // data is detached from the grid and from OnGridDataChanged before the new one is
            // hooked, so only the current data raises status updates.
            set
            {
                _gridData.Grid = null;
                _gridData.GridDataChanged -= OnGridDataChanged;
                _gridData = value;
                _gridData.Grid = grid;
                _gridData.GridDataChanged += OnGridDataChanged;
            }
        }

        [Browsable(false)]
        public ViewManager ViewManager
        {
            get { return _viewManager; }
        }

        [Browsable(false)]
        public BrariVanGridView ActiveView
        {
            get { return grid.MainView as BrariVanGridView; }
        }

        /// <summary>The report renderer of the preview pane (RenderType.CrystalReport).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReportRenderer Renderer
        {
            get { return _renderer; }
        }

        /// <summary>The HTML renderer of the preview pane (RenderType.Html).</summary>
        [Browsable(false)]
        public HtmlRenderer HtmlRenderer
        {
            get { return _htmlRenderer; }
        }

        #endregion

        #region Views

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ViewDefinitionCollection ViewDefinitions
        {
            get { return _viewDefinitions; }
        }

        /// <summary>The definition (table, metadata key, hidden and key fields) of the data the grid shows.</summary>
        [Browsable(false)]
        public ViewDefinition ActiveViewDefinition
        {
            get
            {
                // The getter itself adds an empty definition when none exists, so reading it never
                // returns null; only the first definition in the collection is ever used.
                if (_viewDefinitions.Count == 0)
                {
                    _viewDefinitions.Add(new ViewDefinition());
                }
                return _viewDefinitions[0];
            }
        }

        /// <summary>The key the grid's saved views and settings are stored under.</summary>
        [DefaultValue("")]
        public string ViewKey
        {
            get { return _viewKey; }
            // Null is stored as an empty string, so SettingsKey and the ViewManager never receive
            // null.
            set { _viewKey = value ?? string.Empty; }
        }

        [DefaultValue(ViewManagementType.Full)]
        public ViewManagementType ViewManagementType
        {
            get { return viewBar.ViewManagementType; }
            set { viewBar.ViewManagementType = value; }
        }

        /// <summary>Shows the view bar, where the user picks, saves and manages views.</summary>
        [DefaultValue(true)]
        public bool AllowViewManagement
        {
            get { return viewBar.Visible; }
            set { viewBar.Visible = value; }
        }

        [DefaultValue(true)]
        public bool AutoLoadViews
        {
            get { return _viewManager.AutoLoadViews; }
            set { _viewManager.AutoLoadViews = value; }
        }

        [DefaultValue(true)]
        public bool AutoSaveViews
        {
            get { return _viewManager.AutoSaveViews; }
            set { _viewManager.AutoSaveViews = value; }
        }

        public bool SelectViewByName(string name)
        {
            // The first view whose Name or ViewCaption matches, ignoring case under the current
            // culture, becomes active; with no match the active view stays as it was and false is
            // returned.
            foreach (IManagedView view in _viewManager.Views)
            {
                if (string.Equals(view.Name, name, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(view.ViewCaption, name, StringComparison.CurrentCultureIgnoreCase))
                {
                    _viewManager.ActiveView = view;
                    return true;
                }
            }
            return false;
        }

        public bool SelectViewByIndex(int index)
        {
            // Out-of-range indexes, including any index when there are no views, return false
            // without touching the active view.
            if (index < 0 || index >= _viewManager.Views.Count)
            {
                return false;
            }
            _viewManager.ActiveView = _viewManager.Views[index];
            return true;
        }

        #endregion

        #region Data

        [Browsable(false)]
        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        /// <summary>
        /// Shows the data source (a DataTable, a list, ...) with the views saved under ViewKey for the
        /// user of the credentials (or a default view with the columns of ActiveViewDefinition).
        /// </summary>
        public void InitializeGrid(SecurityCredentials credentials, object dataSource)
        {
            // Calling InitializeGrid again ends the current view session first, so the previous
            // views are shelved or saved before the new credentials load theirs.
            if (_isInitialized)
            {
                FinalizeGrid();
            }
            _credentials = credentials;
            // The view definition is given to the grid before the views are loaded.
            grid.ActiveViewProperties = ActiveViewDefinition;
            ExternalGridData external = _gridData as ExternalGridData;
            // Only external grid data receives the data source; other grid data, such as
            // SqlGridData, ignores it and fetches through its own specification.
            grid.UsesExternalData = external != null;
            if (external != null)
            {
                external.DataSource = dataSource;
            }
            // Views must be loaded before UpdateDataSpecification and ApplyViewOptions, since both
            // act on the view that this call makes active.
            _viewManager.Initialize(null, _viewKey, credentials);
            _gridData.UpdateDataSpecification();
            ApplyViewOptions();
            // Set before UpdatePreviewPane so the pane's own Visible is used once the grid has a
            // main view.
            _isInitialized = true;
            UpdatePreviewPane();
        }

        /// <summary>Shows other data in the current view.</summary>
        public void RefreshData(object dataSource)
        {
            ((ExternalGridData)_gridData).DataSource = dataSource;
            // Only valid while GridData is an ExternalGridData; the cast above throws for any
            // other grid data.
            _gridData.UpdateDataSpecification();
        }

        /// <summary>Ends the work with the current views (they are shelved or saved as the ViewManager is set).</summary>
        public void FinalizeGrid()
        {
            // Guarded so repeated calls, including the one made from Dispose, finalize the views
            // only once per InitializeGrid.
            if (_isInitialized)
            {
                _viewManager.FinalizeViews();
                _isInitialized = false;
            }
        }

        private void OnGridDataChanged(object sender, GridDataChangedEventArgs e)
        {
            // Status text is written only when ShowStatus is on and TDE.IsRunning holds.
            if (_showStatus && TDE.IsRunning)
            {
                BrariVanGridLocalizer localizer = DevExpress.XtraGrid.Localization.GridLocalizer.Active as BrariVanGridLocalizer;
                // "x of y records" when the data source returned fewer rows than it has
                bool partial = e.ActualRecords > e.ReturnedRecords;
                // Example: ReturnedRecords 100 and ActualRecords 250 make partial true and use the
                // XofYRecords string with arguments 100 and 250; when no BrariVanGridLocalizer is
                // active the format "{0}" shows just 100.
                string format = localizer != null ? localizer.GetLocalizedString(partial ? GridStringKeys.XofYRecords : GridStringKeys.RecordsX) : "{0}";
                base.ShowStatus(string.Format(format, e.ReturnedRecords, e.ActualRecords));
            }
        }

        #endregion

        #region Selection

        /// <summary>True when the focused row is a row of the view (a data or a group row).</summary>
        [Browsable(false)]
        public bool IsRowSelected
        {
            get
            {
                BrariVanGridView view = ActiveView;
                // A focused group row also counts, so callers wanting a data object must also
                // check IsGroupRowSelected, as SelectedRow does.
                return view != null && view.IsValidRowHandle(view.FocusedRowHandle);
            }
        }

        [Browsable(false)]
        public bool IsGroupRowSelected
        {
            get
            {
                BrariVanGridView view = ActiveView;
                return view != null && view.IsGroupRow(view.FocusedRowHandle);
            }
        }

        /// <summary>The object of the focused row.</summary>
        [Browsable(false)]
        public object SelectedRow
        {
            // Null when nothing is focused or when the focus is on a group row.
            get { return IsRowSelected && !IsGroupRowSelected ? ActiveView.GetRow(ActiveView.FocusedRowHandle) : null; }
        }

        /// <summary>The objects of the selected data rows.</summary>
        [Browsable(false)]
        public object[] SelectedRows
        {
            get
            {
                List<object> rows = new List<object>();
                // Only data rows are returned; selected group rows and invalid handles are skipped
                // by SelectedDataRowHandles.
                foreach (int rowHandle in SelectedDataRowHandles())
                {
                    rows.Add(ActiveView.GetRow(rowHandle));
                }
                return rows.ToArray();
            }
        }

        [Browsable(false)]
        public BrariVanDataRow SelectedDataRow
        {
            get { return IsRowSelected && !IsGroupRowSelected ? ActiveView.GetDataRow(ActiveView.FocusedRowHandle) as BrariVanDataRow : null; }
        }

        [Browsable(false)]
        public BrariVanDataRow[] SelectedDataRows
        {
            get
            {
                List<BrariVanDataRow> rows = new List<BrariVanDataRow>();
                foreach (int rowHandle in SelectedDataRowHandles())
                {
                    // Rows whose data row is not a BrariVanDataRow are left out, so this array can
                    // be shorter than SelectedDataRowCount.
                    BrariVanDataRow row = ActiveView.GetDataRow(rowHandle) as BrariVanDataRow;
                    if (row != null)
                    {
                        rows.Add(row);
                    }
                }
                return rows.ToArray();
            }
        }

        [Browsable(false)]
        public int SelectedDataRowCount
        {
            // Builds the handle list anew on each read.
            get { return SelectedDataRowHandles().Count; }
        }

        /// <summary>The value of the field in the focused row.</summary>
        public BrariVanDataValue SelectedValue(string fieldName)
        {
            BrariVanGridView view = ActiveView;
            // A focused group row is not excluded here, so its cell value is read from the group
            // row handle. A wrapper is returned even when there is no view or no focused row,
            // holding null.
            object value = view != null && IsRowSelected ? view.GetRowCellValue(view.FocusedRowHandle, fieldName) : null;
            return new BrariVanDataValue(value);
        }

        private List<int> SelectedDataRowHandles()
        {
            List<int> handles = new List<int>();
            BrariVanGridView view = ActiveView;
            if (view == null)
            {
                return handles;
            }
            // The order follows GetSelectedRows; with no view the empty list is returned above.
            foreach (int rowHandle in view.GetSelectedRows())
            {
                if (view.IsValidRowHandle(rowHandle) && !view.IsGroupRow(rowHandle))
                {
                    handles.Add(rowHandle);
                }
            }
            return handles;
        }

        #endregion

        #region Options

        [DefaultValue(true)]
        public bool AllowCustomizing
        {
            get { return grid.AllowCustomizing; }
            set { grid.AllowCustomizing = value; }
        }

        [DefaultValue(true)]
        public bool AllowFiltering
        {
            get { return grid.AllowFiltering; }
            set { grid.AllowFiltering = value; }
        }

        [DefaultValue(true)]
        public bool AllowColumnMenu
        {
            get { return _allowColumnMenu; }
            // Each Show/Allow/MultiSelect setter re-applies the options to the active view at
            // once.
            set { _allowColumnMenu = value; ApplyViewOptions(); }
        }

        [DefaultValue(true)]
        public bool ShowAutoFilterRow
        {
            get { return _showAutoFilterRow; }
            set { _showAutoFilterRow = value; ApplyViewOptions(); }
        }

        [DefaultValue(true)]
        public bool ShowGroupPanel
        {
            get { return _showGroupPanel; }
            set { _showGroupPanel = value; ApplyViewOptions(); }
        }

        [DefaultValue(true)]
        public bool ShowIndicator
        {
            get { return _showIndicator; }
            set { _showIndicator = value; ApplyViewOptions(); }
        }

        [DefaultValue(true)]
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; ApplyViewOptions(); }
        }

        /// <summary>Keep the filter of the views the grid loads (false: views are shown unfiltered).</summary>
        [DefaultValue(true)]
        public bool StoreFilter
        {
            get { return _storeFilter; }
            // The Store options take effect only when ApplyViewOptions next runs, on a view change
            // or InitializeGrid, since their setters do not call it.
            set { _storeFilter = value; }
        }

        /// <summary>Keep the grouping of the views the grid loads.</summary>
        [DefaultValue(true)]
        public bool StoreGrouping
        {
            get { return _storeGrouping; }
            set { _storeGrouping = value; }
        }

        /// <summary>Keep the sorting of the views the grid loads.</summary>
        [DefaultValue(true)]
        public bool StoreSorting
        {
            get { return _storeSorting; }
            set { _storeSorting = value; }
        }

        /// <summary>The grid takes the Enter key (false: Enter goes on to the form, e.g. its accept button).</summary>
        [DefaultValue(true)]
        public bool AcceptsReturns
        {
            get { return _acceptsReturns; }
            set { _acceptsReturns = value; }
        }

        [DefaultValue(true)]
        public bool UtcEnabled
        {
            get { return grid.UtcEnabled; }
            set { grid.UtcEnabled = value; }
        }

        /// <summary>Show the number of records in the status bar of the window.</summary>
        [DefaultValue(false)]
        public new bool ShowStatus
        {
            get { return _showStatus; }
            set { _showStatus = value; }
        }

        /// <summary>Whether the user may ask for all records of a data source that limits the rows it returns.</summary>
        [DefaultValue(true)]
        public bool AllowReturnAllRecords
        {
            get { return _allowReturnAllRecords; }
            set { _allowReturnAllRecords = value; }
        }

        /// <summary>
        /// Does nothing while the grid's main view is not a BrariVanGridView.
        /// </summary>
        private void ApplyViewOptions()
        {
            BrariVanGridView view = ActiveView;
            if (view == null)
            {
                return;
            }
            view.OptionsView.ShowAutoFilterRow = _showAutoFilterRow;
            view.OptionsView.ShowGroupPanel = _showGroupPanel;
            view.OptionsView.ShowIndicator = _showIndicator;
            view.OptionsSelection.MultiSelect = _multiSelect;
            view.OptionsMenu.EnableColumnMenu = _allowColumnMenu;
            // Clearing happens after a view has been loaded, so a saved filter, grouping or
            // sorting is removed from the shown view each time the option is off.
            if (!_storeFilter)
            {
                view.ActiveFilter.Clear();
            }
            if (!_storeGrouping)
            {
                view.ClearGrouping();
            }
            if (!_storeSorting)
            {
                view.ClearSorting();
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning false tells WinForms the key is not a dialog key, so Enter goes to the
            // focused grid as input instead of moving up to the form, where it could trigger the
            // accept button; when the grid lacks focus or AcceptsReturns is off, normal dialog
            // handling applies.
            if (_acceptsReturns && keyData == Keys.Return && grid.ContainsFocus)
            {
                // The grid gets the key as an ordinary key press.
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region Preview

        [DefaultValue(true)]
        public bool AllowPreviewing
        {
            get { return _allowPreviewing; }
            set { _allowPreviewing = value; UpdatePreviewPane(); }
        }

        [DefaultValue(PreviewLocation.None)]
        public PreviewLocation PreviewPaneLocation
        {
            get { return _previewPaneLocation; }
            set { _previewPaneLocation = value; UpdatePreviewPane(); }
        }

        [DefaultValue(RenderType.CrystalReport)]
        public RenderType ActiveRenderType
        {
            get { return _activeRenderType; }
            set
            {
                _activeRenderType = value;
                // Html selects the HTML renderer; every other render type uses the report
                // renderer.
                previewPane.Renderer = value == RenderType.Html ? (PreviewRenderer)_htmlRenderer : _renderer;
            }
        }

        private void UpdatePreviewPane()
        {
            // The pane shows only when previewing is allowed and a location other than None is
            // set.
            bool show = _allowPreviewing && _previewPaneLocation != PreviewLocation.None;
            if (show)
            {
                // Top, Left and Right map to the same dock style; any other location docks at the
                // bottom. The splitter gets the same dock so it sits between pane and grid.
                DockStyle dock = _previewPaneLocation == PreviewLocation.Top ? DockStyle.Top
                    : _previewPaneLocation == PreviewLocation.Left ? DockStyle.Left
                    : _previewPaneLocation == PreviewLocation.Right ? DockStyle.Right
                    : DockStyle.Bottom;
                previewPane.Dock = dock;
                previewSplitter.Dock = dock;
                // A pane smaller than 10 pixels in either direction is reset to 200 by 200, so it
                // never appears collapsed.
                if (previewPane.Height < 10 || previewPane.Width < 10)
                {
                    previewPane.Size = new System.Drawing.Size(DefaultPreviewSize, DefaultPreviewSize);
                }
            }
            previewSplitter.Visible = show;
            // The pane's own Visible is set only after initialization and with a main view;
            // otherwise the base Control.Visible is set directly.
            if (show && _isInitialized && grid.MainView != null)
            {
                previewPane.Visible = true;
            }
            else
            {
                ((Control)previewPane).Visible = show;
            }
        }

        #endregion

        #region IPersistComponentSettings

        [DefaultValue(true)]
        public bool SaveSettings
        {
            get { return _saveSettings; }
            set { _saveSettings = value; }
        }

        [Browsable(false)]
        public string SettingsKey
        {
            get { return _viewKey; }
            set { ViewKey = value; }
        }

        private BrariVanGridSettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    // Built with the ViewKey of that moment; changing ViewKey later does not
                    // create a new settings object.
                    _settings = new BrariVanGridSettings(this, _viewKey);
                }
                return _settings;
            }
        }

        /// <summary>Restores the preview pane's place and size saved for ViewKey.</summary>
        public void LoadComponentSettings()
        {
            // Nothing is loaded when SaveSettings is off or TDE.IsRunning does not hold.
            if (!_saveSettings || !TDE.IsRunning)
            {
                return;
            }
            // Setting the location first matters: it runs UpdatePreviewPane, which sets the pane's
            // Dock that the next lines read to decide whether the stored size is a width or a
            // height. When the location is None, Dock keeps its earlier value.
            PreviewPaneLocation = (PreviewLocation)Settings.PreviewLocation;
            // A stored size of 0 or less leaves the pane's current size unchanged.
            if (Settings.PreviewHeight > 0)
            {
                if (previewPane.Dock == DockStyle.Left || previewPane.Dock == DockStyle.Right)
                {
                    previewPane.Width = Settings.PreviewHeight;
                }
                else
                {
                    previewPane.Height = Settings.PreviewHeight;
                }
            }
        }

        public void SaveComponentSettings()
        {
            if (!_saveSettings || !TDE.IsRunning)
            {
                return;
            }
            Settings.PreviewLocation = (int)_previewPaneLocation;
            // One value stores the pane's depth: the width when docked left or right, the height
            // otherwise.
            Settings.PreviewHeight = previewPane.Dock == DockStyle.Left || previewPane.Dock == DockStyle.Right
                ? previewPane.Width : previewPane.Height;
            Settings.Save();
        }

        public void ResetComponentSettings()
        {
            // Reset runs even with SaveSettings off; the reload then returns early in that case.
            Settings.Reset();
            LoadComponentSettings();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Views are finalized before the view manager is disposed, and the data handler is
                // unhooked before the grid data is disposed.
                FinalizeGrid();
                _gridData.GridDataChanged -= OnGridDataChanged;
                _gridData.Dispose();
                _viewManager.Dispose();
                _renderer.Dispose();
                _htmlRenderer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
