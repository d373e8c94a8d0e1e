/*
 * Shows an animated ellipsis after a control's text until disposed. The constructor records the
 * control's text, optionally appends a suffix, and starts a Windows Forms timer. Each tick
 * rewrites the text as that base plus one of five dot patterns in turn. Dispose stops the timer
 * and puts the original text back, so one instance should cover exactly the time the animation is
 * wanted.
 */
using System;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public class EllipsisAnimator : IDisposable
    {
        // Fields.
        private Control m_control;
        private Timer m_timer;
        private int m_count = 0;
        private string m_textOriginal;
        private string m_textAppended;

        // Dispose.
        protected bool m_isDisposed = false;

        /* Constructors.
		-------------------------------------- */
        public EllipsisAnimator(Control control, string appendText = null)
        {
            // With a null control no timer is created, so nothing animates and Dispose only sets
            // the disposed flag.
            if (control == null)
                return;

            this.m_control = control;
            // Saved before the suffix is added, so Dispose restores the text without it.
            this.m_textOriginal = this.m_control.Text;

            if (appendText != null)
                control.Text += appendText;

            this.m_textAppended = control.Text;

            this.m_timer = new Timer();
            // At 333 ms per frame, one pass through the five frames takes about 1.67 seconds.
            this.m_timer.Interval = 333;
            this.m_timer.Tick += new System.EventHandler(this.OnTimerTick);
            this.m_timer.Enabled = true;
        }



        /* Private methods.
		-------------------------------------- */
        /// <summary>
        /// Sets the current ellipsis state.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // m_count runs 0, 1, 2, 3, 4 and then back to 0. Every frame has three dots and two
            // spaces, so the suffix is always five characters long.
            switch (this.m_count)
            {
                case 0:
                    this.m_control.Text = this.m_textAppended + "...  ";
                    this.m_count++;
                    break;

                case 1:
                    this.m_control.Text = this.m_textAppended + " ... ";
                    this.m_count++;
                    break;

                case 2:
                    this.m_control.Text = this.m_textAppended + "  ...";
                    this.m_count++;
                    break;

                case 3:
                    this.m_control.Text = this.m_textAppended + ".  ..";
                    this.m_count++;
                    break;

                case 4:
                    this.m_control.Text = this.m_textAppended + "..  .";
                    this.m_count = 0;
                    break;
            }
        }



        /* IDisposable implementation.
		-------------------------------------- */
        /// <summary>
        /// Dispose().
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Internal clean-up method.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing.
            if (this.m_isDisposed)
                return;

            this.m_isDisposed = true;

            // A control that is already disposed is left untouched.
            if (this.m_control != null && this.m_control.IsDisposed == false)
            {
                this.m_control.Text = this.m_textOriginal;
                this.m_control = null;
            }

            if (this.m_timer != null)
            {
                this.m_timer.Stop();
                // A new delegate for the same instance and method compares equal, so this removes
                // the handler added in the constructor.
                this.m_timer.Tick -= new System.EventHandler(this.OnTimerTick);
                this.m_timer.Dispose();
                this.m_timer = null;
            }
        }
    }
}
