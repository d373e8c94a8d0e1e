/*
 * Translates the AlignmentHorizontal enum into the horizontal alignment types of two spreadsheet
 * libraries: the Open XML SDK's HorizontalAlignmentValues and EPPlus's ExcelHorizontalAlignment.
 * Both methods map Left, Center and Right one to one and send every other value to General. A
 * member added to AlignmentHorizontal therefore comes out as General until both switches get a
 * case for it.
 */
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    public static class ReportsAlignmentHorizontalExtensions
    {
        public static DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues ToSpreadsheet(this AlignmentHorizontal value)
        {
            switch (value)
            {
                case AlignmentHorizontal.Left: return DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left;
                case AlignmentHorizontal.Center: return DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center;
                case AlignmentHorizontal.Right: return DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Right;
                default: return DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.General;
            }
        }

        /// <summary>
        /// Mirrors ToSpreadsheet case for case, so the two switches have to be kept in step.
        /// </summary>
        public static OfficeOpenXml.Style.ExcelHorizontalAlignment ToEPPlus(this AlignmentHorizontal value)
        {
            switch (value)
            {
                case AlignmentHorizontal.Left: return OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
                case AlignmentHorizontal.Center: return OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                case AlignmentHorizontal.Right: return OfficeOpenXml.Style.ExcelHorizontalAlignment.Right;
                default: return OfficeOpenXml.Style.ExcelHorizontalAlignment.General;
            }
        }
    }
}
