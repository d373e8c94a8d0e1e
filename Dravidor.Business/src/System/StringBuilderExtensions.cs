using System.Text;

namespace System
{
    /// <summary>
    /// Joins texts with a separator only between non-empty parts.
    /// </summary>
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendIfNotEmpty(this StringBuilder builder, string value)
        {
            if (!string.IsNullOrEmpty(value))
                builder.Append(value);
            return builder;
        }

        public static StringBuilder AppendLineIfNotEmpty(this StringBuilder builder, string value)
        {
            if (!string.IsNullOrEmpty(value))
                builder.AppendLine(value);
            return builder;
        }

        public static StringBuilder AppendLineIfStringBuilderIsNotEmpty(this StringBuilder builder)
        {
            if (builder.Length > 0)
                builder.AppendLine();
            return builder;
        }

        /// <summary>
        /// Appends a non-empty value, after a line break when the builder already holds text.
        /// </summary>
        public static StringBuilder AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(this StringBuilder builder, string value)
        {
            return AppendWithSeparator(builder, Environment.NewLine, value);
        }

        /// <summary>
        /// Appends a non-empty value, after a space when the builder already holds text.
        /// </summary>
        public static StringBuilder AppendSpaceIfStringBuilderIsNotEmptyAndValue(this StringBuilder builder, string value)
        {
            return AppendWithSeparator(builder, " ", value);
        }

        /// <summary>
        /// Appends a non-empty value, after " - " when the builder already holds text.
        /// </summary>
        public static StringBuilder AppendSpaceDashSpaceIfStringBuilderIsNotEmptyAndValue(this StringBuilder builder, string value)
        {
            return AppendWithSeparator(builder, " - ", value);
        }

        private static StringBuilder AppendWithSeparator(StringBuilder builder, string separator, string value)
        {
            if (string.IsNullOrEmpty(value))
                return builder;
            if (builder.Length > 0)
                builder.Append(separator);
            return builder.Append(value);
        }
    }
}
