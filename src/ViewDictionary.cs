using System;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// View Dictionary class is used to hold the generated views.
	/// </summary>
	public class ViewDictionary : Dictionary<string, BrariVanGridView>
	{
		/// <summary>
		/// Default constructor with case insensitive compare
		/// </summary>
		public ViewDictionary() : base(StringComparer.CurrentCultureIgnoreCase)
		{
		}
	}
}
