/*
 * Nine-way alignment whose values run 0 to 8 in row order, plus an extension that turns a member
 * name into readable text.
 */
using System;
namespace Dravidor.Business {
    public enum Alignment9WayEnum {
        TopLeft = 0,
        TopCentre,
        TopRight,
        MiddleLeft,
        MiddleCentre,
        MiddleRight,
        BottomLeft,
        BottomCentre,
        BottomRight
    }

    public static class Alignment9WayEnumExtensions {
        /// <summary>
        /// "TopLeft" becomes "Top left".
        /// </summary>
        public static string GetFriendlyName(this Alignment9WayEnum value) {
            // The lookaround pattern matches the empty spot between a lowercase and an uppercase
            // letter, so a space goes in without consuming either letter: "MiddleCentre" becomes
            // "Middle Centre" before ToSentenceCase runs.
            return System.Text.RegularExpressions.Regex.Replace(value.ToString(), "(?<=[a-z])(?=[A-Z])", " ").ToSentenceCase();
        }
    }
}
