/*
 * Base for material listing reports that state which material source types they include.
 */
namespace RalnoVel.TelriRex.Reports
{
    public abstract class MaterialListingComponentInfo : ReportInfo
    {
        public abstract MaterialSourceTypes SourceTypes { get; }
    }
}
