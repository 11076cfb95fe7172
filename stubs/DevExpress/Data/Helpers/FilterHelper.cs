// Stand-in for DevExpress (Data.Helpers): builds a column's filter criteria from a value.
using System;
using System.Globalization;
using DevExpress.Data.Filtering;

namespace DevExpress.Data.Helpers
{
    public static class FilterHelper
    {
        /// <summary>
        /// The criteria "field equals value"; a date with <paramref name="roundDateTime"/> matches the whole day,
        /// a null value matches blanks. A string value is converted to the column's type where it parses.
        /// </summary>
        public static CriteriaOperator CalcColumnFilterCriteriaByValue(string fieldName, Type columnType, object value, bool roundDateTime, IFormatProvider provider)
        {
            if (value == null || value == DBNull.Value)
            {
                return new NullOperator(fieldName);
            }
            if (value is string && columnType != null && columnType != typeof(string) && columnType != typeof(object))
            {
                try
                {
                    Type target = Nullable.GetUnderlyingType(columnType) ?? columnType;
                    value = Convert.ChangeType(value, target, provider ?? CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                }
            }
            if (roundDateTime && value is DateTime)
            {
                DateTime day = ((DateTime)value).Date;
                return new GroupOperator(GroupOperatorType.And,
                    new BinaryOperator(fieldName, day, BinaryOperatorType.GreaterOrEqual),
                    new BinaryOperator(fieldName, day.AddDays(1), BinaryOperatorType.Less));
            }
            return new BinaryOperator(fieldName, value, BinaryOperatorType.Equal);
        }

        /// <summary>A date written in the culture of <paramref name="provider"/> (current if null), rewritten in the invariant form used between # signs.</summary>
        public static string ConvertDateToString(string date, IFormatProvider provider)
        {
            DateTime value;
            if (DateTime.TryParse(date, provider ?? CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
            {
                return value.ToString(value.TimeOfDay == TimeSpan.Zero ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return date;
        }
    }
}
