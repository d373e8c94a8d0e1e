/*
 * Gives each plain material listing option an empty label, null choices and a default of 0,
 * whatever the value; the provider still registers one option type per enum value.
 */
namespace RalnoVel.SteelDetailer.TelriRex
{
    public static class ReportTemplateMaterialListingXlsxOptionExtensions
    {
        public static string GetFriendlyName(this ReportTemplateMaterialListingXlsxOption value)
        {
            return string.Empty;
        }

        public static Dravidor.Business.DisplayValueItems GetDisplayValueItems(this ReportTemplateMaterialListingXlsxOption value)
        {
            return null;
        }

        public static int GetDefaultValue(this ReportTemplateMaterialListingXlsxOption value)
        {
            return 0;
        }
    }
}
