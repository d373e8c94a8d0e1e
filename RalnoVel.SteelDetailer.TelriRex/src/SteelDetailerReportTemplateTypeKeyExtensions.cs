/*
 * Derives a template key's display name, file extension and save-dialog filter. GetFriendlyName
 * joins the bill-of-material prefix with a text for each key, optionally followed by the
 * extension. GetExtension reads the extension from the key's enum member name, and GetFileFilter
 * turns that extension into a filter string, so the name of each key decides which file type it
 * has.
 */
namespace RalnoVel.SteelDetailer.TelriRex
{
    public static class SteelDetailerReportTemplateTypeKeyExtensions
    {
        private const string XLSX = "XLSX";
        private const string CSV = "CSV";

        private static readonly string BILL_OF_MATERIAL_LISTING_DASH = $"{StringsSdc.BillOfMaterialListing} - ";

        public static string GetFriendlyName(this SteelDetailerReportTemplateTypeKey value)
        {
            return GetFriendlyName(value, false);
        }

        public static string GetFriendlyName(this SteelDetailerReportTemplateTypeKey value, bool includeExtension)
        {
            string StringsSdcName = null;

            switch (value)
            {
                case SteelDetailerReportTemplateTypeKey.MaterialListingGroupedByMemberXlsx:
                    StringsSdcName = BILL_OF_MATERIAL_LISTING_DASH + StringsSdc.GroupedByMember;
                    break;
                case SteelDetailerReportTemplateTypeKey.MaterialListingShippingSummaryXlsx:
                    StringsSdcName = BILL_OF_MATERIAL_LISTING_DASH + StringsSdc.ShippingSummary;
                    break;
                case SteelDetailerReportTemplateTypeKey.MaterialListingSectionSummaryXlsx:
                    StringsSdcName = BILL_OF_MATERIAL_LISTING_DASH + StringsSdc.SectionSummary;
                    break;
                case SteelDetailerReportTemplateTypeKey.MaterialListingComponentSummaryXlsx:
                    StringsSdcName = BILL_OF_MATERIAL_LISTING_DASH + StringsSdc.ComponentSummary;
                    break;
                default:
                    // Unknown keys return an empty name at once, even when includeExtension is
                    // true.
                    return string.Empty;
            }

            // Example: the section-summary key with includeExtension true gives the prefix, the
            // section-summary text, a space and "XLSX".
            return includeExtension ? $"{StringsSdcName} {GetExtension(value)}" : StringsSdcName;
        }

        public static string GetExtension(this SteelDetailerReportTemplateTypeKey value)
        {
            // The enum member name is upper-cased and then searched for XLSX before CSV, so a name
            // holding both gives XLSX and a name holding neither gives an empty string. For
            // example, MaterialListingSectionSummaryXlsx becomes MATERIALLISTINGSECTIONSUMMARYXLSX
            // and gives XLSX.
            string extension = value.ToString().ToUpper();

            if (extension.Contains(XLSX))
                return XLSX;

            if (extension.Contains(CSV))
                return CSV;

            return string.Empty;
        }

        public static string GetFileFilter(this SteelDetailerReportTemplateTypeKey value)
        {
            string extension = GetExtension(value);

            // Filters use the file-dialog form: a description, a bar, then the pattern.
            if (extension == XLSX)
                return "Excel workbooks (*.xlsx)|*.xlsx";

            if (extension == CSV)
                return "Comma-separated values (*.csv)|*.csv";

            // Any other extension, including an empty one, gives an empty filter.
            return string.Empty;
        }
    }
}
