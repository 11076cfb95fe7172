// Stand-in for DevExpress (XtraTreeList): a tree of rows (a WinForms TreeView); each node holds one value per
// column and the first visible column's text is shown. Cell styles and cell editors come from events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public enum LineStyle { None, Percent50, Dark, Solid }

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem)
        {
            Node = node;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            AllowExpandOnDblClick = true;
            ImmediateEditor = true;
        }

        public bool AllowExpandOnDblClick { get; set; }
        public bool AutoChangeParent { get; set; }
        public bool ImmediateEditor { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public TreeListOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
        }

        /// <summary>
        /// EnableAppearanceFocusedCell is only stored, and painting reads
        /// EnableAppearanceFocusedRow alone. DevExpress also highlights the focused cell according
        /// to EnableAppearanceFocusedCell.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
    }

    public class TreeListOptionsView
    {
        private readonly TreeList _owner;
        private bool _showRoot = true;
        private bool _showButtons = true;

        internal TreeListOptionsView(TreeList owner)
        {
            _owner = owner;
            ShowColumns = true;
            ShowHorzLines = true;
            ShowVertLines = true;
            ShowIndicator = true;
        }

        /// <summary>
        /// These four are only stored: the stub draws no column headers, grid lines or indicator
        /// column whatever their values. DevExpress shows each one when it is true.
        /// </summary>
        public bool ShowColumns { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowIndicator { get; set; }

        public bool ShowRoot
        {
            get { return _showRoot; }
            set { _showRoot = value; _owner.ShowRootLines = value; }
        }

        public bool ShowButtons
        {
            get { return _showButtons; }
            set { _showButtons = value; _owner.ShowPlusMinus = value; }
        }
    }

    /// <summary>The tree: AppendNode adds rows; NodeCellStyle colours them, CustomNodeCellEdit gives a cell its editor.</summary>
    [DesignerCategory("Code")]
    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly TreeListColumnCollection _columns;
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private readonly TreeListOptionsBehavior _optionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsSelection _optionsSelection = new TreeListOptionsSelection();
        private readonly TreeListOptionsView _optionsView;
        private LineStyle _treeLineStyle = LineStyle.Percent50;
        private object _dataSource;
        private bool _inDoubleClick;

        public TreeList()
        {
            _columns = new TreeListColumnCollection(this);
            _optionsView = new TreeListOptionsView(this);
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
            FullRowSelect = true;
        }

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CancelEventHandler ShowingEditor;

        public TreeListColumnCollection Columns
        {
            get { return _columns; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return _repositoryItems; }
        }

        public TreeListOptionsBehavior OptionsBehavior
        {
            get { return _optionsBehavior; }
        }

        public TreeListOptionsSelection OptionsSelection
        {
            get { return _optionsSelection; }
        }

        public TreeListOptionsView OptionsView
        {
            get { return _optionsView; }
        }

        /// <summary>
        /// Only stored, so in-cell editor buttons are never drawn here. DevExpress shows them as
        /// the mode says.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public LineStyle TreeLineStyle
        {
            get { return _treeLineStyle; }
            // Every style but None turns on the same standard TreeView lines, whereas DevExpress
            // draws Percent50, Dark and Solid lines differently.
            set { _treeLineStyle = value; ShowLines = value != LineStyle.None; }
        }

        /// <summary>Only unbound use is supported: setting another source clears the nodes added by AppendNode.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (value == _dataSource)
                {
                    return;
                }
                _dataSource = value;
                Nodes.Clear();
            }
        }

        [Browsable(false)]
        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        /// <summary>Adds a node with one value per column under the parent (null: at the top).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, nodeData as object[] ?? new object[] { nodeData });
            if (parentNode != null)
            {
                parentNode.Nodes.Add(node);
            }
            else
            {
                Nodes.Add(node);
            }
            return node;
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The column whose text the node shows: the first visible one.</summary>
        internal TreeListColumn ShownColumn
        {
            get
            {
                TreeListColumn shown = null;
                foreach (TreeListColumn column in _columns)
                {
                    if (column.VisibleIndex >= 0 && (shown == null || column.VisibleIndex < shown.VisibleIndex))
                    {
                        shown = column;
                    }
                }
                return shown;
            }
        }

        /// <summary>The editor of a node's cell: the column's, or what CustomNodeCellEdit says.</summary>
        public RepositoryItem GetCellEditor(TreeListNode node, TreeListColumn column)
        {
            GetCustomNodeCellEditEventArgs e = new GetCustomNodeCellEditEventArgs(node, column, column != null ? column.ColumnEdit : null);
            if (CustomNodeCellEdit != null)
            {
                CustomNodeCellEdit(this, e);
            }
            return e.RepositoryItem;
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            if (node == null || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            TreeListColumn column = ShownColumn;
            AppearanceObject appearance = new AppearanceObject();
            if (column != null)
            {
                appearance.Assign(column.AppearanceCell);
            }
            appearance.Font = column != null && column.AppearanceCell.Options.UseFont ? column.AppearanceCell.Font : Font;
            appearance.Options.UseFont = column != null && column.AppearanceCell.Options.UseFont;
            if (NodeCellStyle != null)
            {
                NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
            }
            RepositoryItem editor = GetCellEditor(node, column);
            Font font = appearance.Font;
            Color fore = appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
            if (editor is RepositoryItemHyperLinkEdit)
            {
                font = new Font(font, FontStyle.Underline);
                fore = appearance.Options.UseForeColor ? fore : Color.Blue;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0 && _optionsSelection.EnableAppearanceFocusedRow;
            Rectangle bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(e.Bounds.Width, ClientSize.Width - e.Bounds.X), e.Bounds.Height);
            Color back = selected ? SystemColors.Highlight : appearance.BackColor.IsEmpty ? BackColor : appearance.BackColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
            TextRenderer.DrawText(e.Graphics, node.Text, font, bounds, selected ? SystemColors.HighlightText : fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (font != appearance.Font)
            {
                font.Dispose();
            }
        }

        /// <summary>A click on a cell shown with a hyperlink editor opens its link (after ShowingEditor allows it).</summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            TreeListNode node = e.Node as TreeListNode;
            if (node == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            SelectedNode = node;
            CancelEventArgs showing = new CancelEventArgs();
            if (ShowingEditor != null)
            {
                ShowingEditor(this, showing);
            }
            if (showing.Cancel)
            {
                return;
            }
            RepositoryItemHyperLinkEdit link = GetCellEditor(node, ShownColumn) as RepositoryItemHyperLinkEdit;
            if (link != null && (link.SingleClick || ModifierKeys == Keys.Control))
            {
                link.RaiseOpenLink(new OpenLinkEventArgs(node.Text));
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x0203;
            _inDoubleClick = m.Msg == WM_LBUTTONDBLCLK;
            try
            {
                base.WndProc(ref m);
            }
            finally
            {
                _inDoubleClick = false;
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            e.Cancel = _inDoubleClick && !_optionsBehavior.AllowExpandOnDblClick;
            base.OnBeforeExpand(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            e.Cancel = _inDoubleClick && !_optionsBehavior.AllowExpandOnDblClick;
            base.OnBeforeCollapse(e);
        }
    }
}
