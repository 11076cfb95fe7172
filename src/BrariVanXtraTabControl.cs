using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Provides common styling and behavior to XtraTabControl
    /// </summary>
    public class BrariVanXtraTabControl : XtraTabControl
    {
        #region Fields

        /// <summary>
        /// Records the mouse down point
        /// </summary>
        private Point _mousePoint;
        /// <summary>
        /// Records the dragged page
        /// </summary>
        private XtraTabPage _draggedPage;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of BrariVanXtraTabControl
        /// </summary>
        public BrariVanXtraTabControl()
            : base()
        {
            SetStyle(ControlStyles.ContainerControl, true);
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Creates a BrariVanXtraTabPageCollection
        /// </summary>
        /// <returns>XtraTabPageCollection</returns>
        protected override XtraTabPageCollection CreateTabCollection()
        {
            return new BrariVanXtraTabPageCollection(this);
        }

        /// <summary>
        /// Records the mouse down point to allow a drag operation
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mousePoint = new Point(e.X, e.Y);
            XtraTabHitInfo hitInfo = CalcHitInfo(_mousePoint);
            _draggedPage = hitInfo.Page;
            if (_draggedPage == null)
                _mousePoint = Point.Empty;
        }

        /// <summary>
        /// Initiates a drag operation if the mouse has traveled a minimum distance in any direction
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && _draggedPage != null){
                if (Math.Abs(e.X - _mousePoint.X) > SystemInformation.DragSize.Width ||
                        Math.Abs(e.Y - _mousePoint.Y) > SystemInformation.DragSize.Height)
                {                    
                    DoDragDrop(_draggedPage , DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Controls the display of pages to reflect movement while dragging a page
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = DragDropEffects.None;
            BrariVanTabPage pageToMove = (BrariVanTabPage)e.Data.GetData(typeof(BrariVanTabPage));
            if (pageToMove != null && pageToMove.TabControl == this)
            {
                XtraTabHitInfo hitInfo = CalcHitInfo(this.PointToClient(new Point(e.X, e.Y)));
                if (hitInfo.Page != null){
                    if (hitInfo.Page != pageToMove)
                    {
                        Rectangle pageToMoveBounds = ViewInfo.HeaderInfo.AllPages[pageToMove].Bounds;
                        Rectangle hitInfoPageBounds = ViewInfo.HeaderInfo.AllPages[hitInfo.Page].Bounds;
                        if (this.TabPages.IndexOf(hitInfo.Page) < this.TabPages.IndexOf(pageToMove))
                        {
                            if(hitInfo.HitPoint.X - hitInfoPageBounds.X < pageToMoveBounds.Width)
                                this.TabPages.Move(this.TabPages.IndexOf(hitInfo.Page), pageToMove);
                        }
                        else
                        {
                            if (hitInfo.HitPoint.X - pageToMoveBounds.X > hitInfoPageBounds.Width)
                                this.TabPages.Move(this.TabPages.IndexOf(hitInfo.Page) + 1, pageToMove);
                        }
                    }
                    e.Effect = DragDropEffects.Move;
                }

            }
        }
        
        #endregion
    }
}
