/*
 * Runs FormMain.TryOpen on a CSV file while a script named xdg-open sits first on PATH and records
 * its argument. It checks that the file reached the script and that no message box was shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dravidor.Windows;
using Xunit;

namespace RalnoVel.Consimilo.Tests
{
    public class OpenCsvTests
    {
        /// <summary>
        /// "Open the CSV file now?" > Yes (FormMain.TryOpen): Mono refuses to start the saved file ("Access denied"),
        /// which then goes to the desktop's opener (xdg-open, here one on PATH that writes down what it is given).
        /// </summary>
        [Fact]
        public void OpenHandsTheSavedCsvToTheDesktopsOpener()
        {
            // Spaces in the folder and file names check that the path arrives as a single
            // argument.
            string folder = Path.Combine(Path.GetTempPath(), "Consimilo tests " + Guid.NewGuid().ToString("N"));
            string opener = Path.Combine(folder, "xdg-open"), opened = Path.Combine(folder, "opened.txt");
            string fileName = Path.Combine(folder, "BOM Changes.csv");
            string path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(fileName, "\"Change\",\"File\"\n");
                // The script writes its first argument to opened.txt. chmod makes it executable,
                // and prepending its folder to PATH puts it ahead of any installed opener.
                File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
                Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
                string shown = null;
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // A Windows Forms timer ticks only while a message loop runs, such as that of
                    // a modal box TryOpen shows. It records the box's instruction text and closes
                    // the box so the test cannot hang.
                    timer.Tick += (s, e) =>
                    {
                        FormMessage box = Application.OpenForms.OfType<FormMessage>().FirstOrDefault(f => f.Visible);
                        shown = box?.InstructionText ?? shown;
                        box?.Close();
                    };
                    timer.Start();
                    FormMain.TryOpen(fileName);
                }

                // The opener may run after TryOpen returns, so the file is awaited for up to 5
                // seconds (50 × 100 ms).
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                    Thread.Sleep(100);
                Assert.Null(shown);
                Assert.True(File.Exists(opened));
                Assert.Equal(fileName, File.ReadAllText(opened).Trim());
            }
            finally
            {
                // PATH is put back and the folder removed even when an assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }
    }
}
