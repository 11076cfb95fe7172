/*
 * Builds ready-made grid column filters whose comparison value is an alias string rather than a
 * literal, for date columns and for a user column. Static factories create each instance and fill
 * in its alias value, the display text from the active grid localizer, a DevExpress criteria tree,
 * and a ColumnFilterInfo holding the expression text and the criteria text. The two public
 * builders collect these instances into object arrays. Indexed date aliases are formatted into a
 * pair of neighbouring aliases so that one comparison can become a range check, while the now and
 * user aliases become a single binary comparison.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data.Filtering;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Represents a filter alias.
    /// </summary>
    public class AliasedFilter
    {
        private string _alias;
        /// <summary>
        /// Alias text after formatting, e.g. DayFilterAlias with index 0 gives FILTER_ALIAS_DAY0;
        /// the same text is the value compared against in the criteria.
        /// </summary>
        private string _value;
        /// <summary>
        /// Text returned by the localizer for _value; ToString returns it.
        /// </summary>
        private string _display;
        /// <summary>
        /// Readable expression of the form [FieldName] operator alias, built from the operator's
        /// Value text; it names one alias even when the criteria compare against two.
        /// </summary>
        private string _expression;
        private int _dayIndex;
        private ColumnFilterInfo _info;
        /// <summary>
        /// Every factory in this class stores a GroupOperator here.
        /// </summary>
        private CriteriaOperator _filter;

        /// <summary>
        /// Protected, so instances come from the static factories here or from derived types, which
        /// fill the fields directly after construction.
        /// </summary>
        protected AliasedFilter()
        {
        }

        /// <summary>
        /// Maps a framework ExpressionOperator to the DevExpress binary operator by comparing it
        /// with the six ExpressionHelper constants in turn; an operator matching none of them falls
        /// back to Equal.
        /// </summary>
        protected static BinaryOperatorType BinaryOperatorFromExpressionOperator(ExpressionOperator expressionOperator)
        {
            if (expressionOperator == ExpressionHelper.EqualTo)
            {
                return BinaryOperatorType.Equal;
            }
            else if (expressionOperator == ExpressionHelper.NotEqualTo)
            {
                return BinaryOperatorType.NotEqual;
            }
            else if (expressionOperator == ExpressionHelper.GreaterThan)
            {
                return BinaryOperatorType.Greater;
            }
            else if (expressionOperator == ExpressionHelper.GreaterThanEqualTo)
            {
                return BinaryOperatorType.GreaterOrEqual;
            }
            else if (expressionOperator == ExpressionHelper.LessThan)
            {
                return BinaryOperatorType.Less;
            }
            else if (expressionOperator == ExpressionHelper.LessThanEqualTo)
            {
                return BinaryOperatorType.LessOrEqual;
            }
            else
            {
                return BinaryOperatorType.Equal;
            }
        }

        /// <summary>
        /// Builds a Date Aliased Criteria
        /// </summary>
        /// <param name="column"></param>
        /// <param name="alias"></param>
        /// <param name="dayIndex"></param>
        /// <param name="expressionOperator"></param>
        /// <returns></returns>
        protected static CriteriaOperator BuildDateAliasedCriteria(BrariVanGridColumn column, String alias, int dayIndex, ExpressionOperator expressionOperator)
        {
            // For EqualTo, the alias with dayIndex is the inclusive lower bound and the alias with
            // dayIndex + 1 is the exclusive upper bound: DayFilterAlias with 0 yields [Field] >=
            // FILTER_ALIAS_DAY0 And [Field] < FILTER_ALIAS_DAY1.
            if (expressionOperator == ExpressionHelper.EqualTo)
            {
                BinaryOperator boStart = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex), BinaryOperatorType.GreaterOrEqual);
                BinaryOperator boEnd = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex + 1), BinaryOperatorType.Less);
                return new GroupOperator(GroupOperatorType.And, boStart, boEnd);
            }
            else if (expressionOperator == ExpressionHelper.NotEqualTo)
            {
                // NotEqualTo is the complement of that range, so its two tests are joined with Or
                // rather than And.
                BinaryOperator boStart = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex), BinaryOperatorType.Less);
                BinaryOperator boEnd = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex + 1), BinaryOperatorType.GreaterOrEqual);
                return new GroupOperator(GroupOperatorType.Or, boStart, boEnd);
            }
            else if (expressionOperator == ExpressionHelper.GreaterThanEqualTo)
            {
                // GreaterThanEqualTo keeps only the lower bound of the given index.
                BinaryOperator boStart = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex), BinaryOperatorType.GreaterOrEqual);
                return new GroupOperator(boStart);
            }
            else if (expressionOperator == ExpressionHelper.GreaterThan)
            {
                // GreaterThan starts at the next index, which leaves out the given index's own
                // range; index -1 gives FILTER_ALIAS_DAY0 as the bound.
                BinaryOperator boEnd = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex + 1), BinaryOperatorType.GreaterOrEqual);
                return new GroupOperator(boEnd);
            }
            else if (expressionOperator == ExpressionHelper.LessThanEqualTo)
            {
                // LessThanEqualTo stops just before the next index, so the whole range of the
                // given index is included.
                BinaryOperator boEnd = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex + 1), BinaryOperatorType.Less);
                return new GroupOperator(boEnd);
            }
            else if (expressionOperator == ExpressionHelper.LessThan)
            {
                // LessThan keeps everything below the given index's lower bound.
                BinaryOperator boStart = new BinaryOperator(column.FieldName, String.Format(alias, dayIndex), BinaryOperatorType.Less);
                return new GroupOperator(boStart);
            }
            // Any other operator yields a group with no operands.
            return new GroupOperator();
        }

        /// <summary>
        /// Creates one date alias filter. GridLocalizer.Active must be a BrariVanGridLocalizer,
        /// because the cast on the display line throws otherwise.
        /// </summary>
        protected static AliasedFilter DateAliasedFilter(BrariVanGridColumn column, String alias, int dayIndex, ExpressionOperator expressionOperator)
        {
            AliasedFilter filter = new AliasedFilter();
            filter._alias = alias;
            filter._dayIndex = dayIndex;
            // Negative indexes keep their minus sign, e.g. WeekFilterAlias with -1 gives
            // FILTER_ALIAS_WEEK-1.
            filter._value = String.Format(alias, dayIndex);
            filter._display = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedFilterAlias(filter._value);
            filter._filter = BuildDateAliasedCriteria(column, alias, dayIndex, expressionOperator);

            // Taken after the criteria are built, so the info's filter string and the criteria
            // tree stay in agreement.
            String filterString = filter._filter.ToString();
            String expression = String.Format("[{0}] {1} {2}", column.FieldName, expressionOperator.Value, filter._value);
            filter._expression = expression;
            filter._info = new ColumnFilterInfo(ColumnFilterType.Custom, expression, filterString);
            return filter;
        }

        /// <summary>
        /// Unlike the date filters, this compares the column once against FILTER_ALIAS_USER with
        /// the mapped binary operator, so no range is built.
        /// </summary>
        protected static AliasedFilter CurrentUserFilter(BrariVanGridColumn column, ExpressionOperator expressionOperator)
        {
            AliasedFilter filter = new AliasedFilter();
            filter._value = CurrentUserFilterAlias;
            filter._display = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedFilterAlias(CurrentUserFilterAlias);
            // Reads the Value property, which returns the _value assigned just above.
            BinaryOperator boFilter = new BinaryOperator(column.FieldName, filter.Value, BinaryOperatorFromExpressionOperator(expressionOperator));
            filter._filter = new GroupOperator(boFilter);
            String filterString = filter._filter.ToString();
            String expression = String.Format("[{0}] {1} {2}", column.FieldName, expressionOperator.Value, filter._value);
            filter._expression = expression;
            filter._info = new ColumnFilterInfo(ColumnFilterType.Custom, expression, filterString);
            return filter;
        }

        /// <summary>
        /// Has the same single-comparison shape as CurrentUserFilter but compares against
        /// FILTER_ALIAS_NOW.
        /// </summary>
        protected static AliasedFilter NowFilter(BrariVanGridColumn column, ExpressionOperator expressionOperator)
        {
            AliasedFilter filter = new AliasedFilter();
            filter._value = NowFilterAlias;
            filter._display = ((BrariVanGridLocalizer)GridLocalizer.Active).GetLocalizedFilterAlias(NowFilterAlias);
            BinaryOperator boFilter = new BinaryOperator(column.FieldName, filter.Value, BinaryOperatorFromExpressionOperator(expressionOperator));
            filter._filter = new GroupOperator(boFilter);
            String filterString = filter._filter.ToString();
            String expression = String.Format("[{0}] {1} {2}", column.FieldName, expressionOperator.Value, filter._value);
            filter._expression = expression;
            filter._info = new ColumnFilterInfo(ColumnFilterType.Custom, expression, filterString);
            return filter;
        }

        public static String NowFilterAlias
        {
            get
            {
                return "FILTER_ALIAS_NOW";
            }
        }

        /// <summary>
        /// This is a format pattern, and {0} receives the index that DateAliasFilters passes in.
        /// </summary>
        public static String DayFilterAlias
        {
            get
            {
                return "FILTER_ALIAS_DAY{0}";
            }
        }

        public static String WeekFilterAlias
        {
            get
            {
                return "FILTER_ALIAS_WEEK{0}";
            }
        }

        public static String MonthFilterAlias
        {
            get
            {
                return "FILTER_ALIAS_MONTH{0}";
            }
        }

        public static String CurrentUserFilterAlias
        {
            get
            {
                return "FILTER_ALIAS_USER";
            }
        }

        /// <summary>
        /// Builds an array of aliased filters for a specific column, and data type.
        /// </summary>
        /// <returns></returns>
        public static object[] DateAliasFilters(BrariVanGridColumn column, ExpressionOperator expressionOperator)
        {
            // The order is now first, then day, week and month for the indexes -1, 0 and 1, giving
            // ten entries in all.
            System.Collections.ArrayList filters = new System.Collections.ArrayList();
            
            // Now Filter
            filters.Add(NowFilter(column, expressionOperator));

            // Day Filters
            for (int index = -1; index < 2; index++)
            {
                filters.Add(DateAliasedFilter(column, DayFilterAlias, index, expressionOperator));
            }

            // Week Filters
            for (int index = -1; index < 2; index++)
            {
                filters.Add(DateAliasedFilter(column, WeekFilterAlias, index, expressionOperator));
            }

            // Month Filters
            for (int index = -1; index < 2; index++)
            {
                filters.Add(DateAliasedFilter(column, MonthFilterAlias, index, expressionOperator));
            }

            // The ArrayList is copied into a plain object array of the same length, which is what
            // callers receive.
            object[] o = new object[filters.Count];
            filters.CopyTo(o);
            return o;
        }

        /// <summary>
        /// Builds an array of aliased filters for a specific column, and user type
        /// </summary>
        /// <param name="column"></param>
        /// <param name="expressionOperator"></param>
        /// <returns></returns>
        public static object[] UserAliasFilters(BrariVanGridColumn column, ExpressionOperator expressionOperator)
        {
            System.Collections.ArrayList filters = new System.Collections.ArrayList();
            
            // Only the current-user alias is offered, so the returned array always has one
            // element.
            filters.Add(CurrentUserFilter(column, expressionOperator));
            
            object[] o = new object[filters.Count];
            filters.CopyTo(o);
            return o;
        }


        /// <summary>
        /// Get the localized filter alias.
        /// </summary>
        public String Display
        {
            get
            {
                return _display;
            }
        }

        /// <summary>
        /// Gets the filter alias value
        /// </summary>
        public String Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Gets the combined expression
        /// </summary>
        public String Expression
        {
            get
            {
                return _expression;
            }
        }

        /// <summary>
        /// Returns the localized text, so a control that lists these objects through ToString shows
        /// Display.
        /// </summary>
        public override string ToString()
        {
            return Display;
        }

        /// <summary>
        /// Gets the filter info for the associated column
        /// </summary>
        public ColumnFilterInfo FilterInfo
        {
            get
            {
                return _info;
            }
        }

        public CriteriaOperator Filter
        {
            get
            {
                return _filter;
            }
            // Setting new criteria does not rebuild FilterInfo or Expression, which keep the text
            // computed when the filter was created.
            set
            {
                _filter = value;
            }
        }
    }
}
