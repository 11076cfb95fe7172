// Stand-in for DevExpress (XtraGrid.Views.BandedGrid.Handler): input handlers of banded views.
using System;

namespace DevExpress.XtraGrid.Views.BandedGrid.Handler
{
    public class BandedGridHandler : DevExpress.XtraGrid.Views.Grid.Handler.GridHandler
    {
        public BandedGridHandler(BandedGridView gridView)
            : base(gridView)
        {
        }
    }

    public class AdvBandedGridHandler : BandedGridHandler
    {
        public AdvBandedGridHandler(AdvBandedGridView gridView)
            : base(gridView)
        {
        }
    }
}
