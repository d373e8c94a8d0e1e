/*
 * Draws twelve spokes whose opacity trails behind a head position. A timer moves the head one
 * spoke every 80 ms. IsSpinning starts and stops the timer and repaints, and OnPaint reads both
 * the position and the spinning flag. The static helpers add spinners to a host control, re-centre
 * them and remove them. AddNewToControl returns a spinner that is already centred, in front and
 * spinning. CentreAllInControl repositions the spinners after the host resizes, and
 * RemoveAllFromControl removes and disposes them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A spinning wheel of spokes shown while work goes on.
    /// </summary>
    public class ProgressSpinner : Control
    {
        private const int SPOKES = 12;
        private readonly Timer m_timer;
        private int m_position;
        private bool m_isSpinning;

        public ProgressSpinner()
        {
            // User painting with double buffering avoids flicker. SupportsTransparentBackColor
            // must be set before BackColor can be assigned Color.Transparent.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            Size = new Size(23, 23);
            m_timer = new Timer { Interval = 80 };
            // The position wraps through 0 to 11, and Invalidate redraws the spokes with the new
            // head.
            m_timer.Tick += (s, e) => { m_position = (m_position + 1) % SPOKES; Invalidate(); };
        }

        [DefaultValue(false)]
        public bool IsSpinning
        {
            get => m_isSpinning;
            set
            {
                m_isSpinning = value;
                // In the designer the timer never starts, but the flag is still stored. Spinning
                // spokes are therefore drawn fading from a fixed head.
                if (value && !DesignMode) m_timer.Start();
                else m_timer.Stop();
                Invalidate();
            }
        }

        public void ShowAndSpin()
        {
            Visible = true;
            IsSpinning = true;
        }

        public void HideAndStopSpinning()
        {
            IsSpinning = false;
            Visible = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(Width, Height);
            // The outer radius is half the smaller side minus one, and the inner radius is half
            // the outer one. For a 23-pixel control these are 10.5 and 5.25.
            float outer = size / 2 - 1, inner = outer / 2;
            var centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < SPOKES; i++)
            {
                double angle = 2 * Math.PI * i / SPOKES;
                // The age counts how many steps ago a spoke was the head. With position 3, spoke 3
                // has age 0, spoke 1 has age 2 and spoke 5 has age (3 - 5 + 12) % 12 = 10.
                int age = (m_position - i + SPOKES) % SPOKES;
                // With integer division, alpha falls from 255 at age 0 to 255 - 2200 / 12 = 72 at
                // age 11. A stopped spinner draws every spoke at alpha 80.
                int alpha = m_isSpinning ? 255 - age * 200 / SPOKES : 80;
                // The pen width is a tenth of the smaller side but never below 1.5. For example, a
                // 23-pixel spinner gets 2.3.
                using (var pen = new Pen(Color.FromArgb(alpha, ForeColor), Math.Max(1.5f, size / 10)) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                    g.DrawLine(pen, centre.X + (float)(inner * Math.Cos(angle)), centre.Y + (float)(inner * Math.Sin(angle)),
                        centre.X + (float)(outer * Math.Cos(angle)), centre.Y + (float)(outer * Math.Sin(angle)));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_timer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a spinning spinner of the size in the middle of the control, in front.
        /// </summary>
        public static ProgressSpinner AddNewToControl(Control control, int size)
        {
            // With no anchor, the spinner keeps its square size when the host resizes.
            var spinner = new ProgressSpinner { Size = new Size(size, size), Anchor = AnchorStyles.None };
            control.Controls.Add(spinner);
            Centre(spinner, control);
            // Bringing the spinner to the front draws it above the host's other children.
            spinner.BringToFront();
            spinner.ShowAndSpin();
            return spinner;
        }

        /// <summary>
        /// Re-centres the control's spinners; a control not made yet (null: CtlPreviewHandler
        /// resizes in its constructor before its panels exist) has none.
        /// </summary>
        public static void CentreAllInControl(Control control)
        {
            if (control == null) return;
            foreach (var spinner in control.Controls.OfType<ProgressSpinner>())
                Centre(spinner, control);
        }

        public static void RemoveAllFromControl(Control control)
        {
            // ToArray copies the spinners first, because the loop removes them from the same
            // Controls collection.
            foreach (var spinner in control.Controls.OfType<ProgressSpinner>().ToArray())
            {
                control.Controls.Remove(spinner);
                spinner.Dispose();
            }
        }

        /// <summary>
        /// Integer centring in the client area. For example, a 32-pixel spinner in a 100 by 60 host
        /// is placed at (34, 14). A spinner larger than the host gets a negative position.
        /// </summary>
        private static void Centre(ProgressSpinner spinner, Control control) =>
            spinner.Location = new Point((control.ClientSize.Width - spinner.Width) / 2, (control.ClientSize.Height - spinner.Height) / 2);
    }
}
