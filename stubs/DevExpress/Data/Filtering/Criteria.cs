// Stand-in for DevExpress (Data.Filtering): criteria operators, their text form ("[Status] = 'Open' And [Id] > 3"),
// a parser of that text, its DataView RowFilter form, and evaluation against a row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// DevExpress's BinaryOperatorType also has the arithmetic and bitwise operators (Plus, Minus,
    /// Multiply, Divide, Modulo, BitwiseAnd, BitwiseOr, BitwiseXor); this stub keeps only
    /// comparisons and Like, so criteria using the others cannot be built here.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

    public enum GroupOperatorType { And, Or }

    /// <summary>
    /// DevExpress's UnaryOperatorType also has BitwiseNot, Plus and Minus; this stub keeps only Not
    /// and IsNull.
    /// </summary>
    public enum UnaryOperatorType { Not, IsNull }

    public abstract class CriteriaOperator
    {
        /// <summary>
        /// The parser here reads only Or, And, Not, comparisons, Like and Is [Not] Null.
        /// DevExpress's parser also reads In, Between and function calls. In this stub, text such
        /// as "[A] In (1, 2)" or "Contains([A], 'x')" parses a leading operand and then stops.
        /// ParseAll finds text left over and throws a FormatException.
        /// </summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static string ToString(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
        }

        public abstract override string ToString();

        /// <summary>The same condition in DataView RowFilter syntax.</summary>
        public abstract string ToRowFilter();

        /// <summary>Whether a row fits, its field values given by <paramref name="field"/>.</summary>
        public bool Fit(Func<string, object> field)
        {
            object r = Evaluate(field);
            return r is bool && (bool)r;
        }

        internal abstract object Evaluate(Func<string, object> field);

        internal string Wrapped()
        {
            return this is GroupOperator && ((GroupOperator)this).Operands.Count > 1 ? "(" + ToString() + ")" : ToString();
        }

        internal string WrappedRowFilter()
        {
            return this is GroupOperator && ((GroupOperator)this).Operands.Count > 1 ? "(" + ToRowFilter() + ")" : ToRowFilter();
        }
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        public override string ToString()
        {
            return "[" + PropertyName + "]";
        }

        public override string ToRowFilter()
        {
            return "[" + PropertyName + "]";
        }

        internal override object Evaluate(Func<string, object> field)
        {
            return field(PropertyName);
        }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            object v = Value;
            if (v == null || v == DBNull.Value)
            {
                return "null";
            }
            if (v is string || v is char || v is Guid)
            {
                return "'" + v.ToString().Replace("'", "''") + "'";
            }
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                return "#" + d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (v is bool)
            {
                return (bool)v ? "True" : "False";
            }
            if (v is Enum)
            {
                return Convert.ToInt64(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            if (v is IFormattable)
            {
                string s = ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
                if (v is decimal)
                {
                    s += "m";
                }
                else if (v is double)
                {
                    s += "d";
                }
                else if (v is float)
                {
                    s += "f";
                }
                else if (v is long)
                {
                    s += "L";
                }
                return s;
            }
            return "'" + v.ToString().Replace("'", "''") + "'";
        }

        public override string ToRowFilter()
        {
            object v = Value;
            if (v == null || v == DBNull.Value)
            {
                return "NULL";
            }
            if (v is DateTime)
            {
                return "#" + ((DateTime)v).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (v is bool)
            {
                return (bool)v ? "true" : "false";
            }
            if (v is IFormattable && !(v is Enum))
            {
                return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
            }
            if (v is Enum)
            {
                return Convert.ToInt64(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            return "'" + v.ToString().Replace("'", "''") + "'";
        }

        internal override object Evaluate(Func<string, object> field)
        {
            return Value;
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), new OperandValue(value), type)
        {
        }

        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        internal static string Symbol(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                default: return "Like";
            }
        }

        public override string ToString()
        {
            return LeftOperand.Wrapped() + " " + Symbol(OperatorType) + " " + RightOperand.Wrapped();
        }

        public override string ToRowFilter()
        {
            return LeftOperand.WrappedRowFilter() + " " + Symbol(OperatorType).ToUpperInvariant() + " " + RightOperand.WrappedRowFilter();
        }

        internal override object Evaluate(Func<string, object> field)
        {
            object l = LeftOperand.Evaluate(field);
            object r = RightOperand.Evaluate(field);
            if (l == DBNull.Value)
            {
                l = null;
            }
            if (r == DBNull.Value)
            {
                r = null;
            }
            if (OperatorType == BinaryOperatorType.Like)
            {
                return l != null && r != null && LikeMatch(l.ToString(), r.ToString());
            }
            if (l == null || r == null)
            {
                return OperatorType == BinaryOperatorType.Equal ? l == r : (OperatorType == BinaryOperatorType.NotEqual ? l != r : false);
            }
            if (l.GetType() != r.GetType() && l is IConvertible && !(l is string))
            {
                try
                {
                    r = Convert.ChangeType(r, l.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                }
            }
            int c = DataController.Compare(l, r);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return c == 0;
                case BinaryOperatorType.NotEqual: return c != 0;
                case BinaryOperatorType.Greater: return c > 0;
                case BinaryOperatorType.Less: return c < 0;
                case BinaryOperatorType.LessOrEqual: return c <= 0;
                default: return c >= 0;
            }
        }

        private static bool LikeMatch(string text, string pattern)
        {
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(text, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        private readonly CriteriaOperatorCollection _operands = new CriteriaOperatorCollection();

        public GroupOperator()
        {
        }

        public GroupOperator(params CriteriaOperator[] operands)
            : this(GroupOperatorType.And, operands)
        {
        }

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            foreach (CriteriaOperator op in operands)
            {
                if (!ReferenceEquals(op, null))
                {
                    _operands.Add(op);
                }
            }
        }

        public GroupOperatorType OperatorType { get; set; }

        public CriteriaOperatorCollection Operands
        {
            get { return _operands; }
        }

        /// <summary>Joins two criteria with And (either may be null).</summary>
        public static CriteriaOperator And(CriteriaOperator left, CriteriaOperator right)
        {
            if (ReferenceEquals(left, null))
            {
                return right;
            }
            return ReferenceEquals(right, null) ? left : new GroupOperator(GroupOperatorType.And, left, right);
        }

        private string Join(bool rowFilter)
        {
            List<string> parts = new List<string>();
            foreach (CriteriaOperator op in _operands)
            {
                parts.Add(rowFilter ? op.WrappedRowFilter() : op.Wrapped());
            }
            string sep = OperatorType == GroupOperatorType.And ? " And " : " Or ";
            return string.Join(rowFilter ? sep.ToUpperInvariant() : sep, parts.ToArray());
        }

        public override string ToString()
        {
            return Join(false);
        }

        public override string ToRowFilter()
        {
            return Join(true);
        }

        internal override object Evaluate(Func<string, object> field)
        {
            foreach (CriteriaOperator op in _operands)
            {
                bool fit = op.Fit(field);
                if (OperatorType == GroupOperatorType.And && !fit)
                {
                    return false;
                }
                if (OperatorType == GroupOperatorType.Or && fit)
                {
                    return true;
                }
            }
            return OperatorType == GroupOperatorType.And;
        }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
        {
            OperatorType = type;
            Operand = operand;
        }

        public UnaryOperator(UnaryOperatorType type, string propertyName)
            : this(type, new OperandProperty(propertyName))
        {
        }

        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }

        public override string ToString()
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.IsNull: return Operand.Wrapped() + " Is Null";
                default: return "Not " + Operand.Wrapped();
            }
        }

        public override string ToRowFilter()
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.IsNull: return Operand.WrappedRowFilter() + " IS NULL";
                case UnaryOperatorType.Not:
                    UnaryOperator inner = Operand as UnaryOperator;
                    if (inner != null && inner.OperatorType == UnaryOperatorType.IsNull)
                    {
                        return inner.Operand.WrappedRowFilter() + " IS NOT NULL";
                    }
                    return "NOT (" + Operand.ToRowFilter() + ")";
                default: return Operand.WrappedRowFilter();
            }
        }

        internal override object Evaluate(Func<string, object> field)
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.IsNull:
                    object v = Operand.Evaluate(field);
                    return v == null || v == DBNull.Value;
                default:
                    return !Operand.Fit(field);
            }
        }
    }

    public class NullOperator : UnaryOperator
    {
        public NullOperator(string propertyName)
            : base(UnaryOperatorType.IsNull, propertyName)
        {
        }

        public NullOperator(CriteriaOperator operand)
            : base(UnaryOperatorType.IsNull, operand)
        {
        }
    }

    /// <summary>Reads the text form: Or/And/Not, comparisons, Like, Is [Not] Null, [fields], values, ? parameters.</summary>
    internal class CriteriaParser
    {
        private readonly string _text;
        private readonly object[] _parameters;
        private int _pos;
        private int _parameter;

        public CriteriaParser(string text, object[] parameters)
        {
            _text = text ?? string.Empty;
            _parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            SkipSpace();
            if (_pos >= _text.Length)
            {
                return null;
            }
            CriteriaOperator result = ParseOr();
            SkipSpace();
            if (_pos < _text.Length)
            {
                throw Error();
            }
            return result;
        }

        private FormatException Error()
        {
            return new FormatException("Invalid criteria at position " + _pos + ": " + _text);
        }

        private void SkipSpace()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
            {
                _pos++;
            }
        }

        private bool Keyword(string word)
        {
            SkipSpace();
            if (string.Compare(_text, _pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0)
            {
                int end = _pos + word.Length;
                if (end >= _text.Length || !(char.IsLetterOrDigit(_text[end]) || _text[end] == '_'))
                {
                    _pos = end;
                    return true;
                }
            }
            return false;
        }

        private bool Symbol(string symbol)
        {
            SkipSpace();
            if (string.CompareOrdinal(_text, _pos, symbol, 0, symbol.Length) == 0)
            {
                _pos += symbol.Length;
                return true;
            }
            return false;
        }

        private CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            List<CriteriaOperator> list = new List<CriteriaOperator> { left };
            while (Keyword("Or") || Symbol("||"))
            {
                list.Add(ParseAnd());
            }
            return list.Count == 1 ? left : new GroupOperator(GroupOperatorType.Or, list.ToArray());
        }

        private CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseNot();
            List<CriteriaOperator> list = new List<CriteriaOperator> { left };
            while (Keyword("And") || Symbol("&&"))
            {
                list.Add(ParseNot());
            }
            return list.Count == 1 ? left : new GroupOperator(GroupOperatorType.And, list.ToArray());
        }

        private CriteriaOperator ParseNot()
        {
            if (Keyword("Not") || Symbol("!"))
            {
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParsePrimary();
            if (Keyword("Is"))
            {
                bool not = Keyword("Not");
                if (!Keyword("Null"))
                {
                    throw Error();
                }
                CriteriaOperator isNull = new NullOperator(left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            int save = _pos;
            bool negate = Keyword("Not");
            if (Keyword("Like"))
            {
                CriteriaOperator like = new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Like);
                return negate ? new UnaryOperator(UnaryOperatorType.Not, like) : like;
            }
            if (negate)
            {
                _pos = save;
            }
            string[] symbols = { "<>", "!=", "<=", ">=", "==", "=", "<", ">" };
            BinaryOperatorType[] types = { BinaryOperatorType.NotEqual, BinaryOperatorType.NotEqual, BinaryOperatorType.LessOrEqual, BinaryOperatorType.GreaterOrEqual, BinaryOperatorType.Equal, BinaryOperatorType.Equal, BinaryOperatorType.Less, BinaryOperatorType.Greater };
            for (int i = 0; i < symbols.Length; i++)
            {
                if (Symbol(symbols[i]))
                {
                    return new BinaryOperator(left, ParsePrimary(), types[i]);
                }
            }
            return left;
        }

        private void Expect(string symbol)
        {
            if (!Symbol(symbol))
            {
                throw Error();
            }
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpace();
            if (_pos >= _text.Length)
            {
                throw Error();
            }
            char c = _text[_pos];
            if (c == '(')
            {
                _pos++;
                CriteriaOperator inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (c == '[')
            {
                int end = _text.IndexOf(']', _pos);
                if (end < 0)
                {
                    throw Error();
                }
                string name = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandProperty(name);
            }
            if (c == '\'')
            {
                StringBuilder sb = new StringBuilder();
                _pos++;
                while (true)
                {
                    if (_pos >= _text.Length)
                    {
                        throw Error();
                    }
                    if (_text[_pos] == '\'')
                    {
                        if (_pos + 1 < _text.Length && _text[_pos + 1] == '\'')
                        {
                            sb.Append('\'');
                            _pos += 2;
                            continue;
                        }
                        _pos++;
                        break;
                    }
                    sb.Append(_text[_pos++]);
                }
                return new OperandValue(sb.ToString());
            }
            if (c == '#')
            {
                int end = _text.IndexOf('#', _pos + 1);
                if (end < 0)
                {
                    throw Error();
                }
                string date = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandValue(DateTime.Parse(date, CultureInfo.InvariantCulture));
            }
            if (c == '?')
            {
                _pos++;
                return new OperandValue(_parameter < _parameters.Length ? _parameters[_parameter++] : null);
            }
            if (c == '-' || char.IsDigit(c) || c == '.')
            {
                int start = _pos;
                _pos++;
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                {
                    _pos++;
                }
                string number = _text.Substring(start, _pos - start);
                char suffix = _pos < _text.Length ? char.ToLowerInvariant(_text[_pos]) : ' ';
                if ("mdfl".IndexOf(suffix) >= 0 && (_pos + 1 >= _text.Length || !char.IsLetterOrDigit(_text[_pos + 1])))
                {
                    _pos++;
                    switch (suffix)
                    {
                        case 'm': return new OperandValue(decimal.Parse(number, CultureInfo.InvariantCulture));
                        case 'd': return new OperandValue(double.Parse(number, CultureInfo.InvariantCulture));
                        case 'f': return new OperandValue(float.Parse(number, CultureInfo.InvariantCulture));
                        default: return new OperandValue(long.Parse(number, CultureInfo.InvariantCulture));
                    }
                }
                if (number.IndexOf('.') >= 0)
                {
                    return new OperandValue(double.Parse(number, CultureInfo.InvariantCulture));
                }
                long l = long.Parse(number, CultureInfo.InvariantCulture);
                return new OperandValue(l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l);
            }
            if (Keyword("null"))
            {
                return new OperandValue(null);
            }
            if (Keyword("True"))
            {
                return new OperandValue(true);
            }
            if (Keyword("False"))
            {
                return new OperandValue(false);
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = _pos;
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '.'))
                {
                    _pos++;
                }
                return new OperandProperty(_text.Substring(start, _pos - start));
            }
            throw Error();
        }
    }
}
