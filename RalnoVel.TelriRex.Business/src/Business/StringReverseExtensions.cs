using System;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The string-to-string Reverse DocumentUtilities calls (name and format are matched from
    /// their ends). Found before System.Linq's Enumerable.Reverse, which gives characters.
    /// </summary>
    internal static class StringReverseExtensions
    {
        public static string Reverse(this string value)
        {
            if (value == null) return null;
            var chars = value.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }
    }
}
