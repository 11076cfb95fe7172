/*
 * Event data for a text change: the id of the changed field and its new text. Both start unset, as
 * 0 and null, and are filled in through their setters.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Event Args that are passed to the IntegratableBrariVanTextBox.TextChanged
	/// event handler, which is called when text is being modified.
	/// </summary>
	internal class TextChangedEventArgs : EventArgs
	{
		private	int							_fieldId;
		private	string						_text;

		/// <summary>
		/// Field Id that the text has been modified.
		/// </summary>
		public int FieldId
		{
			get				{ return _fieldId; }
			set				{ _fieldId = value; }
		}

		/// <summary>
		/// Updated text of the field.
		/// </summary>
		public string Text
		{
			get				{ return _text; }
			set				{ _text = value; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextChangedEventArgs()
		{
		}
	}
}
