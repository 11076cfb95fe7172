/*
 * Converts DataRow columns to CLR values. Get first maps DBNull to null, and the non-nullable
 * forms then turn that null into a default. Text and numbers are converted with the invariant
 * culture, so results do not depend on the thread's culture.
 */
using System;
using System.Data;
using System.Globalization;

namespace BrariVan.Core.Data
{
    /// <summary>
    /// Reads the columns of query rows into the types the entities hold; a DBNull column reads as null
    /// (or the type's empty value).
    /// </summary>
    public static class DbValue
    {
        public static object Get(DataRow row, string column)
        {
            object value = row[column];
            return value == DBNull.Value ? null : value;
        }

        public static string ToText(DataRow row, string column)
        {
            object value = Get(row, column);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null column reads as 0, the same as a stored zero; use ToNullableInt where the two
        /// must be told apart. ToLong works the same way.
        /// </summary>
        public static int ToInt(DataRow row, string column)
        {
            return ToNullableInt(row, column) ?? 0;
        }

        public static int? ToNullableInt(DataRow row, string column)
        {
            object value = Get(row, column);
            // Convert.ToInt32 takes any numeric type or numeric text. A value outside the int
            // range throws OverflowException. Fractions round to even, so a decimal 2.5 gives 2
            // and 3.5 gives 4.
            return value == null ? (int?)null : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static long ToLong(DataRow row, string column)
        {
            object value = Get(row, column);
            return value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public static bool ToBool(DataRow row, string column)
        {
            return ToNullableBool(row, column) ?? false;
        }

        public static bool? ToNullableBool(DataRow row, string column)
        {
            object value = Get(row, column);
            if (value == null)
            {
                return null;
            }
            // A value that is not a bool is read as an integer: 0 gives false and any other
            // number, such as 1 or -1, gives true. Text such as "true" throws FormatException in
            // Convert.ToInt64.
            return value is bool ? (bool)value : Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>The date of the column; DateTime.MinValue when null.</summary>
        public static DateTime ToDateTime(DataRow row, string column)
        {
            return ToNullableDateTime(row, column) ?? DateTime.MinValue;
        }

        public static DateTime? ToNullableDateTime(DataRow row, string column)
        {
            object value = Get(row, column);
            if (value == null)
            {
                return null;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            // A value that is not a DateTime, such as a text column, is parsed with the invariant
            // culture; text that does not parse throws FormatException.
            return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
    }
}
