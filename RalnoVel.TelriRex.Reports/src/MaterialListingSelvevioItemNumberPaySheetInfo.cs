/*
 * Names the Selvevio item number pay sheet listing through the const NAME.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingSelvevioItemNumberPaySheetInfo : ReportInfo
    {
        public const string NAME = "Material Listing - Selvevio Item Number Pay Sheet";
        public override string Name {get { return NAME; }}
    }
}
