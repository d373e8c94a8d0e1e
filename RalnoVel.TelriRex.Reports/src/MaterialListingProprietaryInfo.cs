/*
 * Describes the proprietary item summary material listing, which selects proprietary sources only.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingProprietaryInfo : MaterialListingComponentInfo
    {
        public override string Name
        {
            get { return "Bill of Material Listing - Proprietary Item Summary"; }
        }

        /// <summary>
        /// Builds a new instance on each read with only IncludeProprietary set, so a caller that
        /// changes the result leaves later reads unaffected.
        /// </summary>
        public override MaterialSourceTypes SourceTypes
        {
            get
            {
                return new MaterialSourceTypes()
                {
                    IncludeProprietary = true
                };
            }
        }
    }
}
