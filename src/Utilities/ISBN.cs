/*
 * Validates ISBN-10 and ISBN-13 strings by recomputing the check character. IsValidISBN cleans the
 * input through StringUtil.CleanIsbnString, then runs the weighted-sum, check-value and digit
 * methods for the matching length and compares the result with the last character.
 */
using System;

namespace HomeBase.Utilities
{
    /// <summary>
    /// ISBN-10 and ISBN-13 check digits. Hyphens and spaces are ignored.
    /// </summary>
    public static class ISBN
    {
        public static bool IsValidISBN(string isbn)
        {
            string clean = StringUtil.CleanIsbnString(isbn);
            // Any character other than digits, x, hyphens and spaces makes the cleaned string
            // shorter than the stripped input, so such input fails here. Null input gives a null
            // cleaned string and false.
            if (clean == null || clean.Length != (isbn ?? "").Replace("-", "").Replace(" ", "").Length)
                return false;
            // X is accepted only as the tenth character. For 0306406152 the sum is 130, 130 % 11 =
            // 9 and (11 - 9) % 11 = 2, which matches the final '2'.
            if (clean.Length == 10 && (clean.IndexOf('X') < 0 || clean.IndexOf('X') == 9))
                return GetDigitFromISBN10CheckValue(CalculateCheckValueFromISBN10Sum(CalculateISBN10Sum(clean))) == clean[9];
            if (clean.Length == 13 && clean.IndexOf('X') < 0)
                return GetDigitFromISBN13CheckValue(CalculateCheckValueFromISBN13Sum(CalculateISBN13Sum(clean))) == clean[12];
            return false;
        }

        /// <summary>
        /// Weighted sum of the first nine digits (weights 10 down to 2).
        /// </summary>
        public static int CalculateISBN10Sum(string isbn)
        {
            int sum = 0;
            for (int i = 0; i < 9; i++)
                sum += (isbn[i] - '0') * (10 - i);
            return sum;
        }

        public static int CalculateCheckValueFromISBN10Sum(int sum)
        {
            // The outer modulo turns 11 into 0 when the sum divides evenly by 11; 10 remains and
            // becomes 'X'.
            return (11 - sum % 11) % 11;
        }

        public static char GetDigitFromISBN10CheckValue(int checkValue)
        {
            return checkValue == 10 ? 'X' : (char)('0' + checkValue);
        }

        /// <summary>
        /// Sum of the first twelve digits with weights 1 and 3 alternating.
        /// </summary>
        public static int CalculateISBN13Sum(string isbn)
        {
            int sum = 0;
            for (int i = 0; i < 12; i++)
                sum += (isbn[i] - '0') * (i % 2 == 0 ? 1 : 3);
            return sum;
        }

        public static int CalculateCheckValueFromISBN13Sum(int sum)
        {
            return (10 - sum % 10) % 10;
        }

        public static char GetDigitFromISBN13CheckValue(int checkValue)
        {
            return (char)('0' + checkValue);
        }
    }
}
