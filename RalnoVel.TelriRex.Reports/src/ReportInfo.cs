/*
 * Base description of a selectable report. Name is empty here and is overridden by each report;
 * ToString returns Name so bound lists display it.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Reports
{
    public class ReportInfo : SelectableBase
    {
        public virtual string Name
        {
            get { return ""; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
