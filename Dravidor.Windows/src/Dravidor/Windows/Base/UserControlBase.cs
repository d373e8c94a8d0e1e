using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// Base of the program's user controls: told when its form is first shown (OnShown) and
    /// before its form closes (OnBeforeClose), with the help topic of the control (HelpKeyword).
    /// </summary>
    public class UserControlBase : UserControl
    {
        private Form m_form;

        /// <summary>
        /// The help topic of the control; null when it has none.
        /// </summary>
        [Browsable(false)]
        public virtual string HelpKeyword => null;

        /// <summary>
        /// True in the designer (where DesignMode is not yet set in constructors).
        /// </summary>
        protected bool IsDesignMode => DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>
        /// Opens the help file at the control's topic.
        /// </summary>
        public void ShowHelp()
        {
            string keyword = HelpKeyword;
            if (string.IsNullOrEmpty(keyword)) HelpManager.ShowHelp(this);
            else HelpManager.ShowHelp(this, keyword);
        }

        /// <summary>
        /// The control's main grid.
        /// </summary>
        protected DataGridView m_grid;

        protected virtual void SetGrid(DataGridView grid) => m_grid = grid;

        /// <summary>
        /// Called once the form that holds the control has been shown (at once when the
        /// control is added to a form that is already showing).
        /// </summary>
        public virtual void OnShown()
        {
        }

        /// <summary>
        /// Called when the form that holds the control is closing.
        /// </summary>
        public virtual void OnBeforeClose()
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (DesignMode) return;
            Form form = FindForm();
            if (form == m_form) return;
            if (m_form != null)
            {
                m_form.Shown -= OnFormShown;
                m_form.FormClosing -= OnFormClosing;
            }
            m_form = form;
            if (m_form == null) return;
            m_form.Shown += OnFormShown;
            m_form.FormClosing += OnFormClosing;
            if (m_form.Visible && m_form.IsHandleCreated) BeginInvoke(new MethodInvoker(OnShown));
        }

        private void OnFormShown(object sender, EventArgs e) => OnShown();

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel) OnBeforeClose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_form != null)
            {
                m_form.Shown -= OnFormShown;
                m_form.FormClosing -= OnFormClosing;
                m_form = null;
            }
            base.Dispose(disposing);
        }
    }
}
