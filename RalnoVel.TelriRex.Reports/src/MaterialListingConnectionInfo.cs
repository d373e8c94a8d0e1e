/*
 * Describes the connection summary material listing, which selects connection sources only.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingConnectionInfo : MaterialListingComponentInfo
    {
        public override string Name
        {
            get { return "Bill of Material Listing - Connection Summary"; }
        }

        /// <summary>
        /// Builds a new instance on each read with only IncludeConnection set, so a caller that
        /// changes the result leaves later reads unaffected.
        /// </summary>
        public override MaterialSourceTypes SourceTypes
        {
            get
            {
                return new MaterialSourceTypes()
                {
                    IncludeConnection = true
                };
            }
        }
    }
}
