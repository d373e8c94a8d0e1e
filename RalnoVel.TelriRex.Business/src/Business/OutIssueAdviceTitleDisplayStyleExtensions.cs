/*
 * Extension methods on OutIssueAdviceTitleDisplayStyle: one lists the styles with display strings,
 * and the others join the titles that are shown. FormatTitles picks the layout by style.
 */
using System.Text;
using Csla;
using Csla.Serialization;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public static class OutIssueAdviceTitleDisplayStyleExtensions
    {
        /// <summary>
        /// The receiving value is unused; the list always holds the same two styles.
        /// </summary>
        public static DisplayValueItems GetList(this OutIssueAdviceTitleDisplayStyle value)
        {
            var items = new DisplayValueItems();
            items.Add(StringsCtb.TitleDisplaySeparateCellsInColumns, OutIssueAdviceTitleDisplayStyle.SeparateCellsInColumns);
            items.Add(StringsCtb.TitleDisplayOneCellWithMultipleLines, OutIssueAdviceTitleDisplayStyle.OneCellWithMultipleLines);
            return items;
        }

        /// <summary>
        /// Appends each flagged, non-empty title, with the separator only between them, then trims;
        /// e.g. {"A","","C"}, all flags true, ", " gives "A, C". showTitle needs at least
        /// titles.Length entries.
        /// </summary>
        public static string ConcatenateTitles(this OutIssueAdviceTitleDisplayStyle value, string[] titles, string separator, params bool[] showTitle)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < titles.Length; i++)
            {
                if (showTitle[i] && titles[i] != string.Empty)
                {
                    if (sb.Length > 0)
                        sb.Append(separator);
                    sb.Append(titles[i]);
                }
            }
            return sb.ToString().Trim();
        }
        /// <summary>
        /// Only OneCellWithMultipleLines yields text, one title per line; other styles give an
        /// empty string.
        /// </summary>
        public static string FormatTitles(this OutIssueAdviceTitleDisplayStyle value, string[] titles, params bool[] args)
        {
            switch (value)
            {
                case OutIssueAdviceTitleDisplayStyle.OneCellWithMultipleLines:
                    return value.ConcatenateTitles(titles, System.Environment.NewLine, args);
            }
            return string.Empty;
        }
    }
}
