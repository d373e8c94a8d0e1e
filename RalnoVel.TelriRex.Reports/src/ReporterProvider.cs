using System.ComponentModel.Composition;
using RalnoVel.TelriRex.Reports.DrawingRegister;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Exported through MEF so the host discovers this provider without a direct reference.
    /// </summary>
    [Export(typeof (IReporterProvider))]
    public class ReporterProvider : IReporterProvider
    {
        /// <summary>
        /// The drawing and document registers and the issue register by recipient (of
        /// RalnoVel.TelriRex.Business) are offered here. A new list is built on each call, so
        /// callers may change it freely.
        /// </summary>
        public Reporters GetReporters()
        {
            var reporters = new Reporters
            {
                GetDrawingRegisterXlsxReporter(),
                GetDocumentRegisterXlsxReporter(),
                new IssueRegisterReporter()
            };

            return reporters;
        }

        /// <summary>
        /// Static so callers can make one reporter without going through discovery.
        /// </summary>
        public static DrawingRegisterXlsxReporter GetDrawingRegisterXlsxReporter()
        {
            return new DrawingRegisterXlsxReporter();
        }

        public static DocumentRegisterXlsxReporter GetDocumentRegisterXlsxReporter()
        {
            return new DocumentRegisterXlsxReporter();
        }
    }
}
