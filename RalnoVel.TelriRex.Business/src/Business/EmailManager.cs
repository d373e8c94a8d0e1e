using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The outbox of the emails TelriRex sends itself (issue advices, web portal accounts). A
    /// background thread sends them one at a time over SMTP to the mail server of the
    /// configuration (SmtpServer as "host" or "host:port", with EmailUserName and EmailPassword
    /// when a user name is set); each then moves to the sent or the failed list.
    /// </summary>
    public class EmailManager
    {
        /// <summary>The environment variable that overrides Configuration.SmtpServer.</summary>
        public const string SMTP_SETTING_NAME = "TELRIREX_SMTP";

        private static readonly object s_lock = new object();
        private static EmailManager s_instance;

        public static EmailManager Instance
        {
            get
            {
                lock (s_lock)
                {
                    if (s_instance == null)
                        s_instance = new EmailManager();
                    return s_instance;
                }
            }
        }

        private readonly object m_lock = new object();
        private readonly AutoResetEvent m_wake = new AutoResetEvent(false);
        private Thread m_thread;

        private EmailManager()
        {
            Outbox = new EmailsToSend();
            SentMail = new EmailsToSend();
            FailedMail = new EmailsToSend();
        }

        public EmailsToSend Outbox { get; private set; }
        public EmailsToSend SentMail { get; private set; }
        public EmailsToSend FailedMail { get; private set; }

        /// <summary>The message being sent now, or null.</summary>
        public EmailToSend MailNowSending { get; private set; }

        public event EventHandler MailNowSendingChanged;

        public List<EmailToSend> GetOutboxCopy()
        {
            lock (m_lock) return Outbox.ToList();
        }

        public List<EmailToSend> GetSentMailCopy()
        {
            lock (m_lock) return SentMail.ToList();
        }

        public List<EmailToSend> GetFailedMailCopy()
        {
            lock (m_lock) return FailedMail.ToList();
        }

        public void AddToOutbox(EmailToSend email)
        {
            lock (m_lock)
            {
                email.StartDate = DateTime.Now;
                email.EndDate = null;
                email.Error = null;
                Outbox.Add(email);
                EnsureThread();
            }
            m_wake.Set();
        }

        /// <summary>
        /// A message that is being sent already cannot be taken back.
        /// </summary>
        public void RemoveFromOutbox(EmailToSend email)
        {
            lock (m_lock)
            {
                if (email != MailNowSending)
                    Outbox.Remove(email);
            }
        }

        public void RetryFailedMail(EmailToSend email)
        {
            lock (m_lock)
            {
                if (!FailedMail.Remove(email))
                    return;
            }
            AddToOutbox(email);
        }

        private void EnsureThread()
        {
            if (m_thread != null)
                return;
            m_thread = new Thread(Run) { IsBackground = true, Name = "TelriRex email outbox" };
            m_thread.Start();
        }

        private void Run()
        {
            while (true)
            {
                EmailToSend email;
                lock (m_lock)
                    email = Outbox.FirstOrDefault();
                if (email == null)
                {
                    m_wake.WaitOne();
                    continue;
                }

                SetMailNowSending(email);
                Exception error = null;
                try
                {
                    Send(email.Message);
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                lock (m_lock)
                {
                    Outbox.Remove(email);
                    email.EndDate = DateTime.Now;
                    email.Error = error;
                    if (error == null)
                        SentMail.Add(email);
                    else
                        FailedMail.Add(email);
                }
                SetMailNowSending(null);
            }
        }

        private void SetMailNowSending(EmailToSend email)
        {
            MailNowSending = email;
            MailNowSendingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sends through the configured mail server; a message without a sender is sent from the
        /// configured address.
        /// </summary>
        private static void Send(MailMessage message)
        {
            var configuration = Configuration.Instance;
            // TELRIREX_SMTP ("host" or "host:port"), when set, points the outbox at another
            // server than the configuration's, e.g. one on this machine.
            string server = (Environment.GetEnvironmentVariable(SMTP_SETTING_NAME) ?? configuration.SmtpServer).Trim();
            if (server == string.Empty)
                throw new InvalidOperationException(StringsCtb.SmtpServer + ": " + Dravidor.Business.StringsBiz.Required);

            int port = 25;
            int colon = server.LastIndexOf(':');
            if (colon > 0 && int.TryParse(server.Substring(colon + 1), out int parsedPort))
            {
                port = parsedPort;
                server = server.Substring(0, colon);
            }

            if (message.From == null && configuration.EmailAddress.Trim() != string.Empty)
                message.From = new MailAddress(configuration.EmailAddress.Trim(), configuration.EmailDisplayName.Trim());

            using (var client = new SmtpClient(server, port))
            {
                if (configuration.EmailUserName.Trim() != string.Empty)
                    client.Credentials = new NetworkCredential(configuration.EmailUserName.Trim(), configuration.EmailPassword);
                client.Send(message);
            }
        }
    }
}
