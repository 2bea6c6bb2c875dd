// Stand-in for DevExpress.Data.Filtering: the one in-memory criteria evaluator (collections, Session.Evaluate, grid filters).
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Xpo;

namespace DevExpress.Data.Filtering
{
    public static class ExpressionEvaluator
    {
        /// <summary>True when the row meets the criteria; a null criteria matches every row.</summary>
        public static bool Evaluate(CriteriaOperator criteria, object row)
        {
            return ReferenceEquals(criteria, null) || IsTrue(Eval(criteria, row));
        }

        static bool IsTrue(object v) { return v is bool && (bool)v; }

        static object Eval(CriteriaOperator op, object row)
        {
            var prop = op as OperandProperty;
            if (prop != null) return GetValue(row, prop.PropertyName);
            var val = op as OperandValue;
            if (val != null) return val.Value;
            var bin = op as BinaryOperator;
            if (bin != null)
            {
                object l = Eval(bin.Left, row), r = Eval(bin.Right, row);
                switch (bin.OperatorType)
                {
                    case BinaryOperatorType.Equal: return AreEqual(l, r);
                    case BinaryOperatorType.NotEqual: return !AreEqual(l, r);
                    case BinaryOperatorType.Greater: return Compare(l, r) > 0;
                    case BinaryOperatorType.GreaterOrEqual: return Compare(l, r) >= 0;
                    case BinaryOperatorType.Less: return Compare(l, r) < 0;
                    case BinaryOperatorType.LessOrEqual: return Compare(l, r) <= 0;
                    // Every binary operator not listed above is evaluated as Like, including the
                    // arithmetic and bitwise ones, whereas DevExpress computes Plus, Minus,
                    // Multiply and the rest as values.
                    default: return Like(l, r);
                }
            }
            var un = op as UnaryOperator;
            if (un != null)
            {
                object v = Eval(un.Operand, row);
                // Every unary operator other than IsNull is treated as Not, so Minus, Plus and
                // BitwiseNot give a negated truth value here instead of a number as in DevExpress.
                return un.OperatorType == UnaryOperatorType.IsNull ? v == null : !IsTrue(v);
            }
            var grp = op as GroupOperator;
            if (grp != null)
                return grp.OperatorType == GroupOperatorType.And ? grp.Operands.All(o => IsTrue(Eval(o, row))) : grp.Operands.Any(o => IsTrue(Eval(o, row)));
            var inOp = op as InOperator;
            if (inOp != null)
            {
                object l = Eval(inOp.Left, row);
                return inOp.Values.Any(v => AreEqual(l, Eval(v, row)));
            }
            // Functions, Between, aggregates and other criteria kinds throw here, while the
            // DevExpress evaluator supports them.
            throw new NotSupportedException("Cannot evaluate " + op);
        }

        static readonly ConcurrentDictionary<string, MemberInfo> Members = new ConcurrentDictionary<string, MemberInfo>();

        /// <summary>Reads a public property (or field) by name; dotted paths go through references; null-tolerant. "This" is the row itself.</summary>
        public static object GetValue(object obj, string path)
        {
            foreach (string part in path.Split('.'))
            {
                if (obj == null) return null;
                // "^" is skipped just like This, so it reads from the same row instead of from the
                // enclosing object as it does in DevExpress nested criteria.
                if (part == "This" || part == "^") continue;
                if (obj is ICustomTypeDescriptor)
                {
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(obj).Find(part, false);
                    obj = pd == null ? null : pd.GetValue(obj);
                    continue;
                }
                Type t = obj.GetType();
                MemberInfo m = Members.GetOrAdd(t.FullName + "|" + part, k => FindMember(t, part));
                if (m == null) return null;
                obj = m is PropertyInfo ? ((PropertyInfo)m).GetValue(obj, null) : ((FieldInfo)m).GetValue(obj);
            }
            return obj;
        }

        static MemberInfo FindMember(Type t, string name)
        {
            for (Type x = t; x != null; x = x.BaseType)
            {
                const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
                PropertyInfo p = x.GetProperties(f).FirstOrDefault(pi => pi.Name == name && pi.GetIndexParameters().Length == 0);
                if (p != null) return p;
                FieldInfo fi = x.GetField(name, f);
                if (fi != null) return fi;
            }
            for (Type x = t; x != null; x = x.BaseType)
            {
                FieldInfo fi = x.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (fi != null) return fi;
            }
            return null;
        }

        static bool IsNumeric(object v)
        {
            return v is int || v is long || v is short || v is byte || v is sbyte || v is uint || v is ulong || v is ushort
                || v is double || v is float || v is decimal || v is Enum || v is bool;
        }

        static object Normalize(object v)
        {
            if (v is Enum) return Convert.ToInt64(v);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is char) return v.ToString();
            return v;
        }

        static bool AreEqual(object l, object r)
        {
            if (l == null || r == null) return l == null && r == null;
            if (l is XPBaseObject || r is XPBaseObject)
            {
                if (l is XPBaseObject && r is XPBaseObject) return ReferenceEquals(l, r) || (l.GetType() == r.GetType() && KeyOf(l) == KeyOf(r) && KeyOf(l) != -1);
            }
            if (l is bool && r is bool) return (bool)l == (bool)r;
            if (l is string && r is string) return string.Equals(l, r);
            return Compare(l, r) == 0;
        }

        static long KeyOf(object o) { var x = o as XPObject; return x == null ? -1 : x.Oid; }

        /// <summary>Orders two values the way criteria do: null first, numbers/enums/bools by value, strings ordinally, persistent objects by Oid.</summary>
        public static int Compare(object l, object r)
        {
            if (l == null || r == null) return l == null ? (r == null ? 0 : -1) : 1;
            if (l is XPBaseObject) l = KeyOf(l);
            if (r is XPBaseObject) r = KeyOf(r);
            l = Normalize(l); r = Normalize(r);
            if (IsNumeric(l) && IsNumeric(r)) return CompareNumbers(l, r);
            if (l is string && IsNumeric(r)) { decimal d; if (decimal.TryParse((string)l, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return CompareNumbers(d, r); return string.CompareOrdinal((string)l, Convert.ToString(r, CultureInfo.InvariantCulture)); }
            if (r is string && IsNumeric(l)) return -Compare(r, l);
            if (l is DateTime && r is string) r = DateTime.Parse((string)r, CultureInfo.CurrentCulture);
            if (r is DateTime && l is string) l = DateTime.Parse((string)l, CultureInfo.CurrentCulture);
            if (l is string && r is string) return string.CompareOrdinal((string)l, (string)r);
            if (l.GetType() == r.GetType() && l is IComparable) return ((IComparable)l).CompareTo(r);
            return string.CompareOrdinal(Convert.ToString(l, CultureInfo.InvariantCulture), Convert.ToString(r, CultureInfo.InvariantCulture));
        }

        static int CompareNumbers(object l, object r)
        {
            if (l is double || l is float || r is double || r is float) return Convert.ToDouble(l).CompareTo(Convert.ToDouble(r));
            if (l is ulong || r is ulong) return Convert.ToDecimal(l).CompareTo(Convert.ToDecimal(r));
            if (l is decimal || r is decimal) return Convert.ToDecimal(l).CompareTo(Convert.ToDecimal(r));
            return Convert.ToInt64(l).CompareTo(Convert.ToInt64(r));
        }

        static readonly ConcurrentDictionary<string, Regex> LikeCache = new ConcurrentDictionary<string, Regex>();

        static bool Like(object l, object r)
        {
            if (l == null || r == null) return false;
            string pattern = Convert.ToString(r, CultureInfo.CurrentCulture);
            Regex re = LikeCache.GetOrAdd(pattern, p =>
            {
                var sb = new StringBuilder("^");
                foreach (char c in p) sb.Append(c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()));
                return new Regex(sb.Append("$").ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            });
            return re.IsMatch(Convert.ToString(l, CultureInfo.CurrentCulture));
        }
    }
}
