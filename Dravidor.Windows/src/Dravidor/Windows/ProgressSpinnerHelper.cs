using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A simple class for adding new ProgressSpinner to control 
    /// and removing it when Dispose() is called (using or not using using)
    /// </summary>
    public class ProgressSpinnerHelper : IDisposable
    {
        private Control m_control;
        private ProgressSpinner m_instance;

        protected bool m_isDisposed = false;

        /// <summary>
        /// Adds a spinner of the given size to the control at once; Dispose removes it again.
        /// </summary>
        public ProgressSpinnerHelper(Control control, int size = 23)
        {
            // With a null control nothing is added, and Dispose later does nothing because
            // m_control stays null.
            if (control == null) return;

            m_control = control;
            m_instance = ProgressSpinner.AddNewToControl(control, size);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (m_isDisposed) return;
            // Set before removing, so repeated Dispose calls remove the spinner only once.
            m_isDisposed = true;

            if (m_control != null) m_control.Controls.Remove(m_instance);
            if (m_instance != null) m_instance.Dispose();
        }
    }
}
