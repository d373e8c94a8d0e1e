using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A form without a title bar, drawn with a thin border, that the user drags by any control
    /// given to SubscribeMouseEvents.
    /// </summary>
    public class FormBaseLightweight : FormBase
    {
        private Point m_mouseDownLocation;
        private bool m_isDragging;

        public FormBaseLightweight()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Padding = new Padding(1);
            SubscribeMouseEvents(this);
        }

        public override bool UseFormTextSuffix => false;

        /// <summary>
        /// Closes the form with Cancel.
        /// </summary>
        protected void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            if (!Modal) Close();
        }

        /// <summary>
        /// The form closes with Cancel when another window is activated (as a drop-down does).
        /// </summary>
        public void SubscribeLostFocusCompletely()
        {
            Deactivate -= OnDeactivateCancel;
            Deactivate += OnDeactivateCancel;
        }

        private void OnDeactivateCancel(object sender, EventArgs e)
        {
            if (IsDisposed || Disposing || DialogResult != DialogResult.None) return;
            BeginInvoke(new MethodInvoker(() => { if (!IsDisposed && DialogResult == DialogResult.None) Cancel(); }));
        }

        /// <summary>
        /// Dragging the control with the left button moves the form.
        /// </summary>
        public void SubscribeMouseEvents(Control control)
        {
            control.MouseDown -= OnDragMouseDown;
            control.MouseMove -= OnDragMouseMove;
            control.MouseUp -= OnDragMouseUp;
            control.MouseDown += OnDragMouseDown;
            control.MouseMove += OnDragMouseMove;
            control.MouseUp += OnDragMouseUp;
        }

        private void OnDragMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            m_isDragging = true;
            m_mouseDownLocation = Control.MousePosition;
        }

        private void OnDragMouseMove(object sender, MouseEventArgs e)
        {
            if (!m_isDragging) return;
            Point position = Control.MousePosition;
            Location = new Point(Left + position.X - m_mouseDownLocation.X, Top + position.Y - m_mouseDownLocation.Y);
            m_mouseDownLocation = position;
        }

        private void OnDragMouseUp(object sender, MouseEventArgs e)
        {
            m_isDragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }
    }
}
