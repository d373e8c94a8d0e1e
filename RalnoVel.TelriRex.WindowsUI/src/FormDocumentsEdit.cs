/*
 * Hosts a CtlDocumentEdit dialog for editing a Documents collection, with saving done by the
 * control. OK saves without rebinding and closes only if the control reports success. Apply saves,
 * rebinds and keeps the form open. After either, Documents is replaced with the control's
 * collection. Button enablement follows the control's current-item changes. The form also reacts
 * to objects saved or deleted elsewhere: it forwards owner saves to each document, closes when an
 * owner is deleted, and drops a deleted document from the collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading.Tasks;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.WindowsUI
{       
    /// <summary>
    /// Form Edit of a Documents (saved in editor).
    /// </summary>
	public class FormDocumentsEdit : FormBaseDialogOnObjectXyz, IOpenShortcut
	{        
        #region Controls

        private Panel pnlDocuments;
      
        private CtlDocumentEdit ctlDocuments;
            
       #endregion

        #region Design Hooks
        public Documents Documents { get; private set; }
        /// <summary>
        /// Documents must be set before OnLoad binds it into the control.
        /// </summary>
        public FormDocumentsEdit(Documents documents) : this ()
        {
            this.Documents = documents;
            this.ctlDocuments.CurrentItemChanged += OnCurrentItemChanged;
        }

        protected FormDocumentsEdit()
		{
			InitializeComponent();
			this.ApplyVisible = true;			
		}

        public override string HelpKeyword => "multiple-documents-editor";

        #endregion

        protected override async void OnLoad(EventArgs e)
		{
            base.OnLoad(e);
            // Enablement is computed once after binding, since no item-change event has fired yet.
            await this.ctlDocuments.BindUIDocumentsAsync(this.Documents, true);
            this.OnCurrentItemChanged();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.ctlDocuments.OnShown();
        }


		#region OnOk, OnApply

		protected override async Task OKAsync()
		{
			// Resetting DialogResult first keeps the dialog open if the save below fails and
			// returns early.
			this.DialogResult = DialogResult.None;
            if (!(await this.ctlDocuments.RebindUIAsync(saveObject: true, rebind: false))) return;
            this.OnSave();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		protected override async Task ApplyAsync()
		{
			// OnSave runs whether or not the save completed, and the completed flag is passed on
			// to AfterRebindUI.
			this.BeforeRebindUI(true);
            bool completed = await this.ctlDocuments.RebindUIAsync(saveObject: true, rebind: true);
            this.OnSave();
            this.AfterRebindUI(true, completed);
		}
        #endregion

        private void OnSave()
        {
            // Takes the control's current collection, so callers reading Documents after a save
            // see the instance the control saved.
            this.Documents = this.ctlDocuments.Documents;
        }

        #region IOpenShortcut

        void IOpenShortcut.Open()
        {
            (this.ctlDocuments as IOpenShortcut)?.Open();
        }
        #endregion

        private void OnCurrentItemChanged(object sender, EventArgs e)
        {            
            this.OnCurrentItemChanged();
        }

        /// <summary>
        /// A savable collection enables both Apply and OK. A collection that is not savable but
        /// unchanged enables OK only. One that is dirty and not savable disables both.
        /// </summary>
        private void OnCurrentItemChanged()
        {
            Documents doc = this.ctlDocuments.Documents;
            this.ApplyEnabled = doc.IsSavable;
            this.OKEnabled = this.ApplyEnabled || !doc.IsDirty;      
        }

        /// <summary>
        /// Stay open after Save
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            // Each owner type forwards its saved object to every document, which keeps the form
            // open with updated data.
            if (this.Documents == null) return;
            if (obj is Project proj)
            {
                foreach (Document itm in this.Documents)
                    itm.OnProjectSaved(proj);
            }
            else if (obj is Company comp)
            {
                foreach (Document itm in this.Documents)
                    itm.OnCompanySaved(comp);
            }
            else if (obj is Contact cont)
            {
                foreach(Document itm in this.Documents)
                    itm.OnContactSaved(cont);
            }
        }

        /// <summary>
        /// When an object is deleted elsewhere close this form if this form relates to the same Document
        /// </summary>
        public override void OnObjectDeleted(object sender, Type type, System.Guid id, object obj)
        {
            // A deletion raised by this form itself is ignored.
            if (sender == this) return; // Deleted here so we don't need to do anything.
            if (this.Documents == null) return;
            // If the Document is not available close this form
            if ((type == typeof(Project) || type == typeof(Company)) || type == typeof(Contact))
            {
                // If any document belongs to the deleted project, company or contact, the form
                // closes.
                foreach (Document itm in this.Documents)
                {
                    if (itm.OwnerId == id)
                    {
                        this.Close();
                        return;
                    }
                }
            } else if (type == typeof(Document))
            {                
                Documents docs = this.Documents;
                // The loop runs backwards so RemoveAt does not shift indexes still to be visited.
                // It stops after the first match.
                for (int i = docs.Count-1; i >= 0; i--)
                {
                    Document doc = docs[i];
                    if (doc.Id == id) // Doc has been deleted remove it from the collection.
                    {
                        docs.RemoveAt(i);
                        return;
                    }
                }                
            }
        }

        #region Form Code 

        /// <summary>
        /// A single padded panel fills the main area with the document editor control.
        /// StartPosition is Manual, and no accept or cancel button is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDocuments = new Panel();
            this.ctlDocuments = new CtlDocumentEdit();
            this.pnlMain.SuspendLayout();
            this.pnlDocuments.SuspendLayout();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.pnlDocuments);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);

            this.pnlDocuments.Controls.Add(this.ctlDocuments);
            this.pnlDocuments.Dock = DockStyle.Fill;
            this.pnlDocuments.Location = new System.Drawing.Point(0, 0);
            this.pnlDocuments.Name = "pnlDocuments";
            this.pnlDocuments.Padding = new Padding(6, 6, 6, 0);
            this.pnlDocuments.Size = new System.Drawing.Size(964, 646);
            this.pnlDocuments.TabIndex = 1;

            this.ctlDocuments.Dock = DockStyle.Fill;
            this.ctlDocuments.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocuments.Location = new System.Drawing.Point(6, 6);
            this.ctlDocuments.Name = "ctlDocuments";
            this.ctlDocuments.Size = new Size(952, 640);
            this.ctlDocuments.TabIndex = 0;

            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new Size(964, 681);
            this.MinimumSize = new Size(800, 600);
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "FormDocumentsEdit";            
            this.Text = "Multiple Documents Editor";
            this.pnlMain.ResumeLayout(false);
            this.pnlDocuments.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;

        #endregion
    }
}
