using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class FormMessageTests
    {
        /// <summary>
        /// The error box (FormMessage.ShowError's form): the exception's first sentence is the
        /// headline, the rest the message, the whole exception the details, and its one button
        /// (Close) answers both Enter and Escape.
        /// </summary>
        [Fact]
        public void ErrorBoxSplitsTheExceptionAndClosesOnItsOnlyButton()
        {
            var ex = new InvalidOperationException("The drawing could not be saved. The file is read-only.");
            using (var form = new FormMessage(ex))
            {
                form.Show();
                Application.DoEvents();

                Assert.True(form.Visible);
                Assert.Equal("The drawing could not be saved", form.InstructionText);
                Assert.Equal("The file is read-only.", form.MessageText);
                Assert.Contains(nameof(InvalidOperationException), form.DetailsText);
                Assert.True(form.IsCloseVisible);
                Assert.False(form.IsOKVisible);
                Assert.NotNull(form.AcceptButton);
                Assert.Same(form.AcceptButton, form.CancelButton);

                ((Button)form.AcceptButton).PerformClick();
                Application.DoEvents();
                Assert.False(form.Visible);
            }
        }

        /// <summary>
        /// A failed part of a background work that the worker reports as its progress (as
        /// DocumentMover reports a refused move) is shown in an error box when the work ends.
        /// </summary>
        [Fact]
        public void BackgroundWorkerShowsTheExceptionItsWorkerReports()
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) => worker.ReportProgress(100, new InvalidOperationException("The move was refused. No licence."));
            string shown = null;
            using (var timer = new Timer { Interval = 100 })
            using (var form = new FormBackgroundWorker(worker, "Moving documents"))
            {
                timer.Tick += (s, e) =>
                {
                    FormMessage box = Application.OpenForms.OfType<FormMessage>().FirstOrDefault(f => f.Visible);
                    shown = box?.InstructionText ?? shown;
                    box?.Close();
                };
                timer.Start();
                form.ShowDialog();
            }
            Assert.Equal("The move was refused", shown);
        }
    }
}
