/*
 * Turns a set of title lines into the text of one spreadsheet cell for the single-cell title
 * styles, and builds the pick list of all four title layouts.
 */
using System;
using System.Linq;
using System.Text;

namespace RalnoVel.TelriRex.Business
{
	public static class XlsxTitleDisplayStyleExtensions
	{
		public static Dravidor.Business.DisplayValueItems GetList(this XlsxTitleDisplayStyle value, bool castValueToInt)
		{
			Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
			list.Add(StringsCtb.TitleDisplaySeparateCellsInColumns, XlsxTitleDisplayStyle.SeparateCellsInColumns, castValueToInt);
			list.Add(StringsCtb.TitleDisplaySeparateCellsInRows, XlsxTitleDisplayStyle.SeparateCellsInRows, castValueToInt);
			list.Add(StringsCtb.TitleDisplayOneCellSeparatedByHyphens, XlsxTitleDisplayStyle.OneCellSeparatedByHyphens, castValueToInt);
			list.Add(StringsCtb.TitleDisplayOneCellWithMultipleLines, XlsxTitleDisplayStyle.OneCellWithMultipleLines, castValueToInt);
			return list;
		}

		/// <summary>
		/// Includes a title only when its flag is true and it is not empty, with the separator
		/// placed between included titles; for example, titles A, empty and C with all flags true
		/// and " - " give "A - C". The flags array must be at least as long as titles, or indexing
		/// throws.
		/// </summary>
		public static string ConcatenateTitles(this XlsxTitleDisplayStyle value, string[] titles, string separator, params bool[] showTitle)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < titles.Length; i++)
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

		public static string FormatTitles(this XlsxTitleDisplayStyle value, string[] titles, params bool[] args)
		{
			switch (value)
			{
				case XlsxTitleDisplayStyle.OneCellSeparatedByHyphens:
					return ConcatenateTitles(value, titles, " - ", args);
				case XlsxTitleDisplayStyle.OneCellWithMultipleLines:
					return ConcatenateTitles(value, titles, Environment.NewLine, args);
				// The separate-cell styles get an empty string.
				default:
					return string.Empty;
			}
		}
	}
}
