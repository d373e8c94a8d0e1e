/*
 * Extension methods read and write custom document properties on Excel workbooks, and static
 * helpers open a workbook through Excel interop and save it as a copy, PDF, CSV or xlsx. The typed
 * getters and setters all go through GetCustomProperty and SetCustomProperty, and Guids are stored
 * as strings. Each conversion helper takes an optional running Application and an optional
 * workbook object. OpenWorkbook reuses a workbook that is already open and reports wasOpen, so a
 * helper closes only a workbook it opened. Likewise, it quits and releases only an Application it
 * created.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Dravidor.Business;

namespace Dravidor.Office
{
	// Get Custom Property:
	// Wsing dynamic code to avoid dependency on various office dll.s
	// For microsoft documenation, see https://msdn.microsoft.com/en-us/library/office/ff860123.aspx

	public static class ExcelExtensions
	{
		/// <summary>
		/// Returns null for a null workbook. Any exception from the lookup is passed to Dump and
		/// also yields null, so callers cannot tell a missing property from a failure.
		/// </summary>
		public static DocumentProperty GetCustomProperty(this Workbook workbook, string propertyName)
		{
			try
			{
				if (workbook != null)
				{
					DocumentProperties properties = workbook.CustomDocumentProperties;
					DocumentProperty property = properties[propertyName];
					return property;
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// A property of the same name but a different type is deleted and then added again.
		/// Example: an existing string "Flag" set as Boolean is deleted and added as a Boolean.
		/// Returns null after any exception, which is passed to Dump.
		/// </summary>
		public static DocumentProperty SetCustomProperty(this Workbook workbook, string propertyName, MsoDocProperties type, object value)
		{
			try
			{
				DocumentProperty property = workbook.GetCustomProperty(propertyName);
				if (property != null)
				{
					if (property.Type == type)
						property.Value = value;
					else
					{
						property.Delete();
						property = null;
					}
				}
				if (property == null)
				{
					DocumentProperties properties = workbook.CustomDocumentProperties;
					// LinkToContent false stores the value directly instead of linking it to
					// workbook content.
					property = properties.Add(propertyName, LinkToContent: false, Type: type, Value: value);
				}
				return property;
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// Has no catch, so an exception from Delete reaches the caller. Returns true only when the
		/// property existed.
		/// </summary>
		public static bool RemoveCustomProperty(this Workbook workbook, string propertyName)
		{
			DocumentProperty property = workbook.GetCustomProperty(propertyName);
			if (property != null)
			{
				property.Delete();
				return true;
			}
			return false;
		}

		public static string GetCustomStringProperty(this Workbook workbook, string propertyName)
		{
			DocumentProperty property = workbook.GetCustomProperty(propertyName);
			if (property != null)
				return ((dynamic)property.Value).ToString();
			return null;
		}

		public static void SetCustomStringProperty(this Workbook workbook, string propertyName, string value)
		{
			workbook.SetCustomProperty(propertyName, MsoDocProperties.msoPropertyTypeString, value);
		}

		/// <summary>
		/// Returns null both when the property is missing and when its text is not a valid Guid.
		/// </summary>
		public static Guid? GetCustomGuidProperty(this Workbook workbook, string propertyName)
		{
			string documentGuidString = workbook.GetCustomStringProperty(propertyName);
			if (documentGuidString != null)
			{
				if (Guid.TryParse(documentGuidString, out Guid documentGuid))
					return documentGuid;
			}
			return null;
		}

		public static void SetCustomGuidProperty(this Workbook workbook, string propertyName, Guid value)
		{
			// Guid.ToString gives the hyphenated 36-character form, which Guid.TryParse in the
			// getter reads back.
			workbook.SetCustomProperty(propertyName, MsoDocProperties.msoPropertyTypeString, value.ToString());
		}

		public static bool? GetCustomBoolProperty(this Workbook workbook, string propertyName)
		{
			DocumentProperty property = workbook.GetCustomProperty(propertyName);
			if (property != null)
			{
				try
				{
					// A string value such as "True" is parsed. Example: "yes" throws, the
					// exception goes to Dump, and the method returns null.
					return Convert.ToBoolean(property.Value);
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
			}
			return null;
		}

		public static void SetCustomBoolProperty(this Workbook workbook, string propertyName, bool value)
		{
			workbook.SetCustomProperty(propertyName, MsoDocProperties.msoPropertyTypeBoolean, value);
		}

		/// <summary>
		/// Copies the workbook to newFilePath. If applicationDocument or a workbook at oldFilePath
		/// is already open in the given application, that workbook is saved instead of a fresh
		/// copy.
		/// </summary>
		public static void SaveAs(
			string oldFilePath,
			string newFilePath,
			Microsoft.Office.Interop.Excel.Application application = null,
			object applicationDocument = null)
		{
			Microsoft.Office.Interop.Excel.Application app = application;
			if (app == null)
				app = new Microsoft.Office.Interop.Excel.Application();
			Workbook doc = null;
			bool wasOpen = false;
			try
			{
				doc = app.Workbooks.OpenWorkbook(oldFilePath, applicationDocument, out wasOpen);
				doc?.SaveAs(Filename: newFilePath);
			}
			finally
			{
				// A workbook the user already had open stays open. Only one this call opened is
				// closed.
				if (!wasOpen)
					doc?.Close();
				// The references are equal only when the caller supplied the application, and a
				// caller's Excel is never quit here.
				if (app != application)
				{
					app.Quit();
					Marshal.FinalReleaseComObject(app);  // kill process (kill EXCEL.EXE)
				}
			}
		}

		// See https://stackoverflow.com/questions/642756/export-excel-data-to-pdf-in-c-sharp
		// Same as http://bizesp.dyalog.com/compare-excel-exportasfixedformat-and-dyalog-to/
		// As an alternative is to consider using https://www.microsoft.com/en-us/download/details.aspx?id=35567 or https://support.office.com/en-us/article/Save-or-convert-to-PDF-or-XPS-Format-4D951911-345E-4F21-A8F8-1721B7EB036E
		public static void SaveAsPdf(string docFilePath, string pdfFilePath)
		{
			SaveAsPdf(docFilePath, pdfFilePath, null);
		}

		// See https://stackoverflow.com/questions/642756/export-excel-data-to-pdf-in-c-sharp
		// Same as http://bizesp.dyalog.com/compare-excel-exportasfixedformat-and-dyalog-to/
		// As an alternative is to consider using https://www.microsoft.com/en-us/download/details.aspx?id=35567 or https://support.office.com/en-us/article/Save-or-convert-to-PDF-or-XPS-Format-4D951911-345E-4F21-A8F8-1721B7EB036E
		public static void SaveAsPdf(
			string docFilePath,
			string pdfFilePath,
			Microsoft.Office.Interop.Excel.Application application)
		{
			Microsoft.Office.Interop.Excel.Application app = application;
			if (app == null)
				app = new Microsoft.Office.Interop.Excel.Application();
			Workbook doc = null;
			bool wasOpen = false;
			try
			{
				doc = app.Workbooks.OpenWorkbook(docFilePath, null, out wasOpen);
				doc?.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, pdfFilePath);
			}
			finally
			{
				if (!wasOpen)
					doc?.Close();
				if (app != application)
				{
					app.Quit();
					Marshal.FinalReleaseComObject(app);  // kill process (kill EXCEL.EXE)
				}
			}
		}

		/// <summary>
		/// Matches by the passed workbook object first and then by path. Example: with
		/// applicationDocument null and "a.xlsx" already open, the open workbook is returned with
		/// wasOpen true. Otherwise the file is opened and wasOpen is false, which tells callers to
		/// close it.
		/// </summary>
		public static Workbook OpenWorkbook(this Workbooks workbooks, string filePath, object applicationDocument, out bool wasOpen)
		{
			Workbook result = workbooks.GetWorkbook(applicationDocument);
			if (result == null)
				result = workbooks.GetWorkbook(filePath);
			if (result != null)
			{
				wasOpen = true;
				return result;
			}
			wasOpen = false;
			return workbooks.Open(filePath);
		}

		public static Workbook GetWorkbook(this Workbooks workbooks, string filePath)
		{
			foreach (Workbook workbook in workbooks)
			{
				if (PathHelper.IsSameFile(workbook.FullName, filePath))
					return workbook;
			}
			return null;
		}

		/// <summary>
		/// A null applicationDocument skips the search. Otherwise the workbook whose Equals matches
		/// the supplied object is returned.
		/// </summary>
		public static Workbook GetWorkbook(this Workbooks workbooks, object applicationDocument)
		{
			if (applicationDocument == null)
				return null;
			foreach (Workbook workbook in workbooks)
			{
				if (workbook.Equals(applicationDocument))
					return workbook;
			}
			return null;
		}

		public static void SaveWorksheetAsCsv(
			string filePath,
			string csvFilePath,
			string worksheetName)
		{
			SaveWorksheetAsCsv(filePath, csvFilePath, worksheetName, null, null);

		}

		public static void SaveWorksheetAsCsv(
			string filePath,
			string csvFilePath,
			string worksheetName,
			Microsoft.Office.Interop.Excel.Application application,
			object applicationDocument)
		{
			Microsoft.Office.Interop.Excel.Application app = application;
			if (app == null)
				app = new Microsoft.Office.Interop.Excel.Application();
			Workbook doc = null;
			bool wasOpen = false;
			try
			{
				doc = app.Workbooks.OpenWorkbook(filePath, applicationDocument, out wasOpen);
				Worksheet sheet = (Worksheet)doc.Worksheets[worksheetName];
				// The worksheet is activated before saving because a CSV save writes only the
				// active sheet.
				sheet.Activate();
				doc?.SaveAs(Filename: csvFilePath, FileFormat: XlFileFormat.xlCSVWindows);
			}
			finally
			{
				if (!wasOpen)
					doc?.Close();
				if (app != application)
				{
					app.Quit();
					Marshal.FinalReleaseComObject(app);  // kill process (kill EXCEL.EXE)
				}
			}
		}

		public static void SaveWorksheetAsXlsx(
			string filePath,
			string xlsxFilePath)
		{
			SaveWorksheetAsXlsx(filePath, xlsxFilePath, null, null);
		}

		public static void SaveWorksheetAsXlsx(
			string filePath,
			string xlsxFilePath,
			Microsoft.Office.Interop.Excel.Application application,
			object applicationDocument)
		{
			Microsoft.Office.Interop.Excel.Application app = application;
			if (app == null)
				app = new Microsoft.Office.Interop.Excel.Application();
			Workbook doc = null;
			bool wasOpen = false;
			try
			{
				doc = app.Workbooks.OpenWorkbook(filePath, applicationDocument, out wasOpen);
				// xlOpenXMLWorkbook writes the .xlsx format.
				doc?.SaveAs(Filename: xlsxFilePath, FileFormat: XlFileFormat.xlOpenXMLWorkbook);
			}
			finally
			{
				if (!wasOpen)
					doc?.Close();
				if (app != application)
				{
					app.Quit();
					Marshal.FinalReleaseComObject(app);  // kill process (kill EXCEL.EXE)
				}
			}
		}
	}
}
