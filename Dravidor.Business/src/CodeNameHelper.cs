/*
 * Joins a trimmed code and name with one space when both are present, otherwise returns whichever
 * is non-empty; null counts as empty.
 */
namespace Dravidor.Business
{
    public static class CodeNameHelper
    {
        public static string FormatCodeName(string code, string name)
        {
            if (code == null) code = string.Empty;
            if (name == null) name = string.Empty;
            code = code.Trim();
            name = name.Trim();
            if (code != string.Empty && name != string.Empty)
                return code + " " + name;

            return code + name;
        }
    }
}
