using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>
        /// A click on an empty file field (a drawing type's border) browses, and the file picked is not also opened by
        /// the same click: Mono raises LinkClicked after Click, when the browse has filled the field.
        /// </summary>
        [Fact]
        public void ClickOnAnEmptyFileFieldOnlyBrowses()
        {
            string border = Path.Combine(m_folder, "Border.dwg");
            File.WriteAllText(border, "");
            var field = new CtlFileFolderBrowser { Dock = DockStyle.Fill };
            using (var form = new Form())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                form.Controls.Add(field);
                form.Show();
                // A field shown filled, then emptied (a type without a border after one with): where the text stood
                // is still a link to Mono's label.
                field.linkValue.Text = border;
                Application.DoEvents();
                field.linkValue.Text = "";
                timer.Tick += (s, e) =>
                {
                    // Mono's open dialog: the file's name typed in, then Open.
                    Button open = DialogPart<Button>(field.dlgFileOpen, "openSaveButton");
                    if (open == null || !open.Visible) return;
                    timer.Stop();
                    DialogPart<ComboBox>(field.dlgFileOpen, "fileNameComboBox").Text = border;
                    open.PerformClick();
                };
                timer.Start();
                // The left button pressed and released at (10, 10), over where the text stood.
                var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (int message in new[] { 0x201, 0x202 })
                    wndProc.Invoke(field.linkValue, new object[] { Message.Create(field.linkValue.Handle, message, (IntPtr)1, (IntPtr)0x000A000A) });
            }

            Thread.Sleep(1000);
            Assert.Equal(border, field.linkValue.Text);
            Assert.False(File.Exists(Opened));
        }

        private static T DialogPart<T>(FileDialog dialog, string name) =>
            (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
    }
}
