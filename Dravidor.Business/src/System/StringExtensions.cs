using System.Globalization;
using System.Text;

namespace System
{
    /// <summary>
    /// Text helpers for strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Each word starts with a capital, e.g. "12 smith way" gives "12 Smith Way". Words in
        /// capitals stay as they are.
        /// </summary>
        public static string ToTitleCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value);
        }

        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        /// <summary>
        /// First letter in capitals, the rest in lower case.
        /// </summary>
        public static string ToSentenceCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            string lower = value.ToLower();
            return char.ToUpper(lower[0]) + lower.Substring(1);
        }

        public static string ChangeCase(this string value, ChangeCaseEnum changeCase)
        {
            if (value == null)
                return null;
            switch (changeCase)
            {
                case ChangeCaseEnum.Lower: return value.ToLower();
                case ChangeCaseEnum.Upper: return value.ToUpper();
                case ChangeCaseEnum.Sentence: return value.ToSentenceCase();
                case ChangeCaseEnum.Title: return value.ToLower().ToTitleCase();
                default: return value;
            }
        }

        /// <summary>
        /// Trims and turns every run of white space into one space, e.g. " 08  9321\t1234 " gives
        /// "08 9321 1234".
        /// </summary>
        public static string RemoveAnyExtraWhiteSpace(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var builder = new StringBuilder(value.Length);
            bool lastWasWhiteSpace = false;
            foreach (char c in value.Trim())
            {
                if (char.IsWhiteSpace(c))
                {
                    if (!lastWasWhiteSpace)
                        builder.Append(' ');
                    lastWasWhiteSpace = true;
                }
                else
                {
                    builder.Append(c);
                    lastWasWhiteSpace = false;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Removes all white space, e.g. "Drawing Number" gives "DrawingNumber".
        /// </summary>
        public static string TrimAnyWhiteSpace(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var builder = new StringBuilder(value.Length);
            foreach (char c in value)
                if (!char.IsWhiteSpace(c))
                    builder.Append(c);
            return builder.ToString();
        }

        /// <summary>
        /// The first maxLength characters, or the whole text when it is not longer.
        /// </summary>
        public static string SubstringIfLonger(this string value, int maxLength)
        {
            if (value == null || value.Length <= maxLength)
                return value;
            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Replaces the last occurrence of oldValue only, e.g. ("Plan_100_100", "100", "X") gives
        /// "Plan_100_X". Text without oldValue is returned as it is.
        /// </summary>
        public static string ReplaceLast(this string value, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(oldValue))
                return value;
            int index = value.LastIndexOf(oldValue, StringComparison.Ordinal);
            if (index < 0)
                return value;
            return value.Substring(0, index) + newValue + value.Substring(index + oldValue.Length);
        }
    }
}
