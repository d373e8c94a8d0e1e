using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Dravidor.Business {
    /// <summary>
    /// Useful for creating a SortValueItem for strings containing numbers where we DON'T want string.Compare behaviour i.e.
    /// "Ward 1" and "Ward 10" would come before "Ward 2". This helps sort by Ward 1, Ward 2, Ward 10 for instance.
    /// This is done by replacing all numbers with a 10 digit version of themselves.
    /// </summary>
    public static class StringNumberSortValueParser {
        public static string ToSortValue(this string value, SortValueCache cache = null) {
            if(cache != null) {
                string cached;
                if(cache.TryGetValue(value, out cached))
                    return cached;
            }
            // Each digit run is left-padded to ten digits: "Item 7" becomes "Item 0000000007".
            // Runs longer than ten digits stay as they are and may sort out of order.
            string result = Regex.Replace(value, @"\d+", x => x.Value.PadLeft(10, '0'));
            // Stored under the raw value so repeat calls skip the regex; a null value throws at
            // the lookup.
            if(cache != null)
                cache[value] = result;
            return result;
        }
    }

    /// <summary>
    /// Caches sort values computed by <see cref="StringNumberSortValueParser.ToSortValue"/>.
    /// </summary>
    public class SortValueCache : Dictionary<string, string> { }
}
