using System.Collections;

namespace BrariVan.Utility.Common
{
    public static class ListUtility
    {
        /// <summary>
        /// Adds the value to the list unless it is null or already there. Returns true when it was added.
        /// </summary>
        public static bool EnsureValueIsInList(IList list, object value)
        {
            if (value == null || list.Contains(value))
            {
                return false;
            }
            list.Add(value);
            return true;
        }
    }
}
