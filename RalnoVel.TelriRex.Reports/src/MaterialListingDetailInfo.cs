/*
 * Names the grouped-by-member material listing through the static NAME field.
 */
namespace RalnoVel.TelriRex.Reports
{
	public class MaterialListingDetailInfo : ReportInfo
	{
		public static string NAME = "Bill of Material Listing - Grouped by Member";
		public override string Name { get { return NAME; } }
	}
}
