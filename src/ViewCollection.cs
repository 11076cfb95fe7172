using System;
using System.Collections.ObjectModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines a basic custom collection that only allows one instance of any given IManagedView.
    /// </summary>
    public class ViewCollection : KeyedCollection<string, IManagedView>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewCollection"/> class.
        /// </summary>
        public ViewCollection()
            : base(StringComparer.CurrentCultureIgnoreCase)
        {

        }

        /// <summary>
        /// Updates the key for an item in the collection.
        /// </summary>
        /// <param name="item">Defines the view for which the key is being updated.</param>
        /// <param name="newKey">Defines the new key.</param>
        internal void ChangeKey(IManagedView item, string newKey)
        {
            ChangeItemKey(item, newKey);
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Returns the key for the item.
        /// </summary>
        /// <param name="item">Defines the view for which the key is being extracted.</param>
        /// <returns>The key, which is module, caption, type and display type.</returns>
        protected override string GetKeyForItem(IManagedView item)
        {
            return item.Module + item.ViewCaption + item.Type.ToString() + item.DisplayType.ToString();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Finds a view with the given id.
        /// </summary>
        /// <param name="id">The id to search for.</param>
        /// <returns>The view with the given id, or <b>null</b> if there is no view matching the given criteria.</returns>
        internal IManagedView FindViewById(int id)
        {
            foreach (IManagedView view in this)
            {
                if (view.Id == id)
                    return view;
            }
            return null;
        }
        #endregion
    }
}
