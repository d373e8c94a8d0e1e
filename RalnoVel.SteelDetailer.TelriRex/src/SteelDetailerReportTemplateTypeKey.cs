namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Template type keys of the material listings. Keys of every report plug-in share one range
    /// and are saved with the templates, so these start at 101, clear of the keys of
    /// RalnoVel.TelriRex.Business.ReportTemplateTypeKey.
    /// </summary>
    public enum SteelDetailerReportTemplateTypeKey
    {
        MaterialListingGroupedByMemberXlsx = 101,
        MaterialListingShippingSummaryXlsx = 102,
        MaterialListingSectionSummaryXlsx = 103,
        MaterialListingComponentSummaryXlsx = 104,
    }
}
