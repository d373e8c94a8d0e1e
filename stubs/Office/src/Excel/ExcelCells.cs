// Stand-in for Office: Microsoft.Office.Interop.Excel defined names, cell ranges and drawing shapes, over the
// OpenXml workbook (DocumentFormat.OpenXml): a range reads and writes cell values and number formats.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using OfficeStandIn;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>The defined names of a workbook.</summary>
	public class Names : IEnumerable
	{
		private readonly Workbook m_workbook;

		internal Names(Workbook workbook) => m_workbook = workbook;

		public int Count => Items.Count();

		/// <summary>The name with the given text or 1-based number; an unknown one throws.</summary>
		public Name Item([Optional] object Index, [Optional] object IndexLocal, [Optional] object RefersTo)
		{
			// IndexLocal and RefersTo are ignored, while Excel can also look up a name by its
			// local name or by the reference it stands for.
			var names = Items.ToList();
			var name = Index is int number && number >= 1 && number <= names.Count ? names[number - 1]
				: names.FirstOrDefault(n => string.Equals(n.Name, Index as string, StringComparison.OrdinalIgnoreCase));
			return name ?? throw new COMException("The name " + Index + " is not defined in the workbook.");
		}

		/// <summary>Defines the name for RefersTo: a Range, or a formula such as "=Sheet1!$B$2".</summary>
		public Name Add(string Name, object RefersTo)
		{
			// Only duplicates are rejected, while Excel also rejects text that is not a valid
			// name, such as one with a space or one that looks like a cell reference.
			if (Items.Any(n => string.Equals(n.Name, Name, StringComparison.OrdinalIgnoreCase)))
				throw new COMException("The name that you entered already exists: " + Name + ".");
			string text = RefersTo is Range range ? range.Reference : Convert.ToString(RefersTo, CultureInfo.InvariantCulture).TrimStart('=');
			var workbook = m_workbook.WorkbookPart.Workbook;
			var definedNames = workbook.DefinedNames;
			if (definedNames == null)
			{
				// definedNames follows the sheets (and their externalReferences) in the workbook part.
				definedNames = new S.DefinedNames();
				workbook.InsertAfter(definedNames, (OpenXmlElement)workbook.GetFirstChild<S.ExternalReferences>() ?? workbook.Sheets);
			}
			var definedName = new S.DefinedName(text) { Name = Name };
			definedNames.Append(definedName);
			return new DefinedName(m_workbook, definedName);
		}

		public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

		private IEnumerable<Name> Items =>
			m_workbook.WorkbookPart?.Workbook.DefinedNames?.Elements<S.DefinedName>().Select(d => (Name)new DefinedName(m_workbook, d))
			?? Enumerable.Empty<Name>();
	}

	/// <summary>A defined name (an interface, as in Office, so that it can have a member Name).</summary>
	public interface Name
	{
		string Name { get; }

		/// <summary>The formula it stands for, e.g. "=Sheet1!$B$2".</summary>
		string Value { get; }

		/// <summary>The cells it refers to; a name that refers to no cells throws.</summary>
		Range RefersToRange { get; }
	}

	internal sealed class DefinedName : Name
	{
		private static readonly Regex Reference = new Regex(@"^(?:'(?<sheet>(?:[^']|'')+)'|(?<sheet>[^!]+))!\$?(?<c1>[A-Z]+)\$?(?<r1>\d+)(?::\$?(?<c2>[A-Z]+)\$?(?<r2>\d+))?$", RegexOptions.IgnoreCase);
		private readonly Workbook m_workbook;
		private readonly S.DefinedName m_name;

		public DefinedName(Workbook workbook, S.DefinedName name)
		{
			m_workbook = workbook;
			m_name = name;
		}

		public string Name => m_name.Name?.Value;

		public string Value => "=" + m_name.Text;

		public Range RefersToRange
		{
			get
			{
				// Only one sheet-qualified cell or block resolves here, while Excel also resolves
				// whole columns such as Sheet1!$A:$A and lists of several areas separated by
				// commas.
				var match = Reference.Match(m_name.Text ?? string.Empty);
				if (match.Success)
				{
					string sheetName = match.Groups["sheet"].Value.Replace("''", "'");
					foreach (Worksheet sheet in m_workbook.Sheets)
					{
						if (!string.Equals(sheet.Name, sheetName, StringComparison.OrdinalIgnoreCase))
							continue;
						int column1 = SheetCells.ColumnNumber(match.Groups["c1"].Value), row1 = int.Parse(match.Groups["r1"].Value);
						int column2 = match.Groups["c2"].Success ? SheetCells.ColumnNumber(match.Groups["c2"].Value) : column1;
						int row2 = match.Groups["r2"].Success ? int.Parse(match.Groups["r2"].Value) : row1;
						return new Range(m_workbook, sheet.Part, row1, column1, row2, column2);
					}
				}
				throw new COMException("The name " + Name + " refers to no cells (" + m_name.Text + ").");
			}
		}
	}

	/// <summary>A block of cells of one sheet.</summary>
	public class Range
	{
		private readonly Workbook m_workbook;
		private readonly WorksheetPart m_part;
		private readonly int m_row1, m_column1, m_row2, m_column2;

		internal Range(Workbook workbook, WorksheetPart part, int row1, int column1, int row2, int column2)
		{
			m_workbook = workbook;
			m_part = part;
			m_row1 = row1;
			m_column1 = column1;
			m_row2 = row2;
			m_column2 = column2;
		}

		private bool IsOneCell => m_row1 == m_row2 && m_column1 == m_column2;

		/// <summary>The range as a formula reference, e.g. "'Sheet 1'!$B$2" or "Sheet1!$A$1:$C$4".</summary>
		internal string Reference
		{
			get
			{
				var workbookPart = m_workbook.WorkbookPart;
				string id = workbookPart.GetIdOfPart(m_part);
				string sheet = workbookPart.Workbook.Sheets.Elements<S.Sheet>().First(s => s.Id == id).Name.Value;
				string reference = "'" + sheet.Replace("'", "''") + "'!" + SheetCells.Address(m_row1, m_column1);
				return IsOneCell ? reference : reference + ":" + SheetCells.Address(m_row2, m_column2);
			}
		}

		/// <summary>The value of a single cell (string, double, bool, DateTime or null); a block gives object[,] from 1.</summary>
		public object Value
		{
			get
			{
				var workbookPart = m_workbook.WorkbookPart;
				if (IsOneCell)
					return SheetCells.GetValue(workbookPart, SheetCells.GetCell(m_part, m_row1, m_column1, false));
				var values = Array.CreateInstance(typeof(object), new[] { m_row2 - m_row1 + 1, m_column2 - m_column1 + 1 }, new[] { 1, 1 });
				for (int row = m_row1; row <= m_row2; row++)
					for (int column = m_column1; column <= m_column2; column++)
						values.SetValue(SheetCells.GetValue(workbookPart, SheetCells.GetCell(m_part, row, column, false)), row - m_row1 + 1, column - m_column1 + 1);
				return values;
			}
			set
			{
				var workbookPart = m_workbook.WorkbookPart;
				for (int row = m_row1; row <= m_row2; row++)
					for (int column = m_column1; column <= m_column2; column++)
					{
						// An array smaller than the block makes GetValue throw, while Excel fills
						// the extra cells with #N/A.
						var cellValue = value is Array array && array.Rank == 2
							? array.GetValue(array.GetLowerBound(0) + row - m_row1, array.GetLowerBound(1) + column - m_column1)
							: value;
						SheetCells.SetValue(workbookPart, SheetCells.GetCell(m_part, row, column, true), cellValue);
					}
			}
		}

		/// <summary>The number format code of the first cell ("General", "@", "0.00", ...).</summary>
		public object NumberFormat
		{
			// Excel gives null when the cells of the block have different formats, while this stub
			// always reports the first cell's format.
			get => SheetCells.GetNumberFormat(m_workbook.WorkbookPart, SheetCells.GetCell(m_part, m_row1, m_column1, false));
			set
			{
				for (int row = m_row1; row <= m_row2; row++)
					for (int column = m_column1; column <= m_column2; column++)
						SheetCells.SetNumberFormat(m_workbook.WorkbookPart, SheetCells.GetCell(m_part, row, column, true), Convert.ToString(value, CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>The drawing shapes of a sheet.</summary>
	public class Shapes : IEnumerable
	{
		private readonly WorksheetPart m_part;

		internal Shapes(WorksheetPart part) => m_part = part;

		public int Count => Items.Count();

		/// <summary>The shape with the given name or 1-based number; an unknown one throws.</summary>
		public Shape Item(object Index)
		{
			var shapes = Items.ToList();
			var shape = Index is int number && number >= 1 && number <= shapes.Count ? shapes[number - 1]
				: shapes.FirstOrDefault(s => string.Equals(s.Name, Index as string, StringComparison.OrdinalIgnoreCase));
			return shape ?? throw new COMException("The item with the specified name wasn't found: " + Index + ".");
		}

		public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

		private IEnumerable<Shape> Items
		{
			get
			{
				var drawing = m_part.DrawingsPart?.WorksheetDrawing;
				if (drawing == null)
					return Enumerable.Empty<Shape>();
				var anchors = drawing.Descendants().Where(e => e.LocalName == "twoCellAnchor" || e.LocalName == "oneCellAnchor" || e.LocalName == "absoluteAnchor");
				return DrawingShape.ShapesIn(anchors.SelectMany(a => a.ChildElements)).Select(e => new Shape(e));
			}
		}
	}

	public class Shape
	{
		private readonly OpenXmlElement m_element;

		internal Shape(OpenXmlElement element)
		{
			m_element = element;
			TextEffect = new TextEffectFormat(element);
		}

		public string Name
		{
			get => DrawingShape.GetName(m_element);
			set => DrawingShape.SetName(m_element, value);
		}

		public MsoShapeType Type => DrawingShape.GetType(m_element);

		public TextEffectFormat TextEffect { get; }
	}

	public class TextEffectFormat
	{
		private readonly OpenXmlElement m_element;

		internal TextEffectFormat(OpenXmlElement element) => m_element = element;

		public string Text
		{
			get => DrawingShape.GetText(m_element);
			set => DrawingShape.SetText(m_element, value);
		}
	}

	/// <summary>Cells, values and number formats of an OpenXml sheet.</summary>
	internal static class SheetCells
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		/// <summary>The codes of the built-in number formats the stand-in writes or reads.</summary>
		private static readonly Dictionary<uint, string> BuiltInFormats = new Dictionary<uint, string>
		{
			{ 0, "General" }, { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" }, { 9, "0%" }, { 10, "0.00%" },
			{ 11, "0.00E+00" }, { 14, "m/d/yyyy" }, { 15, "d-mmm-yy" }, { 16, "d-mmm" }, { 17, "mmm-yy" }, { 18, "h:mm AM/PM" },
			{ 19, "h:mm:ss AM/PM" }, { 20, "h:mm" }, { 21, "h:mm:ss" }, { 22, "m/d/yyyy h:mm" }, { 45, "mm:ss" }, { 46, "[h]:mm:ss" },
			{ 47, "mm:ss.0" }, { 49, "@" },
		};

		public static int ColumnNumber(string letters)
		{
			int number = 0;
			foreach (char c in letters.ToUpperInvariant())
				number = number * 26 + (c - 'A' + 1);
			return number;
		}

		/// <summary>The absolute address of a cell, e.g. "$B$2".</summary>
		public static string Address(int row, int column) => "$" + ColumnLetters(column) + "$" + row;

		/// <summary>The 1-based row and column of a cell reference such as "B2".</summary>
		public static void ParseReference(string reference, out int row, out int column)
		{
			string letters = new string(reference.TakeWhile(char.IsLetter).ToArray());
			column = ColumnNumber(letters);
			row = int.Parse(reference.Substring(letters.Length), Invariant);
		}

		private static string ColumnLetters(int number)
		{
			string letters = string.Empty;
			for (; number > 0; number = (number - 1) / 26)
				letters = (char)('A' + (number - 1) % 26) + letters;
			return letters;
		}

		/// <summary>The cell; with create, the row and cell are made in their place when missing.</summary>
		public static S.Cell GetCell(WorksheetPart part, int rowIndex, int column, bool create)
		{
			var sheetData = part.Worksheet.GetFirstChild<S.SheetData>();
			if (sheetData == null)
			{
				if (!create)
					return null;
				sheetData = part.Worksheet.InsertAfter(new S.SheetData(),
					part.Worksheet.Elements<OpenXmlElement>().LastOrDefault(e => e is S.SheetFormatProperties || e is S.Columns || e is S.SheetViews || e is S.Dimension || e is S.SheetProperties));
			}
			var row = sheetData.Elements<S.Row>().FirstOrDefault(r => r.RowIndex?.Value >= rowIndex);
			if (row == null || row.RowIndex.Value != rowIndex)
			{
				if (!create)
					return null;
				var newRow = new S.Row { RowIndex = (uint)rowIndex };
				if (row == null)
					sheetData.Append(newRow);
				else
					sheetData.InsertBefore(newRow, row);
				row = newRow;
			}
			string reference = ColumnLetters(column) + rowIndex;
			foreach (var cell in row.Elements<S.Cell>())
			{
				int cellColumn = ColumnNumber(new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray()));
				if (cellColumn == column)
					return cell;
				if (cellColumn > column)
					return create ? row.InsertBefore(new S.Cell { CellReference = reference }, cell) : null;
			}
			return create ? row.AppendChild(new S.Cell { CellReference = reference }) : null;
		}

		public static object GetValue(WorkbookPart workbookPart, S.Cell cell)
		{
			if (cell == null)
				return null;
			var type = cell.DataType?.Value;
			if (type == S.CellValues.InlineString)
				return cell.InlineString?.InnerText ?? string.Empty;
			string text = cell.CellValue?.Text;
			if (text == null)
				return null;
			if (type == S.CellValues.SharedString)
				return workbookPart.SharedStringTablePart.SharedStringTable.Elements<S.SharedStringItem>().ElementAt(int.Parse(text, Invariant)).InnerText;
			if (type == S.CellValues.Boolean)
				return text == "1";
			// An error cell gives its text here, such as "#DIV/0!", while Excel's Value gives an
			// Int32 error code.
			if (type == S.CellValues.String || type == S.CellValues.Error)
				return text;
			// A cell with a currency format gives a double here, while Excel's Value gives a
			// decimal for it.
			double number = double.Parse(text, NumberStyles.Float, Invariant);
			return IsDateFormat(GetNumberFormat(workbookPart, cell)) ? (object)DateTime.FromOADate(number) : number;
		}

		/// <summary>Writes a constant: text inline, numbers and dates as numbers (a date gets a date format), bools.</summary>
		public static void SetValue(WorkbookPart workbookPart, S.Cell cell, object value)
		{
			cell.CellFormula = null;
			cell.CellValue = null;
			cell.InlineString = null;
			cell.DataType = null;
			switch (value)
			{
				case null:
					break;
				// Text is always stored as text here, while Excel turns text that starts with "="
				// into a formula and turns text such as "12" into a number.
				case string text:
					cell.DataType = S.CellValues.InlineString;
					cell.InlineString = new S.InlineString(new S.Text(text) { Space = SpaceProcessingModeValues.Preserve });
					break;
				case bool b:
					cell.DataType = S.CellValues.Boolean;
					cell.CellValue = new S.CellValue(b ? "1" : "0");
					break;
				case DateTime date:
					cell.CellValue = new S.CellValue(date.ToOADate().ToString("R", Invariant));
					if (!IsDateFormat(GetNumberFormat(workbookPart, cell)))
						SetNumberFormat(workbookPart, cell, "m/d/yyyy");
					break;
				default:
					cell.CellValue = new S.CellValue(Convert.ToDouble(value, Invariant).ToString("R", Invariant));
					break;
			}
		}

		public static string GetNumberFormat(WorkbookPart workbookPart, S.Cell cell)
		{
			uint styleIndex = cell?.StyleIndex?.Value ?? 0;
			var stylesheet = workbookPart.WorkbookStylesPart?.Stylesheet;
			var format = stylesheet?.CellFormats?.Elements<S.CellFormat>().ElementAtOrDefault((int)styleIndex);
			uint formatId = format?.NumberFormatId?.Value ?? 0;
			var custom = stylesheet?.NumberingFormats?.Elements<S.NumberingFormat>().FirstOrDefault(n => n.NumberFormatId?.Value == formatId);
			return custom?.FormatCode?.Value ?? (BuiltInFormats.TryGetValue(formatId, out var code) ? code : "General");
		}

		/// <summary>Gives the cell a copy of its cell format with the number format code.</summary>
		public static void SetNumberFormat(WorkbookPart workbookPart, S.Cell cell, string code)
		{
			var stylesheet = Stylesheet(workbookPart);
			uint formatId = BuiltInFormats.Where(f => f.Value == code).Select(f => (uint?)f.Key).FirstOrDefault()
				?? stylesheet.NumberingFormats?.Elements<S.NumberingFormat>().Where(n => n.FormatCode?.Value == code).Select(n => n.NumberFormatId?.Value).FirstOrDefault()
				?? AddNumberingFormat(stylesheet, code);
			var cellFormats = stylesheet.CellFormats;
			var current = cellFormats.Elements<S.CellFormat>().ElementAtOrDefault((int)(cell.StyleIndex?.Value ?? 0));
			var format = current == null ? new S.CellFormat { FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 } : (S.CellFormat)current.CloneNode(true);
			format.NumberFormatId = formatId;
			format.ApplyNumberFormat = true;
			cellFormats.Append(format);
			cellFormats.Count = (uint)cellFormats.ChildElements.Count;
			cell.StyleIndex = cellFormats.Count - 1;
		}

		private static uint AddNumberingFormat(S.Stylesheet stylesheet, string code)
		{
			var formats = stylesheet.NumberingFormats ?? stylesheet.PrependChild(new S.NumberingFormats());
			uint id = Math.Max(163, formats.Elements<S.NumberingFormat>().Select(n => n.NumberFormatId?.Value ?? 0).DefaultIfEmpty(0u).Max()) + 1;
			formats.Append(new S.NumberingFormat { NumberFormatId = id, FormatCode = code });
			formats.Count = (uint)formats.ChildElements.Count;
			return id;
		}

		private static S.Stylesheet Stylesheet(WorkbookPart workbookPart)
		{
			var part = workbookPart.WorkbookStylesPart ?? workbookPart.AddNewPart<WorkbookStylesPart>();
			if (part.Stylesheet == null)
				part.Stylesheet = new S.Stylesheet(
					new S.Fonts(new S.Font()) { Count = 1 },
					new S.Fills(new S.Fill(new S.PatternFill { PatternType = S.PatternValues.None }), new S.Fill(new S.PatternFill { PatternType = S.PatternValues.Gray125 })) { Count = 2 },
					new S.Borders(new S.Border()) { Count = 1 },
					new S.CellStyleFormats(new S.CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 }) { Count = 1 },
					new S.CellFormats(new S.CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 }) { Count = 1 });
			if (part.Stylesheet.CellFormats == null)
				part.Stylesheet.InsertAfter(new S.CellFormats(new S.CellFormat()) { Count = 1 }, part.Stylesheet.CellStyleFormats ?? (OpenXmlElement)part.Stylesheet.Borders);
			return part.Stylesheet;
		}

		/// <summary>A format shows a date when it has a day, month, year or time part outside quotes and brackets.</summary>
		private static bool IsDateFormat(string code)
		{
			string bare = Regex.Replace(code, "\"[^\"]*\"|\\[[^\\]]*\\]|\\\\.", string.Empty);
			return bare != "General" && bare.IndexOfAny("dmyhsDMYHS".ToCharArray()) >= 0;
		}
	}
}
