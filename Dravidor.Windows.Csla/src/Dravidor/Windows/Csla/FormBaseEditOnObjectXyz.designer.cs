using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Summary description for FormBaseEditOnObjectXyz.
    /// </summary>
    public class FormBaseEditOnObjectXyz : FormBaseEdit,
        IOnObjectSaved, IOnObjectDeleted
    {
        #region on method

        public FormBaseEditOnObjectXyz()
        {
            InitializeComponent();
            ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
            ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
            ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
        }

        #region virtual stuff

        protected virtual void OnObjectSaved(object sender, ObjectSavedEventArgs e)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => { OnObjectSaved(e.Object); }));
            else
                OnObjectSaved(e.Object);
        }

        public virtual void OnObjectSaved(object obj)
        {
        }

        #endregion virtual stuff

        private void OnObjectDeleted(object sender, ObjectDeletedEventArgs e)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(()=> { OnObjectDeleted(sender, e.Type, e.Id, e.Object); }));
            else
                OnObjectDeleted(sender, e.Type, e.Id, e.Object);
        }

        public virtual void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
        }

        #endregion on method

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "FormBaseEditOnObjectXyz";
        }

        #endregion

    }
}
