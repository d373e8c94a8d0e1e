/*
 * Runs a wizard page where the user adds document collections to the new project, each edited in a
 * CtlDocumentCollectionEdit docked inside pnlDocumentCollections. Collections come from the
 * type-selection dialog or from a project template, and both paths create the business object and
 * its editor through SetUpDocumentCollection. m_controls is the one list that later calls read:
 * GetDocumentCollections, SaveDocumentCollectionsAsync and
 * GetDocumentCollectionsToImportExistingFiles all walk it in display order. Template loads create
 * editors unbound, and BindUI binds them to the project folder when the page is shown. Each edit,
 * add or delete re-checks validity to decide whether Next is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
	public class Page3DocumentCollections : PageBase
	{
        #region Private
        /// <summary>
        /// Editors in display order. Index 0 is the topmost editor and the one BindUI focuses.
        /// </summary>
        private List<CtlDocumentCollectionEdit> m_controls = new List<CtlDocumentCollectionEdit>();
        #endregion
        #region Designer
        private System.Windows.Forms.Panel pnlDocumentCollections;
		private System.Windows.Forms.Panel pnlTop;
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BtnButton btnAdd;
		#endregion

		#region Constructors
		public Page3DocumentCollections() : base()
		{
			//This call is required by the designer.
			InitializeComponent();
			this.Prompt = StringsCtw.AddDocumentCollections;
		}
		#endregion

		#region Public
		public override string HelpKeyword
		{
			get { return "document-collection"; }
		}

		public override void BindUI()
		{
			base.BindUI();
			foreach(CtlDocumentCollectionEdit ctl in m_controls) 
			{
				// Each editor is bound against the project's folder path. Re-adding each editor
				// and calling BringToFront in list order restores the top-to-bottom docking order.
				ctl.BindUI(Project.FolderPath);
				pnlDocumentCollections.Controls.Add(ctl);
				ctl.BringToFront();
			}
			if(m_controls.Count > 0) m_controls[0].FocusName();
		}


		public override void UnbindUI()
		{
			foreach(CtlDocumentCollectionEdit ctl in m_controls)
			{
				// Unbinds both sources before ApplyEdit so pending edits on the collection are
				// committed.
				ctl.bindDocumentCollection.Unbind();
                ctl.bindFolder.Unbind();
				ctl.DocumentCollection.ApplyEdit();
			}
			base.UnbindUI();
		}

        public async Task LoadFromProjectTemplateAsync(ProjectTemplate projectTemplate)
		{
			// Iterates in reverse because each delete removes an entry from m_controls.
			for(int index = m_controls.Count - 1; index >= 0; index--) 
			{
				CtlDocumentCollectionEdit ctl = m_controls[index];
				DeleteDocumentCollection(ctl);
			}

			// A null template leaves the page empty.
			if (projectTemplate == null) return;

			foreach (ProjectTemplateDocumentCollection template in projectTemplate.DocumentCollections)
			{
				// Each template's type is looked up by id through the cached helper, one await at
				// a time. Collections are added unbound with the template's import flag, and then
				// the template's settings are copied onto them.
				DocumentCollectionType type = await CtUIHelper.TryGetCachedDocumentCollectionTypeAsync(template.DocumentCollectionTypeId);
				DocumentCollection documentCollection = AddDocumentCollection(type, template.ImportExistingFiles, false);
				documentCollection.LoadFromProjectTemplateDocumentCollection(template);
			}
		}

		public DocumentCollection[] GetDocumentCollections()
		{
			List<DocumentCollection> documentCollections = new List<DocumentCollection>();
			foreach(CtlDocumentCollectionEdit ctl in m_controls) documentCollections.Add(ctl.DocumentCollection);
			return documentCollections.ToArray();
		}

        /// <summary>
        /// True once at least one editor exists, whether or not its collection is valid.
        /// </summary>
        public bool HasDocumentCollections
        {
            get { return m_controls.Count > 0; }
        }

        /// <summary>
        /// Saves one collection at a time in display order. The returned array matches the editors'
        /// order, so index 0 is the topmost editor's result.
        /// </summary>
        public async Task<DocumentCollection[]> SaveDocumentCollectionsAsync()
		{
            List<DocumentCollection> documentCollections = new List<DocumentCollection>();
            foreach(CtlDocumentCollectionEdit ctl in m_controls)
            {
                DocumentCollection documentCollection = await ctl.SaveDocumentCollectionAsync();
                documentCollections.Add(documentCollection);
            }
			return documentCollections.ToArray();
		}

		public DocumentCollection[] GetDocumentCollectionsToImportExistingFiles()
		{
			List<DocumentCollection> value = new List<DocumentCollection>();
			foreach(CtlDocumentCollectionEdit ctl in m_controls)
			{
				// Filters on the editor's own import flag, set at creation from the template or
				// defaulting to true for dialog-added types.
				if(ctl.ImportExistingFiles) value.Add(ctl.DocumentCollection);
			}
			return value.ToArray();
		}
		#endregion
		#region Private
		private void AddDocumentCollection(object sender, EventArgs e)
		{
            FormDocumentCollectionTypeSelect frmTypes = new FormDocumentCollectionTypeSelect();
			frmTypes.DisableLoadSettings();
			frmTypes.SetAsCentredFormManualStartPosition(FormProjectWizard, false);
			// A cancelled dialog or an empty selection adds nothing. Otherwise one bound editor is
			// added per selected type, in the order returned.
			if (frmTypes.ShowDialog(FormProjectWizard) != DialogResult.OK) return;

			DocumentCollectionTypeInfo[] types = frmTypes.DocumentCollectionTypeList.GetSelectedItems();
			if (types.Length == 0) return;

			foreach(DocumentCollectionTypeInfo type in types) AddDocumentCollection(type, true, true);
		}

		private DocumentCollection AddDocumentCollection(IDocumentCollectionType type, bool importExistingFiles, bool bindUI)
		{
			DocumentCollection value = DocumentCollection.NewProjectDocumentCollection(Project, type);

			SetUpDocumentCollection(value, importExistingFiles, bindUI);

			return value;
		}

		private CtlDocumentCollectionEdit SetUpDocumentCollection(DocumentCollection documentCollection, bool importExistingFiles, bool bindUI)
		{
			// display user control
			CtlDocumentCollectionEdit ctl = new CtlDocumentCollectionEdit(documentCollection, importExistingFiles);
			ctl.Height += 18;
			// The tag lets the shared delete handler find the editor that owns the clicked button.
			ctl.btnDelete.Tag = ctl;
			ctl.btnDelete.Click += new EventHandler(DeleteDocumentCollection);
			if(bindUI) ctl.BindUI(Project.FolderPath);
			ctl.bindDocumentCollection.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
			ctl.Dock = DockStyle.Top;
			pnlDocumentCollections.Controls.Add(ctl);

			// record in list of controls
			m_controls.Add(ctl);
			ctl.BringToFront();
			if(bindUI) ctl.FocusName();

			// Runs the validity check again so a new invalid collection disables Next at once.
			OnCurrentItemChanged();

			return ctl;
		}

		private void DeleteDocumentCollection(object sender, EventArgs e)
		{
			System.Windows.Forms.Button button = (Button)sender;
			CtlDocumentCollectionEdit ctl = (CtlDocumentCollectionEdit)button.Tag;
			DeleteDocumentCollection(ctl);
		}

		private void DeleteDocumentCollection(CtlDocumentCollectionEdit ctl)
		{
			// remove from UI
			if(ctl.bindDocumentCollection.Current != null) ctl.bindDocumentCollection.Unbind(false);
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method.
			ctl.bindDocumentCollection.CurrentItemChanged -= new EventHandler(OnCurrentItemChanged);
			ctl.btnDelete.Click -= new EventHandler(DeleteDocumentCollection);
			pnlDocumentCollections.Controls.Remove(ctl);

			// remove from list
			m_controls.Remove(ctl);

			OnCurrentItemChanged();
		}

		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			OnCurrentItemChanged();
		}

		private void OnCurrentItemChanged()
		{
			// With no collections the loop does not run, so Next stays enabled. Otherwise it stops
			// at the first invalid collection.
			bool canEnableNext = true;
			foreach(CtlDocumentCollectionEdit ctl in m_controls) 
			{
				if(! ctl.DocumentCollection.IsValid)
				{
					canEnableNext = false;
					break;
				}
			}
			Wizard.NextEnabled = canEnableNext;
		}
		#endregion
		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This function contains the layout information for the control.
		/// </summary>
		private void InitializeComponent()
        {
            this.pnlDocumentCollections = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.BtnButton();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlDocumentCollections);
            this.pnlContent.Controls.Add(this.pnlTop);
            // 
            // pnlDocumentCollections
            // 
            this.pnlDocumentCollections.AutoScroll = true;
            this.pnlDocumentCollections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocumentCollections.Location = new System.Drawing.Point(0, 68);
            this.pnlDocumentCollections.Name = "pnlDocumentCollections";
            this.pnlDocumentCollections.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pnlDocumentCollections.Size = new System.Drawing.Size(640, 251);
            this.pnlDocumentCollections.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 68);
            this.pnlTop.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(200, 29);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add a collection...";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.AddDocumentCollection);
            // 
            // Page3DocumentCollections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page3DocumentCollections";
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
