// Stand-in for DevExpress (XtraGrid.Views.Base): option sets of views.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewOptionsBehavior
    {
        public ViewOptionsBehavior()
        {
            Editable = true;
            AutoPopulateColumns = true;
            AllowExpandOnDblClick = true;
        }

        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public bool AllowExpandOnDblClick { get; set; }
        public bool AllowPartialRedrawOnScrolling { get; set; }
        public bool SmartVertScrollBar { get; set; }
    }

    /// <summary>An option set the display shows: Changed is called when one of its shown options changes.</summary>
    public abstract class ViewDisplayOptions
    {
        internal Action Changed;

        protected void Set(ref bool field, bool value)
        {
            if (field != value)
            {
                field = value;
                if (Changed != null)
                {
                    Changed();
                }
            }
        }
    }

    public class ViewOptionsSelection : ViewDisplayOptions
    {
        public ViewOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
            EnableAppearanceHideSelection = true;
            UseIndicatorForSelection = true;
        }

        private bool _multiSelect;

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { Set(ref _multiSelect, value); }
        }

        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool InvertSelection { get; set; }
    }

    public class ViewOptionsView : ViewDisplayOptions
    {
        public ViewOptionsView()
        {
            ShowColumnHeaders = true;
            ShowGroupPanel = true;
            ShowHorzLines = true;
            ShowVertLines = true;
            ShowIndicator = true;
            ShowBands = true;
            ShowDetailButtons = true;
            ColumnAutoWidth = true;
        }

        private bool _columnAutoWidth;
        private bool _showAutoFilterRow;
        private bool _showColumnHeaders;
        private bool _showGroupPanel;
        private bool _showIndicator;

        public bool ColumnAutoWidth
        {
            get { return _columnAutoWidth; }
            set { Set(ref _columnAutoWidth, value); }
        }

        public bool ShowAutoFilterRow
        {
            get { return _showAutoFilterRow; }
            set { Set(ref _showAutoFilterRow, value); }
        }

        public bool ShowColumnHeaders
        {
            get { return _showColumnHeaders; }
            set { Set(ref _showColumnHeaders, value); }
        }

        public bool ShowGroupPanel
        {
            get { return _showGroupPanel; }
            set { Set(ref _showGroupPanel, value); }
        }

        public bool ShowIndicator
        {
            get { return _showIndicator; }
            set { Set(ref _showIndicator, value); }
        }

        /// <summary>
        /// These properties are plain auto-properties that never call Changed, so setting them does
        /// not notify the owner the way MultiSelect, ColumnAutoWidth and the other Set-backed
        /// options do. In DevExpress, changing any view option raises the options' change
        /// notification and updates the view.
        /// </summary>
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowBands { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupedColumns { get; set; }
    }

    public class ViewOptionsFilter
    {
        public ViewOptionsFilter()
        {
            AllowFilterEditor = true;
            AllowMRUFilterList = true;
            AllowColumnMRUFilterList = true;
        }

        public bool AllowFilterEditor { get; set; }
        public bool AllowMRUFilterList { get; set; }
        public bool AllowColumnMRUFilterList { get; set; }
    }

    public class ViewOptionsLayoutColumns
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public class ViewOptionsLayout : OptionsLayoutBase
    {
        private readonly ViewOptionsLayoutColumns _columns = new ViewOptionsLayoutColumns();

        public ViewOptionsLayout()
        {
            StoreDataSettings = true;
            StoreVisualOptions = true;
        }

        public ViewOptionsLayoutColumns Columns
        {
            get { return _columns; }
        }

        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreDataSettings { get; set; }
        public bool StoreVisualOptions { get; set; }
    }

    public class ViewOptionsMenu
    {
        public ViewOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
            EnableGroupPanelMenu = true;
        }

        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }

    public class ViewOptionsCustomization
    {
        public ViewOptionsCustomization()
        {
            AllowColumnMoving = true;
            AllowColumnResizing = true;
            AllowFilter = true;
            AllowGroup = true;
            AllowSort = true;
        }

        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnResizing { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
    }

    public class ViewOptionsDetail
    {
        public ViewOptionsDetail()
        {
            EnableMasterViewMode = true;
            ShowDetailTabs = true;
            AllowZoomDetail = true;
        }

        public bool EnableMasterViewMode { get; set; }
        public bool AllowZoomDetail { get; set; }
        public bool ShowDetailTabs { get; set; }
        public bool SmartDetailExpand { get; set; }
    }

    public class ViewOptionsNavigation
    {
        public ViewOptionsNavigation()
        {
            AutoMoveRowFocus = true;
        }

        public bool AutoMoveRowFocus { get; set; }
        public bool UseTabKey { get; set; }
    }
}
