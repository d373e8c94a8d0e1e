namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Listing limited to fitting material.
    /// </summary>
    public class MaterialListingFittingInfo : MaterialListingComponentInfo
    {
        public override string Name
        {
            get { return "Bill of Material Listing - Fitting Summary"; }
        }

        public override MaterialSourceTypes SourceTypes
        {
            get
            {
                // A fresh instance on each read, with only fittings enabled.
                return new MaterialSourceTypes()
                {
                    IncludeFitting = true
                };
            }
        }
    }
}
