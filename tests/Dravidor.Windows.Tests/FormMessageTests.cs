using System;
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
    }
}
