/*
 * Immutable record of one e-mail recipient of an outgoing issue, built from flat column values.
 * The constructor keeps the recipient's id, issue id, To/Cc/Bcc role, advice-only and web-portal
 * flags, optional portal link id and receipt array as given. It folds the company, contact and
 * address fields into a single EmailAddressInfo.
 */
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    using RalnoVel.TelriRex.DalEf;
    using System;

    class DalEfRecipientEmail
    {
        public Guid Id { get; private set; }
        public Guid OutIssueId { get; private set; }
        public EmailAddressInfo EmailAddressInfo { get; private set; }
        public EmailToCcBcc EmailToCcBcc { get; private set; }
        public bool IsAdviceOnly { get; private set; }
        public bool IsWebPortalRecipient { get; private set; }
        public Guid? WebPortalLinkId { get; private set; }
        public OutTransmittalReceipt[] OutTransmittalReceipts { get; private set; }

        public DalEfRecipientEmail(Guid id, Guid outIssueId, Guid companyId, string companyName, Guid contactId, string surname, string firstName,
            Guid emailAddressId, string description, string email, EmailToCcBcc emailToCcBcc,
            bool isAdviceOnly, bool isWebPortalAccount, bool isWebPortalRecipient, Guid? webPortalLinkId, OutTransmittalReceipt[] outTransmittalReceipts)
        {
            Id = id;
            OutIssueId = outIssueId;
            // The isWebPortalAccount argument is kept only inside EmailAddressInfo, whereas
            // isWebPortalRecipient gets its own property.
            EmailAddressInfo = new EmailAddressInfo(companyId, companyName, contactId, surname, firstName, emailAddressId, description, email, isWebPortalAccount);
            EmailToCcBcc = emailToCcBcc;
            IsAdviceOnly = isAdviceOnly;
            IsWebPortalRecipient = isWebPortalRecipient;
            WebPortalLinkId = webPortalLinkId;
            OutTransmittalReceipts = outTransmittalReceipts;
        }
    }
}
