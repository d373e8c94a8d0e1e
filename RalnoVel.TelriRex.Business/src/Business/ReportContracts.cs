/*
 * A bindable list of ReportContract entries that adds nothing to BindingList.
 */
namespace RalnoVel.TelriRex.Business
{
    using Dravidor.Cooperative.Business;
    using System;
    using System.ComponentModel;

    [Serializable]
    public class ReportContracts : BindingList<ReportContract>
    {

    }
}
