/*
 * Repository settings for a lookup editor whose list can include a null row and be narrowed by a
 * filter manager. Setting DataSource may append the collection's null representation to the list,
 * then wraps the data in a fresh BindingSource that becomes the base data source. Before each
 * popup opens, the popup width is fixed from the owner editor unless columns size automatically.
 * Sorting and auto-search are also reset to the sort column captured at construction. Column
 * widths come either from every row or from the longest text among the first 1000 rows, plus
 * padding for cells and headers. Sort is what the popup form calls to re-sort after its filter
 * state changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Controls;
using System.Collections;
using BrariVan.Core.BOM;

namespace BrariVan.Application.Framework.WinForms
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemBrariVanLookUpEdit : RepositoryItemLookUpEdit
    {
        #region Constants

        /// <summary>
        /// Extra padding added to a column's caption width on top of the cell padding.
        /// </summary>
        private const int headerWidthAdjustment = 25;
        /// <summary>
        /// Padding added to every measured text width, for cells and captions alike.
        /// </summary>
        private const int columnWidthAdjustment = 6;

        #endregion

        #region Instance Fields

        /// <summary>
        /// Cached popup width. Zero means not yet computed, so RaiseQueryPopUp asks the owner
        /// editor once and then reuses the value.
        /// </summary>
        private int _popupWidth;
        private BrariVanLookUpFilterManager _filterManager;
        private object _dataSource;
        /// <summary>
        /// The sort column captured in the constructor, which every popup opening restores.
        /// </summary>
        private int _defaultSortColumnIndex;
        private BindingSource _bindingSource;
        /// <summary>
        /// Container that owns the BindingSource objects this item creates. It is disposed with the
        /// item.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Instance Properties

        /// <summary>
        /// Set by DataSource to the collection's null representation and copied by Assign.
        /// </summary>
        private object _nullListItem;
        internal object NullListItem
        {
            get
            {
                return _nullListItem;
            }
        }

        #endregion

        #region Constructors

        static RepositoryItemBrariVanLookUpEdit()
        {
            Register();
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Returns reference BrariVanLookUpEdit.
        /// </summary>
        public BrariVanLookUpEdit OwnerEdit
        {
            get
            {
                return base.OwnerEdit as BrariVanLookUpEdit;
            }
        }

        [DefaultValue(SearchMode.OnlyInPopup)]
        public SearchMode SearchMode
        {
            get
            {
                return base.SearchMode;
            }
            set
            {
                base.SearchMode = value;
            }
        }

        [DefaultValue(ShowDropDown.Never)]
        public ShowDropDown ShowDropDown
        {
            get
            {
                return base.ShowDropDown;
            }
            set
            {
                base.ShowDropDown = value;
            }
        }

        [DefaultValue("")]
        public string NullText
        {
            get
            {
                return base.NullText;
            }
            set
            {
                base.NullText = value;
            }
        }

        [DefaultValue(DefaultBoolean.True)]
        public DefaultBoolean AllowNullInput
        {
            get
            {
                return base.AllowNullInput;
            }
            set
            {
                base.AllowNullInput = value;
            }
        }
        
        [DefaultValue(false)]
        public bool HotBrariVanems
        {
            get
            {
                return base.HotBrariVanems;
            }
            set
            {
                base.HotBrariVanems = value;
            }
        }
        
        private LookUpColumnSizingMode _lookUpColumnSizingMode = LookUpColumnSizingMode.Quick;
        [DefaultValue(LookUpColumnSizingMode.Quick)]
        [Description("Gets or sets the mode of sizing the lookup columns.")]
        public LookUpColumnSizingMode LookUpColumnSizingMode
        {
            get
            {
                return _lookUpColumnSizingMode;
            }
            set
            {
                _lookUpColumnSizingMode = value;
            }
        }

        [Browsable(false)]
        public int ItemCount
        {
            get
            {
                // Counts rows as the base data adapter sees them, including any null row that
                // DataSource appended.
                return DataAdapter.ItemCount;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Data")]
        [Description("Gets or sets the source of data displayed in the dropdown window.")]
        [DefaultValue("")]
        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // The null row is added only when null input is allowed and the value is an
                // IBOMCollection. The list obtained from it must also be growable and must not
                // already contain the row. For example, a growable 3-item collection becomes 4
                // items, and setting the same collection again adds nothing because Contains finds
                // the row.
                if (this.AllowNullInput == DefaultBoolean.True)
                {
                    IBOMCollection dataSource = value as IBOMCollection;
                    if (dataSource != null)
                    {
                        _nullListItem = dataSource.GetNullRepresentation(string.Empty);
                    }

                    IList list = GetDataSourceList(value);
                    if ((dataSource != null) && (list != null) && !list.Contains(_nullListItem) && !list.IsFixedSize)
                    {
                        list.Add(_nullListItem);
                    }
                }

                _dataSource = value;
                // The previous BindingSource is disposed only if this item's container owns it.
                // One received from another item through Assign belongs to that item's container
                // and is left alone. A new BindingSource is created in components every time.
                if ((_bindingSource != null) && (_bindingSource.Container == components))
                {
                    _bindingSource.Dispose();
                }
                _bindingSource = new BindingSource(components);
                _bindingSource.DataSource = _dataSource;
                // The base sees only the BindingSource, while the DataSource getter returns the
                // raw value.
                base.DataSource = _bindingSource;
            }
        }

        public BindingSource BindingSource
        {
            get
            {
                return _bindingSource;
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        public BrariVanLookUpFilterManager FilterManager
        {
            get
            {
                return _filterManager;
            }
            set
            {
                _filterManager = value;
            }
        }
        
        #endregion

        /// <summary>
        /// Designer/DevExpress constructor
        /// </summary>
        public RepositoryItemBrariVanLookUpEdit() : base()
        {
            InitializeComponent();
            // assign DefaultSortOrder from
            // ctor not InitializeComponent
            // because this must remain
            // immutable
            _defaultSortColumnIndex = base.SortColumnIndex;
        }

        /// <summary>
        /// Creates the container and an initial, empty BindingSource. It then sets null input, the
        /// underlined font, empty null text, popup-only search and no automatic dropdown, matching
        /// the DefaultValue attributes above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _bindingSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(_bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // repositoryItemBrariVanLookUpEdit Settings
            // 
            this.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Underline)));
            this.NullText = "";
            this.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            ((System.ComponentModel.ISupportInitialize)(_bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        internal const string EditorName = "BrariVanLookUpEdit";

        public static void Register()
        {
            // Adds this editor to the DevExpress registry under EditorName with the lookup view
            // info, a button-edit painter and the lookup image. The static constructor calls it.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    EditorName,
                    typeof(BrariVanLookUpEdit),
                    typeof(RepositoryItemBrariVanLookUpEdit),
                    typeof(DevExpress.XtraEditors.ViewInfo.LookUpEditViewInfo),
                    new DevExpress.XtraEditors.Drawing.ButtonEditPainter(),
                    true,
                    EditImageIndexes.LookUpEditor));
        }

        /// <summary>
        /// Implements DevExpress.XtraEditors.Repository.RepositoryItem.Assign
        /// method.
        /// </summary>
        /// <param name="item">The repository item whose properties are to be assigned to this instance.</param>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemBrariVanLookUpEdit source = item as RepositoryItemBrariVanLookUpEdit;
                if (source != null)
                {
                    // These are reference copies, so both items share the filter manager, the data
                    // and the BindingSource. The BindingSource stays in the source item's
                    // container, which keeps this item's DataSource setter from disposing it.
                    _lookUpColumnSizingMode = source._lookUpColumnSizingMode;
                    _popupWidth = source._popupWidth;
                    _filterManager = source._filterManager;
                    _defaultSortColumnIndex = source._defaultSortColumnIndex;
                    _nullListItem = source._nullListItem;
                    _dataSource = source._dataSource;
                    _bindingSource = source._bindingSource;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes every BindingSource created in it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void RaiseQueryPopUp(CancelEventArgs e)
        {
            // In Auto sizing mode the base decides the popup width. In other modes the first width
            // obtained from the owner editor is cached and reapplied on each opening.
            if (this.LookUpColumnSizingMode != LookUpColumnSizingMode.Auto)
            {
                if ((_popupWidth == 0) && (OwnerEdit != null))
                {
                    _popupWidth = OwnerEdit.GetPopupWidth();
                }
                PopupWidth = _popupWidth;
            }
            // Discards any sort chosen in the last popup, restoring the constructor's sort column
            // and making it the auto-search column as well.
            SortColumnIndex = _defaultSortColumnIndex;
            AutoSearchColumnIndex = this.SortColumnIndex;
            base.RaiseQueryPopUp(e);
        }

        public override int MeasureColumn(Graphics g, DevExpress.XtraEditors.Controls.LookUpColumnInfo column)
        {
            // Auto mode measures every row's text. Any other mode measures only the longest string
            // among the first 1000 rows.
            if (LookUpColumnSizingMode == Framework.WinForms.LookUpColumnSizingMode.Auto)
            {
                return AccurateMeasureColumn(g, column);
            }
            return QuickMeasureColumn(g, column, 1000);
        }

        internal static IList GetDataSourceList(object dataSource)
        {
            // Accepts a list directly or unwraps an IListSource. Anything else gives null.
            IList list = dataSource as IList;
            if ((list == null) && (dataSource is IListSource))
            {
                list = ((IListSource)dataSource).GetList();
            }
            return list;
        }

        /// <summary>
        /// Takes the widest rendered cell text plus columnWidthAdjustment and compares it with the
        /// caption width plus both adjustments. Every row is measured, so the cost grows with the
        /// row count. For example, a widest cell of 120 gives 126 and a caption of 40 gives 71, so
        /// the result is 126.
        /// </summary>
        private int AccurateMeasureColumn(Graphics g, DevExpress.XtraEditors.Controls.LookUpColumnInfo column)
        {
            int maxCellWidth = 0;
            int itemCount = DataAdapter.ItemCount;
            for (int i = 0; i < itemCount; i++)
            {
                string text = DataAdapter.GetCellString(column, i);
                Size cellSize = Style.CalcTextSize(g, text, 0).ToSize();
                maxCellWidth = Math.Max(maxCellWidth, cellSize.Width + columnWidthAdjustment);
            }
            Size captionSize = Style.CalcTextSize(g, column.Caption, 0).ToSize();
            int headerWidth = captionSize.Width + columnWidthAdjustment + headerWidthAdjustment;
            return Math.Max(maxCellWidth, headerWidth);
        }

        /// <summary>
        /// Character count stands in for rendered width, so only one string is drawn-measured. It
        /// is the longest among at most maxItemsToMeasure rows, and the first one wins on ties. For
        /// example, rows "ab", "abcd" and "wxyz" measure "abcd". With no rows, the empty string is
        /// measured and the caption width decides.
        /// </summary>
        private int QuickMeasureColumn(Graphics g, DevExpress.XtraEditors.Controls.LookUpColumnInfo column, int maxItemsToMeasure)
        {
            int longestLength = 0;
            string longestText = string.Empty;
            int itemsToMeasure = Math.Min(maxItemsToMeasure, DataAdapter.ItemCount);
            for (int i = 0; i < itemsToMeasure; i++)
            {
                string cellString = DataAdapter.GetCellString(column, i);
                int length = cellString.Length;
                if (length > longestLength)
                {
                    longestLength = length;
                    longestText = cellString;
                }
            }
            Size textSize = Style.CalcTextSize(g, longestText, 0).ToSize();
            int cellWidth = textSize.Width + columnWidthAdjustment;
            Size captionSize = Style.CalcTextSize(g, column.Caption, 0).ToSize();
            int headerWidth = captionSize.Width + columnWidthAdjustment + headerWidthAdjustment;
            return Math.Max(cellWidth, headerWidth);
        }

        internal void AddDefaultButton()
        {
            Buttons.Clear();
            EditorButton button = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo);
            button.IsDefaultButton = true;
            Buttons.Add(button);
        }

        internal void Sort(int columnIndex)
        {
            // Out-of-range indices, including -1, are ignored.
            if ((columnIndex > -1) && (columnIndex < Columns.Count))
            {
                DataAdapter.SortByColumn(Columns[columnIndex]);
            }
        }

        internal System.Collections.ArrayList GetFilteredList()
        {
            // Requires a filter manager. The manager receives the raw list behind DataSource,
            // including any appended null row.
            return _filterManager.GetFilteredList(GetDataSourceList(this.DataSource));
        }

        public string GetDisplayTextByRowIndex(int rowIndex)
        {
            // Reads the ValueMember value at rowIndex from the data source and formats it the way
            // the editor displays that value.
            return GetDisplayText(GetDataSourceValue(ValueMember, rowIndex));
        }
    }
}
