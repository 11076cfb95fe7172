// Stand-in for DevExpress (XtraGrid.Registrator): the kinds of views a grid can create, by name.
using System;
using System.Collections;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }

        public abstract BaseView CreateView(GridControl grid);

        public virtual BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new BaseViewInfo(view);
        }

        public virtual BaseViewHandler CreateHandler(BaseView view)
        {
            return new BaseViewHandler(view);
        }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName
        {
            get { return "GridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new GridViewInfo((GridView)view);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new GridHandler((GridView)view);
        }
    }

    /// <summary>
    /// This class does not override CreateHandler, so banded views get a plain GridHandler here,
    /// while in DevExpress a BandedGridView gets a BandedGridHandler.
    /// </summary>
    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "BandedGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new BandedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new BandedGridViewInfo((BandedGridView)view);
        }
    }

    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "AdvBandedGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new AdvBandedGridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new AdvBandedGridViewInfo((AdvBandedGridView)view);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new AdvBandedGridHandler((AdvBandedGridView)view);
        }
    }

    /// <summary>The registered view kinds, by ViewName.</summary>
    public class InfoCollection : CollectionBase
    {
        public BaseInfoRegistrator this[int index]
        {
            get { return (BaseInfoRegistrator)List[index]; }
        }

        public BaseInfoRegistrator this[string viewName]
        {
            get
            {
                foreach (BaseInfoRegistrator info in List)
                {
                    if (info.ViewName == viewName)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        public int Add(BaseInfoRegistrator info)
        {
            BaseInfoRegistrator old = this[info.ViewName];
            if (old != null)
            {
                List.Remove(old);
            }
            return List.Add(info);
        }
    }
}
