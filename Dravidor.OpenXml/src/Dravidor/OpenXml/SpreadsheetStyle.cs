using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Dravidor.OpenXml
{
    /// <summary>
    /// The look of a spreadsheet cell: bold, alignment, wrapping, rotation, number format and top and
    /// bottom borders. It is read from a cell format of the stylesheet (XlsxExtensions.GetStyle) and
    /// written back as the cell format that matches it (XlsxExtensions.GetStyleIndex), so changing a
    /// style changes no other cell.
    /// </summary>
    public class SpreadsheetStyle
    {
        public const string GENERAL = "General";

        public bool IsBold { get; set; }
        public HorizontalAlignmentValues? HorizontalAlignment { get; set; }
        public bool WrapText { get; set; }
        public uint TextRotation { get; set; }
        public bool HasBorderTop { get; set; }
        public bool HasBorderBottom { get; set; }

        /// <summary>
        /// The number format code, e.g. "0.0" or "$0.00"; "General" when the cell has none.
        /// </summary>
        public StringValue FormatCode { get; set; } = new StringValue(GENERAL);

        /// <summary>The font, fill and border of the cell format the style was read from.</summary>
        internal uint FontId { get; set; }
        internal uint FillId { get; set; }
        internal uint BorderId { get; set; }

        public void SetHorizontalAlignment(HorizontalAlignmentValues horizontalAlignment)
        {
            HorizontalAlignment = horizontalAlignment;
        }

        public void SetBorderTop()
        {
            HasBorderTop = true;
        }

        public void SetBorderBottom()
        {
            HasBorderBottom = true;
        }
    }
}
