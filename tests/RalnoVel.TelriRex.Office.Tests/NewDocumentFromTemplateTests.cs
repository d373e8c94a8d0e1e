using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.Office.Tests
{
    public partial class HostExampleTests
    {
        /// <summary>
        /// New document from template in Word: after the log-in, Select Document Template's OK hands the template
        /// to the desktop's opener, which makes the new document from it (under Mono: xdg-open, here one on PATH
        /// that writes down what it is given).
        /// </summary>
        [Fact]
        public void WordNewDocumentFromTemplateHandsTheTemplateToTheOpener()
        {
            using (new TestDatabase())
            {
                string folder = TestDatabase.GetFolder("Templates");
                Directory.CreateDirectory(folder);
                var template = DocumentTemplate.NewDocumentTemplate();
                template.FileName.FileName = TestDocuments.NewDocx(folder, "Memo.dotx", TestDocuments.Text("Memo"));
                Register.PortalUpdate(template);
                string opener = Path.Combine(folder, "xdg-open"), opened = Path.Combine(folder, "opened.txt");
                File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
                Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
                try
                {
                    var run = RunHost("WordHost", "--answer", "Log in", "--answer", "OK", "--click", "btnNewDocumentFromTemplate");

                    Assert.Equal(0, run.ExitCode);
                    for (int i = 0; i < 50 && !File.Exists(opened); i++)
                        Thread.Sleep(100);
                    Assert.True(File.Exists(opened), run.Output);
                    Assert.Equal(template.FilePath, File.ReadAllText(opened).Trim());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }
    }
}
