using System;
using System.Collections.ObjectModel;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// This is the default collections that holds view definitions.
	/// </summary>
	public class ViewDefinitionCollection : KeyedCollection<string, ViewDefinition>
	{
		/// <summary>
		/// Default constructor with case insensitive compare
		/// </summary>
		public ViewDefinitionCollection() : base(StringComparer.CurrentCultureIgnoreCase)
		{
		}


		/// <summary>
		/// Checks whether a view definition with the given key exists, ignoring case
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool ContainsKey(string key)
		{
			for (int i = 0; i < base.Count; i++)
			{
				if (this.GetKeyForItem(base[i]).Equals(key, StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// This method gets the key for the items including a case insensitivity to objects
		/// </summary>
		/// <param name="item">The <see cref="ViewDefinition"/> that the key represents</param>
		/// <returns>The string containing the key for the view definition</returns>
		protected override string GetKeyForItem(ViewDefinition item)
		{
			return item.TableName;
		}
	}
}
