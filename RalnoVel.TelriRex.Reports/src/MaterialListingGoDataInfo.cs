/*
 * Names the Go Data material listing; NAME is a const that can be read without an instance.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingGoDataInfo : ReportInfo
    {
        public const string NAME = "Bill of Material Listing - Go Data";
        public override string Name { get { return NAME; } }
    }
}
