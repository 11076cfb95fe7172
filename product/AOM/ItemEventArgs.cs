using System;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A command bar item (e.g. a menu item) was used.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        private readonly string _itemName;

        public ItemEventArgs(string itemName)
        {
            _itemName = itemName;
        }

        public string ItemName
        {
            get { return _itemName; }
        }
    }
}
