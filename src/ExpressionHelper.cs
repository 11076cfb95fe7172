/*
 * Turns a grid column's filter string into an array of Expression objects and supplies the
 * operator objects they use. ParseColumnFilter collapses spaces with DeleteSpareSpaces and splits
 * the text with SeparateClauses, which relies on LexParser, CorrectQuote and PostProcess, into
 * clause and keyword tokens. It then maps each clause to an operator with MatchOperator and cleans
 * its value with StripChars. The operators are lazily created static instances whose labels come
 * from the active DevExpress grid localizer, so code can compare them by reference.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Localization;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class ExpressionHelper
    {
        /// <summary>
        /// Each field caches one operator property below. It is filled on the first read and reused
        /// after that, so its label keeps the localizer text that was active at that first read.
        /// </summary>
        private static ExpressionOperator _and;
        private static ExpressionOperator _blanks;
        private static ExpressionOperator _equalTo;
        private static ExpressionOperator _greaterThan;
        private static ExpressionOperator _greaterThanEqualTo;
        private static ExpressionOperator _lessThan;
        private static ExpressionOperator _lessThanEqualTo;
        private static ExpressionOperator _like;
        private static ExpressionOperator _nonBlanks;
        private static ExpressionOperator _notEqualTo;
        private static ExpressionOperator _notLike;
        private static ExpressionOperator _or;

        public static ExpressionOperator And
        {
            get
            {
                if (_and == null)
                {
                    // Label and value both carry a space on each side, unlike the comparison
                    // operators.
                    _and = new ExpressionOperator(" " + GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogRadioAnd) + " ", " AND ");
                }
                return _and;
            }
        }

        public static ExpressionOperator Blanks
        {
            get
            {
                if (_blanks == null)
                {
                    _blanks = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionBlanks), "Is Null");
                }
                return _blanks;
            }
        }

        public static ExpressionOperator EqualTo
        {
            get
            {
                if (_equalTo == null)
                {
                    _equalTo = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionEQU), "=");
                }
                return _equalTo;
            }
        }

        public static ExpressionOperator GreaterThan
        {
            get
            {
                if (_greaterThan == null)
                {
                    _greaterThan = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionGT), ">");
                }
                return _greaterThan;
            }
        }

        public static ExpressionOperator GreaterThanEqualTo
        {
            get
            {
                if (_greaterThanEqualTo == null)
                {
                    _greaterThanEqualTo = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionGTE), ">=");
                }
                return _greaterThanEqualTo;
            }
        }

        public static ExpressionOperator LessThan
        {
            get
            {
                if (_lessThan == null)
                {
                    _lessThan = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionLT), "<");
                }
                return _lessThan;
            }
        }

        public static ExpressionOperator LessThanEqualTo
        {
            get
            {
                if (_lessThanEqualTo == null)
                {
                    _lessThanEqualTo = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionLTE), "<=");
                }
                return _lessThanEqualTo;
            }
        }

        public static ExpressionOperator Like
        {
            get
            {
                if (_like == null)
                {
                    _like = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionLike), "Like");
                }
                return _like;
            }
        }

        public static ExpressionOperator NonBlanks
        {
            get
            {
                if (_nonBlanks == null)
                {
                    _nonBlanks = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionNonBlanks), "Is Not Null");
                }
                return _nonBlanks;
            }
        }

        public static ExpressionOperator NotEqualTo
        {
            get
            {
                if (_notEqualTo == null)
                {
                    _notEqualTo = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionNEQ), "<>");
                }
                return _notEqualTo;
            }
        }

        public static ExpressionOperator NotLike
        {
            get
            {
                if (_notLike == null)
                {
                    // Shares the value "Like" with Like, so the two differ only by instance and
                    // label; ParseColumnFilter picks this one only after a NOT token.
                    _notLike = new ExpressionOperator(GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogConditionNotLike), "Like");
                }
                return _notLike;
            }
        }

        public static ExpressionOperator Or
        {
            get
            {
                if (_or == null)
                {
                    _or = new ExpressionOperator(" " + GridLocalizer.Active.GetLocalizedString(GridStringId.CustomFilterDialogRadioOr) + " ", " OR ");
                }
                return _or;
            }
        }

        /// <summary>
        /// Returns the eight comparison and blank tests in a fixed order. Like and NotLike are
        /// added only when allowLike is true and fieldType is string, so a null fieldType gives
        /// eight items.
        /// </summary>
        public static IList ExpressionOperators(Type fieldType, bool allowLike)
        {
            ArrayList list = new ArrayList();
            list.Add(EqualTo);
            list.Add(NotEqualTo);
            list.Add(GreaterThan);
            list.Add(GreaterThanEqualTo);
            list.Add(LessThan);
            list.Add(LessThanEqualTo);
            list.Add(Blanks);
            list.Add(NonBlanks);
            if (allowLike && ((fieldType != null) && fieldType.Equals(typeof(string))))
            {
                list.Add(Like);
                list.Add(NotLike);
            }
            return list;
        }

        /// <summary>
        /// Builds a new list on each call, but its items are the shared And and Or instances.
        /// </summary>
        public static IList<ExpressionOperator> BooleanOperators()
        {
            return new List<ExpressionOperator> { And, Or };
        }

        /// <summary>
        /// Keeps only the first space of every run of spaces, then trims both ends. For "  a   b "
        /// the loop yields " a b " and Trim gives "a b". Tabs inside the text are copied unchanged.
        /// </summary>
        public static string DeleteSpareSpaces(string s)
        {
            bool flag = false;
            string str = "";
            foreach (char ch in s)
            {
                if (ch == ' ')
                {
                    if (!flag)
                    {
                        flag = true;
                        str = str + ch;
                    }
                }
                else
                {
                    flag = false;
                    str = str + ch;
                }
            }
            return str.Trim();
        }

        /// <summary>
        /// True only for the listed codes; Int32, Double, String and every other code fall through
        /// to false.
        /// </summary>
        public static bool HasFilterSuffix(TypeCode tc)
        {
            switch (tc)
            {
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Decimal:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.UInt32:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Matches only the exact upper-case words, which is the form LexParser returns them in.
        /// </summary>
        public static bool IsOperator(string clause)
        {
            return (clause.Equals("AND") || clause.Equals("OR"));
        }

        /// <summary>
        /// Any text other than exactly "AND" yields Or; ParseColumnFilter calls this only after
        /// IsOperator has passed.
        /// </summary>
        public static ExpressionOperator MatchJoin(string clause)
        {
            if (!(clause == "AND"))
            {
                return Or;
            }
            return And;
        }

        /// <summary>
        /// Tests prefixes in an order that keeps a longer operator from being read as a shorter
        /// one: "&gt;=" before "&gt;", and "&lt;&gt;" and "&lt;=" before "&lt;". A clause starting
        /// with "~" also maps to Like. StartsWith is case-sensitive, and the method returns null
        /// when no prefix fits.
        /// </summary>
        public static ExpressionOperator MatchOperator(string clause)
        {
            if (clause.StartsWith(Blanks.Value))
            {
                return Blanks;
            }
            if (clause.StartsWith(NonBlanks.Value))
            {
                return NonBlanks;
            }
            if (clause.StartsWith(EqualTo.Value))
            {
                return EqualTo;
            }
            if (clause.StartsWith(NotEqualTo.Value))
            {
                return NotEqualTo;
            }
            if (clause.StartsWith(GreaterThanEqualTo.Value))
            {
                return GreaterThanEqualTo;
            }
            if (clause.StartsWith(GreaterThan.Value))
            {
                return GreaterThan;
            }
            if (clause.StartsWith(LessThanEqualTo.Value))
            {
                return LessThanEqualTo;
            }
            if (clause.StartsWith(LessThan.Value))
            {
                return LessThan;
            }
            if (clause.StartsWith(Like.Value) || clause.StartsWith("~"))
            {
                return Like;
            }
            return null;
        }

        /// <summary>
        /// Between maps to GreaterThan and NotBetween maps to LessThanEqualTo; any condition not
        /// listed gives null.
        /// </summary>
        internal static ExpressionOperator MatchOperator(FormatConditionEnum condition)
        {
            switch (condition)
            {
                case FormatConditionEnum.Equal:
                    return EqualTo;

                case FormatConditionEnum.NotEqual:
                    return NotEqualTo;

                case FormatConditionEnum.Greater:
                    return GreaterThan;

                case FormatConditionEnum.GreaterOrEqual:
                    return GreaterThanEqualTo;

                case FormatConditionEnum.Less:
                    return LessThan;

                case FormatConditionEnum.LessOrEqual:
                    return LessThanEqualTo;

                case FormatConditionEnum.Between:
                    return GreaterThan;

                case FormatConditionEnum.NotBetween:
                    return LessThanEqualTo;
            }
            return null;
        }

        /// <summary>
        /// By default the caption forms the prefix (isDisplay true) and isFilterExpression is
        /// false.
        /// </summary>
        public static Expression[] ParseColumnFilter(BrariVanGridColumn column)
        {
            return ParseColumnFilter(column, true);
        }

        public static Expression[] ParseColumnFilter(BrariVanGridColumn column, bool isDisplay)
        {
            return ParseColumnFilter(column, isDisplay, false);
        }

        public static Expression[] ParseColumnFilter(BrariVanGridColumn column, bool isDisplay, bool isFilterExpression)
        {
            // The filter text comes from the column itself and is then parsed like a
            // caller-supplied string.
            string filterInfo = column.FormatAliasedFilter(isFilterExpression, isDisplay);
            return ParseColumnFilter(column, isDisplay, filterInfo);
        }

        /// <summary>
        /// Walks the tokens once and emits one Expression per condition. Example: "[Name] = 'Bob'
        /// AND [Name] Like 'A%'" gives (EqualTo, Bob, And) and then (Like, A%, null).
        /// </summary>
        public static Expression[] ParseColumnFilter(BrariVanGridColumn column, bool isDisplay, string filter)
        {
            // Clauses are recognized by this bracketed prefix: the caption when isDisplay is true,
            // otherwise the field name.
            string str = "[" + column.Caption + "]";
            if (!isDisplay)
            {
                str = "[" + column.FieldName + "]";
            }
            ArrayList list = SeparateClauses(DeleteSpareSpaces(filter));
            ExpressionOperator @operator = null;
            ExpressionOperator joinOperator = null;
            string str2 = "";
            // Set by a NOT token so that the following Like clause becomes NotLike; it is cleared
            // when a join closes the condition.
            bool flag = false;
            ArrayList list2 = new ArrayList();
            // 1-based position of the current token, used to detect the last token.
            int num = 1;
            foreach (string str3 in list)
            {
                string clause = str3;
                // Parentheses add nothing to the result, because the output is a flat list of
                // conditions and joins.
                if (!(clause == "(") && !(clause == ")"))
                {
                    if (clause == "NOT")
                    {
                        flag = true;
                    }
                    else if (IsOperator(clause))
                    {
                        // A join closes the pending condition with that join and resets all state
                        // for the next condition.
                        joinOperator = MatchJoin(clause);
                        list2.Add(new Expression(@operator, str2, joinOperator));
                        str2 = "";
                        joinOperator = null;
                        @operator = null;
                        flag = false;
                    }
                    else if (clause.StartsWith(str))
                    {
                        // Removes the prefix plus the one character after it, the single space
                        // left by DeleteSpareSpaces; "[Name] = 'Bob'" becomes "= 'Bob'".
                        clause = clause.Remove(0, str.Length + 1);
                        @operator = MatchOperator(clause);
                        // Cuts the operator text, leaving " 'Bob'", which StripChars later trims
                        // and unquotes to "Bob".
                        clause = clause.Remove(0, @operator.Value.Length);
                        // Reference equality works here because every operator is a cached single
                        // instance.
                        if ((@operator == Like) && flag)
                        {
                            @operator = NotLike;
                        }
                        str2 = StripChars(clause);
                        if (column.ColumnType.Equals(typeof(DateTime)))
                        {
                            // Date values have the midnight time text removed.
                            str2 = RemoveNullTime(str2);
                        }
                    }
                }
                // Runs on the last token even when it is a parenthesis, so a trailing ")" still
                // emits the pending condition with a null join.
                if (num == list.Count)
                {
                    list2.Add(new Expression(@operator, str2, joinOperator));
                }
                num++;
            }
            // Copies the ArrayList into a typed array, keeping the same order.
            num = 0;
            Expression[] expressionArray = new Expression[list2.Count];
            foreach (Expression expression in list2)
            {
                expressionArray[num] = expression;
                num++;
            }
            return expressionArray;
        }

        public static string QuotedString(string data, string quote)
        {
            return (quote + data + quote);
        }

        public static string RemoveNullTime(string value)
        {
            // Removes every copy of that exact time text and keeps all other times.
            return value.Replace("00:00:00.00000", "");
        }

        /// <summary>
        /// Appends one character at a time and asks LexParser whether the text now ends in a
        /// keyword or parenthesis. On a hit, the text before the keyword is trimmed and added if it
        /// is not empty, and then the keyword is added. For "[Name] Not Like 'A%'" this gives
        /// "[Name]", "NOT" and "Like 'A%'", which PostProcess turns into "NOT" and "[Name] Like
        /// 'A%'".
        /// </summary>
        public static ArrayList SeparateClauses(string s)
        {
            ArrayList source = new ArrayList();
            string currentClause = "";
            string str2 = "";
            foreach (char ch in s)
            {
                currentClause = currentClause + ch;
                str2 = LexParser(ref currentClause);
                if (str2 != "")
                {
                    currentClause = currentClause.Trim();
                    if (currentClause != "")
                    {
                        source.Add(currentClause);
                        currentClause = "";
                    }
                    source.Add(str2);
                    str2 = "";
                }
            }
            // Text after the last keyword becomes the final token.
            if (currentClause != "")
            {
                source.Add(currentClause.Trim());
            }
            return PostProcess(source);
        }

        /// <summary>
        /// Trims the text, then removes one matching pair of outer single quotes or, failing that,
        /// "#". "'Bob'" becomes "Bob", while a lone "'" or mismatched ends such as "'a#" stay
        /// unchanged.
        /// </summary>
        public static string StripChars(string s)
        {
            s = s.Trim();
            char[] chArray = new char[] { '\'', '#' };
            foreach (char ch in chArray)
            {
                if (((s.Length > 1) && (s[0] == ch)) && (s[s.Length - 1] == ch))
                {
                    s = s.Substring(1, s.Length - 2);
                    break;
                }
            }
            return s;
        }

        /// <summary>
        /// Adds one for each quote1 and subtracts one for each quote2. When both are the same
        /// character, every occurrence counts up, which gives a plain count.
        /// </summary>
        private static int DifferentQuotesCount(string s, char quote1, char quote2)
        {
            int num = 0;
            foreach (char ch in s)
            {
                if (ch == quote1)
                {
                    num++;
                }
                else if (ch == quote2)
                {
                    num--;
                }
            }
            return num;
        }

        /// <summary>
        /// True only when the counts of "[" and "]" are equal and the number of single quotes is
        /// even. LexParser uses this so that keywords inside an open bracketed name or string
        /// literal are not split out.
        /// </summary>
        private static bool CorrectQuote(string s)
        {
            bool flag = true;
            if (DifferentQuotesCount(s, '[', ']') != 0)
            {
                flag = false;
            }
            if ((DifferentQuotesCount(s, '\'', '\'') % 2) != 0)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Checks, case-insensitively, whether s ends in NOT, AND, OR, "(" or ")". On a hit it cuts
        /// that keyword from the end of s and returns it; otherwise it returns empty text and
        /// leaves s unchanged. A word keyword counts only when it is all of s or follows a space,
        /// so "Door" does not yield OR, while a parenthesis matches anywhere. A trailing "IS NOT"
        /// is left in place so that "Is Not Null" stays one clause.
        /// </summary>
        private static string LexParser(ref string s)
        {
            string[] strArray = new string[] { "NOT", "AND", "OR", "(", ")" };
            if (CorrectQuote(s))
            {
                foreach (string str in strArray)
                {
                    if (((s.Length >= str.Length) && (str == s.Substring(s.Length - str.Length, str.Length).ToUpper())) && (((str.Length != s.Length) && (s.Substring((s.Length - str.Length) - 1, 1) == " ")) || ((str.Length == 1) || (str.Length == s.Length))))
                    {
                        if ((s.Length < "IS NOT".Length) || ("IS NOT" != s.Substring(s.Length - "IS NOT".Length, "IS NOT".Length).ToUpper()))
                        {
                            s = s.Substring(0, s.Length - str.Length);
                            return str;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Handles a NOT that sits between a clause and a Like clause: the clause already in the
        /// output and the Like token are merged into one clause, and NOT is moved in front of it.
        /// Both the NOT and the merged token are consumed. A NOT followed by anything else passes
        /// through unchanged.
        /// </summary>
        private static ArrayList PostProcess(ArrayList source)
        {
            string[] strArray = new string[] { "LIKE" };
            ArrayList list = new ArrayList();
            for (int i = 0; i < source.Count; i++)
            {
                if (i < (source.Count - 1))
                {
                    if (source[i].Equals("NOT"))
                    {
                        bool flag = false;
                        foreach (string str in strArray)
                        {
                            // TrimStart with an empty array trims leading whitespace, and the
                            // upper-cased text lets "like" match too.
                            string str2 = source[i + 1].ToString().TrimStart(new char[0]).ToUpper();
                            if (!(string.IsNullOrEmpty(str2) || !str2.StartsWith(str)))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (flag)
                        {
                            list.Add(string.Format("{0} {1}", list[list.Count - 1], source[i + 1]));
                            list[list.Count - 2] = "NOT";
                            i++;
                            continue;
                        }
                    }
                    list.Add(source[i]);
                    continue;
                }
                list.Add(source[i]);
            }
            return list;
        }
    }
}
