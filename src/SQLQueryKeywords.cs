using BrariVan.Core.BOM.Common;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// This class defines a centralized location for known SQL keywords.
    /// </summary>
    public static class SQLQueryKeywords
    {
      public const string AscendingKeyword = " ASC ";
      
        /// <summary>
        /// This keyword is designed to replace the ' * ' in a Select statemnet.
        /// For example SELECT AllColumns FROM SomeTable
        /// </summary>
      public const string AllColumns = "*";

        /// <summary>
        /// The 'AND' keyword
        /// </summary>
      public const string AndKeyword = " AND ";
      
      /// <summary>
      /// This keyword belongs in a order by clause.
      /// </summary>
      public const string DescendingKeyword = " DESC ";

      /// <summary>
      /// Inline SQL function to be used to convert one value to another.
      /// </summary>
      public const string ConvertKeyword = "CONVERT({0},{1})";

      /// <summary>
      /// Separates column items in a list.
      /// </summary>
      public const string ColumnSeparator = ",";

      /// <summary>
      /// Inline SQL function to be used to count the rows returned from a query.
      /// </summary>
      public const string CountKeyword = " COUNT({0}) ";

      /// <summary>
      /// The 'from' keyword.
      /// </summary>
      public const string FromKeyword = " FROM ";

      /// <summary>
      /// The 'order by' keyword.
      /// </summary>
      public const string OrderByKeyword = " ORDER BY ";

      /// <summary>
      /// The 'select' keyword.
      /// </summary>
      public const string SelectKeyword = "SELECT ";

      /// <summary>
      /// Implies that the query should only return a limited number of rows.
      /// </summary>
      public const string TopKeyword = " TOP {0} ";

      /// <summary>
      /// The 'where' keyword.
      /// </summary>
      public const string WhereKeyword = " WHERE ";
      
      /// <summary>
      /// Return an empty set by placeing this in the where clause of a select statement.
      /// </summary>
      public const string EmptyResultSetWhereClause = " WHERE 0 = 1";

      /// <summary>
      /// Inline SQL function to be used to return a unique row set
      /// </summary>
      public const string DistinctKeyword = " DISTINCT {0} ";

      /// <summary>
      /// Create an in clause in a SQL query.
      /// </summary>
      public const string InClause = " {0} IN ({1})";

      /// <summary>
      /// Create an IS NOT NULL Clause
      /// </summary>
      public const string NotNullKeyword = " IS NOT NULL ";
    }

}
