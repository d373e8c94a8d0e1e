using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class CtlConsoleTests
    {
        /// <summary>
        /// A message shown at once (AddMessage) is not shown again when the background worker
        /// later shows a message added for it (AddMessageAsync): each appears once in the text.
        /// </summary>
        [Fact]
        public void AMessageShownAtOnceIsNotShownAgainWithTheNextBatch()
        {
            using (var form = new Form())
            {
                var console = new CtlConsole { Dock = DockStyle.Fill };
                form.Controls.Add(console);
                form.Show();
                Application.DoEvents();
                TxtTextBox text = console.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TxtTextBox>()).Single();

                console.AddMessage("Drawing opened");
                console.AddMessageAsync("Drawing saved");
                var watch = Stopwatch.StartNew();
                while (!text.Text.Contains("Drawing saved") && watch.ElapsedMilliseconds < 10000)
                    Application.DoEvents();

                Assert.Equal(1, Regex.Matches(text.Text, "Drawing opened").Count);
                Assert.Equal(1, Regex.Matches(text.Text, "Drawing saved").Count);
            }
        }
    }
}
