// Stand-in for Office: Microsoft.Office.Interop.Excel, the members the project calls. An Excel "process" is an
// Application object; its workbooks are files (OfficeStandIn.OfficeFile). Saving as CSV and exporting PDF hand
// on to LibreOffice; there is no window or dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using OfficeStandIn;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
	public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
	public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
	public delegate void AppEvents_WorkbookAfterSaveEventHandler(Workbook Wb, bool Success);

	public class Application
	{
		public Application()
		{
			Workbooks = new Workbooks(this);
		}

		public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
		public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
		public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
		public event AppEvents_WorkbookAfterSaveEventHandler WorkbookAfterSave;

		public Workbooks Workbooks { get; }

		/// <summary>Null when no workbook is open.</summary>
		public Workbook ActiveWorkbook { get; private set; }

		/// <summary>
		/// Nothing in this stub reads this flag, while in Excel setting it to false suppresses
		/// prompts and alerts, such as the one shown before an existing file is overwritten.
		/// </summary>
		public bool DisplayAlerts { get; set; } = true;

		/// <summary>The active cell of the active sheet of the active workbook (the sheet's selection, else A1).</summary>
		public Range ActiveCell =>
			(ActiveWorkbook ?? throw new COMException("No workbook is open.")).ActiveCell;

		/// <summary>
		/// Changed workbooks are closed without saving and without any prompt, while Excel asks
		/// whether to save each changed workbook unless alerts are turned off.
		/// </summary>
		public void Quit() => Workbooks.Close();

		internal void OnOpened(Workbook workbook)
		{
			Activate(workbook);
			WorkbookOpen?.Invoke(workbook);
		}

		internal bool OnBeforeClose(Workbook workbook)
		{
			bool cancel = false;
			WorkbookBeforeClose?.Invoke(workbook, ref cancel);
			return !cancel;
		}

		internal void OnAfterSave(Workbook workbook) => WorkbookAfterSave?.Invoke(workbook, true);

		internal void OnClosed(Workbook workbook)
		{
			if (ActiveWorkbook == workbook)
				Activate(Workbooks.Items.LastOrDefault());
		}

		private void Activate(Workbook workbook)
		{
			ActiveWorkbook = workbook;
			if (workbook != null)
				WorkbookActivate?.Invoke(workbook);
		}
	}

	public class Workbooks : IEnumerable
	{
		private readonly Application m_application;
		private readonly List<Workbook> m_items = new List<Workbook>();

		internal Workbooks(Application application) => m_application = application;

		public int Count => m_items.Count;

		internal IEnumerable<Workbook> Items => m_items;

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		/// <summary>A workbook that is open already is returned as it is.</summary>
		public Workbook Open(string Filename, [Optional] object UpdateLinks, [Optional] object ReadOnly, [Optional] object Format,
			[Optional] object Password, [Optional] object WriteResPassword, [Optional] object IgnoreReadOnlyRecommended,
			[Optional] object Origin, [Optional] object Delimiter, [Optional] object Editable, [Optional] object Notify,
			[Optional] object Converter, [Optional] object AddToMru, [Optional] object Local, [Optional] object CorruptLoad)
		{
			// Only Filename and ReadOnly are used; the other arguments are ignored, while Excel
			// uses Password to open a protected workbook.
			string path = Path.GetFullPath(Filename);
			var open = m_items.FirstOrDefault(w => string.Equals(w.FullName, path, StringComparison.OrdinalIgnoreCase));
			if (open != null)
				return open;
			bool readOnly = true.Equals(ReadOnly) || (File.Exists(path) && new FileInfo(path).IsReadOnly);
			var workbook = new Workbook(m_application, OfficeFile.Open(OfficeApp.Excel, path, null), readOnly);
			m_items.Add(workbook);
			m_application.OnOpened(workbook);
			return workbook;
		}

		/// <summary>Closes every workbook without saving.</summary>
		public void Close()
		{
			foreach (var workbook in m_items.ToArray())
				workbook.Close();
		}

		internal void Remove(Workbook workbook) => m_items.Remove(workbook);
	}

	public class Workbook
	{
		internal Workbook(Application application, OfficeFile file, bool readOnly)
		{
			Application = application;
			File = file;
			ReadOnly = readOnly;
			Sheets = new Sheets(this);
			Names = new Names(this);
		}

		internal OfficeFile File { get; }

		/// <summary>The workbook part, or null when the file is no OpenXml workbook.</summary>
		internal WorkbookPart WorkbookPart => (File.Package as SpreadsheetDocument)?.WorkbookPart;

		public Application Application { get; }

		public string FullName => File.FullName;

		public string Name => Path.GetFileName(File.FullName);

		public bool ReadOnly { get; }

		public DocumentProperties CustomDocumentProperties => File.CustomProperties;

		public DocumentProperties BuiltinDocumentProperties => File.BuiltInProperties;

		public Names Names { get; }

		public Sheets Sheets { get; }

		public Sheets Worksheets => Sheets;

		/// <summary>
		/// FileFormat xlOpenXMLWorkbook or xlOpenXMLTemplate saves an .xlsx or .xltx file; xlCSV and xlCSVWindows write
		/// the active sheet as CSV (through LibreOffice); without FileFormat the workbook keeps its format.
		/// </summary>
		public void SaveAs([Optional] object Filename, [Optional] object FileFormat, [Optional] object Password,
			[Optional] object WriteResPassword, [Optional] object ReadOnlyRecommended, [Optional] object CreateBackup,
			[Optional] XlSaveAsAccessMode AccessMode, [Optional] object ConflictResolution,
			[Optional] object AddToMru, [Optional] object TextCodepage, [Optional] object TextVisualLayout, [Optional] object Local)
		{
			string path = Filename as string ?? FullName;
			if (FileFormat == null || FileFormat is Missing)
			{
				File.SaveAs(path, null);
				Application.OnAfterSave(this);
				return;
			}
			switch ((XlFileFormat)Convert.ToInt32(FileFormat))
			{
				case XlFileFormat.xlOpenXMLWorkbook: File.SaveAs(path, false); break;
				case XlFileFormat.xlOpenXMLTemplate: File.SaveAs(path, true); break;
				case XlFileFormat.xlCSV:
				case XlFileFormat.xlCSVWindows: File.ExportCsv(path, ActiveSheetNumber); break;
				// Any other format throws here, though Excel saves many more formats; Password and
				// the other options are ignored, while Excel uses Password to protect the saved
				// file.
				default: throw new NotSupportedException("The Office stand-in does not save Excel format " + FileFormat + ".");
			}
			Application.OnAfterSave(this);
		}

		/// <summary>Without SaveChanges true a changed workbook is closed without saving.</summary>
		public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook)
		{
			if (!Application.OnBeforeClose(this))
				return;
			if (true.Equals(SaveChanges))
				SaveAs(Filename as string ?? FullName);
			Application.Workbooks.Remove(this);
			File.Dispose();
			Application.OnClosed(this);
		}

		/// <summary>PDF of all sheets, through LibreOffice.</summary>
		public void ExportAsFixedFormat(XlFixedFormatType Type, [Optional] object Filename, [Optional] object Quality,
			[Optional] object IncludeDocProperties, [Optional] object IgnorePrintAreas, [Optional] object From, [Optional] object To,
			[Optional] object OpenAfterPublish, [Optional] object FixedFormatExtClassPtr)
		{
			if (Type != XlFixedFormatType.xlTypePDF)
				throw new NotSupportedException("The Office stand-in exports PDF only, not " + Type + ".");
			// From, To, Quality, IgnorePrintAreas and OpenAfterPublish are ignored, while Excel
			// uses From and To to export only a range of pages.
			File.ExportPdf(Filename as string ?? Path.ChangeExtension(FullName, ".pdf"));
		}

		internal Range ActiveCell
		{
			get
			{
				var sheet = (Worksheet)Sheets[ActiveSheetNumber];
				string reference = sheet.Part.Worksheet.GetFirstChild<S.SheetViews>()?.GetFirstChild<S.SheetView>()
					?.GetFirstChild<S.Selection>()?.ActiveCell?.Value ?? "A1";
				SheetCells.ParseReference(reference, out int row, out int column);
				return new Range(this, sheet.Part, row, column, row, column);
			}
		}

		/// <summary>The 1-based number of the active sheet among all sheets.</summary>
		internal int ActiveSheetNumber =>
			(int)(WorkbookPart?.Workbook.BookViews?.GetFirstChild<S.WorkbookView>()?.ActiveTab?.Value ?? 0) + 1;
	}

	/// <summary>The worksheets of a workbook.</summary>
	public class Sheets : IEnumerable
	{
		private readonly Workbook m_workbook;

		internal Sheets(Workbook workbook) => m_workbook = workbook;

		public int Count => Items.Count();

		/// <summary>The worksheet with the name or 1-based number.</summary>
		public object this[object Index]
		{
			get
			{
				var sheets = Items.ToList();
				var sheet = Index is int number && number >= 1 && number <= sheets.Count ? sheets[number - 1]
					: sheets.FirstOrDefault(s => string.Equals(s.Name, Index as string, StringComparison.OrdinalIgnoreCase));
				return sheet ?? throw new COMException("Subscript out of range: no sheet " + Index + ".");
			}
		}

		public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

		private IEnumerable<Worksheet> Items
		{
			get
			{
				var workbookPart = m_workbook.WorkbookPart;
				if (workbookPart?.Workbook.Sheets == null)
					yield break;
				int index = 0;
				foreach (var sheet in workbookPart.Workbook.Sheets.Elements<S.Sheet>())
				{
					// Only sheets backed by a worksheet part are yielded, so Count, numbers and
					// Worksheets all leave out chart sheets, while Excel's Sheets collection
					// includes them.
					if (workbookPart.GetPartById(sheet.Id) is WorksheetPart part)
						yield return new Worksheet(m_workbook, sheet, part, index);
					index++;
				}
			}
		}
	}

	public class Worksheet
	{
		private readonly Workbook m_workbook;
		private readonly S.Sheet m_sheet;
		private readonly int m_tabIndex;

		internal Worksheet(Workbook workbook, S.Sheet sheet, WorksheetPart part, int tabIndex)
		{
			m_workbook = workbook;
			m_sheet = sheet;
			Part = part;
			m_tabIndex = tabIndex;
		}

		internal WorksheetPart Part { get; }

		public string Name => m_sheet.Name?.Value;

		public Shapes Shapes => new Shapes(Part);

		public void Activate()
		{
			var workbook = m_workbook.WorkbookPart.Workbook;
			var bookViews = workbook.BookViews ?? workbook.InsertBefore(new S.BookViews(), workbook.Sheets);
			var view = bookViews.GetFirstChild<S.WorkbookView>() ?? bookViews.AppendChild(new S.WorkbookView());
			view.ActiveTab = (uint)m_tabIndex;
		}
	}

	public enum XlFileFormat
	{
		xlCSV = 6,
		xlCSVWindows = 23,
		xlOpenXMLWorkbook = 51,
		xlOpenXMLTemplate = 54,
	}

	public enum XlSaveAsAccessMode
	{
		xlNoChange = 1,
	}

	public enum XlFixedFormatType
	{
		xlTypePDF = 0,
		xlTypeXPS = 1,
	}
}
