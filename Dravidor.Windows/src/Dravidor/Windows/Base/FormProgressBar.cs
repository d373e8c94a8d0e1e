using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A small lightweight window with a message and a progress bar (blocks to show a
    /// percentage, or marquee while the length of the work is unknown). It is shown without
    /// taking the focus.
    /// </summary>
    public class FormProgressBar : Base.FormBaseLightweight
    {
        private readonly LblLabel lblCaption;
        private readonly LblLabel lblMessage;
        private readonly ProgressBar progressBar;

        public FormProgressBar(string message, ProgressBarStyle style) : this(message, null, style) { }

        public FormProgressBar(string message, string caption, ProgressBarStyle style)
        {
            SuspendLayout();
            lblCaption = new LblLabel { Dock = DockStyle.Top, Height = 22, Font = new Font(Font, FontStyle.Bold), Text = caption ?? string.Empty, Visible = !string.IsNullOrEmpty(caption) };
            lblMessage = new LblLabel { Dock = DockStyle.Top, Height = 22, Text = message ?? string.Empty };
            progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 18, Style = style, MarqueeAnimationSpeed = 30, Minimum = 0, Maximum = 100 };
            Controls.Add(progressBar);
            Controls.Add(lblMessage);
            Controls.Add(lblCaption);
            Padding = new Padding(12);
            ClientSize = new Size(360, 24 + progressBar.Height + lblMessage.Height + (lblCaption.Visible ? lblCaption.Height : 0));
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            SubscribeMouseEvents(lblMessage);
            SubscribeMouseEvents(lblCaption);
            ResumeLayout(false);
        }

        protected override bool ShowWithoutActivation => true;

        public string Message
        {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        /// <summary>
        /// Shows the bar at the percentage (0-100, clamped) as blocks.
        /// </summary>
        public void SetPercentCompleted(int percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetPercentCompleted(percent)));
                return;
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
        }

        /// <summary>
        /// Shows the form without activating it.
        /// </summary>
        public void ShowInactive()
        {
            Show();
            Refresh();
        }
    }
}
