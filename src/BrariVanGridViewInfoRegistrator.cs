namespace BrariVan.Application.Framework.WinForms
{
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Registrator;
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>
    /// registrator for BrariVan grid view
    /// </summary>
    public class BrariVanGridViewInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// Get view name
        /// </summary>
        public override string ViewName
        {
            get { return "BrariVanGridView"; }
        }

        /// <summary>
        /// Create BrariVan grid view instance
        /// </summary>
        public override BaseView CreateView(GridControl grid)
        {
            return new BrariVanGridView(grid) as BaseView;
        }
    }
}
