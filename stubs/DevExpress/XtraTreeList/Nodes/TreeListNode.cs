// Stand-in for DevExpress (XtraTreeList.Nodes): a tree row holding one value per column.
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        private readonly TreeList _treeList;
        private readonly object[] _values;

        public TreeListNode(TreeList treeList, object[] values)
        {
            _treeList = treeList;
            _values = values ?? new object[0];
            UpdateText();
        }

        public TreeList TreeList
        {
            get { return _treeList; }
        }

        private bool _hasChildren;

        /// <summary>True when the node has child nodes (or was told it has, to show its button).</summary>
        public bool HasChildren
        {
            get { return Nodes.Count > 0 || _hasChildren; }
            // Setting true only changes what this getter returns, because the TreeView draws no
            // expand button for a node without child nodes. DevExpress shows the button for such a
            // node.
            set { _hasChildren = value; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }

        public TreeListNode ParentNode
        {
            get { return Parent as TreeListNode; }
        }

        /// <summary>The value of the column (by its index among the tree's columns).</summary>
        public object GetValue(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < _values.Length ? _values[columnIndex] : null;
        }

        public object GetValue(TreeListColumn column)
        {
            return GetValue(_treeList.Columns.IndexOf(column));
        }

        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex >= 0 && columnIndex < _values.Length)
            {
                _values[columnIndex] = value;
                UpdateText();
            }
        }

        internal void UpdateText()
        {
            TreeListColumn shown = _treeList.ShownColumn;
            object value = GetValue(shown != null ? _treeList.Columns.IndexOf(shown) : 0);
            Text = value == null ? string.Empty : value.ToString();
        }
    }
}
