/*
 * Names the bolt list schedule XLSX report by adding " XLSX" after the shared bolt list schedule
 * string.
 */
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.Reports
{
    public class BoltListScheduleXlsxInfo : ReportInfo
    {
        public override string Name
        {
            get { return StringsCtb.BoltListSchedule + " XLSX"; }
        }
    }
}
