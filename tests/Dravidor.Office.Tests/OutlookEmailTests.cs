/*
 * Sends one templated e-mail through OutlookEmail and reads it back from the Sent Items folder
 * through the Outlook object model. It checks the substituted text, the recipient roles and the
 * attachment.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dravidor.Office.Tests
{
    public class OutlookEmailTests
    {
        /// <summary>An issue e-mail: keys replaced, recipients in their roles, the advice attached.</summary>
        [Fact]
        public void SendMailSendsTheFilledInMail()
        {
            // A new folder per run, named by a GUID, holds the attachment and is where
            // OFFICE_STANDIN_MAILSTORE points, so the sent folder read below should hold only this
            // mail.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Dravidor.Office.Tests-" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.SetEnvironmentVariable("OFFICE_STANDIN_MAILSTORE", Path.Combine(folder, "Outlook"));
            string advice = Path.Combine(folder, "advice.pdf");
            File.WriteAllText(advice, "%PDF-1.4");
            var email = new OutlookEmail { Subject = "Issue {Number}", Body = "Dear {Name},\r\nplease find the drawings." };
            email.TemplateKeyValues.Add("{Number}", "42");
            email.TemplateKeyValues.Add("{Name}", "Ann");
            email.RecipientsTo.AddRecipient("ann@example.com");
            email.RecipientsCc.AddRecipient("bob@example.com");
            email.Attachments.Add(advice);

            email.SendMail(false);

            var sent = new Outlook.Application().GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail).Items;
            // Single fails if the sent folder holds no mail or more than one.
            var mail = sent.Cast<Outlook.MailItem>().Single();
            Assert.Equal("Issue 42", mail.Subject);
            Assert.StartsWith("Dear Ann,", mail.Body);
            // Recipient.Type is an int, so the enum values are cast for the comparison.
            var recipients = mail.Recipients.Cast<Outlook.Recipient>().ToDictionary(r => r.Address, r => r.Type);
            Assert.Equal((int)Outlook.OlMailRecipientType.olTo, recipients["ann@example.com"]);
            Assert.Equal((int)Outlook.OlMailRecipientType.olCC, recipients["bob@example.com"]);
            // The attachment is named by its file name alone, without the temporary folder.
            Assert.Equal("advice.pdf", mail.Attachments.Cast<Outlook.Attachment>().Single().DisplayName);
        }
    }
}
