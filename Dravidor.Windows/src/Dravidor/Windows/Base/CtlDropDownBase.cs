using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A drop-down button (btnButton) that opens a form under itself; the subclass makes the
    /// form (NewForm) and takes its result when it closes with OK (OnFormOK).
    /// </summary>
    public class CtlDropDownBase : UserControlBase
    {
        public BtnDropDown btnButton;
        protected ToolTip toolTip;
        private System.ComponentModel.IContainer m_components;

        public CtlDropDownBase()
        {
            m_components = new System.ComponentModel.Container();
            toolTip = new ToolTip(m_components);
            btnButton = new BtnDropDown();
            SuspendLayout();
            btnButton.Dock = DockStyle.Fill;
            btnButton.Name = "btnButton";
            btnButton.TabIndex = 0;
            btnButton.Click += OnButtonClick;
            Controls.Add(btnButton);
            Size = new Size(120, 23);
            ResumeLayout(false);
        }

        /// <summary>
        /// The form opens with its right edge under the button's right edge.
        /// </summary>
        [DefaultValue(false)]
        public bool AlignRight { get; set; }

        /// <summary>
        /// The form shown under the button; null shows nothing.
        /// </summary>
        protected virtual Form NewForm() => null;

        /// <summary>
        /// Called when the form closed with OK.
        /// </summary>
        protected virtual void OnFormOK(Form form)
        {
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            ShowDropDown();
        }

        /// <summary>
        /// Opens the form under the button, modal, and hands it to OnFormOK when it closes with
        /// OK.
        /// </summary>
        public void ShowDropDown()
        {
            using (Form form = NewForm())
            {
                if (form == null) return;
                form.StartPosition = FormStartPosition.Manual;
                Point location = btnButton.PointToScreen(new Point(0, btnButton.Height));
                if (AlignRight) location.X += btnButton.Width - form.Width;
                form.Location = location;
                if (form.ShowDialog(FindForm()) == DialogResult.OK) OnFormOK(form);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_components?.Dispose();
            base.Dispose(disposing);
        }
    }
}
