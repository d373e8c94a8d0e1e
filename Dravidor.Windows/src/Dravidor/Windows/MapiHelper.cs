using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Dravidor.Windows
{
    /// <summary>
    /// Opens a new e-mail in the user's mail program with files attached (on Windows through
    /// Simple MAPI; here through the desktop's xdg-email).
    /// </summary>
    public class MapiHelper
    {
        private readonly List<string> m_attachments = new List<string>();

        public void AddAttachment(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath)) m_attachments.Add(filePath);
        }

        /// <summary>
        /// Opens the new e-mail with the subject, body and attachments; throws when no mail
        /// program can be started.
        /// </summary>
        public void SendMailPopup(string subject = null, string body = null)
        {
            var arguments = new List<string>();
            if (!string.IsNullOrEmpty(subject)) { arguments.Add("--subject"); arguments.Add(subject); }
            if (!string.IsNullOrEmpty(body)) { arguments.Add("--body"); arguments.Add(body); }
            foreach (var attachment in m_attachments) { arguments.Add("--attach"); arguments.Add(attachment); }
            var info = new ProcessStartInfo("xdg-email", string.Join(" ", arguments.Select(Quote)))
            {
                UseShellExecute = false,
            };
            Process.Start(info);
        }

        private static string Quote(string argument) => "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
