// Stand-in for DevExpress (XtraGrid.Views.BandedGrid): grid views whose columns sit in bands (shown as a
// plain grid view here; a column keeps its band and row index).
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand : Component
    {
        /// <summary>
        /// The child collection is created with no view, so nested bands get a null View in this
        /// stub, whereas in DevExpress nested bands report the view that owns their parent band.
        /// </summary>
        private readonly GridBandCollection _children = new GridBandCollection(null);

        public GridBand()
        {
            Caption = string.Empty;
            Name = string.Empty;
            Width = 75;
            Visible = true;
        }

        public string Caption { get; set; }
        public string Name { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public BandedGridView View { get; internal set; }

        public GridBandCollection Children
        {
            get { return _children; }
        }
    }

    public class GridBandCollection : CollectionBase
    {
        private readonly BandedGridView _view;

        public GridBandCollection(BandedGridView view)
        {
            _view = view;
        }

        public GridBand this[int index]
        {
            get { return (GridBand)List[index]; }
        }

        public GridBand this[string name]
        {
            get
            {
                foreach (GridBand b in List)
                {
                    if (b.Name == name)
                    {
                        return b;
                    }
                }
                return null;
            }
        }

        public int Add(GridBand band)
        {
            return List.Add(band);
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand b in bands)
            {
                Add(b);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridBand)value).View = _view;
        }
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; set; }
        public int RowIndex { get; set; }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view)
            : base(view)
        {
        }

        public new BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)base[index]; }
        }

        public new BandedGridColumn this[string fieldName]
        {
            get { return (BandedGridColumn)base[fieldName]; }
        }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }

        public new BandedGridColumn ColumnByFieldName(string fieldName)
        {
            return (BandedGridColumn)base.ColumnByFieldName(fieldName);
        }

        public new BandedGridColumn AddField(string fieldName)
        {
            return (BandedGridColumn)base.AddField(fieldName);
        }
    }

    public class BandedGridView : GridView
    {
        private readonly GridBandCollection _bands;

        public BandedGridView()
            : this(null)
        {
        }

        public BandedGridView(GridControl ownerGrid)
            : base(ownerGrid)
        {
            _bands = new GridBandCollection(this);
        }

        protected override string ViewName
        {
            get { return "BandedGridView"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridBandCollection Bands
        {
            get { return _bands; }
        }

        public new BandedGridColumnCollection Columns
        {
            get { return (BandedGridColumnCollection)base.Columns; }
        }

        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BandedGridColumnCollection(this);
        }
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView()
            : this(null)
        {
        }

        public AdvBandedGridView(GridControl ownerGrid)
            : base(ownerGrid)
        {
        }

        protected override string ViewName
        {
            get { return "AdvBandedGridView"; }
        }
    }
}
