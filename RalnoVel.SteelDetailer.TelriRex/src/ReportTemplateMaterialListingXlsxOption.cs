namespace RalnoVel.SteelDetailer.TelriRex
{
    /// <summary>
    /// Options of the grouped-by-member, shipping and section listings: they have none.
    /// </summary>
    public enum ReportTemplateMaterialListingXlsxOption
    {
    }
}
