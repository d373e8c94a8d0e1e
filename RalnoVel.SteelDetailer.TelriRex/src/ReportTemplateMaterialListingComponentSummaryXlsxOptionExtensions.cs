/*
 * Supplies the label, the choice list and the default for each component-summary option;
 * ReportTemplateTypeProvider uses these when it builds the option types for the component-summary
 * template. The four include options each get a label made of the include word and a lower-cased
 * source name, the shared no/yes choice list and a default of 1. Any other value gets an empty
 * label, null choices and a default of 0, so callers must accept null from GetDisplayValueItems.
 */
namespace RalnoVel.SteelDetailer.TelriRex
{
    public static class ReportTemplateMaterialListingComponentSummaryXlsxOptionExtensions
    {
        /// <summary>
        /// The include word followed by a space is the shared prefix of the four labels. These
        /// fields are computed once, when the class is first used, so ToLower uses the culture that
        /// is current at that moment.
        /// </summary>
        private static readonly string INCLUDE = $"{RalnoVel.TelriRex.Business.StringsCtb.Include} ";
        private static readonly string INCLUDE_CONNECTIONS = INCLUDE + RalnoVel.SteelDetailer.TelriRex.StringsSdc.Connections.ToLower();
        private static readonly string INCLUDE_FITTINGS = INCLUDE + RalnoVel.SteelDetailer.TelriRex.StringsSdc.Fittings.ToLower();
        private static readonly string INCLUDE_PROPRIETARY_ITEMS = INCLUDE + RalnoVel.SteelDetailer.TelriRex.StringsSdc.ProprietaryItems.ToLower();
        private static readonly string INCLUDE_STANDARD_CONNECTIONS = INCLUDE + RalnoVel.SteelDetailer.TelriRex.StringsSdc.StandardConnections.ToLower();

        public static string GetFriendlyName(this ReportTemplateMaterialListingComponentSummaryXlsxOption value)
        {
            switch (value)
            {
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeConnections:
                    return INCLUDE_CONNECTIONS;
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeFittings:
                    return INCLUDE_FITTINGS;
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeProprietaryItems:
                    return INCLUDE_PROPRIETARY_ITEMS;
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeStandardConnections:
                    return INCLUDE_STANDARD_CONNECTIONS;
            }

            // Values outside the four cases fall through to an empty label.
            return string.Empty;
        }

        public static Dravidor.Business.DisplayValueItems GetDisplayValueItems(this ReportTemplateMaterialListingComponentSummaryXlsxOption value)
        {
            switch (value)
            {
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeConnections:
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeFittings:
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeProprietaryItems:
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeStandardConnections:
                    // All four options share one no/yes choice list.
                    return Dravidor.Cooperative.Business.ReportTemplateOption.GetNoYesDisplayValueItems();
            }

            return null;
        }

        public static int GetDefaultValue(this ReportTemplateMaterialListingComponentSummaryXlsxOption value)
        {
            switch (value)
            {
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeConnections:
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeFittings:
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeProprietaryItems:
                case ReportTemplateMaterialListingComponentSummaryXlsxOption.IncludeStandardConnections:
                    // Each include option defaults to 1; anything else defaults to 0.
                    return 1;
            }

            return 0;
        }
    }
}
