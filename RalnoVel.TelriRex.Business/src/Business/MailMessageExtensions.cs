using System.Net.Mail;

namespace RalnoVel.TelriRex.Business
{
    public static class MailMessageExtensions
    {
        /// <summary>
        /// Checks if the mail message has any recipients
        /// </summary>
        public static bool HasRecipients(this MailMessage mailMessage)
        {
            return mailMessage.To.Count != 0 || mailMessage.CC.Count != 0 || mailMessage.Bcc.Count != 0;
        }
    }
}
