/*
 * Opens, reloads and tracks the document-related windows of the main form, and saves and restores
 * its docking layout. Most show and edit methods first try to activate an open dock content
 * matched by id or type, and create and dock a new form only when none is found, so repeated
 * requests bring an existing window forward. Document templates fill a context menu on the
 * new-document button, whose Tag holds the last chosen template and is kept in step after
 * templates are saved or deleted. The layout is read from an XML file in the application data
 * folder, and the project explorer is shown when no file exists; the close methods detach the
 * fixed panels from the dock panel before closing documents and float windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using WeifenLuo.WinFormsUI.Docking;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormMain :
		FormDockPanelBase,
		IGenericDataUI,
		ICloseById,
		IReportTemplateUI
	{
		#region Public Members

		/// <summary>
		/// Loads the requested documents asynchronously, then shows them in an undocked edit form.
		/// A failure while loading or opening is shown to the user in an error message and does not
		/// reach the caller. The closed handler is attached before Show, so the form is disposed
		/// once it closes.
		/// </summary>
		public async Task EditDocumentsAsync(IDocumentCollection documentCollection, Guid[] ids)
		{
			try
			{
				var documents = await Documents.GetDocumentsAsync(documentCollection, ids);

				var form = new FormDocumentsEdit(documents);
				form.FormClosed += OnFormDocumentsClosed;
				form.Show();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Disposes only when the sender is a FormDocumentsEdit; any other sender is ignored.
		/// </summary>
		private void OnFormDocumentsClosed(object sender, FormClosedEventArgs e)
		{
			if (sender is FormDocumentsEdit form) form.Dispose();
		}

		/// <summary>
		/// Starts the add through DocumentHelper without awaiting it, so this method returns as
		/// soon as the task has started. The category, the single-document flag and either file
		/// paths or in-memory streams are passed through unchanged, and the third argument is
		/// always true.
		/// </summary>
		public void AddDocuments(IDocumentCollection documentCollection, string category,
			bool isNewSingleDocument = false, string[] filePaths = null, FileNameMemoryStream[] fileNameMemoryStreams = null)
		{
			var _ = DocumentHelper.AddDocumentsAsync(documentCollection, category, true,
				isNewSingleDocument, filePaths, fileNameMemoryStreams);
		}

		/// <summary>
		/// Asks the user for a target collection in a modal dialog. A cancelled dialog or an empty
		/// selection ends here with nothing added; otherwise the files are added with no category
		/// and with the single-document flag off.
		/// </summary>
		public void AddDocuments(string[] filePaths)
		{
			var form = new FormDocumentCollectionSelect(true);
			var result = form.ShowDialog();
			if (result != DialogResult.OK) return;

			var documentCollection = form.SelectedDocumentCollectionInfo;
			if (documentCollection == null) return;

			var _ = DocumentHelper.AddDocumentsAsync(documentCollection, null, true, false, filePaths, null);
		}

		/// <summary>
		/// A null collection is ignored. If a list for the same collection id is already open it is
		/// activated instead, and only a newly opened list is recorded as a recent collection.
		/// </summary>
		public void ShowDocumentList(IDocumentCollection documentCollection)
		{
			if (documentCollection == null) return;

			if (ActivateDockContent<FormDocumentList>(documentCollection.Id)) return;

			var form = new FormDocumentList(documentCollection, null,  null);
			form.Show(dockPanel);

			AddRecentDocumentCollection(documentCollection.Id);
		}

		/// <summary>
		/// Unlike the overload above, this skips the activation check and always opens a new list
		/// window. It passes a clone of the given list rather than the list itself, and selects the
		/// tree node at the given full path.
		/// </summary>
		public void ShowDocumentList(IDocumentCollection documentCollection,
			DocumentList documentList, string treeNodeFullPathToSelect)
		{
			if (documentCollection == null) return;

			var docList = documentList.Clone();

			var form = new FormDocumentList(documentCollection, docList, treeNodeFullPathToSelect);
			form.Show(dockPanel);

			AddRecentDocumentCollection(documentCollection.Id);
		}

		/// <summary>
		/// Reloads the collection in the document tab of the company's start page, but only if that
		/// page is open. The contact and project variants below work the same way.
		/// </summary>
		public void ReloadDocumentListByCompany(Guid companyId, Guid documentCollectionId)
		{
			var form = GetDockContent<FormCompanyStartPage>(companyId);
			form?.TabCtlDocumentListHelper.ReloadDocumentCollection(documentCollectionId);
		}

		public void ReloadDocumentListByContact(Guid contactId, Guid documentCollectionId)
		{
			var form = GetDockContent<FormContactStartPage>(contactId);
			form?.TabCtlDocumentListHelper.ReloadDocumentCollection(documentCollectionId);
		}

		public void ReloadDocumentListByProject(Guid projectId, Guid documentCollectionId)
		{
			var form = GetDockContent<FormProjectStartPage>(projectId);
			form?.TabCtlDocumentListHelper.ReloadDocumentCollection(documentCollectionId);
		}

		/// <summary>
		/// Refreshes two views of the collection. First it refreshes the owner's start page, chosen
		/// by owner type; any other owner type skips this step. Then it refreshes the list window
		/// opened for the collection. Example: a collection owned by a project reloads the tab on
		/// that project's start page, then any open list window with the collection's id.
		/// </summary>
		public void ReloadDocumentList(IDocumentCollection documentCollection)
		{
			switch (documentCollection.OwnerType)
			{
				case OwnerType.Project:
					ReloadDocumentListByProject(documentCollection.OwnerId, documentCollection.Id);
					break;

				case OwnerType.Company:
					ReloadDocumentListByCompany(documentCollection.OwnerId, documentCollection.Id);
					break;

				case OwnerType.Contact:
					ReloadDocumentListByContact(documentCollection.OwnerId, documentCollection.Id);
					break;
			}
			ReloadDocumentList(documentCollection.Id);
		}

		/// <summary>
		/// The reload task is not awaited, so this returns before the list has been refreshed.
		/// </summary>
		public void ReloadDocumentList(Guid documentCollectionId)
		{
			var form = GetDockContent<FormDocumentList>(documentCollectionId);
			if (form != null)
			{
				var fa = form.ReloadList();
			}
		}

		private void SearchAllDocuments(object sender, EventArgs e)
		{
			SearchAllDocuments();
		}

		public void SearchAllDocuments()
		{
			// Opens the search options as a free window, outside the dock panel.
			var form = new FormDocumentSearchOptions();
			form.Show();
		}

		/// <summary>
		/// Each call opens a new docked list for the search; no open list is looked up first.
		/// </summary>
		public void SearchAllDocuments(DocumentSearchOption searchOption)
		{
			var form = new FormDocumentList(searchOption);
			form.Show(dockPanel);
		}

		private void ShowDocumentClasses(object sender, EventArgs e)
		{
			// Only one class list is kept: an open one is activated instead of creating another.
			if (ActivateDockContent<FormDocumentClassList>()) return;

			var form = new FormDocumentClassList();
			form.Show(dockPanel);
		}

		/// <summary>
		/// The new, unsaved class goes to the instance overload, which opens a new edit form
		/// without the activation check.
		/// </summary>
		public void NewDocumentClass()
		{
			var instance = DocumentClass.NewDocumentClass();
			EditDocumentClass(instance);
		}

		public void EditDocumentClass(Guid id)
		{
			// Editing by id brings forward an open editor for the same id if there is one.
			if (ActivateDockContent<FormDocumentClassEdit>(id)) return;

			var form = new FormDocumentClassEdit(id);
			form.Show(dockPanel);
		}

		public void EditDocumentClass(DocumentClass instance)
		{
			var form = new FormDocumentClassEdit(instance);
			form.Show(dockPanel);
		}

		private void ShowDocumentCollectionList(object sender, EventArgs e)
		{
			ShowDocumentCollectionList();
		}

		public void ShowDocumentCollectionList()
		{
			if (ActivateDockContent<FormDocumentCollectionList>()) return;

			var form = new FormDocumentCollectionList();
			form.Show(dockPanel);
		}

		/// <summary>
		/// Returns without creating anything when the user cancels the type selection. An error
		/// while building the new collection is shown to the user. The collection is only opened in
		/// the edit form and is not saved here.
		/// </summary>
		public void NewDocumentCollectionGeneral()
		{
			var type = CtUIHelper.SelectDocumentCollectionType();
			if (type == null) return;

			try
			{
				var instance = DocumentCollection.NewGeneralDocumentCollection(type);
				EditDocumentCollection(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Same flow as the general variant, but the new collection is created for the given
		/// project; the company and contact variants below follow the same pattern.
		/// </summary>
		public void NewDocumentCollectionProject(IProjectDriveInfo projectInfo)
		{
			var type = CtUIHelper.SelectDocumentCollectionType();
			if (type == null) return;

			try
			{
				var instance = DocumentCollection.NewProjectDocumentCollection(projectInfo, type);
				EditDocumentCollection(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void NewDocumentCollectionCompany(ICompanyInfo companyInfo)
		{
			var type = CtUIHelper.SelectDocumentCollectionType();
			if (type == null) return;

			try
			{
				var instance = DocumentCollection.NewCompanyDocumentCollection(companyInfo, type);
				EditDocumentCollection(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void NewDocumentCollectionContact(IContactInfo contactInfo)
		{
			var type = CtUIHelper.SelectDocumentCollectionType();
			if (type == null) return;

			try
			{
				var instance = DocumentCollection.NewContactDocumentCollection(contactInfo, type);
				EditDocumentCollection(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void EditDocumentCollection(Guid id)
		{
			if (ActivateDockContent<FormDocumentCollectionEdit>(id)) return;

			var form = new FormDocumentCollectionEdit(id);
			form.Show(dockPanel);
		}

		public void EditDocumentCollection(DocumentCollection instance)
		{
			var form = new FormDocumentCollectionEdit(instance);
			form.Show(dockPanel);
		}

		public void ReloadDocumentCollectionList()
		{
			var form = GetDockContent<FormDocumentCollectionList>();
			if (form != null)
			{
				// The reload task is not awaited, so the list may still be loading when this
				// returns.
				var fa = form.ReloadListAsync();
			}
		}

		/// <summary>
		/// True only while a recent-collections form exists and is not disposed, so a closed and
		/// disposed form counts as not loaded.
		/// </summary>
		public bool IsFormRecentDocumentCollectionsLoaded => m_formRecentDocumentCollections != null &&
			!m_formRecentDocumentCollections.IsDisposed;

		/// <summary>
		/// Creates the form lazily and creates it again whenever the previous one is missing or
		/// disposed, so callers get a form that is not disposed. The layout restore also gets its
		/// instance through this property.
		/// </summary>
		private FormRecentDocumentCollections FormRecentDocumentCollections
		{
			get
			{
				if (!IsFormRecentDocumentCollectionsLoaded)
					m_formRecentDocumentCollections = new FormRecentDocumentCollections();
				return m_formRecentDocumentCollections;
			}
		}

		private void ShowRecentDocumentCollections(object sender, EventArgs e)
		{
			ShowRecentDocumentCollections();
		}

		public void ShowRecentDocumentCollections()
		{
			FormRecentDocumentCollections.Show(dockPanel);
		}

		/// <summary>
		/// Invalidates the cached settings and tries to add the id. The recent form is refreshed
		/// only if it is loaded, so it is never created just to update it.
		/// </summary>
		public void AddRecentDocumentCollection(System.Guid id)
		{
			SettingsRecentDocumentCollection.InvalidateInstanceAndTryAddDocumentCollection(id);
			if (IsFormRecentDocumentCollectionsLoaded)
				m_formRecentDocumentCollections.TryLoad();
		}

		/// <summary>
		/// Drops the cached settings so they are read again, and refreshes the form only if it is
		/// open.
		/// </summary>
		public void ReloadRecentDocumentCollections()
		{
			SettingsRecentDocumentCollection.InvalidateInstance();
			if (IsFormRecentDocumentCollectionsLoaded)
				m_formRecentDocumentCollections.TryLoad();
		}

		#endregion

		#region Document Collection Types

		private void ShowDocumentCollectionTypes(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormDocumentCollectionTypeList>()) return;

			var form = new FormDocumentCollectionTypeList();
			form.Show(dockPanel);
		}

		public void NewDocumentCollectionType()
		{
			var instance = DocumentCollectionType.NewDocumentCollectionType();
			EditDocumentCollectionType(instance);
		}

		public void EditDocumentCollectionType(Guid id)
		{
			if (ActivateDockContent<FormDocumentCollectionTypeEdit>(id)) return;

			var form = new FormDocumentCollectionTypeEdit(id);
			form.Show(dockPanel);
		}

		public void EditDocumentCollectionType(DocumentCollectionType instance)
		{
			var form = new FormDocumentCollectionTypeEdit(instance);
			form.Show(dockPanel);
		}

		private void EditDocumentPropertyTypes(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormDocumentPropertyTypesEdit>()) return;

			var form = new FormDocumentPropertyTypesEdit();
			form.Show(dockPanel);
		}

		#endregion

		#region Document Templates

		private void ShowDocumentTemplates(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormDocumentTemplateList>()) return;

			var form = new FormDocumentTemplateList();
			form.Show(dockPanel);
		}

		public void NewDocumentTemplate()
		{
			var instance = DocumentTemplate.NewDocumentTemplate();
			EditDocumentTemplate(instance);
		}

		public void EditDocumentTemplate(Guid id)
		{
			if (ActivateDockContent<FormDocumentTemplateEdit>(id)) return;

			var form = new FormDocumentTemplateEdit(id);
			form.Show(dockPanel);
		}

		public void EditDocumentTemplate(DocumentTemplate instance)
		{
			var form = new FormDocumentTemplateEdit(instance);
			form.Show(dockPanel);
		}

		/// <summary>
		/// Rebuilds the template menu, then updates the button from the fresh list, so a remembered
		/// template shows its current name and icon. If the menu could not be built, no template
		/// was remembered, or the remembered one is no longer in the list, the button goes back to
		/// its plain new-document state.
		/// </summary>
		public async void OnDocumentTemplateSaved(DocumentTemplate instance)
		{
			var template = btnNewDocumentFromTemplate.Tag as DocumentTemplateInfo;
			var list = await TryLoadDocumentTemplateMenuAsync();
			if (list != null)
			{
				if (template != null)
				{
					template = list.GetItem(template.Id);
					if (template != null)
					{
						var applicationType = template.ApplicationType.ToApplicationType();
						btnNewDocumentFromTemplate.Text = template.Name;
						btnNewDocumentFromTemplate.Image = GetDocumentTemplateApplicationImage(applicationType);
						btnNewDocumentFromTemplate.Tag = template;
						return;
					}
				}
			}

			ResetNewDocumentFromTemplate();
		}

		/// <summary>
		/// Keeps the remembered template only while it is still in the reloaded list. Otherwise, or
		/// when loading failed, the button is reset.
		/// </summary>
		public async void OnDocumentTemplateDeleted()
		{
			var template = btnNewDocumentFromTemplate.Tag as DocumentTemplateInfo;
			var list = await TryLoadDocumentTemplateMenuAsync();
			if (list != null)
			{
				if (template != null)
				{
					if (System.Linq.Enumerable.Any(list, t => t.Id == template.Id)) return;
				}
			}

			ResetNewDocumentFromTemplate();
		}

		/// <summary>
		/// Clearing the Tag makes a later button click open the menu instead of starting a
		/// template.
		/// </summary>
		private void ResetNewDocumentFromTemplate()
		{
			btnNewDocumentFromTemplate.Text = string.Format(StringsBiz.NewObject, StringsBiz.Document.ToLower());
			btnNewDocumentFromTemplate.Image = Properties.Resources.New16;
			btnNewDocumentFromTemplate.Tag = null;
		}

		/// <summary>
		/// Detaches the old menu first, so on failure the button is left disabled and with no menu.
		/// Templates with a category are added before those without, and a separator goes between
		/// the two groups only when both exist. Example: template A in category Letters and
		/// template B with none give a Letters submenu holding A, then a separator, then B at the
		/// top level. Returns null on error or when no items were added.
		/// </summary>
		private async Task<DocumentTemplateList> TryLoadDocumentTemplateMenuAsync()
		{
			btnNewDocumentFromTemplate.ContextMenuStrip = null;

			try
			{
				var list = await DocumentTemplateList.GetListAsync();

				var menu = new ContextMenuStrip();
				var items = menu.Items;
				var dictionary = new Dictionary<string, ToolStripMenuItem>();

				var withCategory = new List<DocumentTemplateInfo>();
				var withoutCategory = new List<DocumentTemplateInfo>();

				foreach (var template in list)
				{
					if (template.Category != string.Empty)
						withCategory.Add(template);
					else withoutCategory.Add(template);
				}

				AddDocumentTemplateMenuItems(menu, items, dictionary, withCategory);

				if (withoutCategory.Count > 0)
				{
					if (withCategory.Count > 0) items.Add("-");

					AddDocumentTemplateMenuItems(menu, items, dictionary, withoutCategory);
				}

				if (items.Count > 0)
				{
					btnNewDocumentFromTemplate.Enabled = true;
					btnNewDocumentFromTemplate.ContextMenuStrip = menu;
					return list;
				}
			}
			catch (Exception ex)
			{
				// Errors are only dumped; the method then returns null, and the callers reset the
				// button.
				ex.Dump();
			}

			btnNewDocumentFromTemplate.Enabled = false;
			return null;
		}

		/// <summary>
		/// The shared dictionary keeps category submenus across both calls, so templates that share
		/// a category path end up under one submenu. Templates whose category yields no path parts
		/// go straight into the top-level items.
		/// </summary>
		private void AddDocumentTemplateMenuItems(ContextMenuStrip menu, ToolStripItemCollection items,
			Dictionary<string, ToolStripMenuItem> dictionary, List<DocumentTemplateInfo> documentTemplates)
		{
			foreach (var t in documentTemplates)
			{
				var category = t.Category;
				var parent = GetCategoryToolStripMenuItem(menu, dictionary, category);

				var applicationType = t.ApplicationType.ToApplicationType();
				var image = GetDocumentTemplateApplicationImage(applicationType);

				var item = new ToolStripMenuItem(t.Name, image, NewDocumentFromTemplate);
				item.Tag = t;

				if (parent == null)
					items.Add(item);
				else parent.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// Ignores senders that are not menu items carrying a template. The template file is
		/// started through ProcessHelper, and the clicked item then becomes the button's last
		/// template, with its text and icon copied.
		/// </summary>
		private void NewDocumentFromTemplate(object sender, EventArgs e)
		{
			var menuItem = sender as ToolStripMenuItem;
			if (menuItem == null) return;
			if (menuItem.Tag == null) return;

			var template = menuItem.Tag as DocumentTemplateInfo;
			if (template == null) return;

			var filePath = template.FilePath;
			ProcessHelper.TryStart(filePath);
			SetLastDocumentTemplate(menuItem, template);
		}

		private void SetLastDocumentTemplate(ToolStripMenuItem menuTemplate, DocumentTemplateInfo template)
		{
			btnNewDocumentFromTemplate.Text = menuTemplate.Text;
			btnNewDocumentFromTemplate.Image = menuTemplate.Image;
			btnNewDocumentFromTemplate.Tag = template;
		}

		private void NewDocumentFromTemplateLast(object sender, EventArgs e)
		{
			// With no remembered template, a click opens the menu instead, so the first use lets
			// the user pick a template.
			var template = btnNewDocumentFromTemplate.Tag as DocumentTemplateInfo;
			if (template == null)
			{
				btnNewDocumentFromTemplate.ShowMenu();
				return;
			}

			ProcessHelper.TryStart(template.FilePath);
		}

		/// <summary>
		/// Splits the category on backslashes, drops empty parts and walks down the path. Each
		/// missing level is created under its parent and cached under the path joined so far.
		/// Example: Sales\Offers looks up Sales, then Sales\Offers, creates either one if absent,
		/// and returns the Offers item. Because empty parts are dropped, \Sales\Offers ends up in
		/// the same submenu, and an empty category returns null.
		/// </summary>
		private static ToolStripMenuItem GetCategoryToolStripMenuItem(ContextMenuStrip menu,
			Dictionary<string, ToolStripMenuItem> dictionary, string category)
		{
			var tokens = category.Split(new char[] {'\\'}, StringSplitOptions.RemoveEmptyEntries);

			var tokenCombined = string.Empty;
			ToolStripMenuItem parent = null;

			for (var i = 0; i < tokens.Length; i++)
			{
				if (i > 0) tokenCombined += "\\";

				var token = tokens[i];
				tokenCombined += token;

				ToolStripMenuItem item;

				if (!dictionary.TryGetValue(tokenCombined, out item))
				{
					item = new ToolStripMenuItem(token);
					dictionary[tokenCombined] = item;

					if (parent == null)
						menu.Items.Add(item);
					else parent.DropDownItems.Add(item);
				}

				parent = item;
			}

			return parent;
		}

		/// <summary>
		/// The three named application types get their own icons; any other value gets the generic
		/// new icon.
		/// </summary>
		private static Image GetDocumentTemplateApplicationImage(ApplicationType value)
		{
			switch (value)
			{
				case ApplicationType.Word:
					return Properties.Resources.Word16;
				case ApplicationType.Excel:
					return Properties.Resources.Excel16;
				case ApplicationType.PowerPoint:
					return Properties.Resources.PowerPoint16;
				default:
					return Properties.Resources.New16;
			}
		}

		#endregion

		/// <summary>
		/// Maps a saved type name to the single panel instance the layout should reuse.
		/// FormRecentDocumentCollections, for example, is created again through its property if it
		/// was disposed. Names that match none of these return null.
		/// </summary>
		private IDockContent GetContentFromPersistString(string persistString)
		{
			if (persistString == typeof(FormBookmarkList).ToString())
				return FormBookmarkList;

			if (persistString == typeof(FormCompanyExplorer).ToString())
				return FormCompanyExplorer;
			
			if (persistString == typeof(FormContactExplorer).ToString())
				return FormContactExplorer;

			if (persistString == typeof(FormProjectExplorer).ToString())
				return FormProjectExplorer;

			if (persistString == typeof(FormRecentProjects).ToString())
				return FormRecentProjects;

			if (persistString == typeof(FormRecentDocumentCollections).ToString())
				return FormRecentDocumentCollections;

			if (persistString == typeof(FormRecentEmailBoxes).ToString())
				return FormRecentEmailBoxes;

			if (persistString == typeof(FormStartPage).ToString())
				return FormStartPage.Instance;

			return null;
		}

		/// <summary>
		/// Returns false when the saved name is another type. Otherwise it creates the form with
		/// the parameterless constructor only if the referenced variable is still null, so an
		/// existing instance is kept.
		/// </summary>
		private bool GetContentFromPersistString<T>(string persistString, ref T form)
			where T: FormDockBase, new()
		{
			if (persistString != typeof(T).ToString())
				return false;

			if (form == null)
				form = new T();

			return true;
		}

		/// <summary>
		/// Joins the application data folder for the company and product with a file name built
		/// from the same two names and the class's dock panel and config constants.
		/// </summary>
		public static string ToAppDataFileName(string companyName, string productName)
		{
			var path = AppDataHelper.ToAppDataFolder(companyName, productName);
			var file = AppDataHelper.ToFileName(companyName, productName, DOCK_PANEL, DOT_CONFIG);
			file = Path.Combine(path, file);
			return file;
		}

		private void DockPanelLoadFromXmlIfFileExists(string companyName, string productName)
		{
			var fileName = ToAppDataFileName(companyName, productName);
			DockPanelLoadFromXmlIfFileExists(fileName);
		}

		private void DockPanelLoadFromXmlIfFileExists(string fileName)
		{
			try
			{
				// Layout and drawing stay suspended for the whole load and are resumed in finally,
				// so a failing load does not leave the panel frozen. Without a saved file the
				// project explorer is shown as the default layout.
				dockPanel.SuspendLayout();
				dockPanel.SuspendDrawing();
				this.SuspendDrawing();

				if (File.Exists(fileName))
					dockPanel.LoadFromXml(fileName, m_deserializeDockContent);
				else ShowProjectExplorer();
			}
			finally
			{
				dockPanel.ResumeDrawing();
				dockPanel.ResumeLayout();
				this.ResumeDrawing();
			}
			// The dock panel keeps its full-size auto-hide strip above the dock windows, clipped to
			// its tabs by its Region, which Mono does not apply to a child window: behind them, the
			// strip no longer hides the project explorer and the other docked windows.
			dockPanel.Controls.OfType<AutoHideStripBase>().Single().SendToBack();
		}

		private void DockPanelLoadFromXmlIfFileExists()
		{
			try
			{
				// Any error from building the path or loading the layout is dumped, and start-up
				// goes on with whatever was loaded.
				DockPanelLoadFromXmlIfFileExists(CompanyName, ProductName);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// The fixed panels are detached from the dock panel instead of closed, so the same
		/// instances can be handed out again by GetContentFromPersistString on a later layout load.
		/// Documents are closed after that, and float windows are disposed from a ToList snapshot,
		/// not from the live collection.
		/// </summary>
		private void CloseAllContents()
		{
			SetDockPanelNull(m_formCompanyExplorer);
			SetDockPanelNull(m_formContactExplorer);
			SetDockPanelNull(m_formProjectExplorer);
			SetDockPanelNull(m_formRecentProjects);
			SetDockPanelNull(m_formRecentDocumentCollections);
			SetDockPanelNull(m_formRecentEmailBoxes);
			if (FormStartPage.IsInstanceLoaded) SetDockPanelNull(FormStartPage.Instance);

			CloseAllDocuments();
			foreach (var floatWindow in dockPanel.FloatWindows.ToList()) floatWindow.Dispose();
		}

		private void CloseAllDocuments()
		{
			// In system MDI mode the documents are MDI children and are closed directly. Otherwise
			// each docked document is detached and then closed, iterating over an array taken
			// before the loop.
			if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
			{
				//Documents as Mdi Windows
				foreach (var childForm in base.MdiChildren)
					childForm.Close();
			}
			else
			{
				// Documents as Docking tabs
				foreach (var document in dockPanel.DocumentsToArray())
				{
					// Us DockHandler.DockPanel = null so that nothing will be 
					// docked back to Mdi Parent, if DockHandler.Close() will result doing that.
					document.DockHandler.DockPanel = null;
					document.DockHandler.Close();
				}
			}
		}

		private void SetDockPanelNull(FormDockBase form)
		{
			if (form != null)
				form.DockHandler.DockPanel = null;
		}

		/// <summary>
		/// True if any MDI child exists in MDI mode, or if any docked document or float window
		/// exists.
		/// </summary>
		private bool DockPanelHasContents
		{
			get
			{
				if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
				{
					if (base.MdiChildren.Length > 0) return true;
				}

				//Documents as Docking tabs
				if (dockPanel.DocumentsCount > 0) return true;
				if (dockPanel.FloatWindows.Count > 0) return true;

				return false;
			}
		}

		public void EditDrawing(Guid id)
		{
			// Brings forward an open editor for the same drawing id, otherwise docks a new one.
			if (ActivateDockContent<FormDrawingEdit>(id)) return;

			var form = new FormDrawingEdit(id);
			form.Show(dockPanel);
		}
	}
}
