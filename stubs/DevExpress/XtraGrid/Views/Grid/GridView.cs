// Stand-in for DevExpress (XtraGrid.Views.Grid): the grid view (rows and columns, group panel, column menu, detail views)
// and its events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Summary, Column, Group, Row }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridMenuType menuType, GridViewMenu menu, Point point, bool allow)
        {
            MenuType = menuType;
            Menu = menu;
            Point = point;
            Allow = allow;
        }

        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
        public GridHitInfo HitInfo { get; internal set; }
    }

    /// <summary>An entry of a column's filter list.</summary>
    public class FilterItem
    {
        public FilterItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox)
        {
            Column = column;
            ComboBox = comboBox;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItemComboBox ComboBox { get; private set; }
    }

    public delegate void CustomFilterDialogEventHandler(object sender, CustomFilterDialogEventArgs e);

    public class CustomFilterDialogEventArgs : EventArgs
    {
        public CustomFilterDialogEventArgs(GridColumn column, ColumnFilterInfo filterInfo)
        {
            Column = column;
            FilterInfo = filterInfo;
        }

        public GridColumn Column { get; private set; }
        public ColumnFilterInfo FilterInfo { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight)
        {
            RowHandle = rowHandle;
            RowHeight = rowHeight;
        }

        public int RowHandle { get; private set; }
        public int RowHeight { get; set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, ObjectPainter painter, ObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, painter, info, appearance)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);

    public class MasterRowEmptyEventArgs : EventArgs
    {
        public MasterRowEmptyEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
            IsEmpty = true;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
        public bool IsEmpty { get; set; }
    }

    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class MasterRowGetChildListEventArgs : EventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
        public IList ChildList { get; set; }
    }

    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);

    public class MasterRowGetRelationCountEventArgs : EventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
        public int RelationCount { get; set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
        public string RelationName { get; set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }

    /// <summary>Named appearances of a grid view's parts.</summary>
    public class GridViewAppearances
    {
        private readonly Hashtable _items = new Hashtable();

        private AppearanceObject Get(string name)
        {
            AppearanceObject a = (AppearanceObject)_items[name];
            if (a == null)
            {
                a = new AppearanceObject();
                _items[name] = a;
            }
            return a;
        }

        public AppearanceObject BandPanel { get { return Get("BandPanel"); } }
        public AppearanceObject BandPanelBackground { get { return Get("BandPanelBackground"); } }
        public AppearanceObject ColumnFilterButton { get { return Get("ColumnFilterButton"); } }
        public AppearanceObject ColumnFilterButtonActive { get { return Get("ColumnFilterButtonActive"); } }
        public AppearanceObject Empty { get { return Get("Empty"); } }
        public AppearanceObject EvenRow { get { return Get("EvenRow"); } }
        public AppearanceObject FilterCloseButton { get { return Get("FilterCloseButton"); } }
        public AppearanceObject FilterPanel { get { return Get("FilterPanel"); } }
        public AppearanceObject FixedLine { get { return Get("FixedLine"); } }
        public AppearanceObject FocusedCell { get { return Get("FocusedCell"); } }
        public AppearanceObject FocusedRow { get { return Get("FocusedRow"); } }
        public AppearanceObject FooterPanel { get { return Get("FooterPanel"); } }
        public AppearanceObject GroupButton { get { return Get("GroupButton"); } }
        public AppearanceObject GroupFooter { get { return Get("GroupFooter"); } }
        public AppearanceObject GroupPanel { get { return Get("GroupPanel"); } }
        public AppearanceObject GroupRow { get { return Get("GroupRow"); } }
        public AppearanceObject HeaderPanel { get { return Get("HeaderPanel"); } }
        public AppearanceObject HeaderPanelBackground { get { return Get("HeaderPanelBackground"); } }
        public AppearanceObject HideSelectionRow { get { return Get("HideSelectionRow"); } }
        public AppearanceObject HorzLine { get { return Get("HorzLine"); } }
        public AppearanceObject OddRow { get { return Get("OddRow"); } }
        public AppearanceObject Preview { get { return Get("Preview"); } }
        public AppearanceObject Row { get { return Get("Row"); } }
        public AppearanceObject RowSeparator { get { return Get("RowSeparator"); } }
        public AppearanceObject SelectedRow { get { return Get("SelectedRow"); } }
        public AppearanceObject VertLine { get { return Get("VertLine"); } }
    }

    public class GridView : ColumnView
    {
        private readonly GridViewAppearances _appearance = new GridViewAppearances();
        private readonly ViewOptionsMenu _optionsMenu = new ViewOptionsMenu();
        private readonly ViewOptionsDetail _optionsDetail = new ViewOptionsDetail();
        private readonly ViewOptionsNavigation _optionsNavigation = new ViewOptionsNavigation();
        private readonly GridGroupSummaryItemCollection _groupSummary = new GridGroupSummaryItemCollection();
        private Form _customizationForm;

        public GridView()
            : this(null)
        {
        }

        public GridView(GridControl ownerGrid)
        {
            PreviewFieldName = string.Empty;
            GroupPanelText = string.Empty;
            DetailHeight = 350;
            if (ownerGrid != null)
            {
                GridControl = ownerGrid;
            }
        }

        public event GridMenuEventHandler ShowGridMenu;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowHeightEventHandler CalcRowHeight;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomDrawObjectEventHandler CustomDrawFilterPanel;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event CustomFilterDialogEventHandler CustomFilterDialog;
        public event RowEventHandler GroupRowExpanded;
        public event RowEventHandler GroupRowCollapsed;
        public event DragObjectDropEventHandler DragObjectDrop;
        public event DragObjectOverEventHandler DragObjectOver;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event MasterRowEmptyEventHandler MasterRowEmpty;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;
        protected override string ViewName
        {
            get { return "GridView"; }
        }

        public new GridViewInfo ViewInfo
        {
            get { return base.ViewInfo as GridViewInfo; }
        }

        /// <summary>
        /// A detail view returns its template's GridViewAppearances object, so every detail view
        /// made from one template shares that object with it. DevExpress clone views instead take a
        /// copy of the pattern view's settings.
        /// </summary>
        public GridViewAppearances Appearance
        {
            get { return _template != null ? _template.Appearance : _appearance; }
        }

        public ViewOptionsMenu OptionsMenu
        {
            get { return _optionsMenu; }
        }

        public ViewOptionsDetail OptionsDetail
        {
            get { return _optionsDetail; }
        }

        public ViewOptionsNavigation OptionsNavigation
        {
            get { return _optionsNavigation; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridGroupSummaryItemCollection GroupSummary
        {
            get { return _groupSummary; }
        }

        public string PreviewFieldName { get; set; }
        public int LevelIndent { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public int PreviewIndent { get; set; }
        public int DetailHeight { get; set; }
        public int RowHeight { get; set; }
        public string GroupPanelText { get; set; }
        public ScrollStyleFlags ScrollStyle { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }

        private BaseEdit _activeEditor;

        /// <summary>The editor of the focused cell while editing: made by the cell's repository item (a BaseEdit).</summary>
        [Browsable(false)]
        public BaseEdit ActiveEditor
        {
            get
            {
                if (!IsEditing)
                {
                    _activeEditor = null;
                    return null;
                }
                if (_activeEditor == null)
                {
                    RepositoryItem item = RaiseCustomRowCellEdit(FocusedRowHandle, FocusedColumn, GetRowCellRepositoryItem(FocusedRowHandle, FocusedColumn));
                    _activeEditor = (item == null ? null : item.CreateEditor() as BaseEdit) ?? new BaseEdit();
                }
                return _activeEditor;
            }
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            return GridControl == null ? new GridHitInfo() : GridControl.CalcHitInfo(this, pt);
        }

        protected virtual void RaiseShowGridMenu(GridMenuEventArgs e)
        {
            if (ShowGridMenu != null)
            {
                ShowGridMenu(this, e);
            }
        }

        /// <summary>Groups by a column dropped on the group panel, raising DragObjectOver and DragObjectDrop around it.</summary>
        internal void DropOnGroupPanel(GridColumn column)
        {
            if (DragObjectOver != null)
            {
                DragObjectOver(this, new DragObjectOverEventArgs(column, null));
            }
            column.GroupIndex = GroupCount;
            if (DragObjectDrop != null)
            {
                DragObjectDrop(this, new DragObjectDropEventArgs(column, null));
            }
        }

        /// <summary>Builds the menu for a right-click, lets ShowGridMenu change it, and shows it if allowed.</summary>
        internal void DoShowGridMenu(GridHitInfo hit, Point pt)
        {
            GridViewMenu menu = null;
            GridMenuType type = GridMenuType.Row;
            // The stub builds a menu only for the column header panel and the group panel. A
            // footer right-click gets no summary menu, and EnableFooterMenu is never read, whereas
            // DevExpress shows its footer summary menu there.
            if (hit.InColumnPanel && _optionsMenu.EnableColumnMenu)
            {
                type = GridMenuType.Column;
                menu = new GridViewColumnMenu(this, hit.Column);
            }
            else if (hit.InGroupPanel && _optionsMenu.EnableGroupPanelMenu)
            {
                type = GridMenuType.Group;
                menu = new GridViewGroupPanelMenu(this);
            }
            GridMenuEventArgs e = new GridMenuEventArgs(type, menu, pt, menu != null);
            e.HitInfo = hit;
            RaiseShowGridMenu(e);
            if (e.Allow && e.Menu != null && GridControl != null)
            {
                e.Menu.Show(GridControl, pt);
            }
        }

        protected internal virtual void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            if (CustomDrawCell != null)
            {
                CustomDrawCell(this, e);
            }
        }

        protected internal virtual void RaiseRowCellStyle(RowCellStyleEventArgs e)
        {
            if (RowCellStyle != null)
            {
                RowCellStyle(this, e);
            }
        }

        protected internal virtual int RaiseCalcRowHeight(int rowHandle, int height)
        {
            if (CalcRowHeight == null)
            {
                return height;
            }
            RowHeightEventArgs e = new RowHeightEventArgs(rowHandle, height);
            CalcRowHeight(this, e);
            return e.RowHeight;
        }

        protected internal virtual void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            if (CustomDrawGroupRow != null)
            {
                CustomDrawGroupRow(this, e);
            }
        }

        protected internal virtual void RaiseCustomDrawFilterPanel(CustomDrawObjectEventArgs e)
        {
            if (CustomDrawFilterPanel != null)
            {
                CustomDrawFilterPanel(this, e);
            }
        }

        protected internal virtual RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column, RepositoryItem item)
        {
            if (CustomRowCellEdit == null)
            {
                return item;
            }
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, item);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        protected override void OnGroupRowExpandedChanged(int rowHandle, bool expanded)
        {
            RowEventHandler handler = expanded ? GroupRowExpanded : GroupRowCollapsed;
            if (handler != null)
            {
                handler(this, new RowEventArgs(rowHandle));
            }
        }

        /// <summary>The filter list of a column: (All), (Custom), (Blanks), (Non blanks) and its values.</summary>
        public RepositoryItemComboBox CreateFilterPopupList(GridColumn column)
        {
            RepositoryItemComboBox combo = new RepositoryItemComboBox();
            GridLocalizer loc = GridLocalizer.Active;
            combo.Items.Add(new FilterItem(loc.GetLocalizedString(GridStringId.PopupFilterAll), null));
            combo.Items.Add(new FilterItem(loc.GetLocalizedString(GridStringId.PopupFilterCustom), null));
            combo.Items.Add(new FilterItem(loc.GetLocalizedString(GridStringId.PopupFilterBlanks), DBNull.Value));
            combo.Items.Add(new FilterItem(loc.GetLocalizedString(GridStringId.PopupFilterNonBlanks), DBNull.Value));
            foreach (object value in GetFilterPopupValues(column, false))
            {
                combo.Items.Add(new FilterItem(GetFilterDisplayTextByColumn(column, value), value));
            }
            if (ShowFilterPopupListBox != null)
            {
                ShowFilterPopupListBox(this, new FilterPopupListBoxEventArgs(column, combo));
            }
            return combo;
        }

        /// <summary>Sets a column's filter from an entry of its filter list.</summary>
        protected virtual void ApplyColumnFilter(GridColumn column, FilterItem listBoxItem)
        {
            GridLocalizer loc = GridLocalizer.Active;
            string text = listBoxItem == null ? null : listBoxItem.Text;
            if (listBoxItem == null || text == loc.GetLocalizedString(GridStringId.PopupFilterAll))
            {
                column.FilterInfo = ColumnFilterInfo.Empty;
            }
            else if (text == loc.GetLocalizedString(GridStringId.PopupFilterCustom))
            {
                ShowCustomFilterDialog(column);
            }
            else if (text == loc.GetLocalizedString(GridStringId.PopupFilterBlanks))
            {
                column.FilterInfo = new ColumnFilterInfo(ColumnFilterType.Value, null, "[" + column.FieldName + "] Is Null");
            }
            else if (text == loc.GetLocalizedString(GridStringId.PopupFilterNonBlanks))
            {
                column.FilterInfo = new ColumnFilterInfo(ColumnFilterType.Value, null, "Not [" + column.FieldName + "] Is Null");
            }
            else
            {
                DevExpress.Data.Filtering.CriteriaOperator op = DevExpress.Data.Helpers.FilterHelper.CalcColumnFilterCriteriaByValue(column.FieldName, column.ColumnType, listBoxItem.Value, IsRoundDateTime(column), null);
                column.FilterInfo = new ColumnFilterInfo(ColumnFilterType.Value, listBoxItem.Value, op.ToString());
            }
        }

        internal void ApplyColumnFilterFromList(GridColumn column, FilterItem item)
        {
            ApplyColumnFilter(column, item);
        }

        /// <summary>
        /// No built-in dialog opens here. The filter changes only if a CustomFilterDialog handler
        /// sets Handled and supplies a different FilterInfo, whereas DevExpress shows its own
        /// custom filter dialog when the event is not handled.
        /// </summary>
        public void ShowCustomFilterDialog(GridColumn column)
        {
            CustomFilterDialogEventArgs e = new CustomFilterDialogEventArgs(column, column.FilterInfo);
            if (CustomFilterDialog != null)
            {
                CustomFilterDialog(this, e);
            }
            if (e.Handled && e.FilterInfo != column.FilterInfo)
            {
                column.FilterInfo = e.FilterInfo;
            }
        }

        /// <summary>Shows a window listing the hidden columns; double-clicking one shows it.</summary>
        public virtual void ColumnsCustomization()
        {
            ColumnsCustomization(Point.Empty);
        }

        /// <summary>
        /// The stub shows a plain 200×250 tool window listing hidden columns, which are made
        /// visible by double-click. CustomizationFormBounds is not used. DevExpress shows its own
        /// customization form, where columns are dragged to and from the header panel.
        /// </summary>
        public virtual void ColumnsCustomization(Point showPoint)
        {
            DestroyCustomization();
            Form form = new Form();
            form.Text = GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnColumnCustomization);
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            form.ShowInTaskbar = false;
            form.Size = new Size(200, 250);
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            foreach (GridColumn c in Columns)
            {
                if (!c.Visible && CanShowColumnInCustomizationForm(c))
                {
                    list.Items.Add(c);
                }
            }
            list.DoubleClick += delegate
            {
                GridColumn c = list.SelectedItem as GridColumn;
                if (c != null)
                {
                    c.Visible = true;
                    list.Items.Remove(c);
                }
            };
            form.Controls.Add(list);
            if (showPoint != Point.Empty)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = showPoint;
            }
            form.FormClosed += delegate { _customizationForm = null; };
            _customizationForm = form;
            form.Show(GridControl == null ? null : GridControl.FindForm());
        }

        public void DestroyCustomization()
        {
            if (_customizationForm != null)
            {
                _customizationForm.Close();
                _customizationForm = null;
            }
        }

        // Master-detail: an expanded row keeps a detail view made from the level tree's template (its columns,
        // settings and event handlers, as clones take them) over the child list MasterRowGetChildList gives.
        private readonly Dictionary<object, GridView> _details = new Dictionary<object, GridView>();
        private GridView _template;

        public virtual bool CanResizeDetailRow(int rowHandle)
        {
            return true;
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            return GetDetailView(rowHandle, 0) != null;
        }

        public virtual void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            object row = GetRow(rowHandle);
            if (row == null || expand == GetMasterRowExpanded(rowHandle))
            {
                return;
            }
            if (!expand)
            {
                _details[row].Dispose();
                _details.Remove(row);
            }
            else if ((_details[row] = CreateDetailView(rowHandle, 0)) == null)
            {
                _details.Remove(row);
                return;
            }
            CustomMasterRowEventHandler handler = expand ? MasterRowExpanded : MasterRowCollapsed;
            if (handler != null)
            {
                handler(this, new CustomMasterRowEventArgs(rowHandle, 0));
            }
            GridControl.RefreshDisplay();
        }

        private GridView CreateDetailView(int rowHandle, int relationIndex)
        {
            MasterRowEmptyEventArgs empty = new MasterRowEmptyEventArgs(rowHandle, relationIndex);
            MasterRowGetRelationNameEventArgs name = new MasterRowGetRelationNameEventArgs(rowHandle, relationIndex);
            MasterRowGetChildListEventArgs list = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
            // Master-detail here works only through events: without handlers for MasterRowEmpty,
            // MasterRowGetRelationName and MasterRowGetChildList, no detail view is ever made.
            // DevExpress can also take relations and child lists from the data source itself.
            if (MasterRowEmpty == null || MasterRowGetRelationName == null || MasterRowGetChildList == null || GridControl == null)
            {
                return null;
            }
            MasterRowEmpty(this, empty);
            MasterRowGetRelationName(this, name);
            MasterRowGetChildList(this, list);
            GridView template = null;
            foreach (GridLevelNode node in GridControl.LevelTree.Nodes)
            {
                if (node.RelationName == name.RelationName)
                {
                    template = node.LevelTemplate as GridView;
                }
            }
            if (empty.IsEmpty || list.ChildList == null || template == null)
            {
                return null;
            }
            GridView detail = (GridView)Activator.CreateInstance(template.GetType());
            detail._template = template;
            detail.ParentView = this;
            detail.SourceRowHandle = rowHandle;
            detail.GridControl = GridControl;
            detail.SynchronizeVisual(template);
            detail.AssignColumns(template, false);
            for (Type t = template.GetType(); t != typeof(BaseView).BaseType; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(detail, f.GetValue(template));
                    }
                }
            }
            detail.SetDataSource(GridControl.BindingContext, list.ChildList, string.Empty);
            return detail;
        }

        public void ExpandMasterRow(int rowHandle)
        {
            SetMasterRowExpanded(rowHandle, true);
        }

        /// <summary>
        /// relationIndex is ignored, so this always tries to expand relation 0, as the one-argument
        /// overload does. DevExpress expands the relation with the given index.
        /// </summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            SetMasterRowExpanded(rowHandle, true);
        }

        /// <summary>
        /// relationIndex is ignored: the lookup is by row object only, so any index gives the row's
        /// one detail view. In DevExpress the result depends on the relation index.
        /// </summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            GridView detail;
            object row = GetRow(rowHandle);
            return row != null && _details.TryGetValue(row, out detail) ? detail : null;
        }

        public override void SetDataSource(BindingContext context, object dataSource, string dataMember)
        {
            foreach (GridView detail in _details.Values)
            {
                detail.Dispose();
            }
            _details.Clear();
            base.SetDataSource(context, dataSource, dataMember);
        }

        /// <summary>
        /// Besides the base class's synchronization, only EnableColumnMenu, EnableGroupPanelMenu
        /// and EnableMasterViewMode are copied from the source view. DevExpress synchronizes a grid
        /// view's other view options as well.
        /// </summary>
        public override void SynchronizeVisual(BaseView viewSource)
        {
            base.SynchronizeVisual(viewSource);
            GridView source = viewSource as GridView;
            if (source != null && source != this)
            {
                _optionsMenu.EnableColumnMenu = source.OptionsMenu.EnableColumnMenu;
                _optionsMenu.EnableGroupPanelMenu = source.OptionsMenu.EnableGroupPanelMenu;
                _optionsDetail.EnableMasterViewMode = source.OptionsDetail.EnableMasterViewMode;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyCustomization();
            }
            base.Dispose(disposing);
        }
    }

    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }
}
