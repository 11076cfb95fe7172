/*
 * Keyed list of unbound fields whose key is each item's FieldName, compared ignoring case under
 * the current culture. So "Notes" and "NOTES" count as the same key. CopyItems fills this
 * collection from another one.
 */
using System;
using System.Collections.ObjectModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A collection of UnboundFieldObjects where the key is the field name.
    /// </summary>
    public class UnboundFieldCollection : KeyedCollection<String, UnboundFieldObject>
    {

        /// <summary>
        /// Constructs the unbound field collection.
        /// </summary>
        public UnboundFieldCollection()
            : base(StringComparer.CurrentCultureIgnoreCase)
        {
        }

        /// <summary>
        /// Return the key for a specified item
        /// </summary>
        /// <param name="item">Item to return key for.</param>
        /// <returns>Key for specified item</returns>
        protected override String GetKeyForItem(UnboundFieldObject item)
        {
            return item.FieldName;
        }

        /// <summary>
        /// Copy unboundfield objects from one collection into this collection passed to the method.
        /// </summary>
        /// <param name="sourceCollection">Source collection, which provides unbound field objects to copy.</param>
        public void CopyItems(UnboundFieldCollection sourceCollection)
        {
            foreach (UnboundFieldObject item in sourceCollection)
            {
                // Each item is rebuilt from its name, column type and display member, so the
                // copies are separate objects. A name already present here, ignoring case, throws
                // ArgumentException.
                base.Add(new UnboundFieldObject(item.FieldName, item.UnboundColumnType, item.DisplayMember));
            }
        }
    }
}
