/*
 * Reads single bits of a ReportCreate flags value and picks a file extension from them. Each test
 * masks one flag and checks for a non-zero result, so combined values answer true for every bit
 * they contain.
 */
namespace RalnoVel.TelriRex.Reports
{
    public static class ReportCreateExtensions
    {
        public static bool ExportPdf(this ReportCreate value)
        {
            return (value & ReportCreate.Pdf) != 0;
        }

        public static bool ExportCsv(this ReportCreate value)
        {
            return (value & ReportCreate.Csv) != 0;
        }

        public static bool ExpandQuantities(this ReportCreate value)
        {
            return (value & ReportCreate.ExpandQuantities) != 0;
        }

        /// <summary>
        /// PDF wins when both export bits are set, so Pdf plus Csv gives ".pdf". A value with
        /// neither bit, such as ExpandQuantities alone, gives an empty string.
        /// </summary>
        public static string GetExtension(this ReportCreate value)
        {
            if (value.ExportPdf())
                return ".pdf";
            if (value.ExportCsv())
                return ".csv";
            return string.Empty;
        }
    }
}
