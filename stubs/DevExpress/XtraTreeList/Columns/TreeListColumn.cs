// Stand-in for DevExpress (XtraTreeList.Columns): the columns of a tree list.
using System.Collections;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class TreeListColumn : Component
    {
        private readonly AppearanceObject _appearanceCell = new AppearanceObject();
        private int _visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public bool AllNodesSummary { get; set; }
        public RepositoryItem ColumnEdit { get; set; }

        internal TreeList TreeList { get; set; }

        /// <summary>-1: hidden; the visible column with the lowest index is the one the tree shows.</summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            // Only stores the number: other columns keep their indexes and node texts are not
            // refreshed. DevExpress shifts the other visible columns when one is moved or hidden.
            set { _visibleIndex = value; }
        }

        public AppearanceObject AppearanceCell
        {
            get { return _appearanceCell; }
        }
    }

    public class TreeListColumnCollection : CollectionBase
    {
        private readonly TreeList _treeList;

        public TreeListColumnCollection(TreeList treeList)
        {
            _treeList = treeList;
        }

        public TreeListColumn this[int index]
        {
            get { return (TreeListColumn)List[index]; }
        }

        public TreeListColumn this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn column in List)
                {
                    if (column.FieldName == fieldName || column.Name == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        public int Add(TreeListColumn column)
        {
            return List.Add(column);
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                List.Add(column);
            }
        }

        public int IndexOf(TreeListColumn column)
        {
            return List.IndexOf(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = _treeList;
        }
    }
}
