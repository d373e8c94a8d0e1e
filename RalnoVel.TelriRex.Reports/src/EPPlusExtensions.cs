using System;
using Dravidor.Business;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Layout helpers shared by the EPPlus reports: column headers, the title block in row 1,
    /// column sizing and the page setup.
    /// </summary>
    public static class EPPlusExtensions
    {
        /// <summary>
        /// Width in pixels of the widest digit of the default font (Calibri 11), which Excel column
        /// widths are counted in.
        /// </summary>
        private const double MAX_DIGIT_WIDTH = 7.0;

        /// <summary>
        /// Height in points of one line of the default font.
        /// </summary>
        private const double LINE_HEIGHT = 15.0;

        private const string DATE_FORMAT = "dd/MM/yyyy";

        public static void SetHeader(this ExcelRange cells, int rowIndex, int columnIndex, string text, ExcelHorizontalAlignment horizontalAlignment)
        {
            var cell = cells[rowIndex, columnIndex];
            cell.Value = text;
            cell.Style.HorizontalAlignment = horizontalAlignment;
            cell.Style.Font.Bold = true;
        }

        /// <summary>
        /// Fits every used column from columnIndexFrom on to the cells from rowIndexFrom down, so
        /// the title block above that row does not widen the columns.
        /// </summary>
        public static void AutoSizeColumns(this ExcelWorksheet worksheet, int rowIndexFrom, int columnIndexFrom)
        {
            var dimension = worksheet.Dimension;
            if (dimension == null)
                return;

            var rowIndexTo = Math.Max(rowIndexFrom, dimension.End.Row);
            var columnIndexTo = Math.Max(columnIndexFrom, dimension.End.Column);
            worksheet.Cells[rowIndexFrom, columnIndexFrom, rowIndexTo, columnIndexTo].AutoFitColumns();
        }

        /// <summary>
        /// Writes the report title (bold) and, below it in the same cell, the project, the area and
        /// the client; empty lines are left out. The block sits in cell A1 and row 1 grows to show
        /// every line.
        /// </summary>
        public static void SetTitles(this ExcelWorksheet worksheet, string title, string project, string area, string client)
        {
            var cell = worksheet.Cells[1, 1];
            var richText = cell.RichText;
            richText.Clear();
            richText.Add(title).Bold = true;

            var lines = 1;
            foreach (var line in new[] { project, area, client })
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;
                richText.Add(Environment.NewLine + line).Bold = false;
                lines++;
            }

            cell.Style.WrapText = true;
            cell.Style.VerticalAlignment = ExcelVerticalAlignment.Top;

            var row = worksheet.Row(1);
            var height = lines * LINE_HEIGHT;
            if (row.Height < height)
                row.Height = height;
        }

        public static void SetPrinterSettings(this ExcelWorksheet worksheet, PaperSizeEnum paperSize, PageOrientationEnum pageOrientation, int rowIndexHeader)
        {
            var orientation = pageOrientation == PageOrientationEnum.Landscape ? eOrientation.Landscape : eOrientation.Portrait;
            // PaperSizeEnum holds the spreadsheet paper codes (A3 = 8, A4 = 9), as ePaperSize does.
            SetPrinterSettings(worksheet, (ePaperSize)(int)paperSize, orientation, rowIndexHeader);
        }

        /// <summary>
        /// Fits the sheet to one page wide and repeats the header row at the top of every printed
        /// page.
        /// </summary>
        public static void SetPrinterSettings(this ExcelWorksheet worksheet, ePaperSize paperSize, eOrientation orientation, int rowIndexHeader)
        {
            var printerSettings = worksheet.PrinterSettings;
            printerSettings.PaperSize = paperSize;
            printerSettings.Orientation = orientation;
            printerSettings.FitToPage = true;
            printerSettings.FitToWidth = 1;
            printerSettings.FitToHeight = 0;
            printerSettings.RepeatRows = worksheet.Cells[$"{rowIndexHeader}:{rowIndexHeader}"];
        }

        /// <summary>
        /// Column width, in characters of the default font, that shows the given number of pixels.
        /// </summary>
        public static double GetColumnWidth(this ExcelWorksheet worksheet, int pixels)
        {
            return Math.Truncate((pixels - 5) / MAX_DIGIT_WIDTH * 100 + 0.5) / 100;
        }

        /// <summary>
        /// Pixels shown by a column of the given width (the reverse of GetColumnWidth).
        /// </summary>
        public static int GetColumnPixels(double width)
        {
            return (int)Math.Round(width * MAX_DIGIT_WIDTH + 5);
        }

        /// <summary>
        /// Row height, in points, of the given number of pixels at 96 pixels an inch.
        /// </summary>
        public static double GetRowHeight(int pixels)
        {
            return pixels * 72.0 / 96.0;
        }

        /// <summary>
        /// Writes the date as a date value shown day/month/year, the format of the drawing
        /// register's dates.
        /// </summary>
        public static void SetDate(this ExcelRange cell, DateTime date)
        {
            cell.Value = date;
            cell.Style.Numberformat.Format = DATE_FORMAT;
        }

        /// <summary>
        /// Leaves the cell empty for no date.
        /// </summary>
        public static void SetDateOrNull(this ExcelRange cell, DateTime? date)
        {
            if (date.HasValue)
                cell.SetDate(date.Value);
            else
                cell.Value = null;
        }

        /// <summary>
        /// Null for zero, so the cell is left empty rather than showing 0.
        /// </summary>
        public static int? SuppressIfZero(this int value)
        {
            return value == 0 ? (int?)null : value;
        }
    }
}
