using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// An Outlook mail waiting to be filed, with the options to file it with. It is kept in a file of its own,
    /// named after the mail's search key, in the user's folder of mails to file, until the mail is filed.
    /// </summary>
    public class EmailToFile : EmailFilerOptions
    {
        private EmailToFile(string searchKey, IEmailBox emailBox, string category, string folderPath, bool createCategorySubfolders,
            string tags, string notes, bool deleteAfterFiling, EmailFilerMode mode, EmailImportMode importMode)
            : base(emailBox, category, folderPath, createCategorySubfolders, tags, notes, deleteAfterFiling, mode, importMode)
        {
            FilePath = MakeFilePath(searchKey);
        }

        /// <summary>
        /// The file that keeps this mail waiting.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// The mail with this search key that waits to be filed, or null when none does.
        /// </summary>
        public static EmailToFile GetEmailToFile(string searchKey)
        {
            string filePath = MakeFilePath(searchKey);
            if (!File.Exists(filePath))
                return null;

            XElement root = XDocument.Load(filePath).Root;
            string emailBoxId = (string)root.Element("EmailBoxId");
            IEmailBox emailBox = string.IsNullOrEmpty(emailBoxId) ? null : RalnoVel.TelriRex.Business.EmailBox.GetEmailBox(new Guid(emailBoxId));
            return new EmailToFile(searchKey, emailBox,
                (string)root.Element("Category"),
                (string)root.Element("FolderPath"),
                (bool?)root.Element("CreateCategorySubfolders") ?? false,
                (string)root.Element("Tags"),
                (string)root.Element("Notes"),
                (bool?)root.Element("DeleteAfterFiling") ?? false,
                (EmailFilerMode)((int?)root.Element("Mode") ?? 0),
                (EmailImportMode)((int?)root.Element("ImportMode") ?? 0));
        }

        /// <summary>
        /// A mail with this search key, to file with the default options.
        /// </summary>
        public static EmailToFile NewEmailToFile(string searchKey)
        {
            return new EmailToFile(searchKey, null, null, null, false, null, null, false, EmailFilerMode.Default, EmailImportMode.LeaveInOriginalLocation);
        }

        /// <summary>
        /// The mail waits no longer.
        /// </summary>
        public void DeleteFile()
        {
            if (File.Exists(FilePath))
                File.Delete(FilePath);
        }

        private static string MakeFilePath(string searchKey)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeldaLin Software", "TelriRex", "EmailsToFile");
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(searchKey ?? string.Empty));
                return Path.Combine(folder, BitConverter.ToString(hash).Replace("-", string.Empty) + ".xml");
            }
        }
    }
}
