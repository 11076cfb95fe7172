/*
 * Small argument and string checks that wrap String.IsNullOrEmpty and ArgumentNullException.
 */
using System;

namespace BrariVan.Utility.Common
{
    public static class ValueUtility
    {
        /// <summary>Throws ArgumentNullException naming the argument when value is null.</summary>
        public static void AssertNotNullObject(string name, object value)
        {
            if (value == null)
            {
                // The given name becomes the exception's ParamName, so callers should pass the
                // argument's own name.
                throw new ArgumentNullException(name);
            }
        }

        public static bool IsEmptyOrNullString(string value)
        {
            return String.IsNullOrEmpty(value);
        }

        public static bool IsNotEmptyOrNullString(string value)
        {
            return !String.IsNullOrEmpty(value);
        }
    }
}
