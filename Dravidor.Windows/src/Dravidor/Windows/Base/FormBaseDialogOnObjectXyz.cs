/*
 * Connects each dialog to ObjectEventHelper.Instance's saved and deleted events in the constructor
 * and disconnects it in OnClosed, so a closed dialog is no longer called. Each private handler
 * runs the matching public virtual overload on the UI thread, using Invoke when the event comes
 * from another thread. The overloads are empty here and exist to be overridden.
 */
using System;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A FormBaseDialog told when any business object is saved or deleted (ObjectEventHelper),
    /// on the UI thread, as FormDockBaseOnObjectXyz is for dock forms.
    /// </summary>
    public class FormBaseDialogOnObjectXyz : FormBaseDialog, IOnObjectSaved, IOnObjectDeleted
    {
        public FormBaseDialogOnObjectXyz()
        {
            ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
            ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The shared singleton would otherwise keep a reference to the closed dialog through
            // its delegates.
            ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
            ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
        }

        protected virtual void OnObjectSaved(object sender, ObjectSavedEventArgs e)
        {
            // Invoke blocks the raising thread until the override has finished on the UI thread.
            if (InvokeRequired) Invoke(new MethodInvoker(delegate () { OnObjectSaved(e.Object); }));
            else OnObjectSaved(e.Object);
        }

        public virtual void OnObjectSaved(object obj)
        {
        }

        private void OnObjectDeleted(object sender, ObjectDeletedEventArgs e)
        {
            if (InvokeRequired) Invoke(new MethodInvoker(delegate () { OnObjectDeleted(sender, e.Type, e.Id, e.Object); }));
            else OnObjectDeleted(sender, e.Type, e.Id, e.Object);
        }

        public virtual void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
        }
    }
}
