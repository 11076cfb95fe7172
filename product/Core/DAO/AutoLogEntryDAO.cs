/*
 * Reads the change log of one stored entity into AutoLogEntry objects through one shared instance.
 * FindByEntity runs a single parameterized query on the caller's DBSession and maps each row's
 * columns through DbValue. It parses the insert/update/delete code text and the data-type text
 * into their enums.
 */
using System;
using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO
{
    /// <summary>
    /// Reads the change log of the stored entities (dbchangelog table): one row per changed column.
    /// </summary>
    public class AutoLogEntryDAO
    {
        /// <summary>
        /// Created once when the type is initialized; the class has no other fields, so callers
        /// share it across sessions.
        /// </summary>
        private static readonly AutoLogEntryDAO _instance = new AutoLogEntryDAO();

        public static AutoLogEntryDAO Instance()
        {
            return _instance;
        }

        /// <summary>The changes of the entity (its table and key), oldest first.</summary>
        public AutoLogEntryCollection FindByEntity(DBSession session, string pkTableName, int pkValue)
        {
            var entries = new AutoLogEntryCollection();
            // Sorting by dbchangelogid after createdtime gives a fixed order to entries logged at
            // the same time.
            foreach (DataRow row in session.ExecuteQuery(
                "SELECT * FROM dbchangelog WHERE pktablename = @p0 AND pkvalue = @p1 ORDER BY createdtime, dbchangelogid",
                pkTableName, pkValue).Rows)
            {
                // Enum.Parse ignores case here, so "insert" and "INSERT" both parse. A null or
                // unknown code or data type throws and ends the whole read. Null dates come back
                // as DateTime.MinValue. The PkValue and the identifier's key table come from the
                // arguments, not from the row.
                entries.Add(new AutoLogEntry
                {
                    Id = DbValue.ToInt(row, "dbchangelogid"),
                    CreatedTime = DbValue.ToDateTime(row, "createdtime"),
                    PrincipalName = DbValue.ToText(row, "principalname"),
                    ActivitySystemResourceId = DbValue.ToNullableInt(row, "activitysystemresourceid"),
                    InsertUpdateDeleteCode = (InsertUpdateDeleteCodeType)Enum.Parse(typeof(InsertUpdateDeleteCodeType), DbValue.ToText(row, "insertupdatedeletecode"), true),
                    Identifier = new AutoLogEntryIdentifier(DbValue.ToText(row, "tablename"), DbValue.ToText(row, "columnname"), pkTableName),
                    PkValue = pkValue,
                    DbChangeLogDataType = (DbChangeLogDataType)Enum.Parse(typeof(DbChangeLogDataType), DbValue.ToText(row, "datatype"), true),
                    IntValueOld = DbValue.ToNullableInt(row, "intvalueold"),
                    IntValueNew = DbValue.ToNullableInt(row, "intvaluenew"),
                    StringValueOld = DbValue.ToText(row, "stringvalueold"),
                    StringValueNew = DbValue.ToText(row, "stringvaluenew"),
                    TextValueOld = DbValue.ToText(row, "textvalueold"),
                    TextValueNew = DbValue.ToText(row, "textvaluenew"),
                    DateValueOld = DbValue.ToDateTime(row, "datevalueold"),
                    DateValueNew = DbValue.ToDateTime(row, "datevaluenew")
                });
            }
            return entries;
        }
    }
}
