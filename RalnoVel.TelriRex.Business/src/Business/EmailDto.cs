using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One fetched email row with its owner's folders, recipients and attachments, handed to
    /// Email.Child_Fetch.
    /// </summary>
    internal class EmailDto : OwnedFolderItemOwnerNameDto
    {
        public DalEf.Email Email { get; set; }

        public DalEfEmailRecipients Recipients { get; private set; }
        public DalEfEmailAttachments Attachments { get; private set; }

        public bool CanEdit { get; set; }

        public EmailDto() : base()
        {
            Recipients = new DalEfEmailRecipients();
            Attachments = new DalEfEmailAttachments();
        }
    }

    /// <summary>The recipient rows of one email.</summary>
    internal class DalEfEmailRecipients : System.Collections.Generic.List<DalEf.EmailRecipient>
    {
    }

    /// <summary>The attachment rows of one email.</summary>
    internal class DalEfEmailAttachments : System.Collections.Generic.List<DalEf.EmailAttachment>
    {
    }
}
