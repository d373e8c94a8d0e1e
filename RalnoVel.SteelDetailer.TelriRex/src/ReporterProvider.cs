/*
 * Exported through MEF as an IReporterProvider. GetReporters returns a collection that holds one
 * MaterialListingReporter, and each call to GetMaterialListingReporter creates a new instance.
 */
using Dravidor.Cooperative.Business;
using System.ComponentModel.Composition;

namespace RalnoVel.SteelDetailer.TelriRex
{
    [Export(typeof(IReporterProvider))]
    public class ReporterProvider : IReporterProvider
    {
        public Reporters GetReporters()
        {
            Reporters reporters = new Reporters();
            reporters.Add(GetMaterialListingReporter());
            return reporters;
        }

        public static MaterialListingReporter GetMaterialListingReporter()
        {
            return new MaterialListingReporter();
        }
    }
}
