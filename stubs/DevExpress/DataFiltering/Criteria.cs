// Stand-in for DevExpress.Data.Filtering: criteria operator objects, the criteria text parser and ToString.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// The DevExpress enum also has arithmetic and bitwise members such as Plus and Divide. This
    /// stub has none of them, and its parser rejects arithmetic expressions.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
    public enum UnaryOperatorType { Not, IsNull }
    public enum GroupOperatorType { And, Or }

    /// <summary>
    /// The parser here builds only the operator classes in this file. The DevExpress family also
    /// includes BetweenOperator, FunctionOperator, AggregateOperand and OperandParameter, which
    /// this stub never produces.
    /// </summary>
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }
        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }
        public CriteriaOperator Not() { return new UnaryOperator(UnaryOperatorType.Not, this); }

        internal abstract string ToText();
        public override string ToString() { return ToText(); }

        internal static string Wrap(CriteriaOperator op)
        {
            return op is BinaryOperator || op is OperandProperty || op is OperandValue || op is AggregateCount ? op.ToText() : "(" + op.ToText() + ")";
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        internal readonly CriteriaOperator Left, Right;
        internal readonly BinaryOperatorType OperatorType;

        internal BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { Left = left; Right = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), new OperandValue(value), type) { }

        static readonly string[] Symbols = { "=", "<>", ">", "<", "<=", ">=", "Like" };
        internal override string ToText() { return Wrap(Left) + " " + Symbols[(int)OperatorType] + " " + Wrap(Right); }
    }

    public class UnaryOperator : CriteriaOperator
    {
        internal readonly CriteriaOperator Operand;
        internal readonly UnaryOperatorType OperatorType;

        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }

        internal override string ToText()
        {
            return OperatorType == UnaryOperatorType.Not ? "Not " + Wrap(Operand) : Wrap(Operand) + " Is Null";
        }
    }

    public class InOperator : CriteriaOperator
    {
        internal readonly CriteriaOperator Left;
        internal readonly List<CriteriaOperator> Values = new List<CriteriaOperator>();

        internal InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> values) { Left = left; Values.AddRange(values); }
        public InOperator(string propertyName, IEnumerable values)
        {
            Left = new OperandProperty(propertyName);
            if (values != null) foreach (object v in values) Values.Add(v as CriteriaOperator ?? new OperandValue(v));
        }

        internal override string ToText() { return Wrap(Left) + " In (" + string.Join(", ", Values.Select(v => v.ToText())) + ")"; }
    }

    public class GroupOperator : CriteriaOperator
    {
        internal readonly GroupOperatorType OperatorType;
        internal readonly List<CriteriaOperator> Operands = new List<CriteriaOperator>();

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            if (operands != null) Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null)));
        }

        public new static CriteriaOperator And(params CriteriaOperator[] operands) { return Combine(GroupOperatorType.And, operands); }
        public new static CriteriaOperator Or(params CriteriaOperator[] operands) { return Combine(GroupOperatorType.Or, operands); }

        internal static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator[] operands)
        {
            var list = (operands ?? new CriteriaOperator[0]).Where(o => !ReferenceEquals(o, null)).ToArray();
            if (list.Length == 0) return null;
            return list.Length == 1 ? list[0] : new GroupOperator(type, list);
        }

        internal override string ToText()
        {
            if (Operands.Count == 0) return "True";
            return string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Select(Wrap));
        }
    }

    internal sealed class OperandProperty : CriteriaOperator
    {
        public readonly string PropertyName;
        public OperandProperty(string name) { PropertyName = name; }
        internal override string ToText() { return "[" + PropertyName + "]"; }
    }

    internal sealed class OperandValue : CriteriaOperator
    {
        public readonly object Value;
        public OperandValue(object value) { Value = value; }

        internal override string ToText()
        {
            object v = Value;
            if (v == null) return "Null";
            var xp = v as DevExpress.Xpo.XPObject;
            if (xp != null) return xp.Oid.ToString(CultureInfo.InvariantCulture);
            if (v is string) return "'" + ((string)v).Replace("'", "''") + "'";
            if (v is char) return "'" + v.ToString().Replace("'", "''") + "'";
            if (v is bool) return (bool)v ? "True" : "False";
            if (v is DateTime) return "#" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture) + "#";
            if (v is Enum) return Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture);
            if (v is double || v is float || v is decimal) return Convert.ToString(v, CultureInfo.CurrentCulture);
            if (v is IConvertible) return Convert.ToString(v, CultureInfo.InvariantCulture);
            return "'" + v.ToString().Replace("'", "''") + "'";
        }
    }

    /// <summary>The Count() aggregate over the objects a criteria selects (used by Session.Evaluate).</summary>
    internal sealed class AggregateCount : CriteriaOperator
    {
        internal override string ToText() { return "Count()"; }
    }

    internal sealed class CriteriaParser
    {
        readonly string _s;
        readonly object[] _params;
        int _pos, _paramIndex;

        public CriteriaParser(string s, object[] parameters) { _s = s ?? ""; _params = parameters ?? new object[0]; }

        public CriteriaOperator ParseAll()
        {
            SkipWs();
            if (_pos >= _s.Length) return null;
            CriteriaOperator result = ParseOr();
            SkipWs();
            if (_pos < _s.Length) throw Error("unexpected text");
            return result;
        }

        Exception Error(string what) { return new FormatException("Criteria parse error (" + what + ") at " + _pos + ": " + _s); }

        void SkipWs() { while (_pos < _s.Length && char.IsWhiteSpace(_s[_pos])) _pos++; }

        bool Keyword(string word)
        {
            SkipWs();
            if (string.Compare(_s, _pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = _pos + word.Length;
            if (char.IsLetter(word[word.Length - 1]) && end < _s.Length && (char.IsLetterOrDigit(_s[end]) || _s[end] == '_')) return false;
            _pos = end;
            return true;
        }

        bool Symbol(string sym)
        {
            SkipWs();
            if (string.Compare(_s, _pos, sym, 0, sym.Length, StringComparison.Ordinal) != 0) return false;
            _pos += sym.Length;
            return true;
        }

        CriteriaOperator ParseOr()
        {
            var list = new List<CriteriaOperator> { ParseAnd() };
            while (Keyword("Or") || Symbol("||")) list.Add(ParseAnd());
            return list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.Or, list.ToArray());
        }

        CriteriaOperator ParseAnd()
        {
            var list = new List<CriteriaOperator> { ParseNot() };
            while (Keyword("And") || Symbol("&&")) list.Add(ParseNot());
            return list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.And, list.ToArray());
        }

        CriteriaOperator ParseNot()
        {
            if (Keyword("Not") || (PeekSymbol("!") && !PeekSymbol("!=") && Symbol("!"))) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }

        bool PeekSymbol(string sym) { SkipWs(); return string.Compare(_s, _pos, sym, 0, sym.Length, StringComparison.Ordinal) == 0; }

        CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParsePrimary();
            if (Keyword("Is"))
            {
                bool not = Keyword("Not");
                if (!Keyword("Null")) throw Error("Null expected");
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            int save = _pos;
            bool notIn = Keyword("Not");
            if (Keyword("In"))
            {
                if (!Symbol("(")) throw Error("( expected");
                var values = new List<CriteriaOperator>();
                if (!Symbol(")"))
                {
                    do values.Add(ParsePrimary()); while (Symbol(","));
                    if (!Symbol(")")) throw Error(") expected");
                }
                CriteriaOperator inOp = new InOperator(left, values);
                return notIn ? new UnaryOperator(UnaryOperatorType.Not, inOp) : inOp;
            }
            if (notIn)
            {
                if (Keyword("Like")) return new UnaryOperator(UnaryOperatorType.Not, new BinaryOperator(left, ParsePrimary(), BinaryOperatorType.Like));
                _pos = save;
            }
            BinaryOperatorType type;
            if (Symbol("<>") || Symbol("!=")) type = BinaryOperatorType.NotEqual;
            else if (Symbol("<=")) type = BinaryOperatorType.LessOrEqual;
            else if (Symbol(">=")) type = BinaryOperatorType.GreaterOrEqual;
            else if (Symbol("==") || Symbol("=")) type = BinaryOperatorType.Equal;
            else if (Symbol("<")) type = BinaryOperatorType.Less;
            else if (Symbol(">")) type = BinaryOperatorType.Greater;
            else if (Keyword("Like")) type = BinaryOperatorType.Like;
            else return left;
            return new BinaryOperator(left, ParsePrimary(), type);
        }

        CriteriaOperator ParsePrimary()
        {
            SkipWs();
            if (_pos >= _s.Length) throw Error("operand expected");
            char c = _s[_pos];
            if (c == '(')
            {
                _pos++;
                CriteriaOperator inner = ParseOr();
                if (!Symbol(")")) throw Error(") expected");
                return inner;
            }
            if (c == '?')
            {
                _pos++;
                if (_paramIndex >= _params.Length) throw Error("missing parameter value");
                return new OperandValue(_params[_paramIndex++]);
            }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                _pos++;
                while (true)
                {
                    if (_pos >= _s.Length) throw Error("unterminated string");
                    if (_s[_pos] == '\'')
                    {
                        if (_pos + 1 < _s.Length && _s[_pos + 1] == '\'') { sb.Append('\''); _pos += 2; continue; }
                        _pos++;
                        break;
                    }
                    sb.Append(_s[_pos++]);
                }
                return new OperandValue(sb.ToString());
            }
            if (c == '#')
            {
                int end = _s.IndexOf('#', _pos + 1);
                if (end < 0) throw Error("unterminated date");
                string text = _s.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandValue(ParseDate(text));
            }
            if (c == '[')
            {
                // A property name ends at the first closing bracket. Collection conditions that
                // DevExpress accepts, such as [Orders][[Total] > 5], therefore fail here as
                // unexpected text.
                int end = _s.IndexOf(']', _pos);
                if (end < 0) throw Error("] expected");
                string name = _s.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandProperty(name);
            }
            if (char.IsDigit(c) || ((c == '-' || c == '+' || c == '.') && _pos + 1 < _s.Length && char.IsDigit(_s[_pos + 1])) || (c == '-' && _pos + 2 < _s.Length && IsDecimalSeparatorAt(_pos + 1)))
                return new OperandValue(ParseNumber());
            if (char.IsLetter(c) || c == '_' || c == '^')
            {
                int start = _pos;
                while (_pos < _s.Length && (char.IsLetterOrDigit(_s[_pos]) || _s[_pos] == '_' || _s[_pos] == '.' || _s[_pos] == '^')) _pos++;
                string name = _s.Substring(start, _pos - start);
                if (Symbol("("))
                {
                    if (!Symbol(")")) throw Error(") expected");
                    if (string.Equals(name, "Count", StringComparison.OrdinalIgnoreCase)) return new AggregateCount();
                    // Count() is the only function this stub knows, and any other name throws.
                    // DevExpress parses many functions, such as Contains and StartsWith, as well
                    // as the Between operator.
                    throw Error("unknown function " + name);
                }
                if (string.Equals(name, "True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (string.Equals(name, "False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (string.Equals(name, "Null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                return new OperandProperty(name);
            }
            throw Error("unexpected character");
        }

        bool IsDecimalSeparatorAt(int i)
        {
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return (string.Compare(_s, i, sep, 0, sep.Length, StringComparison.Ordinal) == 0 && i + sep.Length < _s.Length && char.IsDigit(_s[i + sep.Length]))
                || (_s[i] == '.' && i + 1 < _s.Length && char.IsDigit(_s[i + 1]));
        }

        object ParseNumber()
        {
            var sb = new StringBuilder();
            if (_s[_pos] == '-' || _s[_pos] == '+') sb.Append(_s[_pos++]);
            bool isDecimal = false;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            while (_pos < _s.Length)
            {
                char ch = _s[_pos];
                if (char.IsDigit(ch)) { sb.Append(ch); _pos++; }
                else if (!isDecimal && IsDecimalSeparatorAt(_pos))
                {
                    isDecimal = true;
                    sb.Append('.');
                    _pos += string.Compare(_s, _pos, sep, 0, sep.Length, StringComparison.Ordinal) == 0 ? sep.Length : 1;
                }
                else if ((ch == 'e' || ch == 'E') && _pos + 1 < _s.Length && (char.IsDigit(_s[_pos + 1]) || ((_s[_pos + 1] == '+' || _s[_pos + 1] == '-') && _pos + 2 < _s.Length && char.IsDigit(_s[_pos + 2]))))
                {
                    isDecimal = true;
                    sb.Append('E').Append(_s[_pos + 1]);
                    _pos += 2;
                }
                else break;
            }
            string text = sb.ToString();
            if (_pos < _s.Length && (_s[_pos] == 'm' || _s[_pos] == 'M')) { _pos++; return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture); }
            if (!isDecimal)
            {
                int i; long l;
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            }
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        static DateTime ParseDate(string text)
        {
            DateTime d;
            string[] iso = { "yyyy-MM-dd HH:mm:ss.fffffff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss" };
            if (DateTime.TryParseExact(text.Trim(), iso, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers { internal class Placeholder { } }
