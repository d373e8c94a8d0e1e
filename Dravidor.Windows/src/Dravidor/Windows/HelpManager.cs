/*
 * Keeps one process-wide map from product name to a compiled help file path, and opens that file
 * through WinForms Help for a form or control. RegisterChm fills the map. Each ShowHelp overload
 * looks up the path through TryGetChmPath and returns without showing anything when no path is
 * found. The keyword overloads also append ".htm" before asking for that topic. FormBase owners
 * are keyed by RegisteredProductName and other controls by ProductName, so registration must come
 * first or no help is shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows;

/// <summary> Simplifies the showing of the Arbor Help file (and the registration of this application to enable showing only it's own Help file) </summary>
public static class HelpManager
{
    const string DOT_HTM = ".htm";

    static Dictionary<string, string> s_dictionary = new Dictionary<string, string>();

    /// <summary>
    /// Registering the same product name again replaces its earlier path.
    /// </summary>
    public static void RegisterChm(string productName, string chmPath) =>
        s_dictionary[productName] = chmPath;

    /// <summary>
    /// An unknown product still gets the file from whichever entry the dictionary enumerates first,
    /// so with a single registration every product name resolves to it. Null is returned only when
    /// nothing is registered, and a null product name throws from TryGetValue.
    /// </summary>
    public static string TryGetChmPath(string productName)
    {
        if (s_dictionary.TryGetValue(productName, out var result))
            return result;
        else if (s_dictionary.Count > 0)
            return s_dictionary.First().Value;
        else
            return null;
    }
    /// <summary>
    /// Makes a keyword into a topic file name: "Index" becomes "Index.htm", "intro.HTM" is left as
    /// it is, and null stays null.
    /// </summary>
    public static string FormatHelpKeyword(string keyword)
    {
        if (keyword is not null)
        {
            if (!keyword.EndsWith(DOT_HTM, System.StringComparison.CurrentCultureIgnoreCase))
                keyword += DOT_HTM;
        }
        return keyword;
    }

    public static void ShowHelp(FormBase owner)
    {
        var chmPath = TryGetChmPath(owner.RegisteredProductName);

        if (chmPath is null)
            return;

        Help.ShowHelp(owner, chmPath);
    }
    public static void ShowHelp(Control owner)
    {
        var chmPath = TryGetChmPath(owner.ProductName);

        if (chmPath is null)
            return;

        Help.ShowHelp(owner, chmPath);
    }
    public static void ShowHelp(FormBase owner, string keyword)
    {
        var chmPath = TryGetChmPath(owner.RegisteredProductName);

        if (chmPath is null)
            return;

        keyword = FormatHelpKeyword(keyword);

        Help.ShowHelp(owner, chmPath, HelpNavigator.Topic, keyword);
    }
    public static void ShowHelp(Control owner, string keyword)
    {
        var chmPath = TryGetChmPath(owner.ProductName);

        if (chmPath is null)
            return;

        keyword = FormatHelpKeyword(keyword);

        Help.ShowHelp(owner, chmPath, HelpNavigator.Topic, keyword);
    }
}
