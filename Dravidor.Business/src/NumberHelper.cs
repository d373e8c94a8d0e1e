using System;
using System.Text;

namespace Dravidor.Business
{
    public static class NumberHelper
    {
        private static readonly string[] s_zeroToTen =
            { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

        /// <summary>
        /// "Zero" to "Ten" for 0 to 10, the digits otherwise, e.g. 12 gives "12".
        /// </summary>
        public static string GetZeroToTenFriendlyName(int value)
        {
            if (value >= 0 && value <= 10)
                return s_zeroToTen[value];
            return value.ToString();
        }

        /// <summary>
        /// The width that a number written with leading zeroes keeps, e.g. "009" gives 3; a number
        /// without leading zeroes is not padded and gives 0.
        /// </summary>
        public static int CalculateZeroPadding(string number)
        {
            if (string.IsNullOrEmpty(number) || number.Length < 2 || number[0] != '0')
                return 0;
            return number.Length;
        }

        /// <summary>
        /// E.g. (7, 3) gives "007"; a number wider than totalWidth is not cut, (1234, 3) gives
        /// "1234".
        /// </summary>
        public static string PadWithZeroes(int value, int totalWidth)
        {
            if (value < 0)
                return "-" + PadWithZeroes(-value, totalWidth - 1);
            return value.ToString().PadLeft(Math.Max(totalWidth, 0), '0');
        }

        /// <summary>
        /// Increments the end of a code: trailing digits as a number keeping their width ("P09"
        /// gives "P10", "9" gives "10"), otherwise trailing letters in base 26 keeping their case
        /// ("A" gives "B", "Z" gives "AA", "1az" gives "1ba"). A code ending in anything else is
        /// returned as it is; null or empty gives empty.
        /// </summary>
        public static string IncrementNumberOrBase26FromEnd(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            int end = value.Length;
            int start = end;
            while (start > 0 && char.IsDigit(value[start - 1]))
                start--;
            if (start < end)
                return value.Substring(0, start) + IncrementDigits(value.Substring(start));

            while (start > 0 && IsLetterAToZ(value[start - 1]))
                start--;
            if (start < end)
                return value.Substring(0, start) + IncrementBase26(value.Substring(start));

            return value;
        }

        private static bool IsLetterAToZ(char c)
        {
            return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        /// <summary>
        /// Adds one to a run of digits by hand, so any length works: "099" gives "100", "99" gives
        /// "100".
        /// </summary>
        private static string IncrementDigits(string digits)
        {
            var chars = digits.ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                if (chars[i] != '9')
                {
                    chars[i]++;
                    return new string(chars);
                }
                chars[i] = '0';
            }
            return "1" + new string(chars);
        }

        /// <summary>
        /// "A".."Z" are the digits; "Z" carries into a new letter, so "AZ" gives "BA" and "ZZ"
        /// gives "AAA".
        /// </summary>
        private static string IncrementBase26(string letters)
        {
            var chars = letters.ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                if (chars[i] == 'z')
                    chars[i] = 'a';
                else if (chars[i] == 'Z')
                    chars[i] = 'A';
                else
                {
                    chars[i]++;
                    return new string(chars);
                }
            }
            return (char.IsLower(letters[0]) ? "a" : "A") + new string(chars);
        }
    }
}
