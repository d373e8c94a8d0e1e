/*
 * Gives a user control the same save and delete notifications from ObjectEventHelper.Instance. It
 * subscribes in the constructor and unsubscribes in Dispose, because a control has no close step.
 * Each handler returns at once for a disposed control. Otherwise it calls the public virtual
 * overload, through Invoke when called off the UI thread. Subclasses override
 * OnObjectSaved(object) or OnObjectDeleted(sender, type, id, obj), which are empty here.
 */
using System;
using System.Windows.Forms;

namespace Dravidor.Windows.Base
{
    /// <summary>
    /// A UserControlBase told when any business object is saved or deleted (ObjectEventHelper),
    /// on the UI thread, as FormDockBaseOnObjectXyz is for forms.
    /// </summary>
    public class UserControlBaseOnObjectXyz : UserControlBase, IOnObjectSaved, IOnObjectDeleted
    {
        public UserControlBaseOnObjectXyz()
        {
            ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
            ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
        }

        protected override void Dispose(bool disposing)
        {
            // The subscriptions are removed only on explicit disposal, not when the control is
            // finalized.
            if (disposing)
            {
                ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
                ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
            }
            base.Dispose(disposing);
        }

        private void OnObjectSaved(object sender, ObjectSavedEventArgs e)
        {
            // Invoke on a disposed control throws, so an event that arrives late is dropped
            // instead.
            if (IsDisposed) return;
            if (InvokeRequired) Invoke(new MethodInvoker(delegate () { OnObjectSaved(e.Object); }));
            else OnObjectSaved(e.Object);
        }

        public virtual void OnObjectSaved(object obj)
        {
        }

        private void OnObjectDeleted(object sender, ObjectDeletedEventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired) Invoke(new MethodInvoker(delegate () { OnObjectDeleted(sender, e.Type, e.Id, e.Object); }));
            else OnObjectDeleted(sender, e.Type, e.Id, e.Object);
        }

        public virtual void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
        }
    }
}
