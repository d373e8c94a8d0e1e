/*
 * Names the KISS material listing; NAME is a const that can be read without an instance.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingKissInfo : ReportInfo
    {
        public const string NAME = "Bill of Material Listing - KISS"; 
        public override string Name {get { return NAME; }}
    }
}
