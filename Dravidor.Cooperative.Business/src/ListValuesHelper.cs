using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// Drop-down values kept as text, one value a line ("Press Enter to add a new value. Values
    /// will be sorted automatically.").
    /// </summary>
    public static class ListValuesHelper
    {
        private static readonly string[] s_lineBreaks = { "\r\n", "\n", "\r" };

        /// <summary>
        /// The trimmed, non-empty lines in their order.
        /// </summary>
        public static string[] GetListValuesArray(string listValues)
        {
            if (string.IsNullOrEmpty(listValues)) return new string[0];
            return listValues.Split(s_lineBreaks, StringSplitOptions.None)
                .Select(v => v.Trim())
                .Where(v => v.Length != 0)
                .ToArray();
        }

        /// <summary>
        /// The values once each (whatever the case), sorted, one a line.
        /// </summary>
        public static string SanitiseListValues(string listValues)
        {
            var values = GetListValuesArray(listValues)
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .OrderBy(v => v, StringComparer.CurrentCultureIgnoreCase);
            return string.Join(Environment.NewLine, values);
        }
    }
}
