/*
 * Converts text between Environment.NewLine breaks and the literal backslash-N break marker, or
 * replaces that marker with " | " to show text on one line.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    public static class CtUtility
    {
        public const string COMMA_SEPARATOR = ", ";

        public static string ReplaceAutoCADNewLinesWithSpaceBarSpace(string value)
        {
            return value.Replace("\\N", " | ");
        }

        public static string ReplaceNewLinesWithAutoCADNewLines(string value)
        {
            return value.Replace(Environment.NewLine, "\\N");
        }
    }
}
