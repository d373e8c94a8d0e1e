/*
 * Names the drawing register XLSX report with the plural friendly name of the drawing register
 * template key.
 */
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    public class DrawingRegisterXlsxInfo : ReportInfo
    {
        public override string Name { get { return ReportTemplateTypeKey.DrawingRegister.GetFriendlyName(inPlural: true); } }

    }
}
