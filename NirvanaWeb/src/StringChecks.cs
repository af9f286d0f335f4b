using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Nirvana.Common
{
    /// <summary>
    /// Format checks of the values typed into Nirvana.Web's phone, mobile, identity card and account text boxes.
    /// </summary>
    internal static class StringChecks
    {
        /// <summary>
        /// For example "(010)12345678-123" and "0101234567" both match.
        /// </summary>
        private static readonly Regex TelephoneNumber = new Regex(@"^(\(\d{3,4}\)|\d{3,4}-?)?\d{7,8}(-\d{1,6})?$");
        private static readonly Regex MobilePhoneNumber = new Regex(@"^(\+?86)?1[3-9]\d{9}$");
        private static readonly Regex IdentityCardNumber = new Regex(@"^(\d{15}|\d{17}[\dXx])$");
        private static readonly Regex AccountNumber = new Regex(@"^\d{12,19}$");
        private static readonly int[] IdentityCardWeights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
        private const string IdentityCardCheckCodes = "10X98765432";

        /// <summary>Fixed-line number: optional area code (3-4 digits, in brackets or followed by '-'), 7-8 digits, optional extension.</summary>
        public static bool IsTelephoneNumber(this string value)
        {
            return value != null && TelephoneNumber.IsMatch(value.Trim());
        }

        /// <summary>Mobile number: 11 digits starting with 13-19, optionally prefixed by the country code 86.</summary>
        public static bool IsMobilePhoneNumber(this string value)
        {
            // Spaces are removed first: "+86 138 0013 8000" is checked as "+8613800138000".
            return value != null && MobilePhoneNumber.IsMatch(value.Trim().Replace(" ", string.Empty));
        }

        /// <summary>Resident identity card: 15 digits (old form) or 17 digits and a check character; the birth date must exist.</summary>
        public static bool IsIdentityCardNumber(this string value)
        {
            if (value == null || !IdentityCardNumber.IsMatch(value = value.Trim())) return false;
            // The 15-digit form carries a two-digit year, so "800101" becomes "19800101".
            var birthDate = value.Length == 15 ? "19" + value.Substring(6, 6) : value.Substring(6, 8);
            DateTime date;
            // Birth dates that do not exist (20230230) or lie in the future fail.
            if (!DateTime.TryParseExact(birthDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || date > DateTime.Today)
                return false;
            if (value.Length == 15) return true;
            var sum = 0;
            for (var i = 0; i < 17; i++) sum += (value[i] - '0') * IdentityCardWeights[i];
            // sum % 11 indexes the check codes; a remainder of 2 requires 'X', and a lower-case
            // 'x' is accepted.
            return char.ToUpperInvariant(value[17]) == IdentityCardCheckCodes[sum % 11];
        }

        /// <summary>Bank account (card) number: 12-19 digits, spaces and '-' allowed between groups, with a valid Luhn check digit.</summary>
        public static bool IsAccountNumber(this string value)
        {
            if (value == null) return false;
            // Separators are removed before the length check, so only digits count toward 12-19.
            value = value.Replace(" ", string.Empty).Replace("-", string.Empty);
            if (!AccountNumber.IsMatch(value)) return false;
            var sum = 0;
            for (var i = 0; i < value.Length; i++)
            {
                var digit = value[value.Length - 1 - i] - '0';
                // Luhn: every second digit from the right is doubled, and 9 is subtracted past 9,
                // so 7 counts as 5.
                if (i % 2 == 1 && (digit *= 2) > 9) digit -= 9;
                sum += digit;
            }
            return sum % 10 == 0;
        }
    }
}
