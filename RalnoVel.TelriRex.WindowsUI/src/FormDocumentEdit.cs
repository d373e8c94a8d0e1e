/*
 * A Windows Forms edit window for one Document, hosting a CtlDocumentEdit that fills the main
 * panel. The document is either handed in directly or loaded by id the first time the form is
 * shown. After loading, the form binds the document to the control and can then add a pending new
 * revision file. Save and rebind requests go to the control, and notices about saved or deleted
 * projects, companies and contacts are passed on to the document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;

using Dravidor.Windows;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentEdit : FormDockBaseEdit
    {
        /// <summary>
        /// Used only when the form was built from an id; OnShown loads the document with it if
        /// BusinessObject is still null.
        /// </summary>
        private Guid m_id;
        private ToolTip toolTip;
        private CtlDocumentEdit ctlDocumentEdit;
		/// <summary>
		/// Pending revision file, added once after binding in OnShown and then cleared.
		/// </summary>
		private string m_newRevisionFilePath;
        private IContainer components;


		/// <summary>
		/// The CurrentItemChanged handler is attached after InitializeComponent, because
		/// ctlDocumentEdit is only created there.
		/// </summary>
		protected FormDocumentEdit()
			: base()
        {
			m_newRevisionFilePath = null;
            components = null;
            InitializeComponent();
            ctlDocumentEdit.CurrentItemChanged += OnCurrentItemChanged;
        }
        public FormDocumentEdit(Guid documentId, string newRevisionFilePath= null) 
            : this()
        {
            m_id = documentId;
			m_newRevisionFilePath = newRevisionFilePath;
        }

        public FormDocumentEdit(Document document)
            : this()
        {
            base.BusinessObject = document;
        }

		/// <summary>
		/// Steps run in order: load if needed, bind, then add the revision, so the revision goes
		/// into a document the control already holds.
		/// </summary>
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;

			this.BeforeLoading();
			// This is true for the id constructor, so only that path loads; the Document
			// constructor has already set BusinessObject.
			if (Document == null)
			{
				await TryLoadDocumentAsync();
			}
			await BindUIAsync();
			this.AfterLoading();

			if (m_newRevisionFilePath != null)
			{
				this.AddNewRevision(m_newRevisionFilePath);
				m_newRevisionFilePath = null;
			}
		}
		protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.Document16);
        }
        public override string HelpKeyword
        {
            get
            {
                return this.ctlDocumentEdit.GetHelpKeyword();
            }
        }

        /// <summary>
        /// On failure the error is shown and BusinessObject stays null, so BindUIAsync then returns
        /// without binding.
        /// </summary>
        private async Task TryLoadDocumentAsync()
        {
            try
            {
                BusinessObject = await Document.GetDocumentAsync(m_id);
            }
            catch (Exception x)
            {
                UIHelper.ShowLoadFailedMessage(StringsBiz.Document, x);
            }
        }

        public Document Document => BusinessObject as Document;

        private async Task BindUIAsync()
        {
            try
            {
                Document document = Document;
                if (document == null) return;

                await ctlDocumentEdit.BindUIDocumentAsync(document);
            }
            catch(Exception x)
			{
                FormMessage.ShowError(x);
			}
        }

        /// <summary>
        /// After a successful save, the control's Document becomes the form's BusinessObject. When
        /// rebinding, the item-changed handler is raised with null arguments.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            this.BeforeRebindUI(saveObject);
            bool result = await ctlDocumentEdit.RebindUIAsync(saveObject,rebind);
            if (saveObject)
            {
                if (result)
                {
                    Document document = ctlDocumentEdit.Document;
                    BusinessObject = document;
                }
            }
            if (rebind) OnCurrentItemChanged(this, null);
            this.AfterRebindUI(saveObject, result);

            return result;
        }

        public void AddNewRevision(string filePath)
        {
            ctlDocumentEdit.AddNewRevision(filePath);
        }

        /// <summary>
        /// Sends a saved Project, Company or Contact to the matching method on the document; any
        /// other type is ignored.
        /// </summary>
        public override void OnObjectSaved(object obj)
        {
            Document document = Document;
            if (document == null) return;

            if (obj is Project project)
            {
                document.OnProjectSaved(project);
            }
            else if (obj is Company company)
            {
                document.OnCompanySaved(company);
            }
            else if(obj is Contact contact)
            {
                document.OnContactSaved(contact);
            }
        }
        /// <summary>
        /// Closes the form when the deleted id equals the document's OwnerId, for any of the three
        /// types. Deletions sent by this form itself are ignored.
        /// </summary>
        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            if (sender == this) return;

            Document document = Document;
            if (document == null) return;
            
            if (type == typeof(Project) || type == typeof(Company) || type == typeof(Contact))
            {
                if (document.OwnerId == id) Close();
            }
        }

        /// <summary>
        /// components owns the tooltip created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip = new ToolTip(this.components);
            this.ctlDocumentEdit = new CtlDocumentEdit();
            ((ISupportInitialize)(this.bindObject)).BeginInit();
            ((ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.Document);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlDocumentEdit);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // ctlDocumentEdit
            // 
            this.ctlDocumentEdit.Dock = DockStyle.Fill;
            this.ctlDocumentEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentEdit.Location = new Point(6, 6);
            this.ctlDocumentEdit.Name = "ctlDocumentEdit";
            this.ctlDocumentEdit.Size = new System.Drawing.Size(952, 640);
            this.ctlDocumentEdit.TabIndex = 0;
            // 
            // FormDocumentEdit
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new Size(964, 681);
            this.Name = "FormDocumentEdit";
            this.Text = "Edit Document";
            ((ISupportInitialize)(this.bindObject)).EndInit();
            ((ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
    }
}
