using DevExpress.XtraTab;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Represents a collection of BrariVanTabPage
    /// </summary>
    public class BrariVanXtraTabPageCollection : XtraTabPageCollection
    {
        /// <summary>
        /// Constructs an instance of BrariVanXtraTabPageCollection
        /// </summary>
        /// <param name="tabControl">Parent TabControl</param>
        public BrariVanXtraTabPageCollection(XtraTabControl tabControl)
            : base(tabControl)
        {

        }

        /// <summary>
        /// Creates a BrariVanTabPage
        /// </summary>
        /// <returns>BrariVanTabPage</returns>
        protected override XtraTabPage CreatePage()
        {
            return new BrariVanTabPage();
        }        
    }
}
