/*
 * Event data describing a move of the text cursor to another field: the target field id, the
 * direction and the selection state to apply. Every property can be read and written, and each
 * starts at its type's default until a handler sets it.
 */
using System;

namespace BrariVan.Application.Framework.WinForms

{
	/// <summary>
	/// Event Args that are passed to the IntegratableBrariVanTextBox.CedeFocus
	/// event handler, which is called when text is being navigated from one field
	/// to another.
	/// </summary>
	internal class CedeFocusEventArgs : EventArgs
	{
		#region Event Args Data Properties

		int					_fieldId;
		Direction			_direction;
		Selection			_selection;

		/// <summary>
		/// Field Id that text is being navigated to.
		/// </summary>
		public int FieldId
		{
			get				{ return _fieldId; }
			set				{ _fieldId = value; }
		}

		/// <summary>
		/// Direction that text is being navigated.
		/// </summary>
		public Direction Direction
		{
			get				{ return _direction; }
			set				{ _direction = value; }
		}
				
		/// <summary>
		/// Selection state of the text once the navigation has completed.
		/// </summary>
		public Selection Selection
		{
			get				{ return _selection; }
			set				{ _selection = value; }
		}
		#endregion Event Args Data Properties

		/// <summary>
		/// Constructor.
		/// </summary>
		public CedeFocusEventArgs()
		{
			
		}

	}
}
