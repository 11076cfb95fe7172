using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrariVan.Core.BOM
{
    /// <summary>
    /// A bindable list of entities that can be sorted by a property and copied.
    /// </summary>
    public class BindingCollection<T> : BindingList<T>, IBOMCollection, IClonableCollection, ISortableCollection
    {
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;
        private bool _isSorted;

        public BindingCollection()
        {
        }

        /// <summary>This list has no item for null; a derived list that has one returns it.</summary>
        public virtual object GetNullRepresentation(string nullText)
        {
            return null;
        }

        /// <summary>A new list of the same type holding the same items.</summary>
        public virtual object Clone()
        {
            var clone = (BindingCollection<T>)Activator.CreateInstance(GetType());
            foreach (T item in this)
            {
                clone.Add(item);
            }
            return clone;
        }

        public bool SupportsSorting
        {
            get { return SupportsSortingCore; }
        }

        /// <summary>
        /// Sorts the items by the named property (by their text when the name is empty or unknown).
        /// </summary>
        public void ApplySort(string propertyName, ListSortDirection direction)
        {
            PropertyDescriptor property = String.IsNullOrEmpty(propertyName)
                ? null
                : TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, true);
            ApplySortCore(property, direction);
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            var items = new List<T>(Items);
            items.Sort(delegate(T x, T y)
            {
                int result = Comparer.Default.Compare(SortValue(property, x), SortValue(property, y));
                return direction == ListSortDirection.Ascending ? result : -result;
            });
            for (int i = 0; i < items.Count; i++)
            {
                Items[i] = items[i];
            }
            _sortProperty = property;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }

        private static object SortValue(PropertyDescriptor property, T item)
        {
            if (item == null)
            {
                return null;
            }
            return property == null ? item.ToString() : property.GetValue(item);
        }
    }
}
