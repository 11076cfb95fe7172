using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines an interface for a controller (usually a user control) to manage user views of data.
    /// IManagedView and IViewManageable are intended to work together in implementation, allowing user
    /// views of data to be managed from within one controller (like the NewUserControlGrid).
    /// 
    /// Basic Concept: IViewManageable - Controller-> IManagedView - Model -> (UI) Controller (the IListBoundControl) -> View.
    /// </summary>
    public interface IViewManageable
    {
        /// <summary>
        /// The active view should be settable to null to implement the idea of a controller with no view, or that wants to use its own.
        /// </summary>
        IManagedView ActiveView { get; set; }

        IManagedView NewManagedView(ViewDisplayType displayType);

        IManagedView NewManagedView(ViewDisplayType displayType, string layoutPath);

        IManagedView NewManagedView(ViewDisplayType displayType, IViewManageable controller);

        IManagedView BuildDefaultView();

        void RefreshDataSource();
        void AddView(IManagedView view);
        void RemoveView(IManagedView view);
    }
}
