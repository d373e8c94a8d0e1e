/*
 * Builds application-side Email records from Outlook mail items and files the messages to disk.
 * MakeSearchKey condenses a mail item into a text key that GetEmailToFile and NewEmailToFile pass
 * on to EmailToFile. CreateEmail copies headers, recipients and attachment names into a new Email
 * without writing anything. FileEmail calls CreateEmail, picks a path, saves the message as a
 * Unicode MSG file, checks that the file exists, and only then saves the record and announces the
 * change. The options overload only unpacks its settings into the full FileEmail.
 */
using RalnoVel.TelriRex.Business;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dravidor.Business;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using Dravidor.Office;

namespace RalnoVel.TelriRex.Office
{
    public static class EmailExtensions
    {
        /// <summary>
        /// AppendLine puts the subject, each recipient address in collection order, and the
        /// plain-text Body on separate lines, so changing any of these changes the key.
        /// </summary>
        public static string MakeSearchKey(this Outlook.MailItem mailItem)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(mailItem.Subject);

            foreach (Outlook.Recipient recipient in mailItem.Recipients)
                builder.AppendLine(recipient.Address);

            builder.AppendLine(mailItem.Body);

            return builder.ToString();
        }

        /// <summary>
        /// Both this method and NewEmailToFile build the key through MakeSearchKey, so they hand
        /// EmailToFile the same text for the same item.
        /// </summary>
        public static EmailToFile GetEmailToFile(this Outlook.MailItem mailItem)
        {
            string searchKey = mailItem.MakeSearchKey();
            return EmailToFile.GetEmailToFile(searchKey);
        }

        public static EmailToFile NewEmailToFile(this Outlook.MailItem mailItem)
        {
            string searchKey = mailItem.MakeSearchKey();
            return EmailToFile.NewEmailToFile(searchKey);
        }

        public static Email CreateEmail(
            this Outlook.MailItem mailItem,
            IEmailBox emailBox,
            string category=null,
            string tags = null,
            string notes = null)
        {
            // A null box returns null before anything is read from the mail item; FileEmail relies
            // on this to skip all disk work.
            if (emailBox == null) return null;

            Email email = Email.NewEmail(emailBox);

            email.Subject = mailItem.Subject;
            email.FromAddress = mailItem.SenderEmailAddress;
            email.FromName = mailItem.SenderName;
            // The record keeps the HTML body, while the search key above uses the plain-text body.
            email.Body = mailItem.HTMLBody;
            email.DateReceived = mailItem.ReceivedTime;

            // Only non-null arguments overwrite a field, so omitted ones keep whatever
            // Email.NewEmail set.
            if (category != null) email.Category = category;
            if (tags != null) email.Tags = tags;
            if (notes != null) email.Notes = notes;

            foreach (Outlook.Recipient recipient in mailItem.Recipients)
            {
                EmailRecipient emailRecip = email.Recipients.AddNew();
                emailRecip.Name = recipient.Name;
                emailRecip.Address = recipient.Address;
                // Recipient types other than To, CC and BCC leave ToCcBcc at its default.
                switch (recipient.Type)
                {
                    case (int)Outlook.OlMailRecipientType.olTo: emailRecip.ToCcBcc = EmailToCcBcc.To; break;
                    case (int)Outlook.OlMailRecipientType.olCC: emailRecip.ToCcBcc = EmailToCcBcc.Cc; break;
                    case (int)Outlook.OlMailRecipientType.olBCC: emailRecip.ToCcBcc = EmailToCcBcc.Bcc; break;
                }
            }

            string htmlBody = mailItem.HTMLBody;
            foreach (Outlook.Attachment attachment in mailItem.Attachments)
            {
                string contentId = attachment.ContentId();

                attachment.Type.Dump(contentId);

                // Attachments whose content id appears in the HTML body are skipped, so inline
                // images shown in the message are not listed; those with no id or an unused id are
                // listed by display name.
                if (string.IsNullOrEmpty(contentId) || !htmlBody.Contains(contentId))
                {
                    EmailAttachment emailAttachment = email.Attachments.AddNew();
                    emailAttachment.FileName = attachment.DisplayName;
                }
            }

            return email;
        }

        public static Email FileEmail(
            this Outlook.MailItem mailItem,
            IEmailBox emailBox, 
            string category=null, 
            string folderPath = null,
            bool createCategorySubfolders=false,
            string tags = null,
            string notes = null,
            string fileName = null
            )
        {
            Email email = mailItem.CreateEmail(emailBox, category, tags, notes);
            if (email != null)
            {
                // An explicit file name wins; otherwise the name is generated from the folder path
                // and the subfolder flag.
                if (fileName != null)
                    email.FileName = fileName;
                else
                    email.GenerateFileName(folderPath, createCategorySubfolders);

                string destination = email.FilePath;
                string dir = Path.GetDirectoryName(destination);
                // The target folder is created first so SaveAs has a directory to write into.
                Directory.CreateDirectory(dir);

                mailItem.SaveAs(destination, Outlook.OlSaveAsType.olMSGUnicode);

                // The record is saved only after the MSG file is confirmed on disk, so a failed
                // save throws and leaves no record.
                if (!File.Exists(destination))
                    throw new FileNotFoundException(StringsCto.FileNotFoundAfterBeingSaved, destination);

                // The instance returned by Save replaces the local one, and that instance is what
                // gets broadcast and returned.
                email = email.Save();

                MessageObjectChanged.TrySendObjectChangedMessage(email);
            }
            return email;
        }

        public static Email FileEmail(
            this Outlook.MailItem mailItem,
            EmailFilerOptions filerOptions, 
            string filename=null
            )
        { 
            return FileEmail(mailItem, 
                filerOptions.EmailBox, 
                filerOptions.Category, 
                filerOptions.FolderPath, 
                filerOptions.CreateCategorySubfolders,
                filerOptions.Tags,
                filerOptions.Notes,
                filename);
        }
    }
}
