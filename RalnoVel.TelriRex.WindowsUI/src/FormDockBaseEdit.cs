using System;
using System.Windows.Forms;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Base of the dockable edit windows of TelriRex: the dockable FormBaseEdit of
	/// Dravidor.Cooperative.WindowsUI (BusinessObject, OK, Cancel, Apply, Ctrl+S, RebindUIAsync,
	/// IHasId) that is also told when any object is saved or deleted (ObjectEventHelper), on the UI
	/// thread, as FormDockBaseOnObjectXyz is.
	/// </summary>
	public class FormDockBaseEdit : Dravidor.Cooperative.WindowsUI.Base.FormDockBaseEdit, IOnObjectSaved, IOnObjectDeleted
	{
		public FormDockBaseEdit()
		{
			ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
			ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
			ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
		}

		protected virtual void OnObjectSaved(object sender, ObjectSavedEventArgs e)
		{
			// Overrides of OnObjectSaved(object) always run on the UI thread.
			if (IsDisposed) return;
			if (InvokeRequired) Invoke(new MethodInvoker(delegate () { OnObjectSaved(e.Object); }));
			else OnObjectSaved(e.Object);
		}

		/// <summary>
		/// Receives the saved object on the UI thread. The base does nothing.
		/// </summary>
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
