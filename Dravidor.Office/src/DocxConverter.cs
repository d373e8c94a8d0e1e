/*
 * Converts a Word document to PDF or XPS by starting a separate Word instance through COM interop
 * and exporting the file next to the source, with only the extension changed. SaveAsPdf and
 * SaveAsXps let exceptions reach the caller. The Try variants catch them, pass them to Dump and
 * return false. Every conversion, whether it succeeds or fails, ends with forced garbage
 * collection so that released COM wrappers are finalized. DoSaveAs owns the application, the
 * Documents collection and the document, and closes each without saving before releasing it.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;
using System.IO;

namespace Dravidor.Office
{
	// https://social.msdn.microsoft.com/Forums/en-US/e0e5877d-8f77-4640-9f99-ef872a81e0e3/convert-word-document-to-pdf?forum=worddev
	public static class DocxConverter
	{
		/// <summary>
		/// Set while a collection pass runs, so a nested call returns at once instead of starting
		/// another pass. It is a plain static field shared by every caller.
		/// </summary>
		private static bool s_isGCCollectAndWaitForPendingFinalizers;

		public static void SaveAsPdf(string path)
		{
			SaveAs(path, WdExportFormat.wdExportFormatPDF);
		}

		public static void SaveAsXps(string path)
		{
			SaveAs(path, WdExportFormat.wdExportFormatXPS);
		}

		public static bool TrySaveAsPdf(string path)
		{
			return TrySaveAs(path, WdExportFormat.wdExportFormatPDF);
		}

		public static bool TrySaveAsXps(string path)
		{

			return TrySaveAs(path, WdExportFormat.wdExportFormatXPS);
		}

		/// <summary>
		/// Any exception from opening or exporting is caught here. True means the export call
		/// finished without throwing.
		/// </summary>
		public static bool TrySaveAs(string path, WdExportFormat exportFormat)
		{
			try
			{
				SaveAs(path, exportFormat);
				return true;
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return false;
		}

		private static void SaveAs(string path, WdExportFormat exportFormat)
		{
			try
			{
				DoSaveAs(path, exportFormat);
			}
			finally
			{
				// Runs in finally so the COM wrappers released by DoSaveAs are collected even when
				// the export throws.
				GCCollectAndWaitForPendingFinalizers();
			}
		}

		private static void GCCollectAndWaitForPendingFinalizers()
		{
			if (s_isGCCollectAndWaitForPendingFinalizers)
				return;
			try
			{
				s_isGCCollectAndWaitForPendingFinalizers = true;
				
				// The first collect queues the finalizers of unreachable runtime callable wrappers
				// and the wait runs them. The second round then reclaims objects that those
				// finalizers freed.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
				GC.WaitForPendingFinalizers();
				
			}
			finally
			{
				s_isGCCollectAndWaitForPendingFinalizers = false;
			}
		}

		private static void DoSaveAs(string path, WdExportFormat exportFormat)
		{
			var app = new Microsoft.Office.Interop.Word.Application();
			Microsoft.Office.Interop.Word.Documents documents = null;
			Microsoft.Office.Interop.Word.Document document = null;

			//filename
			object objFileName = path;
			object objMissing = Type.Missing;

			//add extension to destination file
			string exportExtension = exportFormat == WdExportFormat.wdExportFormatPDF ? ".pdf" : ".xps";
			// Example: "C:\docs\report.docx" exported as PDF becomes "C:\docs\report.pdf". Any
			// format other than PDF gets ".xps".
			string exportPath = Path.ChangeExtension(path, exportExtension);

			// export parameterobjExportFormat
			WdExportFormat objExportFormat = exportFormat;

			bool objOpenAfterExport = false;
			WdExportOptimizeFor objExportOptimizeFor = WdExportOptimizeFor.wdExportOptimizeForPrint;
			WdExportRange objExportRange = WdExportRange.wdExportAllDocument;
			// The page bounds stay 0 because the range is the whole document, so they are not
			// used.
			var objStartPage = 0;
			var objEndPage = 0;
			var objExportItem = WdExportItem.wdExportDocumentContent;
			bool objIncludeDocProps = true;
			bool objKeepIRM = true;
			var objCreateBookmarks = WdExportCreateBookmarks.wdExportCreateWordBookmarks;
			bool objDocStructureTags = true;
			bool objBitmapMissingFonts = true;
			bool objUseISO19005_1 = false;

			try
			{
				// Open
				documents = app.Documents;
				// Only the file name is given. The interop signature takes every optional argument
				// as a ref object, so the others pass Type.Missing.
				document = documents.Open(ref objFileName,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing,
											ref objMissing);

				// export
				document?.ExportAsFixedFormat(exportPath,
					objExportFormat,
					objOpenAfterExport,
					objExportOptimizeFor,
					objExportRange,
					objStartPage,
					objEndPage,
					objExportItem,
					objIncludeDocProps,
					objKeepIRM,
					objCreateBookmarks,
					objDocStructureTags,
					objBitmapMissingFonts,
					objUseISO19005_1,
					ref objMissing);
			}
			finally
			{
				// close
				object saveOption = WdSaveOptions.wdDoNotSaveChanges;
				// Cleanup runs in the order document, collection, application. Each step has its
				// own try, so a failure in one does not skip the rest. wdDoNotSaveChanges leaves
				// the source file unchanged.
				if (document != null)
				{
					try
					{
						document.Close(ref saveOption, ref objMissing, ref objMissing);
						Marshal.FinalReleaseComObject(document);
					}
					catch (Exception)
					{
					}
					document = null;
				}
				if (documents != null)
				{
					try
					{
						// Closes any other document still open in this Word instance, again
						// without saving.
						documents.Close(ref saveOption, ref objMissing, ref objMissing);
						Marshal.FinalReleaseComObject(documents);
					}
					catch (Exception)
					{
					}
					documents = null;
				}
				if (app != null)
				{
					try
					{
						// Quits the Word instance created above, so its process does not stay
						// behind after the conversion.
						app.Quit(ref saveOption, ref objMissing, ref objMissing);
						Marshal.FinalReleaseComObject(app);
					}
					catch (Exception)
					{
					}
					app = null;
				}
			}
		}
	}
}
