using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    /// <summary>
    /// ProcessHelper's hand-on to the desktop's opener under Mono (xdg-open, here one on PATH that writes down what
    /// it is given).
    /// </summary>
    public class ProcessHelperTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "ProcessHelperTests-" + Guid.NewGuid().ToString("N"));
        private readonly string m_path = Environment.GetEnvironmentVariable("PATH");
        private string Opened => Path.Combine(m_folder, "opened.txt");

        public ProcessHelperTests()
        {
            Directory.CreateDirectory(m_folder);
            string opener = Path.Combine(m_folder, "xdg-open");
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> \"" + Opened + "\"\n");
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", m_folder + ":" + m_path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", m_path);
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// A bookmark or company website written without its scheme (www.example.org), which Windows' shell opens as a
        /// web address, reaches the opener as one.
        /// </summary>
        [Fact]
        public void WebsiteWithoutSchemeReachesTheOpenerAsAWebAddress()
        {
            ProcessHelper.TryOpenWebsite("www.example.org");

            for (int i = 0; i < 50 && !File.Exists(Opened); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(Opened));
            Assert.Equal("http://www.example.org", File.ReadAllText(Opened).Trim());
        }

        /// <summary>
        /// New document from a template whose file is missing: the start's own error is shown, as on Windows, and
        /// nothing goes to the opener.
        /// </summary>
        [Fact]
        public void MissingFileShowsTheErrorAndIsNotHandedOn()
        {
            string shown = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    FormMessage box = Application.OpenForms.OfType<FormMessage>().FirstOrDefault(f => f.Visible);
                    shown = box?.InstructionText ?? shown;
                    box?.Close();
                };
                timer.Start();
                ProcessHelper.TryStart(Path.Combine(m_folder, "Memo.dotx"));
            }

            Thread.Sleep(1000);
            Assert.Equal("Cannot find the specified file", shown);
            Assert.False(File.Exists(Opened));
        }
    }
}
