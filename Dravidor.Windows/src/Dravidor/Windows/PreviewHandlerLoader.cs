using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Dravidor.Windows
{
    /// <summary>
    /// Works out, in the background, how CtlPreviewHandler previews a file: text (plain-text
    /// extensions and those registered for the product), image, web page, DWG drawing, or a shell
    /// preview handler. No shell preview handlers are registered on this system, so other files
    /// end with "no preview available".
    /// </summary>
    public class PreviewHandlerLoader : BackgroundWorker
    {
        private static readonly Dictionary<string, HashSet<string>> s_textFileExtensions = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        private static readonly string[] s_plainTextExtensions = { ".txt", ".csv", ".log", ".ini", ".config", ".xml", ".json", ".sql", ".lsp", ".scr", ".bat", ".cmd", ".ps1" };
        private static readonly string[] s_imageExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".tif", ".tiff", ".ico" };
        private static readonly string[] s_webExtensions = { ".htm", ".html", ".mht", ".svg" };
        private const long MAX_TEXT_LENGTH = 4 * 1024 * 1024;

        private readonly string m_productName;
        private readonly string m_tempFolder;

        public PreviewHandlerLoader(string productName, string fileName, string tempFolder)
        {
            m_productName = productName;
            m_tempFolder = tempFolder;
            FileName = fileName;
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// File extensions whose files the product previews as text, added to the plain-text
        /// ones ("txt" and ".txt" are the same).
        /// </summary>
        public static void RegisterTextFileExtensions(string productName, IEnumerable<string> extensions)
        {
            lock (s_textFileExtensions)
            {
                var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var extension in extensions ?? Enumerable.Empty<string>())
                {
                    if (string.IsNullOrWhiteSpace(extension)) continue;
                    string e = extension.Trim();
                    set.Add(e.StartsWith(".") ? e : "." + e);
                }
                s_textFileExtensions[productName ?? string.Empty] = set;
            }
        }

        private bool IsRegisteredTextExtension(string extension)
        {
            lock (s_textFileExtensions)
                return s_textFileExtensions.TryGetValue(m_productName ?? string.Empty, out var set) && set.Contains(extension);
        }

        public string FileName { get; }
        public bool FileExists { get; private set; }
        public bool IsPdf { get; private set; }
        public bool IsDwg { get; private set; }
        public string ErrorMessage { get; private set; }
        public string Text { get; private set; }
        public Image Image { get; private set; }
        public string HtmlText { get; private set; }
        public string Url { get; private set; }
        /// <summary>
        /// An HTML file (in the temporary folder) that shows an e-mail message.
        /// </summary>
        public string OutlookMessage { get; private set; }
        /// <summary>
        /// The shell preview handler (an IPreviewHandler) for the file; none here.
        /// </summary>
        public object PreviewHandler { get; private set; }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            string extension = Path.GetExtension(FileName ?? string.Empty).ToLowerInvariant();
            FileExists = !string.IsNullOrEmpty(FileName) && File.Exists(FileName);
            IsPdf = extension == ".pdf";
            IsDwg = extension == ".dwg";
            if (!FileExists)
            {
                ErrorMessage = string.Format(StringsWin.File0CouldNotBeFound, FileName);
                return;
            }
            if (CancellationPending) { e.Cancel = true; return; }

            if (s_plainTextExtensions.Contains(extension) || IsRegisteredTextExtension(extension))
            {
                if (new FileInfo(FileName).Length > MAX_TEXT_LENGTH) { ErrorMessage = StringsWin.PreviewCouldNotBeGenerated; return; }
                Text = File.ReadAllText(FileName);
            }
            else if (s_imageExtensions.Contains(extension))
            {
                // Read into memory so the file is not kept open by the image.
                using (var stream = new MemoryStream(File.ReadAllBytes(FileName)))
                    Image = new Bitmap(Image.FromStream(stream));
            }
            else if (s_webExtensions.Contains(extension))
                Url = Path.GetFullPath(FileName);
            else if (extension == ".eml")
                OutlookMessage = WriteMessageAsHtml();
            else if (!IsDwg)
                ErrorMessage = StringsWin.NoPreviewAvailable;
        }

        /// <summary>
        /// Writes the message's text (headers and body, as stored) to an HTML file in the
        /// temporary folder.
        /// </summary>
        private string WriteMessageAsHtml()
        {
            Directory.CreateDirectory(m_tempFolder);
            string htmlFile = Path.Combine(m_tempFolder, Path.GetFileNameWithoutExtension(FileName) + ".htm");
            string text = System.Net.WebUtility.HtmlEncode(File.ReadAllText(FileName));
            File.WriteAllText(htmlFile, "<html><body><pre>" + text + "</pre></body></html>");
            return htmlFile;
        }
    }
}
