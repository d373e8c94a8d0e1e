/*
 * Animates a Windows Forms control using its own timer. After a start-up delay, each tick moves
 * the control, blends its fore colour, or does both, for a set number of frames. The constructor
 * saves the control's location and fore colour, sets the first Interval to the delay and hooks
 * OnTimerTick. The first tick switches the timer to the frame rate. When the frames run out, the
 * handler can hide the control and clear its text, then restores the saved values, stops and
 * unhooks itself. FadeIn and LeftWithFadeIn build and start a preset instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public class ControlAnimator
        : Timer
    {
        public enum Animation
        {
            Up,
            Down,
            Left,
            Right,
            FadeOut,
            FadeIn,
            LeftWithFadeIn
        }

        /// <summary>
        /// Default delay in milliseconds before the first frame. The static helpers use a quarter
        /// of it, which is 437 after integer division.
        /// </summary>
        private const int TIMEOUT_BEFORE_ANIMATING = 1750;
        private const int ANIMATION_INTERVAL = 20;

        private Control m_control;
        /// <summary>
        /// Location and fore colour as they were at construction. LeftWithFadeIn places the control
        /// relative to this location, and both values are written back on the final tick.
        /// </summary>
        private Point m_location;
        private Color m_foreColour;
        private bool m_accelerateMotion;
        private bool m_hideControlWhenFinished;
        private bool m_clearControlTextWhenFinished;
        private Animation m_animation;

        int m_frameCount = 0;
        int m_maxFrames = 40;

        //
        // Public construction
        //

        public ControlAnimator(Control control, int timeoutBeforeAnimating = TIMEOUT_BEFORE_ANIMATING, int numberOfAnimationFrames = 40, bool accelerateMotion = true, bool hideControlWhenFinished = true, bool clearControlTextWhenFinished = true, Animation animation = Animation.Down)
        {
            // A Windows Forms Timer rejects an Interval below 1, so a zero or negative delay
            // becomes 1 ms.
            if (timeoutBeforeAnimating < 1)
                timeoutBeforeAnimating = 1;

            m_control = control;
            m_location = control.Location;
            m_foreColour = control.ForeColor;
            m_maxFrames = numberOfAnimationFrames;
            m_accelerateMotion = accelerateMotion;
            m_hideControlWhenFinished = hideControlWhenFinished;
            m_clearControlTextWhenFinished = clearControlTextWhenFinished;
            m_animation = animation;

            Interval = timeoutBeforeAnimating;
            Tick += new EventHandler(OnTimerTick);
        }

        //
        // Public methods
        //

        public static void FadeIn(Control control, int timeoutBeforeAnimating = TIMEOUT_BEFORE_ANIMATING / 4, int numberOfAnimationFrames = 7)
        {
            var a = new ControlAnimator(control, timeoutBeforeAnimating, numberOfAnimationFrames, false, false, false, Animation.FadeIn);
            a.Start();
        }

        public static void LeftWithFadeIn(Control control, int timeoutBeforeAnimating = TIMEOUT_BEFORE_ANIMATING / 4, int numberOfAnimationFrames = 7, bool accelerateMotion = true)
        {
            var a = new ControlAnimator(control, timeoutBeforeAnimating, numberOfAnimationFrames, accelerateMotion, false, false, Animation.LeftWithFadeIn);
            a.Start();
        }

        //
        // Event handlers
        //

        private void OnTimerTick(object sender, EventArgs e)
        {
            // The first tick ends the start-up delay, so every later tick follows the shorter
            // frame interval.
            Interval = ANIMATION_INTERVAL;

            // This is a post-increment. With 40 frames, ticks 1 to 40 animate with m_frameCount 1
            // to 40, and tick 41 takes the finishing branch.
            if (m_frameCount++ < m_maxFrames)
            {
                // Pixel step for the four directional moves. With acceleration it is 1 +
                // frameCount/2 in integer maths, so frames 1, 2, 3 and 40 step 1, 2, 2 and 21
                // pixels.
                int m = 1;
                if (m_accelerateMotion)
                    m += (m_frameCount / 2);

                switch (m_animation)
                {
                    // The four directional cases add to the control's current location, so offsets
                    // build up over the frames until the final tick resets them.
                    case Animation.Up:
                        m_control.Location = new Point(m_control.Location.X, m_control.Location.Y - m);
                        break;

                    case Animation.Down:
                        m_control.Location = new Point(m_control.Location.X, m_control.Location.Y + m);
                        break;

                    case Animation.Left:
                        m_control.Location = new Point(m_control.Location.X - m, m_control.Location.Y);
                        break;

                    case Animation.Right:
                        m_control.Location = new Point(m_control.Location.X + m, m_control.Location.Y);
                        break;

                    case Animation.FadeOut:
                        {
                            var backColour = m_control.BackColorNonTransparent();
                            // The weight given to Mix falls as frames pass. With 40 frames it is
                            // 0.95 at frame 1, 0 at frame 39 and slightly negative at frame 40.
                            var v = 1.0f - ((float)m_frameCount + 1f) / m_maxFrames;
                            var foreColour = backColour.Mix(m_foreColour, v);
                            m_control.ForeColor = foreColour;
                        }
                        break;

                    case Animation.FadeIn:
                        {
                            var backColour = m_control.BackColorNonTransparent();
                            // Here the weight rises. With 7 frames it is 0 at frame 1 and 1 - 1/7
                            // at frame 7.
                            var v = 1.0f - ((float)(m_maxFrames - m_frameCount) + 1f) / m_maxFrames;
                            var foreColour = backColour.Mix(m_foreColour, v);
                            m_control.ForeColor = foreColour;
                            m_control.Visible = true;
                        }
                        break;

                    case Animation.LeftWithFadeIn:
                        {
                            var backColour = m_control.BackColorNonTransparent();
                            var v = 1.0f - ((float)(m_maxFrames - m_frameCount) + 1f) / m_maxFrames;
                            var foreColour = backColour.Mix(m_foreColour, v);

                            // The offset from the saved location shrinks to 0 on the last frame.
                            // With 7 frames and acceleration, frame 1 sits 36 pixels to the right
                            // and frame 6 sits one pixel to the right.
                            var x = m_maxFrames - m_frameCount;
                            if (m_accelerateMotion)
                                x *= x;

                            m_control.ForeColor = foreColour;
                            m_control.Location = new Point(m_location.X + x, m_location.Y);
                            m_control.Visible = true;
                        }
                        break;
                }
            }
            else
            {
                if (m_hideControlWhenFinished)
                    m_control.Hide();

                if (m_clearControlTextWhenFinished)
                    m_control.Text = string.Empty;

                // Restoring the saved location and fore colour undoes any leftover offset or
                // blend, even when the control is not hidden.
                m_control.Location = m_location;
                m_control.ForeColor = m_foreColour;
                Stop();

                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                Tick -= new EventHandler(OnTimerTick);
            }
        }
    }
}
