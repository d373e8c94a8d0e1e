/*
 * One recipient of an outgoing issue, as an editable CSLA object that can be selected by id, with
 * its delivery method, sort key, company, contact and address.
 */
using System;
using Csla.Core;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public interface IRecipient : IEditableBusinessObject, ISelectableHasId
    {
        Guid OutIssueId { get; }
        OutIssue OutIssue { get; }
        int DeliveryMethodSort { get; }
        string DeliveryMethod { get; }
        string FullIssueOrIssueAdvice { get; }
        string CompanyName { get; }
        string ContactName { get; }
        string AddressDescription { get; }
        string Address { get; }

        bool CanHaveReceipts { get; }
    }
}
