using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A mail message queued in the EmailManager, with what the outbox, sent and failed lists
    /// show of it.
    /// </summary>
    public class EmailToSend
    {
        public EmailToSend(MailMessage message)
        {
            Message = message;
            StartDate = DateTime.Now;
        }

        public MailMessage Message { get; private set; }

        public string From { get { return Message.From == null ? string.Empty : Message.From.ToString(); } }
        public string To { get { return string.Join("; ", Message.To.Select(a => a.ToString())); } }
        public string Cc { get { return string.Join("; ", Message.CC.Select(a => a.ToString())); } }
        public string Bcc { get { return string.Join("; ", Message.Bcc.Select(a => a.ToString())); } }
        public string Subject { get { return Message.Subject ?? string.Empty; } }
        public string Body { get { return Message.Body ?? string.Empty; } }
        public string Attachments { get { return string.Join("; ", Message.Attachments.Select(a => a.Name)); } }
        public bool HasAttachments { get { return Message.Attachments.Count > 0; } }

        /// <summary>The display names of the To addressees, or their addresses.</summary>
        public string AddresseeNamesSummary
        {
            get { return string.Join("; ", Message.To.Select(a => string.IsNullOrEmpty(a.DisplayName) ? a.Address : a.DisplayName)); }
        }

        /// <summary>The subject, then the start of the body.</summary>
        public string ContentsSummary
        {
            get
            {
                string body = (Message.Body ?? string.Empty).Replace("\r", " ").Replace("\n", " ").Trim();
                if (body.Length > 100)
                    body = body.Substring(0, 100) + "...";
                return body == string.Empty ? Subject : Subject + " - " + body;
            }
        }

        /// <summary>Body and attachments, in kilobytes rounded up.</summary>
        public int SizeInKB
        {
            get
            {
                long size = (Message.Body ?? string.Empty).Length * 2L;
                foreach (var attachment in Message.Attachments)
                    if (attachment.ContentStream.CanSeek)
                        size += attachment.ContentStream.Length;
                return (int)((size + 1023) / 1024);
            }
        }

        /// <summary>When the message was put in the outbox.</summary>
        public DateTime StartDate { get; internal set; }

        /// <summary>When the message was sent or failed.</summary>
        public DateTime? EndDate { get; internal set; }

        public Exception Error { get; internal set; }
        public string ErrorText { get { return Error == null ? string.Empty : Error.Message; } }
        public string ErrorExceptionString { get { return Error == null ? string.Empty : Error.ToString(); } }

        public override string ToString()
        {
            return Subject;
        }
    }

    /// <summary>
    /// The EmailManager's outbox, sent and failed mail (what the email manager screen shows).
    /// </summary>
    public class EmailsToSend : BindingList<EmailToSend>
    {
    }
}
