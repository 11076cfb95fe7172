using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms {
    public class BrariVanGridControl : GridControl, IViewManageable {
        private bool _allowCustomizing = true;
        private int _dataChanging;
        private bool _utcEnabled = true;
        private ViewDictionary _allColumnsViews = new ViewDictionary();
        private bool _allowFiltering = true;
        private bool _showBestFitAllColumns;
        private Point _mouseLocation = new Point();
        private ViewDefinition _activeGridDataInfo;
        private bool _usesExternalData;
        private bool _allowAutoRefresh;
        #region Constructor
        ///<summary>
        ///</summary>
        public BrariVanGridControl() {
            if (!DesignMode && !InIDE) {
                ViewRegistered += BrariVanGridControlViewRegistered;
                // unwire child view events
                ViewRemoved += BrariVanGridControlViewRemoved;
            }
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets CurrentMaxRows for instance of GridControl on this page
        /// </summary>
        public int CurrentMaxRows {
            get {
                var activeView = (BrariVanGridView)MainView;
                if (activeView.MaxRows == 0) {
                    return ActiveViewProperties.MaxRows;
                } else {
                    return activeView.MaxRows;
                }
            }

        }

        /// <summary>
        /// Get number of items in grid data source
        /// </summary>
        /// <returns>the count of the items in the data source</returns>
        public int GetDataSourceItemCount() {
            ICollection dataCollection = null;
            if (DataSource != null) {
                if (DataSource is DataSet) {
                    // this is likely what we need
                    DataSet dataSet = (DataSet)DataSource;
                    // BindingList or another list
                    if (DataMember.Length > 0) {
                        dataCollection = dataSet.Tables[DataMember].Rows;
                    } else {
                        dataCollection = dataSet.Tables[0].Rows;
                    }
                } else if (DataSource is IListSource) {
                    dataCollection = ((IListSource)DataSource).GetList();
                }
                else {
                    // try casting the source as a collection
                    dataCollection = (ICollection)DataSource;                   
                }
            }
            if (dataCollection == null) {
                return 0;
            }
            return dataCollection.Count;
        }

        /// <summary>
        /// Manage grid child views; if any surface...unwire 
        /// events
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                ViewRegistered -= BrariVanGridControlViewRegistered;
                // unwire child view events
                ViewRemoved -= BrariVanGridControlViewRemoved;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets indicator of design mode
        /// </summary>
        internal static bool InIDE {
            get { return (LicenseManager.UsageMode == LicenseUsageMode.Designtime); }
        }

        ///<summary>
        ///</summary>
        public override object DataSource {
            get { return base.DataSource; }
            set {
                var activeView = (BrariVanGridView)MainView;
                // preserve row selections across data updates
                if (activeView != null && value != null) {
                    bool forDataTable = value is DataTable;
                    // grab row/cell free information from current view
                    activeView.CaptureSelectedRows(forDataTable);
                    // remove previous datasource row changed event registration
                    if (base.DataSource is DataTable) {
                        ((DataTable)base.DataSource).RowChanged -= OnRowChanged;
                    }
                    // change datasource
                    base.DataSource = value;
                    // register row changed event registration
                    if (base.DataSource is DataTable) {
                        ((DataTable)base.DataSource).RowChanged += OnRowChanged;
                    }
                    // ExpandedRows_Deserialization...must be called after
                    // datasource assignment
                    activeView.DeserializeExpandedRows();
                    // preserve selections across DataSource update
                    activeView.RestoreSelectedRows(forDataTable);
                } else {
                    // remove previous datasource row changed event registration
                    if (base.DataSource is DataTable) {
                        ((DataTable)base.DataSource).RowChanged -= OnRowChanged;
                    }
                    // change datasource
                    base.DataSource = value;
                    // register row changed event registration
                    if (base.DataSource is DataTable) {
                        ((DataTable)base.DataSource).RowChanged += OnRowChanged;
                    }
                }
            }
        }

        internal event DataRowChangeEventHandler RowChanged;

        private void OnRowChanged(object sender, DataRowChangeEventArgs e) {
            // redirect DataTable.RowChanged back to GridControl
            if (RowChanged != null) {
                RowChanged(this, e);
            }
        }

        private void BrariVanGridControlViewRemoved(object sender, ViewOperationEventArgs e) {
            if (e.View is BrariVanGridView) {
                var view = (BrariVanGridView)e.View;
                // update selected rows
                view.CaptureSelectedRows(DataSource is DataTable);
                // Unwire child view events
                view.DataSpecificationChanged -= ViewDataSpecChanged;
                view.FocusedRowChanged -= ViewFocusedRowChanged;
                view.ColumnFilterValuesNeeded -= ViewColumnFilterValuesNeeded;
                view.ShowGridMenu -= ViewShowGridMenu;
                view.Click -= ViewClicked;
                view.DoubleClick -= ViewDoubleClicked;
                view.MouseDown -= ViewMouseDown;
                view.SelectionChanged -= ViewSelectionChanged;
                view.Active = false;
            }
        }

        private void BrariVanGridControlViewRegistered(object sender, ViewOperationEventArgs e) {
            if (e.View is BrariVanGridView) {
                var view = (BrariVanGridView)e.View;
                // Wire child view events
                view.DataSpecificationChanged += ViewDataSpecChanged;
                view.FocusedRowChanged += ViewFocusedRowChanged;
                view.ColumnFilterValuesNeeded += ViewColumnFilterValuesNeeded;
                view.ShowGridMenu += ViewShowGridMenu;
                view.Click += ViewClicked;
                view.DoubleClick += ViewDoubleClicked;
                view.MouseDown += ViewMouseDown;
                view.SelectionChanged += ViewSelectionChanged;
                view.InitializeColumns(AllColumnsView(view.TableName));
                view.AddFormatters();
                // need to refresh data...initialization happens after the view is attached to the grid control so no data source changing event gets fired
                RaiseDataSpecificationChanged();
                view.DeserializeExpandedRows();
                view.Active = true;
            }
        }

        private void ViewMouseDown(object sender, MouseEventArgs e) {
            // Get mouse location
            _mouseLocation = e.Location;
        }

        protected override BaseView CreateDefaultView() {
            return CreateView("BrariVanGridView");
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection) {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new BrariVanGridViewInfoRegistrator());
        }
        #region Overridden Methods
        public override void BeginUpdate() {
            if (MainView != null) {
                MainView.BeginSelection();
            }
            base.BeginUpdate();
        }

        protected override void EndUpdate(bool synchronized) {
            base.EndUpdate(synchronized);
            if (MainView != null) {
                MainView.EndSelection();
            }
        }
        protected override AccessibleObject GetAccessibilityObjectById(int objectId) {
            AccessibleObject ret = null;
            try {
                ret = base.GetAccessibilityObjectById(objectId);
            } catch (Exception) {
            }
            return ret;
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Allows the grid control to be "bound" to the underlying
        /// data source in such a way that all of the events can fire
        /// without disrupting the grid layout so that the underlying
        /// DataSource can be updated and a new query can be constructed
        /// without the grid view being updated.
        /// <para/>
        /// Events such as DataSourceChanged and DataMemberChanged can
        /// be trapped by the host application and a new query built.  A
        /// corresponding "EndDataLoad()" event should be wired that will
        /// tell the DataViews that the DataSource has changed in a way
        /// that the DataSource can be rebound to gid view and the new
        /// information can be displayed
        /// <para/>
        /// This has to be done to avoid complications from the grid trying
        /// to display information from the query before the new query is
        /// bound to the datasource.  The DataView will reset its GridLookupLayout
        /// when the DataSource changes and an update will screw things up
        /// badly if youare binding to a completely different layout
        /// </summary>
        public void BeginDataUpdate() {
            _dataChanging++;
            ((BrariVanGridView)MainView).BeginLoad();
        }

        /// <summary>
        /// EndDataUpdate
        /// <para/>
        /// Call after the DataSource has been changed
        /// to tell the grid to re-bind to the new datasource
        /// </summary>
        public void EndDataUpdate() {
            _dataChanging--;
            if (_dataChanging < 0) {
                _dataChanging = 0;
            }
            ((BrariVanGridView)MainView).EndLoad();
        }

        /// <summary>
        /// Gets an indicator of whether the control is in a state
        /// of being updated
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public bool IsDataChanging {
            get { return !(_dataChanging == 0); }
        }

        /// <summary>
        /// Creates and returns the GridView with all of the columns
        /// that originate from the backend data TableName provided 
        /// for customization on the client side
        /// </summary>
        /// <param name="tableName">backend table name</param>
        /// <returns>the GridView with all columns for customization</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public BrariVanGridView AllColumnsView(string tableName) {
            InitializeAllColumnsView(tableName);
            return _allColumnsViews[tableName];
        }

        /// <summary>
        /// Initializes the GridView with all of the columns
        /// that originate from the backend data TableName provided 
        /// for customization on the client side
        /// </summary>
        /// <param name="tableName">backend table name</param>
        protected void InitializeAllColumnsView(string tableName) {
            //initialize the allColumnsView
            bool notInitialized = !_allColumnsViews.ContainsKey(tableName);
            if (notInitialized) {
                var view = new BrariVanGridView((GridControl)null);
                view.TableName = tableName;
                _allColumnsViews.Add(tableName, view);
                RaiseAllColumnsNeeded(tableName);
            }
        }

        /// <summary>
        /// Called on login operation to provide clean slate for
        /// new users logging in...only case it would be called
        /// is with AD or single sign on...or something else
        /// that could be envisioned...single sign on means 
        /// that once the database has been verified,
        /// the datasession will be logged in as guest and then
        /// the user would log in using the new session.  This
        /// will help fix the column layout issue
        /// </summary>
        internal void Reset() {
            _allColumnsViews.Clear();
        }

        /// <summary>
        /// Gets or sets whether user can add/remove columns from
        /// the BrariVanGridControl
        /// </summary>
        [Category("Behavior"),Description("Get or Sets whether the Customize Grid dialog is available to the user"),DefaultValue(true)]
        public bool AllowCustomizing {
            get { return _allowCustomizing; }
            set { _allowCustomizing = value; }
        }
        public virtual void PopulateAllColumnsView(object dataTable, string tableName) {
            var allView = AllColumnsView(tableName);
            allView.BeginUpdate();
            BeginDataUpdate();
            try {
                DataSource = dataTable;
                // clear the columns collection
                allView.Columns.Clear();
                allView.GridControl = this;
                allView.PopulateColumns(dataTable);
                allView.LinkDataSource(this);
                foreach (UnboundFieldObject unbound in ActiveViewProperties.UnboundFields) {
                    allView.AddUnboundColumn(unbound.FieldName, unbound.DisplayMember,
                                             unbound.UnboundColumnType);
                }
                {
                    //set columns visibility before initializing
                    for (var i = allView.Columns.Count - 1; i > -1; i--) {
                        var column = allView.Columns[i] as BrariVanGridColumn;
                        column.OptionsFilter.AllowFilter = AllowFiltering;
                        _activeGridDataInfo.InitializeColumnFromManifest(column);
                        if (_activeGridDataInfo.HiddenFields.Contains(column.FieldName) || 
                            (_activeGridDataInfo.HideKeyFields && _activeGridDataInfo.KeyFields.Contains(column.FieldName))) {
                            allView.Columns.Remove(column);
                        }
                    }
                }
            } finally {
                EndDataUpdate();
                allView.EndUpdate();
            }
        }

        internal BrariVanGridView BuildDefaultView() {
            BeginDataUpdate();
            try {
                InitializeAllColumnsView(ActiveViewProperties.TableName);
                return BrariVanGridView.DefaultView(this);
            } finally {
                EndDataUpdate();
            }
        }
        #endregion

        #region Controller Methods/Events


        /// <summary>
        /// Event raised when the user has manipulated the grid
        /// view and the query should be rebuilt
        /// </summary>
        /// <remarks>The view that will be using this event will not have
        /// been initialized...as such there will be occasions where
        /// difficulty in determining whether the correct grid control
        /// is being triggered occurs.  This is because this Control
        /// is registered AFTER the triggering GridView has been
        /// constructed and registered this object as its DataController</remarks>
        [Category("Data")]
        [Description("Event raised when the user has manipulated the grid view and the query should be rebuilt")]
        public event EventHandler DataSpecificationChanged;
        
        /// <summary>
        /// Occurs right before FilterDataNeeded, allows FilterDataNeeded event to be 
        /// skipped if its work has already been done.
        /// </summary>
        [Category("Data")]
        [Description("Event raised before FilterDataNeeded event to allow the FilterDataNeeded event to be raised/skipped")]
        public event EventHandler<BeforeFilterDataNeededEventArgs> BeforeFilterDataNeeded;

        /// <summary>
        /// Used to allow client code to populate a column's filter list with the complete
        /// list of unique values for the grid's filtered data set.
        /// </summary>
        [Category("Data")]
        [Description("Event raised when column needs all available values for the filter list")]
        public event EventHandler<FilterValuesNeededEventArgs> FilterDataNeeded;

        /// <summary>
        /// Event raised when the focused row in the active
        /// view is changed
        /// </summary>
        /// <remarks>The view that will be using this event will not have
        /// been initialized...as such there will be occasions where
        /// difficulty in determining whether the correct grid control
        /// is being triggered occurs.  This is because this Control
        /// is registered AFTER the triggering GridView has been
        /// constructed and registered this object as its DataController</remarks>
        [Category("Data")]
        [Description(
            "Event raised when the focused row in the active view is changed"
            )]
        public event EventHandler<RowChangedEventArgs> FocusedRowChanged;

        /// <summary>
        /// Gets or sets the <see cref="SelectionChanged"/> value
        /// </summary>
        [Category("Data")]
        [Description("Event raised when a row(s) is added to or removed from the current row selection")]
        public event SelectionChangedEventHandler SelectionChanged;


        /// <summary>
        /// Gets or sets the <see cref="AllColumnsNeeded"/> value
        /// </summary>
        [Description("")]
        [Category("Data")]
        public event EventHandler<PopulateAllColumnsEventArgs> AllColumnsNeeded;

        /// <summary>
        /// Gets or sets the ShowGridMenu Event
        /// </summary>
        [Category("Behavior")]
        [Description("Event raised before the built-in grid menu is displayed")]
        public event EventHandler<GridMenuEventArgs> ShowGridMenu;

        /// <summary>
        /// Gets or sets the ViewClick value
        /// </summary>
        [Category("Action")]
        [Description("Event raised when the view is clicked")]
        public event EventHandler ViewClick;
        /// <summary>
        /// Gets or sets the ViewDoubleClick value
        /// </summary>
        [Category("Action")]
        [Description("Event raised when the view is clicked")]
        public event EventHandler ViewDoubleClick;

        private void ViewDoubleClicked(object sender, EventArgs e) {
            var view = MainView as BrariVanGridView;
            var hitInfo = view.CalcHitInfo(_mouseLocation);
            if (hitInfo.InRow || hitInfo.InRowCell) {
                RaiseViewDoubleClicked();
            }
        }

        private void ViewClicked(object sender, EventArgs e) {
            RaiseViewClicked();
        }   

        private void ViewDataSpecChanged(object sender, EventArgs e){
            RaiseDataSpecificationChanged();
        }

        private void ViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            RaiseFocusRowChanged(new RowChangedEventArgs(e.FocusedRowHandle));
        }

        private void ViewColumnFilterValuesNeeded(object sender, FilterValuesNeededEventArgs e) {
            RaiseFilterDataNeeded(e);
        }

        private void ViewShowGridMenu(object sender, GridMenuEventArgs e) {
            RaiseShowGridMenu(e);
        }

        private void ViewSelectionChanged(object sender, SelectionChangedEventArgs e) {
            RaiseViewSelectionChanged(e);
        }

        private void RaiseViewSelectionChanged(SelectionChangedEventArgs e) {
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null) handler(this, e);
        }

        private void RaiseViewDoubleClicked() {
            var handler = ViewDoubleClick;
            if (handler != null) handler(this, new EventArgs());
        }

        private void RaiseViewClicked() {
            var handler = ViewClick;
            if (handler != null) handler(this, new EventArgs());
        }

        private void RaiseShowGridMenu(GridMenuEventArgs gridMenuEventArgs) {
            EventHandler<GridMenuEventArgs> handler = ShowGridMenu;
            if (handler != null) {
                handler(this, gridMenuEventArgs);
            }
        }

        /// <summary>
        /// Raises the "BeforeFilterDataNeeded Event
        /// </summary>
        /// <param name="beforeFilterDataNeededEventArgs"></param>
        protected virtual void RaiseBeforeFilterDataNeeded(BeforeFilterDataNeededEventArgs beforeFilterDataNeededEventArgs) {
            var filterDataNeeded = BeforeFilterDataNeeded;
            // Copy to a temporary variable to be thread-safe.
            if (filterDataNeeded != null) {
                filterDataNeeded(this, beforeFilterDataNeededEventArgs);
            }
        }

        /// <summary>
        /// Raises the "FilterDataNeeded Event
        /// </summary>
        /// <param name="filterDataNeededEventArgs"></param>
        protected virtual void RaiseFilterDataNeeded(FilterValuesNeededEventArgs filterDataNeededEventArgs) {
            var filterDataNeeded = FilterDataNeeded;
            // Copy to a temporary variable to be thread-safe.
            if (filterDataNeeded != null) {
                filterDataNeeded(this, filterDataNeededEventArgs);
            }
        }

        /// <summary>
        /// Raises the event that is fired when an
        /// action on the grid changes the user's
        /// view such that the query should be rebuilt
        /// </summary>
        protected virtual void RaiseDataSpecificationChanged() {
            var specificationChanged = DataSpecificationChanged;
            // Copy to a temporary variable to be thread-safe.
            if (specificationChanged != null) {
                specificationChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the event that reports that the focused row has changed
        /// </summary>
        protected virtual void RaiseFocusRowChanged(RowChangedEventArgs rowChangeEventArgs) {
            var focusedRowChanged = FocusedRowChanged;
            // Copy to a temporary variable to be thread-safe.
            if (focusedRowChanged != null) {
                focusedRowChanged(this, rowChangeEventArgs);
            }
        }

        /// <summary>
        /// Raises the event to request that all available columns be
        /// loaded into the view
        /// </summary>
        protected virtual void RaiseAllColumnsNeeded(string tablename) {
            var handler = AllColumnsNeeded;
            // Copy to a temporary variable to be thread-safe.
            if (handler != null) {
                handler(this, new PopulateAllColumnsEventArgs(tablename));
            }
        }

        /// <summary>
        /// Gets the PrimaryKeyField for the grid control
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrimaryKeyField {
            get {
                string ret = "";
                foreach (FieldObject field in ActiveViewProperties.KeyFields) {
                    if (field.IsPrimaryKey) {
                        ret = field.FieldName;
                        break;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets or Sets whether this grid views can auto refresh their data
        /// </summary>
        [DefaultValue(false), Description("Gets or Sets whether this grid views can auto refresh their data"), Category("Behavior")]
        public bool AllowAutoRefresh {
            get { return _allowAutoRefresh; }
            set { _allowAutoRefresh = value; }
        }

        /// <summary>
        /// Gets or Sets whether date/time grid columns are converted from UniversalTime to local time when displayed
        /// </summary>
        [DefaultValue(true), Description("Gets or Sets whether date/time grid columns are converted from UniversalTime to local time when displayed"), Category("Behavior")]
        public bool UtcEnabled {
            get { return _utcEnabled; }
            set { _utcEnabled = value; }
        }

        /// <summary>
        /// Gets or Sets whether the user can filter the grid
        /// </summary>
        [DefaultValue(true), Description("Gets or Sets whether the user can filter the grid"), Category("Behavior")]
        public bool AllowFiltering {
            get { return _allowFiltering; }
            set { _allowFiltering = value; }
        }

        /// <summary>
        /// Gets or Sets whether the BestFit (All Columns) menu item is available to the user
        /// </summary>
        [DefaultValue(false), Description("Gets or Sets whether the BestFit (All Columns) menu item is available to the user"), Category("Options")]
        public bool ShowBestFitAllColumns {
            get { return _showBestFitAllColumns; }
            set { _showBestFitAllColumns = value; }
        }

        /// <summary>
        /// Gets the <see cref="ActiveViewProperties"/> value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ViewDefinition ActiveViewProperties {
            get {
                if (_activeGridDataInfo == null) {
                    _activeGridDataInfo = new ViewDefinition();
                }
                return _activeGridDataInfo;
            }
            set { _activeGridDataInfo = value; }
        }

        /// <summary>
        /// Sets whether the grid is bound to an external DataSource or
        /// is being populated directly by in-memory means
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool UsesExternalData {
            get { return _usesExternalData; }
            set { _usesExternalData = value; }
        }
        #endregion


        #region IManageableView Members

        IManagedView IViewManageable.NewManagedView(ViewDisplayType displayType) {
            return new BrariVanGridView();
        }

        IManagedView IViewManageable.NewManagedView(ViewDisplayType displayType, string layoutPath) {
            return new BrariVanGridView(this, layoutPath);
        }

        IManagedView IViewManageable.NewManagedView(ViewDisplayType displayType, IViewManageable controller) {
            return new BrariVanGridView(controller as BrariVanGridControl);
        }

        IManagedView IViewManageable.ActiveView {
            get { return MainView as BrariVanGridView; }
            set { MainView = (BrariVanGridView)value; }
        }

        void IViewManageable.RefreshDataSource() {
            RefreshDataSource();
        }

        void IViewManageable.AddView(IManagedView view) {
            ViewCollection.Add(view as BrariVanGridView);
        }

        IManagedView IViewManageable.BuildDefaultView() {
            return BuildDefaultView();
        }

        void IViewManageable.RemoveView(IManagedView view) {
            ViewCollection.Remove(view as BrariVanGridView);
        }

        public void ResetDefaultView(BaseView view) {
            SetDefaultView(view);
        }
        #endregion
    }
}
