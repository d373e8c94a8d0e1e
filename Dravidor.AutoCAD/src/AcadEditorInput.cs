/*
 * Lets the user work in the AutoCAD editor while a form or control is open, and undoes that on
 * Dispose. A non-modal Form is hidden and ArxAPI.SetAutoCADFocus is called. Any other non-null
 * control gets an editor user interaction on the active document, which Dispose ends. Wrap the
 * picking calls in a using block.
 */
using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;


namespace Dravidor.AutoCAD
{
    public class AcadEditorInput : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Set only for a non-null control that is not a non-modal Form; Dispose checks it to
        /// choose between ending the interaction and reshowing the form.
        /// </summary>
        private EditorUserInteraction m_interaction = null;
        private Control m_control = null;

        protected bool m_isDisposed = false;

        #endregion


        public AcadEditorInput(Control control)
        {
            m_control = control;

            if (m_control != null)
            {
                Form form = m_control as Form;

                if (form != null)
                {
                    // A non-modal form is only hidden, with no user interaction started, so the
                    // other branch of Dispose shows it again.
                    if (form.Modal == false)
                    {
                        form.Hide();
                        ArxAPI.SetAutoCADFocus();

                        return;
                    }
                }

                m_interaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.StartUserInteraction(m_control);
            }
            else m_interaction = null;
        }
        

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed) return;

            m_isDisposed = true;

            if (m_interaction != null)
            {
                m_interaction.End();
                m_interaction.Dispose();

                m_interaction = null;
            }
            else {
                Form form = m_control as Form;

                if (form != null)
                {
                    if (form.Modal == false)
                        form.Show();
                }
            }
        }

        #endregion
    }
}
