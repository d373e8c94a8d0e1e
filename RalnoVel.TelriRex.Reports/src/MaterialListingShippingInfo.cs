/*
 * Names the shipping summary material listing; it declares no source types.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingShippingInfo : ReportInfo
    {
        public override string Name { get { return "Bill of Material Listing - Shipping Summary"; } }
    }
}
