namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Options of the component summary: which material sources it lists. Values are saved.
    /// </summary>
    public enum ReportTemplateMaterialListingComponentSummaryXlsxOption
    {
        IncludeConnections = 0,
        IncludeFittings = 1,
        IncludeProprietaryItems = 2,
        IncludeStandardConnections = 3,
    }
}
