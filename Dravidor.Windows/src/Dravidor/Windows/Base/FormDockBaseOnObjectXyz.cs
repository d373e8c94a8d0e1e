/*
 * Dockable form that reacts to objects being saved or deleted anywhere in the application. The
 * constructor subscribes to the shared ObjectEventHelper events, and OnClosed unsubscribes. Each
 * event is moved onto the UI thread with Invoke when needed and then passed to an empty virtual
 * overload, which subclasses override to refresh themselves.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Windows.Base;

public class FormDockBaseOnObjectXyz : FormDockBase, IOnObjectSaved, IOnObjectDeleted {
    private System.ComponentModel.IContainer components = null;

    public FormDockBaseOnObjectXyz() {
        InitializeComponent();
        ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
        ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
    }

    protected override void OnClosed(EventArgs e) {
        base.OnClosed(e);
        // Unsubscribes so the shared helper stops calling, and stops holding a reference to, a
        // form that has closed.
        ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
        ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
    }

    protected virtual void OnObjectSaved(object sender, ObjectSavedEventArgs e) {
        // Invoke blocks the raising thread until the overload has run on the UI thread.
        if (this.InvokeRequired) this.Invoke(new MethodInvoker(delegate() { OnObjectSaved(e.Object); }));
        else OnObjectSaved(e.Object);
    }

    public virtual void OnObjectSaved(object obj) {
    }

    private void OnObjectDeleted(object sender, ObjectDeletedEventArgs e) {
        if (this.InvokeRequired) this.Invoke(new MethodInvoker(delegate() { OnObjectDeleted(sender, e.Type, e.Id, e.Object); }));
        else OnObjectDeleted(sender, e.Type, e.Id, e.Object);
    }

    public virtual void OnObjectDeleted(object sender, Type type, Guid id, object obj) {
    }

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        #region this.components
        components = new System.ComponentModel.Container();
        #endregion
        AutoScaleMode = AutoScaleMode.Font;
        Text = "FormDockBaseOnObjectXyz";
    }

    #endregion
}
