using System;

namespace BrariVan.Core.BOM
{
    public enum InsertUpdateDeleteCodeType
    {
        Insert,
        Update,
        Delete
    }

    /// <summary>Which of an entry's value pairs holds the change.</summary>
    public enum DbChangeLogDataType
    {
        DateTime,
        Int,
        String,
        Text
    }

    /// <summary>The column a change log entry is about, and the table of the changed entity.</summary>
    public class AutoLogEntryIdentifier
    {
        public AutoLogEntryIdentifier(string tableName, string columnName, string pkTableName)
        {
            TableName = tableName;
            ColumnName = columnName;
            PkTableName = pkTableName;
        }

        public string TableName { get; private set; }

        public string ColumnName { get; private set; }

        public string PkTableName { get; private set; }
    }

    /// <summary>
    /// One change of one column of a stored entity (row of dbchangelog), read by AutoLogEntryDAO.
    /// </summary>
    public class AutoLogEntry : IBOMObject
    {
        public int Id { get; internal set; }

        public DateTime CreatedTime { get; internal set; }

        public string PrincipalName { get; internal set; }

        public int? ActivitySystemResourceId { get; internal set; }

        public InsertUpdateDeleteCodeType InsertUpdateDeleteCode { get; internal set; }

        public AutoLogEntryIdentifier Identifier { get; internal set; }

        /// <summary>The key of the changed entity.</summary>
        public int PkValue { get; internal set; }

        public DbChangeLogDataType DbChangeLogDataType { get; internal set; }

        public int? IntValueOld { get; internal set; }

        public int? IntValueNew { get; internal set; }

        public string StringValueOld { get; internal set; }

        public string StringValueNew { get; internal set; }

        public string TextValueOld { get; internal set; }

        public string TextValueNew { get; internal set; }

        /// <summary>DateTime.MinValue when none.</summary>
        public DateTime DateValueOld { get; internal set; }

        public DateTime DateValueNew { get; internal set; }

        /// <summary>
        /// True when an Int change also carries readable text (the name of the referenced row) in the
        /// string values.
        /// </summary>
        public bool HasConvenienceValue
        {
            get { return DbChangeLogDataType == DbChangeLogDataType.Int && (StringValueOld != null || StringValueNew != null); }
        }
    }

    public class AutoLogEntryCollection : BindingCollection<AutoLogEntry>
    {
    }
}
