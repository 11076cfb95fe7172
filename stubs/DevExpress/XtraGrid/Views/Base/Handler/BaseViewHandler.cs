// Stand-in for DevExpress (XtraGrid.Views.Base.Handler): a view's input handler.
using System;

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    public class BaseViewHandler
    {
        public BaseViewHandler(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }
}
