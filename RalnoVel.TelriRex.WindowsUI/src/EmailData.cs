/*
 * Holds one email id, the Email loaded for it at construction, and the filer mode for a name
 * clash, which starts as Default.
 */
using System;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class EmailData
    {
        public Guid EmailId { get; private set; }
        public Email Email { get; private set; }
        public EmailFilerMode FilerMode { get; set; }

        public EmailData(Guid emailId)
        {
            this.EmailId = emailId;
            this.Email = Email.GetEmail(emailId);
            this.FilerMode = EmailFilerMode.Default;
        }
    }
}
