/*
 * Names the Selvevio mark number tracking sheet listing through the const NAME.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingSelvevioMarkNumberTrackingSheetInfo : ReportInfo
    {
        public const string NAME = "Material Listing - Selvevio Mark Number Tracking Sheet";
        public override string Name {get { return NAME; }}
    }
}
