using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace HomeBase.Utilities
{
    /// <summary>
    /// String helpers for imports, exports and uploads.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Trims white space and cuts the result to at most maxLength characters; null stays null.
        /// </summary>
        public static string Trim(string value, int maxLength)
        {
            if (value == null)
                return null;
            string trimmed = value.Trim();
            return trimmed.Length > maxLength ? trimmed.Substring(0, maxLength).TrimEnd() : trimmed;
        }

        /// <summary>
        /// Splits on the delimiter and trims each part; empty parts are kept so that column
        /// positions are preserved. A null or empty line gives an empty list.
        /// </summary>
        public static List<string> SplitString(string value, string delimiter)
        {
            List<string> parts = new List<string>();
            if (string.IsNullOrEmpty(value))
                return parts;
            if (string.IsNullOrEmpty(delimiter))
            {
                parts.Add(value.Trim());
                return parts;
            }
            foreach (string part in value.Split(new[] { delimiter }, StringSplitOptions.None))
                parts.Add(part.Trim());
            return parts;
        }

        /// <summary>
        /// Joins the parts that have a value with the separator; blank parts leave no stray
        /// separators. No usable parts give an empty string.
        /// </summary>
        public static string CreateStringFromList(IEnumerable<string> values, string separator)
        {
            StringBuilder result = new StringBuilder();
            if (values == null)
                return string.Empty;
            foreach (string value in values)
            {
                if (!StringEval.HasValue(value))
                    continue;
                if (result.Length > 0)
                    result.Append(separator);
                result.Append(value.Trim());
            }
            return result.ToString();
        }

        public static string CombineValues(params string[] values)
        {
            return CreateStringFromList(values, ", ");
        }

        /// <summary>
        /// The trimmed text of the value, or null when it has none.
        /// </summary>
        public static string GetStringOrNull(this object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            string text = Convert.ToString(value, CultureInfo.CurrentCulture);
            return StringEval.HasValue(text) ? text.Trim() : null;
        }

        public static string GetStringOrNull(this string value)
        {
            return StringEval.HasValue(value) ? value.Trim() : null;
        }

        public static int? ConvertToNullableInt(this string value)
        {
            int result;
            if (StringEval.HasValue(value) && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }

        /// <summary>
        /// Capitalises the first letter of each word and lowers the rest: "the OLD man" gives
        /// "The Old Man".
        /// </summary>
        public static string ProperCase(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Replaces each line break (CR LF, CR or LF) with a space, so a value stays on one line.
        /// </summary>
        public static string RemoveLineBreaks(string value)
        {
            if (value == null)
                return null;
            return value.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// Keeps only the digits and the check character X (upper-cased) of an ISBN.
        /// </summary>
        public static string CleanIsbnString(string value)
        {
            if (value == null)
                return null;
            StringBuilder result = new StringBuilder();
            foreach (char c in value)
            {
                if (char.IsDigit(c))
                    result.Append(c);
                else if (c == 'x' || c == 'X')
                    result.Append('X');
            }
            return result.ToString();
        }

        /// <summary>
        /// Removes the characters XML 1.0 cannot carry.
        /// </summary>
        public static string SanitizeXmlString(string value)
        {
            if (value == null)
                return null;
            StringBuilder result = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (char.IsHighSurrogate(c) && i + 1 < value.Length && char.IsLowSurrogate(value[i + 1]))
                {
                    result.Append(c).Append(value[++i]);
                }
                else if (c == 0x9 || c == 0xA || c == 0xD || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD))
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Sanitizes every public string field and property of an upload object (listing or want).
        /// </summary>
        public static void RemoveInvalidCharactersFromStrings(object item)
        {
            if (item == null)
                return;
            foreach (FieldInfo field in item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(string))
                    field.SetValue(item, SanitizeXmlString((string)field.GetValue(item)));
            }
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType == typeof(string) && property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(item, SanitizeXmlString((string)property.GetValue(item, null)), null);
            }
        }
    }
}
