/*
 * Names the section summary material listing; it declares no source types.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingSectionInfo : ReportInfo
    {
        public override string Name { get { return "Bill of Material Listing - Section Summary"; } }
    }
}
