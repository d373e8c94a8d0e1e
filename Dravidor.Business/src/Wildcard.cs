using System;
using System.Text.RegularExpressions;

namespace Dravidor.Business
{
    /// <summary>
    /// Represents a shell-type wildcard pattern.
    /// </summary>  
    public class Wildcard : Regex
    {
        /// <summary>
        /// Initializes a wildcard with the given search pattern.
        /// </summary>
        /// <param name="pattern">The wildcard pattern to match.</param>
        public Wildcard(string pattern)
            : base(WildcardToRegex(pattern))
        {
        }

        /// <summary>
        /// Initializes a wildcard with the given search pattern and options.
        /// </summary>
        /// <param name="pattern">The wildcard pattern to match.</param>
        /// <param name="options">A combination of one or more
        /// <see cref="System.Text.RegularExpressions.RegexOptions"/>.</param>
        public Wildcard(string pattern, RegexOptions options)
            : base(WildcardToRegex(pattern), options)
        {
        }

        /// <summary>
        /// Converts a wildcard to a regex.
        /// </summary>
        /// <param name="pattern">The wildcard pattern to convert.</param>
        /// <returns>A regex equivalent of the given wildcard.</returns>
        public static String WildcardToRegex(String pattern)
        {
            // Only * and ? are wildcards after escaping, for example "a*.t?t" becomes
            // "^a.*\.t.t$". The ^ and $ anchors force a whole-string match.
            return '^' + Regex.Escape(pattern).
                               Replace("\\*", ".*").
                               Replace("\\?", ".") + '$';
        }
    }
}
