using System;
using System.IO;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// File names of the emails filed in an email box folder.
    /// </summary>
    public static class EmailHelper
    {
        private const string EXTENSION = ".msg";
        private const int MAXIMUM_NAME_LENGTH = 150;

        /// <summary>
        /// Builds "yyyy-MM-dd HHmm sender - subject.msg" in the folder; the sender is the name, or
        /// the address when there is no name. Characters a file name cannot hold become '_'.
        /// </summary>
        public static string GenerateFileName(string folderPath, string fromAddress, string fromName, string subject, DateTime dateReceived)
        {
            string sender = string.IsNullOrWhiteSpace(fromName) ? fromAddress : fromName;
            string name = dateReceived.ToLocalTime().ToString("yyyy-MM-dd HHmm");
            if (!string.IsNullOrWhiteSpace(sender))
                name += " " + sender.Trim();
            if (!string.IsNullOrWhiteSpace(subject))
                name += " - " + subject.Trim();

            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            name = new string(name.Select(c => invalid.Contains(c) || char.IsControl(c) ? '_' : c).ToArray()).Trim();
            if (name.Length > MAXIMUM_NAME_LENGTH)
                name = name.Substring(0, MAXIMUM_NAME_LENGTH).TrimEnd();

            return Path.Combine(folderPath ?? string.Empty, name + EXTENSION);
        }

        /// <summary>
        /// Returns the path itself when no file has it, otherwise the first free " (2)", " (3)"...
        /// variant.
        /// </summary>
        public static string AvoidFileNameClash(string filePath)
        {
            if (!File.Exists(filePath))
                return filePath;
            string extension = Path.GetExtension(filePath);
            string withoutExtension = filePath.Substring(0, filePath.Length - extension.Length);
            for (int i = 2; ; i++)
            {
                string candidate = withoutExtension + " (" + i.ToString() + ")" + extension;
                if (!File.Exists(candidate))
                    return candidate;
            }
        }
    }
}
