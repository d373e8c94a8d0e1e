/*
 * Edits an open SpreadsheetDocument in place, addressing cells by 1-based column and row. GetCell
 * finds the row and cell, or inserts them in sorted position, and every value setter clears the
 * cell's old content before writing text, numbers, dates or formulas. Look changes read the cell's
 * current style (or cell format 0) into a SpreadsheetStyle and alter only the given parts.
 * GetStyleIndex then finds or appends a matching cell format, reusing equal fonts, borders and
 * number formats so repeated calls do not grow the stylesheet. The code expects a shared string
 * table part, a styles part with Fonts, Borders and CellFormats, and SheetData in each worksheet.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Dravidor.Business;
using Dravidor.OpenXml;

namespace DocumentFormat.OpenXml.Spreadsheet
{
    /// <summary>
    /// Extension methods for writing SpreadsheetML with the Open XML SDK: cells (found or made in
    /// their place in the sheet), text, numbers, dates, formulas, cell styles, column widths, page
    /// setup and table totals. Columns and rows are numbered from 1, so column 1 is "A".
    /// </summary>
    public static class XlsxExtensions
    {
        /// <summary>
        /// Numbers and indexes are written with the invariant culture, so a decimal point is always
        /// '.' and there is no digit grouping, whatever the thread culture is.
        /// </summary>
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>The codes of the built-in number formats (ids below 164 need no numFmt element).</summary>
        private static readonly Dictionary<uint, string> BuiltInFormats = new Dictionary<uint, string>
        {
            { 0, SpreadsheetStyle.GENERAL }, { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" }, { 9, "0%" },
            { 10, "0.00%" }, { 11, "0.00E+00" }, { 14, DATE_FORMAT }, { 22, "m/d/yyyy h:mm" }, { 49, "@" },
        };

        /// <summary>Built-in format 14, which spreadsheet programs show as the short date of the reader's culture.</summary>
        private const string DATE_FORMAT = "m/d/yyyy";

        #region Namespaces

        /// <summary>
        /// Declares the namespaces the workbook part uses (r for the sheet relationships, mc for
        /// ignorable content).
        /// </summary>
        public static void AddNamespaceDeclarations(this Workbook workbook)
        {
            workbook.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            workbook.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
        }

        /// <summary>
        /// Declares the namespaces a worksheet part uses, among them x14ac, which the worksheet
        /// marks ignorable.
        /// </summary>
        public static void AddNamespaceDeclarations(this Worksheet worksheet)
        {
            worksheet.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            worksheet.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            worksheet.AddNamespaceDeclaration("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
        }

        /// <summary>Declares the namespaces of a drawing part: xdr for the anchors, a for the shapes.</summary>
        public static void AddNamespaceDeclarations(this DocumentFormat.OpenXml.Drawing.Spreadsheet.WorksheetDrawing worksheetDrawing)
        {
            worksheetDrawing.AddNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
            worksheetDrawing.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }

        #endregion

        #region References

        /// <summary>
        /// Counts in bijective base 26, where the digits run from A to Z for 1 to 26. For 28,
        /// (28-1)%26 = 1 gives 'B' and the index becomes 27/26 = 1; then (1-1)%26 = 0 gives 'A' and
        /// the index becomes 0, so the result is "AB". An index of 0 or less gives an empty string.
        /// </summary>
        public static string ToColumnName(int columnIndex)
        {
            string name = string.Empty;
            // Subtracting one before the remainder and the division makes 26 give 'Z' and end the
            // loop, where plain base 26 would carry into a second letter.
            for (; columnIndex > 0; columnIndex = (columnIndex - 1) / 26)
                name = (char)('A' + (columnIndex - 1) % 26) + name;
            return name;
        }

        /// <summary>
        /// Works as the inverse of ToColumnName and ignores case: "ab" gives 1*26 + 2 = 28, and an
        /// empty name gives 0. Every character is taken as a letter, so callers cut the row digits
        /// off first.
        /// </summary>
        public static int ToColumnIndex(string columnName)
        {
            int index = 0;
            foreach (char c in columnName.ToUpperInvariant())
                index = index * 26 + (c - 'A' + 1);
            return index;
        }

        /// <summary>For example (1, 2, 3, 10) gives "A2:C10".</summary>
        public static string ToCellReference(int columnIndexFrom, int rowIndexFrom, int columnIndexTo, int rowIndexTo)
        {
            return ToColumnName(columnIndexFrom) + rowIndexFrom + ":" + ToColumnName(columnIndexTo) + rowIndexTo;
        }

        #endregion

        #region Cells

        /// <summary>
        /// Converts the letters with ToColumnIndex, so "C" and 3 address the same cell.
        /// </summary>
        public static Cell GetCell(this WorksheetPart worksheetPart, string columnName, int rowIndex)
        {
            return worksheetPart.GetCell(ToColumnIndex(columnName), rowIndex);
        }

        /// <summary>
        /// The cell at the column and row. A missing row or cell is made and put in its place, so
        /// rows stay in row order and cells in column order.
        /// </summary>
        public static Cell GetCell(this WorksheetPart worksheetPart, int columnIndex, int rowIndex)
        {
            var sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();
            // Rows are kept in ascending RowIndex, so the first row at or past the wanted index is
            // either the row itself or the row a new one must go before. Every row needs a
            // RowIndex.
            var row = sheetData.Elements<Row>().FirstOrDefault(r => r.RowIndex.Value >= rowIndex);
            // With rows 1 and 3, asking for row 2 finds row 3, so a new row 2 is inserted before
            // it. Asking for row 5 finds nothing, so row 5 is appended.
            if (row == null || row.RowIndex.Value != rowIndex)
            {
                var newRow = new Row { RowIndex = (uint)rowIndex };
                if (row == null)
                    sheetData.Append(newRow);
                else
                    sheetData.InsertBefore(newRow, row);
                row = newRow;
            }

            string reference = ToColumnName(columnIndex) + rowIndex;
            foreach (var cell in row.Elements<Cell>())
            {
                // Takes the column from the letters of the cell's own reference, for example
                // "AB12" gives "AB" and then 28. Every existing cell needs a CellReference.
                int index = ToColumnIndex(new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray()));
                if (index == columnIndex)
                    return cell;
                // The first cell further right marks where the new cell goes, which keeps cells in
                // column order. A new cell has no value and no style.
                if (index > columnIndex)
                    return row.InsertBefore(new Cell { CellReference = reference }, cell);
            }
            // No cell lies to the right, so the new cell goes last in the row.
            return row.AppendChild(new Cell { CellReference = reference });
        }

        /// <summary>
        /// Removes the formula, value, inline string and type together, so a cell switching, for
        /// example, from a formula to a number keeps nothing stale. StyleIndex is left as it was.
        /// </summary>
        private static void ClearValue(Cell cell)
        {
            cell.CellFormula = null;
            cell.CellValue = null;
            cell.InlineString = null;
            cell.DataType = null;
        }

        #endregion

        #region Text

        /// <summary>Writes the text into the shared string table (once for equal texts) and the cell.</summary>
        public static Cell SetSharedText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex, string sharedText)
        {
            var table = xlsx.WorkbookPart.SharedStringTablePart.SharedStringTable;
            // The list is taken before any append, so its Count equals the index the appended item
            // gets.
            var items = table.Elements<SharedStringItem>().ToList();
            // Only items with a plain Text child can match. An item made of runs never matches, so
            // equal text in such an item gets a new entry.
            int index = items.FindIndex(i => i.Text != null && i.Text.Text == sharedText);
            if (index < 0)
            {
                // Preserve keeps leading and trailing spaces, and null text is stored as an empty
                // string.
                table.Append(new SharedStringItem(new Text(sharedText ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve }));
                index = items.Count;
            }
            // Count is raised by one for every call, as one more reference to the table, while
            // UniqueCount is the number of entries in it.
            table.Count = (table.Count?.Value ?? 0) + 1;
            table.UniqueCount = (uint)table.ChildElements.Count;

            var cell = worksheetPart.GetCell(columnIndex, rowIndex);
            ClearValue(cell);
            cell.DataType = CellValues.SharedString;
            // The cell holds the zero-based item index, so the third entry is written as "2".
            cell.CellValue = new CellValue(index.ToString(Invariant));
            return cell;
        }

        /// <summary>
        /// Writes the shared text first, then changes only the alignment, keeping the rest of the
        /// cell's style.
        /// </summary>
        public static Cell SetSharedText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex, string sharedText, HorizontalAlignmentValues horizontalAlignment)
        {
            var cell = xlsx.SetSharedText(worksheetPart, columnIndex, rowIndex, sharedText);
            xlsx.SetLook(worksheetPart, cell, columnIndex, rowIndex, horizontalAlignment, null, null);
            return cell;
        }

        /// <summary>
        /// Writes the text into the cell itself (not the shared string table), as its value, where
        /// a table reads its column names from.
        /// </summary>
        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText)
        {
            var cell = worksheetPart.GetCell(column, row);
            ClearValue(cell);
            // A String-typed cell keeps the text in its own value element, and null text is
            // written as empty.
            cell.DataType = CellValues.String;
            cell.CellValue = new CellValue(inlineText ?? string.Empty);
            return cell;
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText)
        {
            return xlsx.SetText(worksheetPart, ToColumnIndex(column), row, inlineText);
        }

        /// <summary>
        /// These overloads differ only in which of alignment, wrapping and rotation they pass. The
        /// others go to SetLook as null, which leaves them as the cell's style already has them.
        /// </summary>
        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, bool wrapText)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, null, wrapText, null);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, bool wrapText)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, null, wrapText, null);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, null, null, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, null, null, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, bool wrapText, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, null, wrapText, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, bool wrapText, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, null, wrapText, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, horizontalAlignment, null, null);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, horizontalAlignment, null, null);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, horizontalAlignment, wrapText, null);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, horizontalAlignment, wrapText, null);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, horizontalAlignment, null, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, horizontalAlignment, null, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, column, row, inlineText, horizontalAlignment, wrapText, textRotation);
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, HorizontalAlignmentValues horizontalAlignment, bool wrapText, uint textRotation)
        {
            return xlsx.SetTextWithLook(worksheetPart, ToColumnIndex(column), row, inlineText, horizontalAlignment, wrapText, textRotation);
        }

        /// <summary>
        /// This overload replaces the whole cell style with the given one, unlike the look
        /// overloads, which alter only single parts.
        /// </summary>
        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, SpreadsheetStyle style)
        {
            var cell = xlsx.SetText(worksheetPart, column, row, inlineText);
            xlsx.SetStyle(cell, style);
            return cell;
        }

        public static Cell SetText(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string inlineText, SpreadsheetStyle style)
        {
            return xlsx.SetText(worksheetPart, ToColumnIndex(column), row, inlineText, style);
        }

        private static Cell SetTextWithLook(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int column, int row, string inlineText, HorizontalAlignmentValues? horizontalAlignment, bool? wrapText, uint? textRotation)
        {
            var cell = xlsx.SetText(worksheetPart, column, row, inlineText);
            xlsx.SetLook(worksheetPart, cell, column, row, horizontalAlignment, wrapText, textRotation);
            return cell;
        }

        /// <summary>Changes the alignment, wrapping or rotation given of the cell's style, keeping the rest.</summary>
        private static void SetLook(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, Cell cell, int column, int row, HorizontalAlignmentValues? horizontalAlignment, bool? wrapText, uint? textRotation)
        {
            // A cell without a style starts from cell format 0, so the new look builds on the
            // workbook default.
            var style = xlsx.GetStyleWithDefault(worksheetPart, column, row);
            if (horizontalAlignment != null)
                style.SetHorizontalAlignment(horizontalAlignment.Value);
            if (wrapText != null)
                style.WrapText = wrapText.Value;
            if (textRotation != null)
                style.TextRotation = textRotation.Value;
            // An equal cell format already in the stylesheet is reused rather than added again.
            xlsx.SetStyle(cell, style);
        }

        #endregion

        #region Numbers, dates and formulas

        /// <summary>A null number leaves the cell without a value.</summary>
        public static Cell SetNumber(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex, object number)
        {
            var cell = worksheetPart.GetCell(columnIndex, rowIndex);
            ClearValue(cell);
            // For null, ClearValue has already emptied the cell, so it stays blank but keeps its
            // style.
            if (number != null)
            {
                cell.DataType = CellValues.Number;
                cell.CellValue = new CellValue(Convert.ToDouble(number, Invariant).ToString("R", Invariant));
            }
            return cell;
        }

        public static Cell SetNumber(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex, object number, HorizontalAlignmentValues horizontalAlignment)
        {
            var cell = xlsx.SetNumber(worksheetPart, columnIndex, rowIndex, number);
            xlsx.SetLook(worksheetPart, cell, columnIndex, rowIndex, horizontalAlignment, null, null);
            return cell;
        }

        /// <summary>Writes the date as a serial number in a date format; a null date leaves the cell without a value.</summary>
        public static Cell SetDate(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex, DateTime? date, HorizontalAlignmentValues horizontalAlignment = HorizontalAlignmentValues.General)
        {
            // ToOADate gives days as a serial number, with the time as a fraction, so noon adds
            // 0.5 to the day's whole number. A null date makes SetNumber leave the cell blank.
            var cell = xlsx.SetNumber(worksheetPart, columnIndex, rowIndex, date?.ToOADate());
            var style = xlsx.GetStyleWithDefault(worksheetPart, columnIndex, rowIndex);
            // DATE_FORMAT equals built-in format 14, so GetNumberFormatId returns 14 and adds no
            // numFmt entry.
            style.FormatCode = new StringValue(DATE_FORMAT);
            // Alignment is always set here (General by default), replacing any alignment the cell
            // had before.
            style.SetHorizontalAlignment(horizontalAlignment);
            xlsx.SetStyle(cell, style);
            return cell;
        }

        /// <summary>Writes a formula, e.g. "SubTotal(9,F3:F7)"; the spreadsheet program computes its value.</summary>
        public static Cell SetFormula(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, string column, int row, string formula)
        {
            var cell = worksheetPart.GetCell(column, row);
            ClearValue(cell);
            // The formula is stored without a cached value, so the spreadsheet program computes it
            // when it opens the file. The text has no leading equals sign, as in the example.
            cell.CellFormula = new CellFormula(formula);
            return cell;
        }

        #endregion

        #region Styles

        /// <summary>The style of cell format 0, the workbook's default.</summary>
        public static SpreadsheetStyle GetDefaultStyle(this SpreadsheetDocument xlsx)
        {
            // CellFormats must hold at least one format, or ElementAt throws.
            return ReadStyle(xlsx.WorkbookPart.WorkbookStylesPart.Stylesheet, 0);
        }

        /// <summary>The style of the cell, or null when the cell has no style.</summary>
        public static SpreadsheetStyle GetStyle(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex)
        {
            // GetCell creates a missing row and cell, so reading the style of an empty position
            // adds an empty cell to the sheet.
            var styleIndex = worksheetPart.GetCell(columnIndex, rowIndex).StyleIndex;
            return styleIndex == null ? null : ReadStyle(xlsx.WorkbookPart.WorkbookStylesPart.Stylesheet, styleIndex.Value);
        }

        public static SpreadsheetStyle GetStyleWithDefault(this SpreadsheetDocument xlsx, WorksheetPart worksheetPart, int columnIndex, int rowIndex)
        {
            return xlsx.GetStyle(worksheetPart, columnIndex, rowIndex) ?? xlsx.GetDefaultStyle();
        }

        /// <summary>Gives the cell the cell format of the style and returns its index.</summary>
        public static uint SetStyle(this SpreadsheetDocument xlsx, Cell cell, SpreadsheetStyle style)
        {
            uint styleIndex = xlsx.WorkbookPart.WorkbookStylesPart.GetStyleIndex(style);
            cell.StyleIndex = styleIndex;
            return styleIndex;
        }

        public static uint SetStyle(this SpreadsheetDocument xlsx, SpreadsheetStyle style, WorksheetPart worksheetPart, string column, int row)
        {
            return xlsx.SetStyle(worksheetPart.GetCell(column, row), style);
        }

        /// <summary>
        /// The index of the cell format that has the style, added (with its font, border and number
        /// format) when the stylesheet has none yet.
        /// </summary>
        public static uint GetStyleIndex(this WorkbookStylesPart stylesPart, SpreadsheetStyle style)
        {
            var stylesheet = stylesPart.Stylesheet;
            // Fonts and borders are resolved, and appended if new, before the search, because the
            // match compares their ids.
            uint fontId = GetFontId(stylesheet, style);
            uint borderId = GetBorderId(stylesheet, style);
            // A style without a format code counts as General, which is built-in id 0.
            uint numberFormatId = GetNumberFormatId(stylesheet, style.FormatCode?.Value ?? SpreadsheetStyle.GENERAL);
            bool hasAlignment = style.HorizontalAlignment != null || style.WrapText || style.TextRotation != 0;

            var cellFormats = stylesheet.CellFormats;
            uint index = 0;
            // The position among the cell formats is the number a cell's StyleIndex refers to, so
            // it counts along the search.
            foreach (var format in cellFormats.Elements<CellFormat>())
            {
                var alignment = format.Alignment;
                // Missing attributes count as 0 or false, the same defaults ReadStyle uses. A
                // style read from format k and written back unchanged therefore finds format k
                // again, provided its font and border resolve to the same ids.
                if ((format.FontId?.Value ?? 0) == fontId && (format.FillId?.Value ?? 0) == style.FillId
                    && (format.BorderId?.Value ?? 0) == borderId && (format.NumberFormatId?.Value ?? 0) == numberFormatId
                    && alignment?.Horizontal?.Value == style.HorizontalAlignment
                    && (alignment?.WrapText?.Value ?? false) == style.WrapText
                    && (alignment?.TextRotation?.Value ?? 0) == style.TextRotation)
                    return index;
                index++;
            }

            // FormatId 0 ties the new format to the first cell style entry.
            var cellFormat = new CellFormat
            {
                NumberFormatId = numberFormatId,
                FontId = fontId,
                FillId = style.FillId,
                BorderId = borderId,
                FormatId = 0,
            };
            // The apply flags are set only for parts that differ from id 0.
            if (numberFormatId != 0)
                cellFormat.ApplyNumberFormat = true;
            if (fontId != 0)
                cellFormat.ApplyFont = true;
            if (borderId != 0)
                cellFormat.ApplyBorder = true;
            if (hasAlignment)
            {
                cellFormat.ApplyAlignment = true;
                // Only the alignment attributes that are set get written, matching what the search
                // above compares.
                cellFormat.Alignment = new Alignment
                {
                    Horizontal = style.HorizontalAlignment == null ? null : new EnumValue<HorizontalAlignmentValues>(style.HorizontalAlignment.Value),
                    WrapText = style.WrapText ? true : (BooleanValue)null,
                    TextRotation = style.TextRotation != 0 ? style.TextRotation : (UInt32Value)null,
                };
            }
            cellFormats.Append(cellFormat);
            // Count is refreshed from the children, and the new format is the last one: with 5
            // formats before, it gets index 5 and Count becomes 6.
            cellFormats.Count = (uint)cellFormats.ChildElements.Count;
            return cellFormats.Count - 1;
        }

        private static SpreadsheetStyle ReadStyle(Stylesheet stylesheet, uint styleIndex)
        {
            // ElementAt throws for an index beyond the cell formats.
            var format = stylesheet.CellFormats.Elements<CellFormat>().ElementAt((int)styleIndex);
            var style = new SpreadsheetStyle
            {
                FontId = format.FontId?.Value ?? 0,
                FillId = format.FillId?.Value ?? 0,
                BorderId = format.BorderId?.Value ?? 0,
                HorizontalAlignment = format.Alignment?.Horizontal?.Value,
                WrapText = format.Alignment?.WrapText?.Value ?? false,
                TextRotation = format.Alignment?.TextRotation?.Value ?? 0,
            };
            var font = stylesheet.Fonts.Elements<Font>().ElementAtOrDefault((int)style.FontId);
            // A bold element without a val counts as bold, while one with val false does not.
            style.IsBold = font?.Bold != null && (font.Bold.Val?.Value ?? true);
            // Borders may be missing from the stylesheet; then neither line is read as present.
            var border = stylesheet.Borders?.Elements<Border>().ElementAtOrDefault((int)style.BorderId);
            style.HasBorderTop = HasLine(border?.TopBorder);
            style.HasBorderBottom = HasLine(border?.BottomBorder);

            uint numberFormatId = format.NumberFormatId?.Value ?? 0;
            var custom = stylesheet.NumberingFormats?.Elements<NumberingFormat>().FirstOrDefault(n => n.NumberFormatId?.Value == numberFormatId);
            // A custom numFmt with the id wins, then the built-in table. An id found in neither
            // reads as General.
            string code = custom?.FormatCode?.Value ?? (BuiltInFormats.TryGetValue(numberFormatId, out var builtIn) ? builtIn : SpreadsheetStyle.GENERAL);
            style.FormatCode = new StringValue(code);
            return style;
        }

        private static bool HasLine(BorderPropertiesType line)
        {
            // A side counts as lined when it has a style other than None.
            return line?.Style != null && line.Style.Value != BorderStyleValues.None;
        }

        /// <summary>The style's font with bold on or off as the style says.</summary>
        private static uint GetFontId(Stylesheet stylesheet, SpreadsheetStyle style)
        {
            var fonts = stylesheet.Fonts;
            // The stored font is cloned, so setting Bold here never changes the font other formats
            // use.
            var font = (Font)fonts.Elements<Font>().ElementAt((int)style.FontId).CloneNode(true);
            font.Bold = style.IsBold ? new Bold() : null;
            // With only a regular font 0, the first bold request appends a bold copy as font 1,
            // and later requests find and reuse it.
            uint fontId = FindOrAppend(fonts, font);
            fonts.Count = (uint)fonts.ChildElements.Count;
            return fontId;
        }

        /// <summary>The style's border with a thin top and bottom line where the style has them.</summary>
        private static uint GetBorderId(Stylesheet stylesheet, SpreadsheetStyle style)
        {
            var borders = stylesheet.Borders;
            var border = (Border)borders.Elements<Border>().ElementAt((int)style.BorderId).CloneNode(true);
            // Only a side whose presence differs from the style is replaced, so existing line
            // styles and colours are kept where they already agree. A side the style turns on gets
            // a thin line in the automatic colour, and a side it turns off becomes an empty
            // element.
            if (style.HasBorderTop != HasLine(border.TopBorder))
                border.TopBorder = style.HasBorderTop ? new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin } : new TopBorder();
            if (style.HasBorderBottom != HasLine(border.BottomBorder))
                border.BottomBorder = style.HasBorderBottom ? new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin } : new BottomBorder();
            uint borderId = FindOrAppend(borders, border);
            borders.Count = (uint)borders.ChildElements.Count;
            return borderId;
        }

        private static uint FindOrAppend<T>(OpenXmlCompositeElement list, T element) where T : OpenXmlElement
        {
            var items = list.Elements<T>().ToList();
            // Elements count as equal only when their full XML text is the same, so attribute
            // order or spelling differences make a new entry.
            int index = items.FindIndex(i => i.OuterXml == element.OuterXml);
            if (index >= 0)
                return (uint)index;
            list.Append(element);
            // The list was taken before the append, so its Count is the position of the appended
            // element.
            return (uint)items.Count;
        }

        private static uint GetNumberFormatId(Stylesheet stylesheet, string code)
        {
            // Built-in codes come first, so "0.00" returns 2 and needs no numFmt entry.
            foreach (var builtIn in BuiltInFormats)
                if (builtIn.Value == code)
                    return builtIn.Key;
            var formats = stylesheet.NumberingFormats;
            var existing = formats?.Elements<NumberingFormat>().FirstOrDefault(n => n.FormatCode?.Value == code);
            if (existing != null)
                return existing.NumberFormatId.Value;
            if (formats == null)
                formats = stylesheet.PrependChild(new NumberingFormats());
            // Custom ids start above 163: with none yet the first is 164, and with 164 and 170
            // present the next is 171.
            uint id = System.Math.Max(163u, formats.Elements<NumberingFormat>().Select(n => n.NumberFormatId.Value).DefaultIfEmpty(0u).Max()) + 1;
            formats.Append(new NumberingFormat { NumberFormatId = id, FormatCode = code });
            formats.Count = (uint)formats.ChildElements.Count;
            return id;
        }

        #endregion

        #region Sheet

        /// <summary>Sets the width (in characters) of one column.</summary>
        public static void SetColumnWidth(this WorksheetPart worksheetPart, int columnIndex, double width)
        {
            var worksheet = worksheetPart.Worksheet;
            var columns = worksheet.GetFirstChild<Columns>();
            if (columns == null)
                columns = worksheet.InsertBefore(new Columns(), worksheet.GetFirstChild<SheetData>());
            // An existing entry whose Min to Max range holds the column gets the width. If that
            // range spans several columns, they all get it.
            var column = columns.Elements<Column>().FirstOrDefault(c => c.Min.Value <= columnIndex && c.Max.Value >= columnIndex);
            if (column == null)
            {
                column = new Column { Min = (uint)columnIndex, Max = (uint)columnIndex };
                // A new single-column entry goes before the first range that starts to its right,
                // which keeps the ranges ascending.
                var next = columns.Elements<Column>().FirstOrDefault(c => c.Min.Value > columnIndex);
                if (next == null)
                    columns.Append(column);
                else
                    columns.InsertBefore(column, next);
            }
            column.Width = width;
            // CustomWidth marks the width as set by hand.
            column.CustomWidth = true;
        }

        /// <summary>Sets the paper (whose enum values are the spreadsheet paper codes, e.g. A4 = 9) and orientation.</summary>
        public static void SetPageSetup(this WorksheetPart worksheetPart, PaperSizeEnum paperSize, PageOrientationEnum pageOrientation)
        {
            var worksheet = worksheetPart.Worksheet;
            // Any earlier page setup is removed, so the sheet holds only one.
            worksheet.RemoveAllChildren<PageSetup>();
            var pageSetup = new PageSetup
            {
                PaperSize = (uint)paperSize,
                Orientation = pageOrientation == PageOrientationEnum.Landscape ? OrientationValues.Landscape : OrientationValues.Portrait,
            };
            // pageSetup follows pageMargins (and printOptions) and comes before the drawing and table parts.
            OpenXmlElement previous = worksheet.GetFirstChild<PageMargins>() ?? (OpenXmlElement)worksheet.GetFirstChild<PrintOptions>();
            // With neither margins nor print options present, the page setup follows SheetData.
            if (previous != null)
                worksheet.InsertAfter(pageSetup, previous);
            else
                worksheet.InsertAfter(pageSetup, worksheet.GetFirstChild<SheetData>());
        }

        #endregion

        #region Tables

        /// <summary>Makes the totals row of the table sum the column with the name.</summary>
        public static void SetTotalsRowFunctionSum(this Table table, string columnName)
        {
            var columns = table.TableColumns.Elements<TableColumn>().ToList();
            // Finds the position by exact column name, and an unknown name throws
            // ArgumentException.
            int position = columns.FindIndex(c => c.Name?.Value == columnName);
            if (position < 0)
                throw new ArgumentException("The table " + table.Name + " has no column " + columnName + ".", nameof(columnName));
            // Sets both the table definition, which records the totals function, and the sheet
            // cell, which holds the formula shown in the totals row.
            columns[position].TotalsRowFunction = TotalsRowFunctionValues.Sum;
            var cell = TotalsRowCell(table, position);
            if (cell != null)
            {
                ClearValue(cell);
                // Uses a structured reference over the named column, for example Sales[Amount] for
                // table Sales and column Amount.
                cell.CellFormula = new CellFormula("SUBTOTAL(109," + table.Name + "[" + columnName + "])");
            }
        }

        /// <summary>Puts the label in the totals row under the table column with the (1-based) number.</summary>
        public static void SetTotalsRowLabel(this Table table, int columnNumber, string label)
        {
            // columnNumber counts from 1, and a number past the last column makes ElementAt throw.
            var column = table.TableColumns.Elements<TableColumn>().ElementAt(columnNumber - 1);
            column.TotalsRowLabel = label;
            var cell = TotalsRowCell(table, columnNumber - 1);
            if (cell != null)
            {
                ClearValue(cell);
                // The label is written as a String-typed value, the same way SetText writes text.
                cell.DataType = CellValues.String;
                cell.CellValue = new CellValue(label ?? string.Empty);
            }
        }

        /// <summary>The sheet cell of the totals row (the last row of the table) under the column at the position.</summary>
        private static Cell TotalsRowCell(Table table, int position)
        {
            var worksheetPart = table.TableDefinitionPart?.GetParentParts().OfType<WorksheetPart>().FirstOrDefault();
            // Without a parent worksheet part or a totals row there is no cell to write, so
            // callers change only the table definition.
            if (worksheetPart == null || (table.TotalsRowCount?.Value ?? 0) == 0)
                return null;
            string[] corners = table.Reference.Value.Split(':');
            // For the reference "B2:E10" and position 1, the column is B (2) + 1 = 3, and the row
            // is 10, the last row of the table and so its totals row.
            int columnIndex = ToColumnIndex(new string(corners[0].TakeWhile(char.IsLetter).ToArray())) + position;
            int rowIndex = int.Parse(new string(corners[1].SkipWhile(char.IsLetter).ToArray()), Invariant);
            return worksheetPart.GetCell(columnIndex, rowIndex);
        }

        #endregion
    }
}
