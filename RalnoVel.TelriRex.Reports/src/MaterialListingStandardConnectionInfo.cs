/*
 * Describes the standard connection summary material listing, which selects standard connection
 * sources only.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingStandardConnectionInfo : MaterialListingComponentInfo
    {
        public override string Name
        {
            get { return "Bill of Material Listing - Standard Connection Summary"; }
        }

        /// <summary>
        /// Builds a new instance on each read with only IncludeStandardConnection set, so a caller
        /// that changes the result leaves later reads unaffected.
        /// </summary>
        public override MaterialSourceTypes SourceTypes
        {
            get
            {
                return new MaterialSourceTypes()
                {
                    IncludeStandardConnection = true
                };
            }
        }
    }
}
