/*
 * A DataTable whose rows are built as BrariVanDataRow; those rows' indexers wrap raw cell values
 * in BrariVanDataValue for explicit int and DateTime casts. GetRowType, NewRowFromBuilder and
 * CreateInstance together keep every row, including the rows of cloned or copied tables, of that
 * type.
 */
using System;
using System.Data;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// A DataTable of query results whose rows are BrariVanDataRows.
    /// </summary>
    public class BrariVanDataTable : DataTable
    {
        public BrariVanDataTable()
        {
        }

        public BrariVanDataTable(string tableName) : base(tableName)
        {
        }

        protected override Type GetRowType()
        {
            return typeof(BrariVanDataRow);
        }

        /// <summary>
        /// DataTable calls this for each new row; without it the rows would be plain DataRows and
        /// casts to BrariVanDataRow would fail.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new BrariVanDataRow(builder);
        }

        /// <summary>
        /// Clone and Copy make their tables through this, so copies also build BrariVanDataRows.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return new BrariVanDataTable();
        }
    }

    /// <summary>
    /// A row of a BrariVanDataTable; its indexers give BrariVanDataValues.
    /// </summary>
    public class BrariVanDataRow : DataRow
    {
        protected internal BrariVanDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// These indexers hide DataRow's only when the row is typed as BrariVanDataRow; through a
        /// DataRow reference the raw object is returned. DBNull is passed through unchanged.
        /// </summary>
        public new BrariVanDataValue this[int columnIndex]
        {
            get { return new BrariVanDataValue(base[columnIndex]); }
        }

        public new BrariVanDataValue this[string columnName]
        {
            get { return new BrariVanDataValue(base[columnName]); }
        }
    }

    /// <summary>
    /// A value of a BrariVanDataRow; DBNull when the column is null.
    /// </summary>
    public struct BrariVanDataValue
    {
        private readonly object _value;

        public BrariVanDataValue(object value)
        {
            _value = value;
        }

        public object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Convert.ToInt32 throws InvalidCastException on DBNull, so check Value before casting a
        /// column that may be null.
        /// </summary>
        public static explicit operator int(BrariVanDataValue value)
        {
            return Convert.ToInt32(value._value);
        }

        public static explicit operator DateTime(BrariVanDataValue value)
        {
            return Convert.ToDateTime(value._value);
        }

        public override string ToString()
        {
            // Convert.ToString gives an empty string for DBNull and formats with the current
            // culture.
            return Convert.ToString(_value);
        }
    }
}
