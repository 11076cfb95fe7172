using System;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Provides event arguments related to changing the <see cref="ViewManager.ActiveView"/>.
    /// </summary>
    public class ViewChangingEventArgs : EventArgs
    {
        private IManagedView _newView;
        private IManagedView _activeView;
        private bool _allowChange;

        /// <summary>
        /// Initializes an instance of the <see cref="ViewChangingEventArgs"/> class.
        /// </summary>
        /// <param name="view">Defines the view to select <b>to</b>.</param>
        /// <param name="activeView">Defines the current active view.</param>
        /// <param name="allowChange">Define whether the change is allowed.</param>
        public ViewChangingEventArgs(IManagedView view, IManagedView activeView, bool allowChange)
        {
            _newView = view;
            _activeView = activeView;
            _allowChange = allowChange;
        }
        /// <summary>
        /// Gets the active view which is being changed to.
        /// </summary>
        public IManagedView View
        {
            get { return _newView; }
        }

        /// <summary>
        /// Gets the current active view.
        /// </summary>
        public IManagedView ActiveView
        {
            get { return _activeView; }
        }

        /// <summary>
        /// Gets or sets whether the change is allowed.
        /// </summary>
        public bool AllowChange
        {
            get { return _allowChange; }
            set { _allowChange = value; }
        }
    }
}
