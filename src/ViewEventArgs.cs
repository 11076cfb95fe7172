using System;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// This class encapsulates a view that was added or deleted.
	/// </summary>
	public class ViewEventArgs : EventArgs
	{
		IManagedView _view;

		/// <summary>
		/// Constructor that takes the <see cref="IManagedView"/> containing the View 
		/// that was changed.
		/// </summary>
		/// <param name="view">The view that was changed.</param>
		public ViewEventArgs(IManagedView view)
		{
			_view = view;
		}

		/// <summary>
		/// The view that was changed.
		/// </summary>
		public IManagedView View
		{
			get { return _view; }
		}
	}
}
