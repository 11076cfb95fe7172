// Stand-in for DevExpress (XtraGrid): the grid control. It owns views (MainView shows), a data source and
// repository items; it shows its main view's rows in a DataGridView (virtual mode) inside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }

    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);

    public class ViewFocusEventArgs : EventArgs
    {
        public ViewFocusEventArgs(BaseView previousView, BaseView view)
        {
            PreviousView = previousView;
            View = view;
        }

        public BaseView PreviousView { get; private set; }
        public BaseView View { get; private set; }
    }

    /// <summary>The views a grid owns.</summary>
    public class ViewRepositoryCollection : CollectionBase
    {
        private readonly GridControl _grid;

        public ViewRepositoryCollection(GridControl grid)
        {
            _grid = grid;
        }

        public BaseView this[int index]
        {
            get { return (BaseView)List[index]; }
        }

        public int Add(BaseView view)
        {
            int i = List.IndexOf(view);
            return i >= 0 ? i : List.Add(view);
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views)
            {
                Add(v);
            }
        }

        public void Remove(BaseView view)
        {
            if (List.Contains(view))
            {
                List.Remove(view);
            }
        }

        public bool Contains(BaseView view)
        {
            return List.Contains(view);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseView view = (BaseView)value;
            if (view.GridControl != _grid)
            {
                view.GridControl = _grid;
            }
        }
    }

    public class GridLevelNode
    {
        private readonly GridLevelNodeCollection _nodes = new GridLevelNodeCollection();

        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }

        public GridLevelNodeCollection Nodes
        {
            get { return _nodes; }
        }
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        public GridLevelNode this[int index]
        {
            get { return (GridLevelNode)List[index]; }
        }

        public int Add(GridLevelNode node)
        {
            return List.Add(node);
        }

        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode n in nodes)
            {
                List.Add(n);
            }
        }
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    /// <summary>The navigator bar under the rows (not shown here).</summary>
    public class ControlNavigator
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
    }

    [ToolboxItem(true)]
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;
        public const int AutoFilterRowHandle = -2147483646;

        private readonly ViewRepositoryCollection _views;
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private readonly InfoCollection _availableViews = new InfoCollection();
        private readonly GridLevelTree _levelTree = new GridLevelTree();
        private readonly ControlNavigator _navigator = new ControlNavigator();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly GridDisplay _display;
        private BaseView _mainView;
        private BaseView _focusedView;
        private object _dataSource;
        private string _dataMember = string.Empty;
        private int _updateCount;
        private int _initCount;
        private bool _creatingDefaultView;

        public GridControl()
        {
            _views = new ViewRepositoryCollection(this);
            _display = new GridDisplay(this);
            _display.Dock = DockStyle.Fill;
            Controls.Add(_display);
            _display.BringToFront();
            RegisterAvailableViewsCore(_availableViews);
        }

        /// <summary>Raised when a view becomes the main view (ViewRemoved: when it stops being it).</summary>
        public event ViewOperationEventHandler ViewRegistered;
        public event ViewOperationEventHandler ViewRemoved;
        public event ViewFocusEventHandler FocusedViewChanged;
        public event EventHandler DataSourceChanged;
        public event KeyEventHandler ProcessGridKey;

        /// <summary>The DataGridView that shows the main view.</summary>
        [Browsable(false)]
        public DataGridView Display
        {
            get { return _display; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ViewRepositoryCollection ViewCollection
        {
            get { return _views; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemCollection RepositoryItems
        {
            get { return _repositoryItems; }
        }

        [Browsable(false)]
        public InfoCollection AvailableViews
        {
            get { return _availableViews; }
        }

        public GridLevelTree LevelTree
        {
            get { return _levelTree; }
        }

        public ControlNavigator EmbeddedNavigator
        {
            get { return _navigator; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return _lookAndFeel; }
        }

        /// <summary>True while the grid disposes itself and its views.</summary>
        [Browsable(false)]
        public bool GridDisposing { get; private set; }

        /// <summary>The view shown at the top level: the main view (no detail view is ever maximized here).</summary>
        [Browsable(false)]
        public BaseView DefaultView
        {
            get { return MainView; }
        }

        /// <summary>The view at the top level; made by CreateDefaultView when none is set.</summary>
        public BaseView MainView
        {
            get
            {
                if (_mainView == null && !IsDisposed && !_creatingDefaultView)
                {
                    _creatingDefaultView = true;
                    try
                    {
                        _mainView = CreateDefaultView();
                    }
                    finally
                    {
                        _creatingDefaultView = false;
                    }
                    if (_mainView != null)
                    {
                        if (!_views.Contains(_mainView))
                        {
                            _views.Add(_mainView);
                        }
                        _mainView.SetGridDataSource(_dataSource, _dataMember);
                    }
                }
                return _mainView;
            }
            set
            {
                if (_mainView == value)
                {
                    return;
                }
                BaseView old = _mainView;
                _mainView = value;
                if (value != null)
                {
                    if (!_views.Contains(value))
                    {
                        _views.Add(value);
                    }
                    if (value.GridControl != this)
                    {
                        value.GridControl = this;
                    }
                    value.SetGridDataSource(_dataSource, _dataMember);
                }
                if (old != null)
                {
                    RaiseViewRemoved(old);
                }
                if (value != null)
                {
                    RaiseViewRegistered(value);
                }
                SetFocusedView(value);
                RefreshDisplay();
            }
        }

        [Browsable(false)]
        public BaseView FocusedView
        {
            get { return _focusedView ?? _mainView; }
            set { SetFocusedView(value); }
        }

        private void SetFocusedView(BaseView view)
        {
            if (_focusedView == view)
            {
                return;
            }
            BaseView old = _focusedView;
            _focusedView = view;
            if (FocusedViewChanged != null)
            {
                FocusedViewChanged(this, new ViewFocusEventArgs(old, view));
            }
        }

        [AttributeProvider(typeof(IListSource)), DefaultValue(null)]
        public virtual object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource == value)
                {
                    return;
                }
                _dataSource = value;
                OnDataSourceChanged();
            }
        }

        [DefaultValue("")]
        public virtual string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? string.Empty;
                OnDataSourceChanged();
            }
        }

        protected virtual void OnDataSourceChanged()
        {
            if (_mainView != null)
            {
                _mainView.SetGridDataSource(_dataSource, _dataMember);
            }
            if (DataSourceChanged != null)
            {
                DataSourceChanged(this, EventArgs.Empty);
            }
            RefreshDisplay();
        }

        public virtual void RefreshDataSource()
        {
            if (_mainView != null)
            {
                _mainView.SetGridDataSource(_dataSource, _dataMember);
            }
            RefreshDisplay();
        }

        /// <summary>Makes a view by its registered name (see RegisterAvailableViewsCore).</summary>
        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator info = _availableViews[name];
            if (info == null)
            {
                return null;
            }
            return info.CreateView(this);
        }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
            collection.Add(new AdvBandedGridInfoRegistrator());
        }

        /// <summary>Makes <paramref name="view"/> the view shown at the top level.</summary>
        public void SetDefaultView(BaseView view)
        {
            MainView = view;
        }

        public virtual void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            EndUpdate(true);
        }

        protected virtual void EndUpdate(bool synchronized)
        {
            if (_updateCount > 0)
            {
                _updateCount--;
            }
            if (_updateCount == 0)
            {
                RefreshDisplay();
            }
        }

        public virtual void BeginInit()
        {
            _initCount++;
        }

        public virtual void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }
            if (_initCount == 0)
            {
                RefreshDisplay();
            }
        }

        [Browsable(false)]
        public bool IsLoading
        {
            get { return _initCount > 0; }
        }

        private void RaiseViewRegistered(BaseView view)
        {
            if (ViewRegistered != null)
            {
                ViewRegistered(this, new ViewOperationEventArgs(view));
            }
        }

        private void RaiseViewRemoved(BaseView view)
        {
            if (ViewRemoved != null)
            {
                ViewRemoved(this, new ViewOperationEventArgs(view));
            }
        }

        internal void RaiseProcessGridKey(KeyEventArgs e)
        {
            if (ProcessGridKey != null)
            {
                ProcessGridKey(this, e);
            }
        }

        /// <summary>Shows the view as it is when the grid is shown (columns it hides since its last rebuild).</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshDisplay();
        }

        /// <summary>Rebuilds the shown rows and columns from the main view (unless updates are locked).</summary>
        internal void RefreshDisplay()
        {
            if (_updateCount == 0 && _initCount == 0 && !IsDisposed)
            {
                _display.Rebuild(_mainView as ColumnView);
            }
        }

        internal void InvalidateDisplay()
        {
            if (!IsDisposed)
            {
                _display.Invalidate();
            }
        }

        internal void BeginEditCell(ColumnView view)
        {
            if (view == _mainView)
            {
                _display.BeginEditCell();
            }
        }

        internal void EndEditCell(ColumnView view)
        {
            if (view == _mainView)
            {
                _display.EndEditCell();
            }
        }

        /// <summary>The control editing the current cell, if any.</summary>
        [Browsable(false)]
        public Control ActiveEditControl
        {
            get { return _display.EditingControl; }
        }

        internal GridHitInfo CalcHitInfo(GridView view, Point pt)
        {
            return _display.CalcHitInfo(view, pt);
        }

        internal Rectangle GetCellBounds(GridView view, int rowHandle, Columns.GridColumn column)
        {
            return view == _mainView ? _display.GetCellBounds(rowHandle, column) : Rectangle.Empty;
        }

        internal void ShowFocusedRow(ColumnView view)
        {
            if (view == _mainView && !IsDisposed)
            {
                _display.SyncFocus(view);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GridDisposing = true;
                BaseView[] views = new BaseView[_views.Count];
                for (int i = 0; i < views.Length; i++)
                {
                    views[i] = _views[i];
                }
                foreach (BaseView v in views)
                {
                    v.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
