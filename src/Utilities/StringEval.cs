using System;

namespace HomeBase.Utilities
{
    /// <summary>
    /// Null-safe string tests. A null, empty or all-blank string has no value.
    /// </summary>
    public static class StringEval
    {
        public static bool HasValue(this string value)
        {
            return !string.IsNullOrEmpty(value) && value.Trim().Length > 0;
        }

        public static bool IsEmpty(this string value)
        {
            return !HasValue(value);
        }

        /// <summary>
        /// Ordinal comparison; null and empty count as equal.
        /// </summary>
        public static bool IsEqual(this string value, string other)
        {
            return string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.Ordinal);
        }

        public static bool IsEqualNoCase(this string value, string other)
        {
            return string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Ignores case and all white space, so "For Sale" equals "forsale".
        /// </summary>
        public static bool IsEqualNoCaseNoSpaces(this string value, string other)
        {
            return IsEqualNoCase(RemoveSpaces(value), RemoveSpaces(other));
        }

        /// <summary>
        /// Culture-aware, case-insensitive ordering for sorting labels; null sorts first.
        /// </summary>
        public static int Compare(string value, string other)
        {
            return string.Compare(value, other, StringComparison.CurrentCultureIgnoreCase);
        }

        private static string RemoveSpaces(string value)
        {
            if (value == null)
                return string.Empty;
            char[] chars = new char[value.Length];
            int count = 0;
            foreach (char c in value)
            {
                if (!char.IsWhiteSpace(c))
                    chars[count++] = c;
            }
            return new string(chars, 0, count);
        }
    }
}
