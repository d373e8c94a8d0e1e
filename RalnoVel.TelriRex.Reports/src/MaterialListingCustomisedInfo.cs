/*
 * Describes the component summary listing, whose source types start with all four include flags
 * set.
 */
namespace RalnoVel.TelriRex.Reports
{
    public class MaterialListingCustomisedInfo : MaterialListingComponentInfo
    {
        public override string Name { get { return "Bill of Material Listing - Component Summary"; } }
        public override MaterialSourceTypes SourceTypes { get { return m_materialSourceTypes; } }
        /// <summary>
        /// One instance is kept per report info, so flag changes made through SourceTypes stay on
        /// this object.
        /// </summary>
        MaterialSourceTypes m_materialSourceTypes = new MaterialSourceTypes(true);
    }
}
