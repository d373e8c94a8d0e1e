/*
 * Main-window base that owns a WeifenLuo DockPanel and looks up its docked contents. Lookups scan
 * DockPanel.Contents in order, either by type alone or by type plus an IHasId id. On top of them
 * it provides activation, closing by id (also exposed through ICloseById) and passing a save
 * notification to every open content of a given type. Every helper reads DockPanel, so a subclass
 * must assign it first.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Dravidor.Business;

namespace Dravidor.Windows.Base;

public class FormDockPanelBase : FormBase, ICloseById {
    private System.ComponentModel.IContainer components = null;

    public FormDockPanelBase() {
        InitializeComponent();
    }

    public DockPanel DockPanel { get; protected set; }

    /// <summary>
    /// Returns the first content of type T in Contents order, or null when there is none.
    /// </summary>
    protected T GetDockContent<T>() where T : class, IDockContent {
        IDockContent content;
        foreach (var contentLoopVariable in DockPanel.Contents) {
            content = contentLoopVariable;
            if (content is T) return content as T;
        }

        return default(T);
    }

    /// <summary>
    /// Returns every content of type T; the array is empty when there are no matches.
    /// </summary>
    protected T[] GetDockContents<T>() where T : class, IDockContent {
        var list = new System.Collections.Generic.List<T>();
        IDockContent content;
        foreach (var contentLoopVariable in DockPanel.Contents) {
            content = contentLoopVariable;
            if (content is T) list.Add(content as T);
        }

        return list.ToArray();
    }

    /// <summary>
    /// A match must implement IHasId, have the same id and also be a T. Contents with the same id
    /// but another type are passed over.
    /// </summary>
    protected T GetDockContent<T>(Guid id) where T : class, IDockContent {
        IDockContent content;
        IHasId hasId;
        T t;
        foreach (var contentLoopVariable in DockPanel.Contents) {
            content = contentLoopVariable;
            hasId = content as IHasId;
            if (hasId == null) continue;
            if (hasId.Id != id) continue;
            t = content as T;
            if (t != null) return t;
        }

        return default(T);
    }

    public void CloseDockContent(Guid id) {
        var dockContents = DockPanel.Contents;
        IDockContent content;
        IHasId hasId;
        // Walks from the end, since closing can remove an entry from Contents; this keeps the
        // remaining indices valid. Every content with the id is closed, not just the first.
        for (var n = dockContents.Count - 1; n >= 0; n--) {
            content = dockContents[n];
            hasId = content as IHasId;
            if (hasId == null) continue;
            if (hasId.Id != id) continue;
            content.DockHandler.Close();
        }
    }

    void ICloseById.Close(Guid id) {
        this.CloseDockContent((Guid)id);
    }

    /// <summary>
    /// Brings an existing T to the front and returns true; returns false so the caller can create
    /// one instead.
    /// </summary>
    protected bool ActivateDockContent<T>() where T : class, IDockContent {
        var docContent = this.GetDockContent<T>();
        if (docContent != null) {
            docContent.DockHandler.Activate();
            return true;
        }
        return false;
    }

    protected bool ActivateDockContent<T>(Guid id) where T : class, IDockContent {
        var docContent = this.GetDockContent<T>(id);
        if (docContent != null) {
            docContent.DockHandler.Activate();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Calls OnObjectSaved on every open content of type T.
    /// </summary>
    protected void OnObjectSaved<T>(object savedObject) where T : class, IDockContent, IOnObjectSaved {
        var dockContents = this.GetDockContents<T>();
        if (dockContents.Length > 0)
            foreach (var content in dockContents) content.OnObjectSaved(savedObject);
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
        Text = "FormDockPanelBase";
    }

    #endregion
}
