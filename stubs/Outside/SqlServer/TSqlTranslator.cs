// Stand-in for SQL Server: makes the T-SQL the product sends run on SQLite. Only the T-SQL in use is handled:
// SELECT [DISTINCT] TOP n (becomes LIMIT n at the end of that SELECT), COUNT(alias.*) and SCOPE_IDENTITY().
// [bracketed] names, 'literals' and the comparison operators are the same in both.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public static class TSqlTranslator
    {
        private static readonly Regex TopRegex = new Regex(@"\bSELECT\s+(DISTINCT\s+)?(TOP\s*\(?\s*(\d+)\s*\)?\s+)",
                                                           RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
        private static readonly Regex CountAliasRegex = new Regex(@"\bCOUNT\s*\(\s*[\w\[\]]+\s*\.\s*\*\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex ScopeIdentityRegex = new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase);

        public static string ToSqlite(string sql)
        {
            sql = Replace(sql, CountAliasRegex, "COUNT(*)");
            sql = Replace(sql, ScopeIdentityRegex, "last_insert_rowid()");

            // The last TOP first: an inner SELECT's LIMIT lands before the outer one's end.
            Match match;
            while ((match = TopRegex.Match(Mask(sql))).Success)
            {
                Group top = match.Groups[2];
                int end = EndOfSelect(Mask(sql), top.Index + top.Length);
                sql = sql.Substring(0, end).TrimEnd() + " LIMIT " + match.Groups[3].Value + sql.Substring(end);
                sql = sql.Remove(top.Index, top.Length);
            }
            return sql;
        }

        private static string Replace(string sql, Regex regex, string replacement)
        {
            string masked = Mask(sql);
            var matches = regex.Matches(masked);
            for (int i = matches.Count - 1; i >= 0; i--)
            {
                sql = sql.Remove(matches[i].Index, matches[i].Length).Insert(matches[i].Index, replacement);
            }
            return sql;
        }

        // Where a SELECT starting before 'start' ends: at the ')' closing its enclosing parenthesis,
        // or at the end of the statement.
        private static int EndOfSelect(string masked, int start)
        {
            int depth = 0;
            for (int i = start; i < masked.Length; i++)
            {
                char c = masked[i];
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    if (depth == 0)
                    {
                        return i;
                    }
                    depth--;
                }
                else if (c == ';' && depth == 0)
                {
                    return i;
                }
            }
            return masked.Length;
        }

        // The text with the insides of 'literals', "names" and [names] blanked out (same length), so
        // that keywords and parentheses in them are not seen.
        private static string Mask(string sql)
        {
            var masked = new StringBuilder(sql);
            char close = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (close != '\0')
                {
                    if (c == close)
                    {
                        close = '\0';
                    }
                    else
                    {
                        masked[i] = ' ';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    close = c;
                }
                else if (c == '[')
                {
                    close = ']';
                }
            }
            return masked.ToString();
        }
    }
}
