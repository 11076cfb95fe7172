using System.ComponentModel;

namespace BrariVan.Core.BOM
{
    /// <summary>
    /// A list of entities that can offer an item standing for "no value" (for lookup lists).
    /// </summary>
    public interface IBOMCollection
    {
        /// <summary>The item that stands for null, shown with nullText; null when the list has none.</summary>
        object GetNullRepresentation(string nullText);
    }

    /// <summary>
    /// A list that can hand out a copy of itself (the same items in a new list), so that two
    /// controls bound to it do not share one list.
    /// </summary>
    public interface IClonableCollection
    {
        object Clone();
    }

    /// <summary>
    /// A list that sorts its items by one of their properties.
    /// </summary>
    public interface ISortableCollection
    {
        bool SupportsSorting { get; }

        void ApplySort(string propertyName, ListSortDirection direction);
    }
}
