/*
 * A BindingList of report descriptions, which raises change notifications for data binding.
 */
using System.ComponentModel;

namespace RalnoVel.TelriRex.Reports
{
    public class ReportList : BindingList<ReportInfo>
    {
    }
}
