/*
 * Hooks the owner document's editor quiescent-state event when constructed and unhooks it through
 * Finish or an explicit Dispose. Each time the editor goes idle, the handler drains the owner's
 * queue while the owner's State is true. Otherwise, if tracker events are active and no reference
 * edit is open, it reports a warning to the console and in a message box. Errors are shown to the
 * user instead of being rethrown.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.AutoCAD;
using Dravidor.Windows;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Manages editor events registered w/ autocad during tracker operations
    /// </summary>
    public class TelriRexEditorEvents : IDisposable
    {
        #region Properties

        public TelriRexDocumentEvents Owner { get; set; }

        #endregion

        #region Constructor/Destructor

        private bool m_isDisposed = false;

        public TelriRexEditorEvents(TelriRexDocumentEvents owner)
        {
            Owner = owner;
            // Init dereferences Owner.Document.Editor, so the owner and its document must be
            // non-null here.
            Init();
        }

        ~TelriRexEditorEvents()
        {
            // The finalizer passes false, so Finish is skipped and the handler is not unhooked on
            // this path.
            Dispose(false);
        }

        private void Init()
        {
            Editor ed = Owner.Document.Editor;
            ed.EnteringQuiescentState += OnEnteringQuiescentState;
        }

        /// <summary>
        /// Unregisters the editor events from the owner's document
        /// </summary>
        public void Finish()
        {
            if (Owner != null)
            {
                Document doc = Owner.Document;
                if (doc != null)
                {
                    Editor ed = doc.Editor;
                    ed.EnteringQuiescentState -= OnEnteringQuiescentState;
                }
            }
        }

        #endregion

        #region Active Object Manipulation

        private void OnEnteringQuiescentState(object sender, EventArgs e)
        {
            try
            {
                // The queue is only processed while State is true; otherwise it is left as is.
                if (Owner.State)
                    Owner.Queue.ProcessQueue();
                else if (TelriRexEvents.IsActive && !TelriRexEvents.IsInRefEdit)
                {
                    string message = "Reactors off during Quiescent State";
                    CtlConsole.Instance.AddMessage(ConsoleMessageType.Warning, message);
                    FormMessage.Show("Reactor Failure", message);
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps exceptions from escaping into the editor's event dispatch.
                AutoCADUtilities.ShowException(ex);
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer no longer runs.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (m_isDisposed) return;
            // The flag is set before Finish, so a repeat call returns at once even if Finish
            // throws.
            m_isDisposed = true;
            if (isDisposing) Finish();
        }

        #endregion
    }
}
