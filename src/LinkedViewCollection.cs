/*
 * Holds managed views indexed by their LinkedView number.
 */
namespace BrariVan.Application.Framework.WinForms
{
	using System.Collections.ObjectModel;

	public class LinkedViewCollection : KeyedCollection<int, IManagedView>
	{
		public LinkedViewCollection()
		{ }

		protected override int GetKeyForItem(IManagedView item)
		{
			// Adding two views with the same LinkedView value throws, because keys must be unique.
			return item.LinkedView;
		}
	}
}
