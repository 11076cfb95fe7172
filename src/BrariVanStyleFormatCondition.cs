/*
 * Extends the DevExpress style format condition so a grid can highlight cells that are blank or
 * non-blank, or that match aliased filters defined on a BrariVanGridColumn. CheckValue sends a
 * condition of None to the blank or non-blank test, chosen by Value1's marker string, and sends
 * every other condition to DoCheckValue. DoCheckValue asks the column whether Value1 or Value2 is
 * an alias index. If either is, it evaluates the aliased side through GetAliasedResult and
 * compares the other side directly; if neither is, it adjusts date values and defers to the base
 * comparison. The column argument must be a BrariVanGridColumn, because it is cast without a
 * check.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Collections;
using System;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanStyleFormatCondition : StyleFormatCondition
    {
        /// <summary>
        /// A condition is valid when the base check accepts it or when Value1's text equals the
        /// Blanks or NonBlanks marker; a null Value1 leaves only the base result.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid || Value1 != null && (Value1.ToString().Equals(ExpressionHelper.Blanks.Value) || Value1.ToString().Equals(ExpressionHelper.NonBlanks.Value));
            }
        }

        /// <summary>
        /// A condition other than None never matches a null or empty cell. For None, a Blanks
        /// marker in Value1 matches a cell of "" and fails on "abc".
        /// </summary>
        public override bool CheckValue(object column, object val)
        {
          if (Condition != FormatConditionEnum.None)
          {
            if (val == null || string.IsNullOrEmpty(val.ToString()))
              return false;

            // handle aliased filter comparisons
            return DoCheckValue(column, val);
          }

          // handle Blanks or Not Blanks conditional formatting
          if (Value1 == null)
            return false;

          if (Value1.ToString().Equals(ExpressionHelper.Blanks.Value))
            return val == null || string.IsNullOrEmpty(val.ToString());

          // default to Not Blank
          return Value1.ToString().Equals(ExpressionHelper.NonBlanks.Value) && val != null && !string.IsNullOrEmpty(val.ToString());
        }

        /// <summary>
        /// An alias index of -1 means the value is a literal. Between combines the lower and upper
        /// results with And. Any other condition combines them with Or, which inverts the range.
        /// </summary>
        private bool DoCheckValue(object column, object columnVal)
        {
            bool result = false;
            BrariVanGridColumn col = (BrariVanGridColumn)column;
            int value1AliasedIndex = col.AliasedValueIndex(Value1);
            int value2AliasedIndex = col.AliasedValueIndex(Value2);

            if (value1AliasedIndex != -1 || value2AliasedIndex != -1)
            {
                bool value1 = false;
                // Starts true so that, when only Value1 is aliased and no second bound applies,
                // the And combination reduces to value1 alone.
                bool value2 = true;
                bool evalOr = false;

                if (value1AliasedIndex != -1)
                {
                    value1 = GetAliasedResult(column, columnVal, value1AliasedIndex, Condition);

                    if (value2AliasedIndex != -1)
                    {
                        // When both bounds are aliases, the upper bound is tested with Less for
                        // Between, or with GreaterOrEqual joined by Or for any other condition.
                        if (Condition == FormatConditionEnum.Between)
                            value2 = GetAliasedResult(column, columnVal, value2AliasedIndex, FormatConditionEnum.Less);
                        else
                        {
                            value2 = GetAliasedResult(column, columnVal, value2AliasedIndex, FormatConditionEnum.GreaterOrEqual);
                            evalOr = true;
                        }
                    }
                    else if (Condition == FormatConditionEnum.Between || Condition == FormatConditionEnum.NotBetween)
                    {
                        object val = Value2;
                        object dataVal = columnVal;

                        if (dataVal != null)
                        {
                            val = Convert.ChangeType(val, dataVal.GetType());

                            if (col.IsDateTimeColumn)
                            {
                                val = col.IsRoundDateTimeInternal ? Convert.ToDateTime(((DateTime)val).ToShortDateString()) : val;
                                dataVal = col.IsRoundDateTimeInternal ? Convert.ToDateTime(((DateTime)dataVal).ToLocalTime().ToShortDateString()) : ((DateTime)dataVal).ToLocalTime();
                            }
                        }

                        int valueCompare = Comparer.Default.Compare(dataVal, val);

                        // The upper bound is exclusive. With Value2 = 10 and a cell of 10 the
                        // comparison gives 0, so Between yields false and NotBetween yields true.
                        if (Condition == FormatConditionEnum.Between)
                            value2 = valueCompare < 0;
                        else
                        {
                            value2 = valueCompare >= 0;
                            evalOr = true;
                        }
                    }
                }
                else
                {
                    object val = Value1;
                    object dataVal = columnVal;

                    if (dataVal != null)
                    {
                        val = Convert.ChangeType(val, dataVal.GetType());

                        if (col.IsDateTimeColumn)
                        {
                            val = col.IsRoundDateTimeInternal ? Convert.ToDateTime(((DateTime)val).ToShortDateString()) : val;
                            dataVal = col.IsRoundDateTimeInternal ? Convert.ToDateTime(((DateTime)dataVal).ToLocalTime().ToShortDateString()) : ((DateTime)dataVal).ToLocalTime();
                        }
                    }

                    int valueCompare = Comparer.Default.Compare(dataVal, val);

                    if (Condition == FormatConditionEnum.Between)
                    {
                        value1 = valueCompare > 0;
                        value2 = GetAliasedResult(column, columnVal, value2AliasedIndex, FormatConditionEnum.Less);
                    }
                    else
                    {
                        value1 = valueCompare <= 0;
                        value2 = GetAliasedResult(column, columnVal, value2AliasedIndex, FormatConditionEnum.GreaterOrEqual);
                        evalOr = true;
                    }
                }

                if (evalOr)
                    result = (value1 || value2);
                else
                    result = (value1 && value2);
            }
            else
            {
                // Neither value is aliased. A date cell is moved to local time, and truncated to
                // its date when rounding is on, before the base comparison runs.
                if (col.IsDateTimeColumn)
                    columnVal = col.IsRoundDateTimeInternal ? Convert.ToDateTime(((DateTime)columnVal).ToLocalTime().ToShortDateString()) : ((DateTime)columnVal).ToLocalTime();

                result = base.CheckValue(column, columnVal);
            }

            return result;
        }

        /// <summary>
        /// Maps the condition to an ExpressionOperator and returns false when there is none. It
        /// then picks the alias at aliasIndex from the column's filters for that operator and tests
        /// each clause of its group filter against the cell. A single result is returned as is;
        /// otherwise the first two are joined with the group's And or Or.
        /// </summary>
        private bool GetAliasedResult(object column, object columnVal, int aliasIndex, FormatConditionEnum condition)
        {
            ExpressionOperator match = ExpressionHelper.MatchOperator(condition);

            if (match != null)
            {
                BrariVanGridColumn col = (BrariVanGridColumn)column;
                object[] aliasedFilters = col.AvailableAliasFilters(match);
                AliasedFilter filter = (AliasedFilter)aliasedFilters[aliasIndex];

                GroupOperator groupFilter = (GroupOperator)(object)filter.Filter;

                ArrayList groupResult = new ArrayList();

                foreach (BinaryOperator clause in groupFilter.Operands)
                    groupResult.Add(CheckAliasedValue(col, clause, columnVal));

                if (groupResult.Count == 1)
                    return (bool)groupResult[0];

                if(groupFilter.OperatorType == DevExpress.Data.Filtering.GroupOperatorType.And)
                    return (bool)groupResult[0] && (bool)groupResult[1];

                return (bool)groupResult[0] || (bool)groupResult[1];
            }

            return false;
        }

        /// <summary>
        /// Formats the clause's right operand through the column and strips it with
        /// ExpressionHelper.StripChars. It converts that result to the cell's type when the types
        /// differ, compares the two through the owning collection and maps the comparison by the
        /// clause operator. With a Greater clause whose operand formats to "100" and an int cell of
        /// 150, the comparison is positive, so the result is true.
        /// </summary>
        private bool CheckAliasedValue(BrariVanGridColumn col, BinaryOperator clause, object val)
        {
            val = CheckNullValue(val);
            object aliasedVal = col.DoFormatAliasedFilter(clause.RightOperand.ToString(), true, false, true) ;
            aliasedVal = ExpressionHelper.StripChars(aliasedVal.ToString());

            try
            {
                if (val != null)
                {
                    Type valType = val.GetType();

                    if (aliasedVal != null && !valType.Equals(aliasedVal.GetType()))
                        aliasedVal = Convert.ChangeType(aliasedVal, valType);
                }

                int valCompare = ((FormatConditionCollectionBase)Collection).CompareValues(val, aliasedVal);

                switch (clause.OperatorType)
                {
                    case BinaryOperatorType.Equal:
                        return (valCompare == 0);
                    case BinaryOperatorType.NotEqual:
                        return (valCompare != 0);
                    case BinaryOperatorType.Less:
                        return (valCompare < 0);
                    case BinaryOperatorType.Greater:
                        return (valCompare > 0);
                    case BinaryOperatorType.GreaterOrEqual:
                        return (valCompare >= 0);
                    case BinaryOperatorType.LessOrEqual:
                        return (valCompare <= 0);
                }
            }
            catch { }

            return false;
        }
    }
}
