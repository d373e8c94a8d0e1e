/*
 * Supplies pick lists for how file names and document data appear in document reports, and turns a
 * chosen file name style into the text to show.
 */
using Csla;

namespace RalnoVel.TelriRex.Business
{
	public static class DocumentReportFileNameDisplayExtensions
	{
		/// <summary>
		/// Picks between the two given paths by style; file name only strips the directories from
		/// the full path, and an unlisted style yields an empty string.
		/// </summary>
		public static string GetFileName(this FileNameDisplayStyle value, string relativePath, string fullPath)
		{
			switch (value)
			{
				case FileNameDisplayStyle.FileNameOnly:
					return System.IO.Path.GetFileName(fullPath);
				case FileNameDisplayStyle.RelativePath:
					return relativePath;
				case FileNameDisplayStyle.FullPath:
					return fullPath;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// The entries follow the same order as the switch above: file name only, relative path,
		/// full path.
		/// </summary>
		public static Dravidor.Business.DisplayValueItems GetList(this FileNameDisplayStyle value, bool castValueToInt)
		{
			Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
			list.Add(StringsCtb.FileNameOnly, FileNameDisplayStyle.FileNameOnly, castValueToInt);
			list.Add(StringsCtb.RelativePath, FileNameDisplayStyle.RelativePath, castValueToInt);
			list.Add(StringsCtb.FullPath, FileNameDisplayStyle.FullPath, castValueToInt);
			return list;
		}
	}

	public static class DocumentReportDocumentDataDisplayExtensions
	{
		public static Dravidor.Business.DisplayValueItems GetList(this DocumentDataDisplayStyle value, bool castValueToInt)
		{
			Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
			list.Add(StringsCtb.FirstRowOnly, DocumentDataDisplayStyle.FirstRowOnly, castValueToInt);
			list.Add(StringsCtb.EveryRow, DocumentDataDisplayStyle.EveryRow, castValueToInt);
			return list;
		}
	}
}
