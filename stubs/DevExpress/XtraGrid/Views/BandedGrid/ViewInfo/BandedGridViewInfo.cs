// Stand-in for DevExpress (XtraGrid.Views.BandedGrid.ViewInfo): layout information of banded views.
using System;

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo
    {
        public BandedGridViewInfo(BandedGridView gridView)
            : base(gridView)
        {
        }
    }

    public class AdvBandedGridViewInfo : BandedGridViewInfo
    {
        public AdvBandedGridViewInfo(AdvBandedGridView gridView)
            : base(gridView)
        {
        }
    }
}
