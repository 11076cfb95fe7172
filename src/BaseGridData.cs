/*
 * Abstract component that ties a data source to a BrariVanGridControl. Assigning Grid unhooks the
 * previous control and subscribes to the new one's DataSpecificationChanged and AllColumnsNeeded
 * events, which then drive the abstract UpdateDataSpecification and PopulateAllColumnsView. When
 * the component was created at design time, no handlers are attached. The protected raise methods
 * let derived types fire GridDataChanging and GridDataChanged, and the abstract properties expose
 * record counts.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting.Messaging;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// This is the base class for all data stores represented by a 
    /// BrariVanGrid
    /// </summary>
    public abstract class BaseGridData : Component
    {
        #region Private Fields

        private BrariVanGridControl _grid;
        private bool _isDesigning;
        private bool _allowStats = true;
        private bool _showRecordCount;

        #endregion Private Fields

        #region Constructors

        public BaseGridData()
        {
            // Design mode is read once here, and HookGrid checks only this stored flag, so a
            // component created at design time never attaches grid handlers.
            _isDesigning = (LicenseUsageMode.Designtime == LicenseManager.UsageMode);
        }

        #endregion Constructors

        #region Virtual Methods

        internal virtual void Reset()
        {
        }

        #endregion Virtual Methods

        #region Public Methods

        /// <summary>
        /// With forceRefresh the virtual Reset runs first (it is empty in this class), and then the
        /// abstract update runs, so the update sees whatever state Reset cleared.
        /// </summary>
        public void UpdateDataSpecification(bool forceRefresh)
        {
            if (forceRefresh)
            {
                Reset();
            }
            UpdateDataSpecification();
        }

        /// <summary>
        /// Does nothing here, so calling it has no effect unless a derived type overrides it.
        /// </summary>
        public virtual void RequeryData(int[] primaryKeys)
        {
        }

        public virtual void RequeryData(int[] primaryKeys, String primaryKeyField)
        {
        }

        #endregion Public Methods

        #region Abstract Methods

        protected abstract void PopulateAllColumnsView(object sender, PopulateAllColumnsEventArgs e);
        public abstract void UpdateDataSpecification();

        #endregion Abstract Methods

        #region Protected Properties

        protected bool IsDesigning
        {
            get { return _isDesigning; }
        }

        #endregion Protected Properties

        #region Private Methods

        /// <summary>
        /// Forwards every data specification change from the grid to the abstract update without
        /// calling Reset.
        /// </summary>
        private void GridViewDataSpecChanged(object sender, EventArgs e)
        {
            UpdateDataSpecification();
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// The Grid setter calls this in pairs: with false for the old grid before the field
        /// changes, and with true for the new one.
        /// </summary>
        protected virtual void HookGrid(bool connecting)
        {
            // We don't have anything to hook if we don't have a grid
            if (null == _grid)
            {
                return;
            }

            if (!_isDesigning)
            {
                if (connecting)
                {
                    _grid.DataSpecificationChanged += new EventHandler(GridViewDataSpecChanged);
                    _grid.AllColumnsNeeded += new EventHandler<PopulateAllColumnsEventArgs>(PopulateAllColumnsView);
                }
                else
                {
                    // Removing with a new delegate works because delegates compare equal when
                    // their target and method match, so this detaches the handlers added above.
                    _grid.DataSpecificationChanged -= new EventHandler(GridViewDataSpecChanged);
                    _grid.AllColumnsNeeded -= new EventHandler<PopulateAllColumnsEventArgs>(PopulateAllColumnsView);
                }
            }
        }

        #endregion Protected Methods

        #region Backing Methods for Events

        protected virtual void RaiseGridDataChanged(GridDataChangedEventArgs gridDataChangedEventArgs)
        {
            // Copying the event to a local avoids a race where the last handler unsubscribes
            // between the null check and the call.
            EventHandler<GridDataChangedEventArgs> invoker = GridDataChanged;
            if (null != invoker)
            {
                invoker(this, gridDataChangedEventArgs);
            }
        }

        protected virtual void RaiseGridDataChanging(GridDataChangingEventArgs gridDataChangingEventArgs)
        {
            EventHandler<GridDataChangingEventArgs> invoker = GridDataChanging;
            if (null != invoker)
            {
                invoker(this, gridDataChangingEventArgs);
            }
        }

        #endregion Backing Methods for Events

        #region Events

        public event EventHandler<GridDataChangedEventArgs> GridDataChanged;
        public event EventHandler<GridDataChangingEventArgs> GridDataChanging;

        #endregion Events

        #region Public Proprerties

        [Category("Grid")]
        [Description("Gets or Sets the BrariVanGridControl to listen to")]
        public BrariVanGridControl Grid
        {
            get
            {
                return _grid;
            }
            set
            {
                // Skipping an unchanged value avoids subscribing the same handlers twice; setting
                // null only unhooks the old grid, because HookGrid returns early when the field is
                // null.
                if (_grid != value)
                {
                    HookGrid(false);
                    _grid = value;
                    HookGrid(true);
                }
            }
        }

        [Description("Gets or Sets whether the stats event is fired")]
        [Category("Misc")]
        [DefaultValue(true)]
        public bool AllowStats
        {
            get
            {
                return _allowStats;
            }
            set
            {
                _allowStats = value;
            }
        }

        [DefaultValue(false)]
        [Category("Misc")]
        [Description("Gets or Sets whether the we get the available Record count when the stats event fires")]
        public bool ShowRecordCount
        {
            get { return _showRecordCount; }
            set { _showRecordCount = value; }
        }

        /// <summary>
        /// Hidden from the property grid and never serialized, since the value is supplied by the
        /// derived type at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract int RecordsAvailable { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract int RecordsReturned { get; }

        #endregion Public Proprerties
    }
}
