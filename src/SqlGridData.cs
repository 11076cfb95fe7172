/*
 * Builds the SQL text for a database-backed grid: the main data query, a record count, the
 * distinct filter values for one column, and a schema-only query. BuildDataQuery first fills
 * StringBuilder fields from the view's state (selected columns, WHERE conditions, ORDER BY and an
 * optional primary key IN list), and then AssembleClauses joins them into one SELECT. These
 * builders are shared state. AssembleClauses inserts the WHERE and ORDER BY keywords into the
 * builders themselves, and BuildRecordCountQuery reuses the WHERE builder as the last data query
 * left it. Filter value queries are wrapped in an outer SELECT over a derived table Q that drops
 * null values.
 */
using System;
using System.Text;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Core.DAO;
using BrariVan.Core.BOM;


namespace BrariVan.Application.Framework.WinForms
{
    public class SqlGridData : BaseDBGridData
    {
        /// <summary>
        /// Outer wrappers for the filter value queries: {0} is the inner SELECT and {1} the outer
        /// condition, e.g. SELECT Q.* FROM ( SELECT  DISTINCT City  FROM T ) Q WHERE City IS NOT
        /// NULL.
        /// </summary>
        private static readonly string PerformanceFilterValuesQuery = "SELECT Q.* FROM ( {0} ) Q WHERE {1}";
        private static readonly string PerformanceFilterValuesCountQuery = "SELECT COUNT(*) FROM ( {0} ) Q WHERE {1}";
        private StringBuilder _whereClause = new StringBuilder();
        private StringBuilder _orderByClause = new StringBuilder();
        private StringBuilder _columnsClause = new StringBuilder();
        private StringBuilder _inClause = new StringBuilder();
        /// <summary>
        /// Either the first key field name or * when there are no key fields; set by
        /// BuildColumnsClause and used as the COUNT argument.
        /// </summary>
        private string _countField = null;

        protected StringBuilder WhereClause
        {
            get { return _whereClause; }
        }

        protected StringBuilder OrderByClause
        {
            get { return _orderByClause; }
        }

        protected StringBuilder ColumnsClause
        {
            get { return _columnsClause; }
        }

        protected StringBuilder InClause
        {
            get { return _inClause; }
        }

        protected string CountField
        {
            get { return _countField; }
        }

        protected override string BuildDataQuery()
        {
            BrariVanGridView view = (BrariVanGridView)Grid.MainView;

            BuildQueryClauses(view);
            
            return AssembleClauses(view);
        }

        /// <summary>
        /// BuildInClause must run after BuildQueryClauses, because BuildWhereClause resets
        /// _inClause and would wipe out the key list.
        /// </summary>
        protected override string BuildDataQuery(int[] primaryKeys, string primaryKeyField)
        {
            BrariVanGridView view = (BrariVanGridView)Grid.MainView;
            BuildQueryClauses(view);
            BuildInClause(primaryKeys, primaryKeyField);

            return AssembleClauses(view);
        }        

        /// <summary>
        /// For keys {3,7,9} and field Id this produces ' Id IN (3,7,9)'. With an empty key array or
        /// no field name, the clause stays empty and no key restriction is added.
        /// </summary>
        private void BuildInClause(int[] primaryKeys, string primaryKeyField)
        {
            _inClause = new StringBuilder();

            if (!String.IsNullOrEmpty(primaryKeyField))
            {
                StringBuilder keys = new StringBuilder();

                // Build primary key in string
                foreach (int key in primaryKeys)
                {
                    if (keys.Length > 0)
                    {
                        keys.Append(",");
                    }

                    keys.Append(key.ToString());
                }

                if (keys.Length > 0)
                {
                    string inString = String.Format(" {0} IN ({1})", primaryKeyField, keys.ToString());

                    if (_inClause.Length > 0)
                    {
                        _inClause.Append(" AND ");
                    }

                    _inClause.Append(inString);
                }
            }
        }

        /// <summary>
        /// For maxRows 100, columns Id,Name, filter Active = 1, keys {3,7} and Name sorted
        /// ascending, this yields 'SELECT  TOP 100 Id,Name FROM T WHERE Active = 1 AND  Id IN (3,7)
        /// ORDER BY Name ASC '.
        /// </summary>
        protected virtual string AssembleClauses(BrariVanGridView view)
        {
            StringBuilder sqlQuery = new StringBuilder();

            // Build select statement
            sqlQuery.Append("SELECT ");

            int maxRows = Grid.CurrentMaxRows;

            // Values below 0, such as -1, leave the row count unlimited; 0 and above add a TOP
            // clause.
            if (maxRows > -1)
            {
                sqlQuery.Append(String.Format(" TOP {0} ", maxRows));
            }

            sqlQuery.Append(_columnsClause);
            sqlQuery.Append(" FROM " + view.TableName);

            bool hasWhereClause = _whereClause.ToString().Length > 0;
            bool hasInClause = _inClause.ToString().Length > 0;
            if (hasWhereClause || hasInClause)
            {
                if (hasWhereClause)
                {
                    // The keyword goes into the shared builder itself, so BuildRecordCountQuery
                    // can later append _whereClause as a complete WHERE clause. BuildDataQuery
                    // rebuilds the builders before each assembly, so the keyword is not stacked.
                    _whereClause.Insert(0, " WHERE "); // Add the where keyword       

                    // Add filter clause                     
                    sqlQuery.Append(_whereClause.ToString());
                    // Add in clause
                    if (hasInClause)
                    {
                        sqlQuery.Append(" AND ");
                        sqlQuery.Append(_inClause.ToString());
                    }
                }
                else if (hasInClause)
                {
                    // With no filter, the IN list alone becomes the WHERE clause.
                    _inClause.Insert(0, " WHERE ");
                    sqlQuery.Append(_inClause.ToString());
                }
            }

            if (_orderByClause.ToString().Length > 0)
            {
                _orderByClause.Insert(0, " ORDER BY "); // Add the order by keyword

                // Add order by clause
                sqlQuery.Append(_orderByClause.ToString());
            }

            return sqlQuery.ToString();
        }

        /// <summary>
        /// Replaces the columns, WHERE and ORDER BY builders and also clears the IN list, so a
        /// later query without keys carries no key restriction from an earlier one.
        /// </summary>
        private void BuildQueryClauses(BrariVanGridView view)
        {
            BuildColumnsClause(view);
            BuildWhereClause(view);
            BuildOrderByClause(view);
        }

        /// <summary>
        /// Key fields come first and are never repeated. Other columns are selected when they are
        /// visible, filtered, grouped or used by a format rule, and unbound columns are skipped.
        /// For example, key Id with visible Name and Id and a hidden grouped Region gives
        /// 'Id,Name,Region' and count field Id.
        /// </summary>
        private void BuildColumnsClause(BrariVanGridView view)
        {
            _columnsClause = new StringBuilder();

            _countField = "*"; // Initialize count field to star in case the key field is empty

            bool hasColumns = false;

            foreach (FieldObject field in Grid.ActiveViewProperties.KeyFields)
            {
                if (hasColumns)
                {
                    _columnsClause.Append(",");
                }
                else
                {
                    _countField = field.FieldName;
                }

                _columnsClause.Append(field.FieldName);
                hasColumns = true;
            }

            // Build select statement
            for (int columnIndex = 0; columnIndex < view.Columns.Count; columnIndex++)
            {
                // Don't bother querying columns which are not visible if they have 
                // an additional filter strings or if they have a grouping on them
                DevExpress.XtraGrid.Columns.GridColumn column = view.Columns[columnIndex];

                bool hasFilter = !String.IsNullOrEmpty(column.FilterInfo.FilterString);

                bool isGrouped = (column.GroupIndex != -1);

                bool inRuleFormat = view.IsColumnInFormatRule(column);
                

                if (column.Visible || hasFilter || isGrouped || inRuleFormat)
                {
                    if (column.UnboundType == DevExpress.Data.UnboundColumnType.Bound) // Don't query unbound column
                    {
                        if (!Grid.ActiveViewProperties.KeyFields.Contains(column.FieldName))
                        {

                            if (hasColumns)
                            {
                                _columnsClause.Append(",");
                            }

                            _columnsClause.Append(column.FieldName);
                            hasColumns = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Combines the fixed filter from ActiveViewProperties with the view's FormattedFilter
        /// text, joined by AND. For example, 'Deleted = 0' plus an active grid filter gives
        /// 'Deleted = 0 AND ' followed by that text.
        /// </summary>
        private void BuildWhereClause(BrariVanGridView view)
        {
            _whereClause = new StringBuilder();
            _inClause = new StringBuilder();

            // Build where clause
            if (!String.IsNullOrEmpty(Grid.ActiveViewProperties.Filter))
            {
                _whereClause.Append( Grid.ActiveViewProperties.Filter );
            }

            // Build the filters into the where clause
            if (view.ActiveFilterEnabled && view.ActiveFilter.Count > 0 )
            {
                string formattedFilter = view.FormattedFilter();

                if (_whereClause.Length > 0)
                {
                    _whereClause.Append(" AND ");
                }

                _whereClause.Append(formattedFilter);
            }
        }

        /// <summary>
        /// Grouped columns are added before the plain sorted columns, so the SQL orders by the
        /// grouping first; a column that appears in both lists is written once.
        /// </summary>
        private void BuildOrderByClause(BrariVanGridView view)
        {
            _orderByClause = new StringBuilder();

            // Build Order By clause
            bool hasSortedColumn = false;

            AddSortedColumns(view.GroupedColumns, ref hasSortedColumn);
            AddSortedColumns(view.SortedColumns, ref hasSortedColumn);
        }

        /// <summary>
        /// IsInOrderBy checks the builder as it stands, so a grouped column that was already
        /// written is skipped when SortedColumns lists it again. Each written column gets ' ASC '
        /// or ' DESC ' and sets hasSortedColumn, so later entries are comma-separated.
        /// </summary>
        private void AddSortedColumns(GridColumnReadOnlyCollection gridColumnCollection, ref bool hasSortedColumn)
        {
            for (int columnIndex = 0; columnIndex < gridColumnCollection.Count; columnIndex++)
            {
                if (gridColumnCollection[columnIndex].UnboundType == DevExpress.Data.UnboundColumnType.Bound // Don't sort unbound column
                    && !IsInOrderBy(gridColumnCollection[columnIndex].FieldName))
                {
                    if (hasSortedColumn)
                    {
                        _orderByClause.Append(",");
                    }

                    if (gridColumnCollection[columnIndex].SortOrder != DevExpress.Data.ColumnSortOrder.None)
                    {
                        _orderByClause.Append(gridColumnCollection[columnIndex].FieldName);
                        hasSortedColumn = true;

                        if (gridColumnCollection[columnIndex].SortOrder == DevExpress.Data.ColumnSortOrder.Ascending)
                        {
                            _orderByClause.Append(" ASC ");
                        }
                        else if (gridColumnCollection[columnIndex].SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
                        {
                            _orderByClause.Append(" DESC ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the current ORDER BY text on commas and compares whole entries in the exact form
        /// AddSortedColumns writes them, e.g. 'Name ASC ,Id DESC ' yields 'Name ASC ' and 'Id DESC
        /// '.
        /// </summary>
        private bool IsInOrderBy(string fieldName)
        {
            foreach (string part in _orderByClause.ToString().Split(','))
            {
                if (part == fieldName + " ASC " || part == fieldName + " DESC ")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts over CountField on ActiveViewProperties.TableName and reuses _whereClause, which
        /// carries its WHERE keyword only after AssembleClauses has run. The IN list and ORDER BY
        /// are not included. Example: 'SELECT  COUNT(Id)  FROM T WHERE Active = 1'.
        /// </summary>
        protected override string BuildRecordCountQuery()
        {
            StringBuilder sqlQuery = new StringBuilder();

            // Build select statement
            sqlQuery.Append("SELECT ");

            sqlQuery.Append( String.Format(" COUNT({0}) ", CountField) );

            sqlQuery.Append(" FROM " + Grid.ActiveViewProperties.TableName);

            if (_whereClause.ToString().Length > 0)
            {
                sqlQuery.Append(_whereClause.ToString());                
            }

            return sqlQuery.ToString();
        }

        /// <summary>
        /// Counts the distinct non-null values of the column under the fixed view filter plus
        /// FormattedFilterExcludingColumn. For field City, table T and no filters the result is
        /// 'SELECT COUNT(*) FROM ( SELECT  DISTINCT City  FROM T ) Q WHERE City IS NOT NULL '.
        /// </summary>
        protected override string BuildFilterValuesCountQuery(BrariVanGridColumn column)
        {
            StringBuilder sqlQuery = new StringBuilder();

            // Build select statement
            sqlQuery.Append("SELECT ");

            sqlQuery.Append(string.Format(" DISTINCT {0} ", column.FieldName));

            sqlQuery.Append(" FROM " + Grid.ActiveViewProperties.TableName);

            string filter = ((BrariVanGridView)column.View).FormattedFilterExcludingColumn(column);

            // The fixed view filter, when present, comes first, and the column-excluding filter is
            // ANDed after it.
            if (!String.IsNullOrEmpty(Grid.ActiveViewProperties.Filter))
            {
                sqlQuery.Append(" WHERE " + Grid.ActiveViewProperties.Filter);

                if (!String.IsNullOrEmpty(filter))
                {
                    sqlQuery.Append(" AND " + filter);
                }                
            }
            else if (!String.IsNullOrEmpty(filter))
            {
                sqlQuery.Append(" WHERE " + filter);
            }

            return String.Format(PerformanceFilterValuesCountQuery, sqlQuery.ToString(), column.FieldName + " IS NOT NULL ");
        }

        protected override string BuildFilterValuesQuery(BrariVanGridColumn column)
        {
            StringBuilder sqlQuery = new StringBuilder();
            
            // Build select statement
            sqlQuery.Append("SELECT ");

            // A positive limit places TOP after DISTINCT, giving ' DISTINCT  TOP 50 City '; zero
            // or less lists every distinct value.
            int maxRows = GetFilterValueMaxRows();            

            string field = column.FieldName;

            if (maxRows > 0)
            {                
                field = string.Format(" TOP {0} ", maxRows) + field;
            }

            sqlQuery.Append( String.Format(" DISTINCT {0} ", field) );

            sqlQuery.Append(" FROM " + Grid.ActiveViewProperties.TableName);

            string filter = ((BrariVanGridView)column.View).FormattedFilterExcludingColumn(column);

            if (!String.IsNullOrEmpty(Grid.ActiveViewProperties.Filter))
            {
                sqlQuery.Append(" WHERE " + Grid.ActiveViewProperties.Filter);

                if (!String.IsNullOrEmpty(filter))
                {
                    sqlQuery.Append(" AND " + filter);
                }                
            }
            else if (!String.IsNullOrEmpty(filter))
            {
                sqlQuery.Append(" WHERE " + filter);
            }

            // Values are listed descending only when the column itself is sorted descending, and
            // ascending otherwise, including when the column is unsorted.
            string sortedValues = " ASC ";
            if (column.SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
            {
                sortedValues = " DESC ";
            }

            string orderByString = " ORDER BY " + column.FieldName + sortedValues;

            if (maxRows > 0)
            {
                // An order by statement is only allowed in the inner query when there is a top constraint
                sqlQuery.Append(orderByString);

                return String.Format(PerformanceFilterValuesQuery, sqlQuery.ToString(), column.FieldName + " IS NOT NULL ");
            }
            else
            {

                // Without a limit, the sort moves to the outer query after the IS NOT NULL
                // condition, e.g. '... Q WHERE City IS NOT NULL  ORDER BY City ASC '.
                return String.Format(PerformanceFilterValuesQuery, sqlQuery.ToString(), column.FieldName + " IS NOT NULL " + orderByString);
            }

            
        }

        /// <summary>
        /// The always-false condition returns no rows, so only the table's column schema comes
        /// back.
        /// </summary>
        protected override string BuildAllColumnsQuery(string tablename)
        {
            StringBuilder sqlQuery = new StringBuilder();

            // Build select statement
            sqlQuery.Append("SELECT ");

            sqlQuery.Append("*");

            // Don't return any data just the columns
            sqlQuery.Append(" FROM " + tablename);
            sqlQuery.Append(" WHERE 0 = 1");

            return sqlQuery.ToString();
        }
    }
}
