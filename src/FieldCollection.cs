/*
 * Keeps field objects keyed by FieldName, compared case-insensitively under the current culture,
 * so "ID" and "id" are the same key.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using System;
    using System.Collections.ObjectModel;

    public class FieldCollection : KeyedCollection<string, FieldObject>
    {
        public FieldCollection() : base(StringComparer.CurrentCultureIgnoreCase)
        {
        }

        /// <summary>
        /// Adds copies that carry only the name and the primary-key flag. A name already present
        /// makes Add throw ArgumentException, and copies added before it stay in the collection.
        /// </summary>
        public void CopyItems(FieldCollection sourceCollection)
        {
            foreach (FieldObject obj2 in sourceCollection)
            {
                FieldObject item = new FieldObject(obj2.FieldName);
                item.IsPrimaryKey = obj2.IsPrimaryKey;
                this.Add(item);
            }
        }

        protected override string GetKeyForItem(FieldObject item)
        {
            return item.FieldName;
        }
    }
}
