/*
 * Shows a CtlToolTipBase as a borderless tooltip form. SetClientSize sizes the client area to the
 * control plus the form's padding and paints a bitmap snapshot of the control as the background
 * image. Because the form shows a picture, SetClientSize has to run again after the control
 * changes. The pointer entering or moving over the form hides it. Each time the form becomes
 * visible, a five-second timer is restarted, and it hides the form when it ticks.
 */
using System;
using System.Windows.Forms;
using Dravidor.Business.Csla;
using Dravidor.Windows.Base;
using System.Drawing;

namespace Dravidor.Windows.Csla
{
    public class FormToolTip : FormToolTipBase
    {
        #region ctors
        /// <summary>
        /// Leaves CtlToolTip unset, so a derived class must call InsertCtlToolTip before
        /// SetClientSize is used.
        /// </summary>
        protected FormToolTip() 
            : base()
        {
            InitializeComponent();
            SetupTimer();
        }

        public FormToolTip(CtlToolTipBase ctlToolTip)
            : this()
        {
            InsertCtlToolTip(ctlToolTip);
        }
        #endregion

        #region event handlers
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            base.Hide();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            base.Hide();
        }
        #endregion

        #region methods
        protected void InsertCtlToolTip(CtlToolTipBase ctlToolTip)
        {
            CtlToolTip = ctlToolTip;
            SetClientSize();
        }

        public void SetClientSize()
        {
            Size sz = CtlToolTip.ClientSize;
            Padding padding = this.Padding;
            this.ClientSize = new Size(
                sz.Width + padding.Left + padding.Right,
                sz.Height + padding.Top + padding.Bottom);

            // The bitmap has the control's full size, while the client area also includes the
            // padding around it.
            Bitmap memoryImage = new Bitmap(CtlToolTip.Width, CtlToolTip.Height);
            CtlToolTip.DrawToBitmap(memoryImage, CtlToolTip.Bounds);
            this.BackgroundImage = memoryImage;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Stopping before starting restarts the countdown, so each new showing gets the
                // full interval.
                m_timer.Stop();
                m_timer.Start();
            }
        }
        #endregion

        #region private methods
        private void SetupTimer()
        {
            m_timer.Tick += new EventHandler(HideAfterTimeout);
            // The interval is in milliseconds, so the form hides five seconds after it becomes
            // visible.
            m_timer.Interval = 5000;
        }

        private void HideAfterTimeout(object sender, EventArgs e)
        {
            // Stops the timer so it does not tick again while the form is hidden. OnVisibleChanged
            // starts it anew on the next showing.
            m_timer.Stop();
            this.Hide();
        }
        #endregion

        #region public properties
        public CtlToolTipBase CtlToolTip { get; protected set; }
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormToolTip
            // 
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "FormToolTip";
            this.Text = "";
            this.ResumeLayout(false);
        }
        #endregion

        #region private vars
        private Timer m_timer = new Timer();
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
