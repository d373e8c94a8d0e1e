/*
 * Shows either one document collection or the results of a document search in a dockable form that
 * wraps a CtlDocumentList. The constructor used decides the mode: a non-null m_searchOption means
 * search results, otherwise m_documentCollection drives loading, caption and icon. When the form
 * is first shown it loads the list and then builds its caption. The caption is rebuilt when the
 * control's category changes or when a saved collection, project, company or contact matching this
 * collection arrives, and the form closes when the collection's owner is deleted.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

using Csla;
using Csla.Data;
using Dravidor.Data;
using Dravidor.SqlClient;
using Dravidor.Windows.Csla;
using Dravidor.Business;
using Dravidor.Windows.Base;
using Dravidor.Windows;
using Dravidor.Cooperative.WindowsUI;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.WindowsUI.Properties;
using System.Threading.Tasks;
namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormDocumentList : FormDockBaseOnObjectXyz, IHasId
	{
		private Panel pnlMain;
		private CtlDocumentList ctlDocumentList;
		private System.ComponentModel.IContainer components = null;

		private IDocumentCollection m_documentCollection = null;
		private string m_treeNodeFullPathToSelect = null;
		private DocumentList m_clonedDocumentList = null;
		private DocumentSearchOption m_searchOption = null;
		#region IHasId Members

		/// <summary>
		/// Fallback identity, created once per form and reported only while no collection is set,
		/// as in search mode.
		/// </summary>
		Guid m_id = Guid.NewGuid();

		/// <summary>
		/// A form showing a collection reports the collection's id, so two forms on the same
		/// collection report equal ids.
		/// </summary>
		Guid IHasId.Id
		{
			get
			{
				if (m_documentCollection != null)
					return ((IHasId)m_documentCollection).Id;

				return m_id;
			}
		}

		#endregion

		// ReSharper disable InconsistentNaming
		protected FormDocumentList()
		{
			InitializeComponent();
			// Subscribing here covers both public constructors, since each chains through this().
			ctlDocumentList.ctlCategoryTree.CategoryChanged += OnCategoryChanged;
		}
		// ReSharper restore InconsistentNaming

		public FormDocumentList(IDocumentCollection documentCollection, DocumentList clonedDocumentList = null, string treeNodeFullPathToSelect = null)
			: this()
		{
			m_documentCollection = documentCollection;
			m_clonedDocumentList = clonedDocumentList;
			m_treeNodeFullPathToSelect = treeNodeFullPathToSelect;
			ctlDocumentList.SetDocumentCollection(documentCollection);
		}

		public FormDocumentList(DocumentSearchOption searchOption)
			: this()
		{
			m_searchOption = searchOption;
			ctlDocumentList.SetDocumentCollection(null);
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// SetText starts only after the load has finished.
			await TryLoadAsync();
			await SetText();
		}

		protected override void SetIcon()
		{
			if (m_documentCollection != null)
				base.SetIcon(CtUIHelper.GetImage(m_documentCollection.Icon));
			else
				base.SetIcon(Resources.Document16);
		}

		public override string HelpKeyword
		{
			get
			{
				return ctlDocumentList.HelpKeyword;
			}
		}

		private async Task SetText()
		{

			// Search mode gets a fixed caption and skips the icon and owner logic below.
			if (m_searchOption != null)
			{
				Text = StringsCtw.DocumentSearchResults;
				return;
			}

			if (m_documentCollection == null)
				return;

			string documentCollectionName = m_documentCollection.Name;
			try
			{
				// A failed icon lookup is dumped and swallowed, so the caption is still set.
				CommonIcon16 icon = await DocumentCollectionType.GetIconAsync(m_documentCollection.DocumentCollectionTypeId);




				Bitmap icon32 = CtUIHelper.GetImage(icon);
				this.SetIcon(icon32);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			// For example, a collection named "Drawings" whose control shows category "Electrical"
			// gets "Electrical" as its name part, and an empty category keeps "Drawings".
			if (UISettings.Instance.ShowCategoryInCollectionTabName)
			{
				string documentCategory = ctlDocumentList.Category;
				if (documentCategory != string.Empty)
					documentCollectionName = documentCategory;
			}

			string owner = m_documentCollection.Owner;
			// For a project-owned collection, the project number replaces the owner, so project
			// 1042 gives "1042 Drawings". An empty owner yields just the name, with no leading
			// space.
			if (m_documentCollection.OwnerType == OwnerType.Project)
				owner = m_documentCollection.ProjectNumber.ToString();

			if (owner != string.Empty)
				owner += " ";

			Text = owner + documentCollectionName;

		}

		private async Task TryLoadAsync()
		{
			// ReSharper disable ExplicitCallerInfoArgument
			this.BeforeLoading(true);

			if (m_searchOption != null)
				await ctlDocumentList.TryLoadAsync(m_searchOption);
			else
				await ctlDocumentList.TryLoadAsync(m_clonedDocumentList, m_treeNodeFullPathToSelect);
			// The cloned list and node path are cleared after the first load, so they are applied
			// only once.
			m_clonedDocumentList = null;
			m_treeNodeFullPathToSelect = null;

			this.AfterLoading(true);
			// ReSharper restore ExplicitCallerInfoArgument
		}

		public async Task ReloadList()
		{
			// Returns early while a load is running, so two loads never overlap.
			if (ctlDocumentList.IsLoading)
				return;

			// ReSharper disable ExplicitCallerInfoArgument
			this.BeforeLoading(true);

			await ctlDocumentList.TryLoadAsync(m_searchOption);
			this.AfterLoading(true);
			// ReSharper restore ExplicitCallerInfoArgument
		}

		private void OnCategoryChanged(object sender, EventArgs e)
		{
			// The returned task is discarded because an event handler cannot await it.
			var t = SetText();
		}

		public override void OnObjectSaved(object obj)
		{
			if (m_documentCollection == null)
				return;

			if (obj is DocumentCollection)
			{
				DocumentCollection documentCollection = (DocumentCollection)obj;
				// Saves of other collections are ignored.
				if (documentCollection.Id != ((IHasId)m_documentCollection).Id)
					return;

				// Keeps a clone of the saved object, not the instance that was passed in.
				m_documentCollection = documentCollection.Clone();
				var t = SetText();
				return;
			}

			if (obj is Project)
			{
				Project project = (Project)obj;
				// Project, company and contact saves matter only when their id equals the
				// collection's OwnerId.
				if (project.Id != m_documentCollection.OwnerId)
					return;

				m_documentCollection.OnProjectSaved(project);
				var t = SetText();
				return;
			}

			if (obj is Company)
			{
				Company company = (Company)obj;
				if (company.Id != m_documentCollection.OwnerId)
					return;

				m_documentCollection.OnCompanySaved(company);
				var t = SetText();
				return;
			}

			if (obj is Contact)
			{
				Contact contact = (Contact)obj;
				if (contact.Id != m_documentCollection.OwnerId)
					return;

				m_documentCollection.OnContactSaved(contact);
				var t = SetText();
				return;
			}
		}

		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			// Deletions raised by this form itself are ignored.
			if (sender == this)
				return;

			if (m_documentCollection == null)
				return;

			// An empty id is never treated as a match.
			if (id.IsNotEmpty() && m_documentCollection.OwnerId == id)
				this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pnlMain = new Panel();
			this.ctlDocumentList = new CtlDocumentList();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlDocumentList);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Padding = new Padding(6, 6, 6, 0);
			this.pnlMain.Size = new Size(624, 441);
			this.pnlMain.TabIndex = 0;
			// 
			// ctlDocumentList
			// 
			this.ctlDocumentList.Dock = DockStyle.Fill;
			this.ctlDocumentList.Font = new Font("Segoe UI", 9F);
			this.ctlDocumentList.Location = new Point(6, 6);
			this.ctlDocumentList.Name = "ctlDocumentList";
			this.ctlDocumentList.Size = new Size(612, 435);
			this.ctlDocumentList.TabIndex = 0;
			// 
			// FormDocumentList
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(624, 441);
			this.Controls.Add(this.pnlMain);
			this.MinimumSize = new Size(640, 480);
			this.Name = "FormDocumentList";
			this.Text = "Document list";
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
