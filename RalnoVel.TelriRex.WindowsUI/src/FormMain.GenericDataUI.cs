/*
 * Routes requests from the rest of the application to open, create, edit and reload business
 * objects in docked or modal windows. The objects covered include drawings, templates, emails,
 * email boxes, categorical types, generic classes and objects, issues and jobs. Many id-based
 * editors first call ActivateDockContent and return early if it reports a matching open window;
 * otherwise they show a new form in dockPanel. Reload methods find an open start page or list with
 * GetDockContent and rebind it, doing nothing when none is open. WndProc collects WM_COPYDATA
 * strings, debounces them with a timer and passes each batch to a fixed sequence of handlers.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Windows;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using WeifenLuo.WinFormsUI.Docking;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormMain : FormDockPanelBase, IGenericDataUI, ICloseById, IReportTemplateUI
	{

	#region IGenericDataUI Members

		public void EditDrawing(Drawing instance)
		{
			// Opens a new docked editor on every call, with no check for one already open.
			var form = new FormDrawingEdit(instance);
			form.Show(dockPanel);
		}

		public void EditDrawings(Guid projectId, Guid[] drawingIds)
		{
			// The using block disposes the modal dialog after it closes.
			using (var form = new FormDrawingsEdit(projectId, drawingIds))
			{
				form.ShowDialog();
			}
		}

		public void ReloadDrawings(Guid projectId)
		{
			// Null means no start page for this project is open, so nothing is reloaded; the
			// rebind task is discarded rather than awaited.
			var form = GetDockContent<FormProjectStartPage>(projectId);
			if (form != null) _ = form.BindUIDrawingsAsync();
		}

		public void ShowDrawingList(DrawingList drawingList, string treeNodeFullPathToSelect)
		{
			// A null list is ignored; the form receives the clone rather than the caller's list.
			if (drawingList == null) return;

			var drawingList2 = drawingList.Clone();
			var form = new FormDrawingList(drawingList2, treeNodeFullPathToSelect);
			form.Show(dockPanel);
		}

		private void ShowDrawingTemplateList(object sender, EventArgs e)
		{
			ShowDrawingTemplateList();
		}

		public void ShowDrawingTemplateList()
		{
			// Uses an empty project id, so the list opened this way is keyed by Guid.Empty for
			// later activation checks.
			ShowDrawingTemplateList(Guid.Empty);
		}

		public void ShowDrawingTemplateList(Guid projectId)
		{
			// Returns early when ActivateDockContent reports an open list for this id; otherwise a
			// new list is opened.
			if (ActivateDockContent<FormDrawingTemplateList>(projectId)) return;
			var form = new FormDrawingTemplateList(projectId);
			form.Show(dockPanel);
		}

		public void NewDrawingTemplate(Guid projectId)
		{
			var instance = DrawingTemplate.NewDrawingTemplate(projectId);
			EditDrawingTemplate(instance);
		}

		public void EditDrawingTemplate(Guid id)
		{
			// The task is not awaited; load errors are caught and shown inside
			// EditDrawingTemplateAsync.
			var task = EditDrawingTemplateAsync(id);//fire&forget
		}

		public async Task EditDrawingTemplateAsync(Guid id)
		{
			// Checked before loading so that an already open editor needs no fetch.
			if (ActivateDockContent<FormDrawingTemplateEdit>(id)) return;

			try
			{
				var instance = await DrawingTemplate.GetDrawingTemplateAsync(id);
				// Binds to the DrawingTemplate overload, which starts its own un-awaited task to
				// load the project and open the editor.
				EditDrawingTemplate(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void EditDrawingTemplate(DrawingTemplate instance)
		{
			var task = EditDrawingTemplateAsync(instance);//fire&forget
		}

		public async Task EditDrawingTemplateAsync(DrawingTemplate instance)
		{
			Project project = null;

			// Templates with an empty ProjectId open with a null project. For the others, a failed
			// project load shows the error and opens no editor.
			if (instance.ProjectId.IsNotEmpty())
			{
				try { project = await Project.GetProjectAsync(instance.ProjectId); }
				catch (Exception ex) { FormMessage.ShowError(ex); return; }
			}
			// This overload has no activation check, so every call opens a new editor.
			var form = new FormDrawingTemplateEdit(project, instance);
			form.Show(dockPanel);
		}

		public void ShowEmailList(IEmailBox emailBox)
		{
			if (emailBox == null) return;
			// If the list is already open, the method returns here and the recent-box list is not
			// updated; only a newly opened list is recorded.
			if (ActivateDockContent<FormEmailList>(emailBox.Id)) return;

			var form = new FormEmailList(emailBox);
			form.Show(dockPanel);

			AddRecentEmailBox(emailBox.Id);
		}

		public void EditEmail(Guid id)
		{
			if (ActivateDockContent<FormEmailEdit>(id)) return;
			var form = new FormEmailEdit(id);
			form.Show(dockPanel);
		}

		public void EditEmail(Email instance)
		{
			var form = new FormEmailEdit(instance);
			form.Show(dockPanel);
		}

		/// <summary>
		/// A null email box is passed on to the loader.
		/// </summary>
		public Emails EditEmails(Guid[] ids)
		{
			return EditEmails(null, ids);
		}

		public async Task<Emails> EditEmailsAsync(Guid[] ids)
		{
			return await EditEmailsAsync(null, ids);
		}

		/// <summary>
		/// Returns the edited Emails only when the dialog ends with OK. Cancelling or a load error
		/// yields null, and errors are shown rather than thrown.
		/// </summary>
		public Emails EditEmails(IEmailBox emailBox, Guid[] ids)
		{
			try
			{
				var emails = Emails.GetEmails(emailBox, ids);
				using (var form = new FormEmailsEdit(emails))
				{
					form.SetAsCentredSmallerDialog(this);
					if (form.ShowDialog() == DialogResult.OK) return form.Emails;
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			return null;
		}

		/// <summary>
		/// Only the load is awaited; the dialog is still shown modally.
		/// </summary>
		public async Task<Emails> EditEmailsAsync(IEmailBox emailBox, Guid[] ids)
		{
			try
			{
				var emails = await Emails.GetEmailsAsync(emailBox, ids);
				using (var form = new FormEmailsEdit(emails))
				{
					form.SetAsCentredSmallerDialog(this);
					if (form.ShowDialog() == DialogResult.OK)
					{
						return form.Emails;
					}
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			return null;
		}

		public void ReloadEmailListByCompany(Guid companyId)
		{
			var form = GetDockContent<FormCompanyStartPage>(companyId);
			// Company pages rebind their whole email tab, whereas ReloadEmailListByProject reloads
			// only the given box.
			if (form != null) _ = form.TabCtlEmailListHelper.BindUIEmailsAsync();
		}

		public void ReloadEmailListByProject(Guid projectId, Guid emailBoxId)
		{
			var form = GetDockContent<FormProjectStartPage>(projectId);
			if (form != null) form.TabCtlEmailListHelper.ReloadEmailBox(emailBoxId);
		}

		public void ReloadEmailList(Guid emailBoxId)
		{
			var form = GetDockContent<FormEmailList>(emailBoxId);
			if (form != null) _ = form.ReloadList();
		}

		/// <summary>
		/// Loads the box to learn its owner type, then refreshes that owner's start page and the
		/// box's own list. An exception at any step is swallowed, and the remaining reloads are
		/// skipped.
		/// </summary>
		public async Task TryReloadEmailLists(Guid emailBoxId)
		{
			try
			{
				var emailBox = await EmailBox.GetEmailBoxAsync(emailBoxId);
				if (emailBox.IsOwnerTypeCompany) ReloadEmailListByCompany(emailBox.OwnerId);
				else if (emailBox.IsOwnerTypeProject) ReloadEmailListByProject(emailBox.OwnerId, emailBoxId);

				ReloadEmailList(emailBoxId);
			}
			catch { }
		}

	#endregion

		private void SetDefaultEmailBoxFolderName(object sender, EventArgs e)
		{
			EditConfiguration(FormConfigurationEdit.ControlEnum.EmailBoxDefaultFolderName);
		}

		private void SearchAllEmails(object sender, EventArgs e)
		{
			SearchAllEmails();
		}

		public void SearchAllEmails()
		{
			// Shown as a separate window, not in dockPanel, and never reused.
			var form = new FormEmailSearchOptions();
			form.Show();
		}

		public void SearchAllEmails(EmailSearchOption searchOption)
		{
			// Each search opens its own result list, since no activation check is made.
			var form = new FormEmailList(searchOption);
			form.Show(dockPanel);
		}

		private void ShowEmailBoxList(object sender, EventArgs e)
		{
			ShowEmailBoxList();
		}

		public void ShowEmailBoxList()
		{
			// With no id, ActivateDockContent matches by form type, so an open box list is reused.
			if (ActivateDockContent<FormEmailBoxList>()) return;

			var form = new FormEmailBoxList();
			form.Show(dockPanel);
		}

		/// <summary>
		/// The four New methods share one pattern: a factory builds an unsaved box, the editor
		/// opens, and any exception from either step is shown rather than thrown.
		/// </summary>
		public void NewEmailBoxGeneral()
		{
			try
			{
				var instance = EmailBox.NewGeneralEmailBox();
				EditEmailBox(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void NewEmailBoxProject(IProjectDriveInfo projectInfo)
		{
			try
			{
				var instance = EmailBox.NewProjectEmailBox(projectInfo);
				EditEmailBox(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void NewEmailBoxCompany(ICompanyInfo companyInfo)
		{
			try
			{
				var instance = EmailBox.NewCompanyEmailBox(companyInfo);
				EditEmailBox(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void NewEmailBoxContact(IContactInfo contactInfo)
		{
			try
			{
				var instance = EmailBox.NewContactEmailBox(contactInfo);
				EditEmailBox(instance);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		public void EditEmailBox(Guid id)
		{
			if (ActivateDockContent<FormEmailBoxEdit>(id)) return;
			var form = new FormEmailBoxEdit(id);
			form.Show(dockPanel);
		}

		public void EditEmailBox(EmailBox instance)
		{
			var form = new FormEmailBoxEdit(instance);
			form.Show(dockPanel);
		}

		public void ReloadEmailBoxListByProject(Guid projectId)
		{
			var form = GetDockContent<FormProjectStartPage>(projectId);
			if (form != null) _ = form.TabCtlEmailListHelper.BindUIEmailsAsync();
		}

		public void ReloadEmailBoxListByCompany(Guid companyId)
		{
			var form = GetDockContent<FormCompanyStartPage>(companyId);
			if (form != null) _ = form.TabCtlEmailListHelper.BindUIEmailsAsync();
		}

		public void ReloadEmailBoxListByContact(Guid companyId)
		{
			// The id passed in is matched against open contact start pages.
			var form = GetDockContent<FormContactStartPage>(companyId);
			if (form != null) _ = form.TabCtlEmailListHelper.BindUIEmailsAsync();
		}

		public void ReloadEmailBoxList()
		{
			var form = GetDockContent<FormEmailBoxList>();
			if (form != null) _ = form.ReloadListAsync();
		}

#region Recent Email Boxes

		/// <summary>
		/// A disposed form counts as not loaded, so the getter below creates a fresh one.
		/// </summary>
		public bool IsFormRecentEmailBoxesLoaded { get { return m_formRecentEmailBoxes != null && !m_formRecentEmailBoxes.IsDisposed; } }

		private FormRecentEmailBoxes FormRecentEmailBoxes
		{
			get
			{
				// Lazily creates the form on first use or after disposal; m_formRecentEmailBoxes
				// is the shared backing field.
				if (!IsFormRecentEmailBoxesLoaded) m_formRecentEmailBoxes = new FormRecentEmailBoxes();
				return m_formRecentEmailBoxes;
			}
		}

		private void ShowRecentEmailBoxes(object sender, EventArgs e)
		{
			ShowRecentEmailBoxes();
		}

		public void ShowRecentEmailBoxes()
		{
			FormRecentEmailBoxes.Show(dockPanel);
		}

		public void AddRecentEmailBox(Guid id)
		{
			// Settings are updated before TryLoad so the reload sees the new id. An open form is
			// refreshed, but no form is created here.
			SettingsRecentEmailBox.TryAddEmailBox(id);
			if (IsFormRecentEmailBoxesLoaded) m_formRecentEmailBoxes.TryLoad();
		}

		public void ReloadRecentEmailBoxes()
		{
			// The settings instance is reset before the open form reloads from it.
			SettingsRecentEmailBox.InvalidateInstance();
			if (IsFormRecentEmailBoxesLoaded) m_formRecentEmailBoxes.TryLoad();
		}

#endregion

#region File

		private void WelcomeWizard(object sender, EventArgs e)
		{
			WelcomeWizard();
		}

		private void Exit(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The handler returns at its first incomplete await, so the menu opens without waiting for
		/// the connection strings to load.
		/// </summary>
		private async void OnMenuFileDropDownOpening(object sender, EventArgs e)
		{
			await TryLoadConnectionStringsAsync(false);
		}

#endregion

#region Help

		private void ViewHelp(object sender, EventArgs e)
		{
			ViewHelp();
		}

		private void ViewHelp()
		{
			// Shows help for the active docked content if it is a FormBase; otherwise falls back
			// to general help for the main form.
			var form = dockPanel.ActiveContent as FormBase;
			if (form != null) form.ShowHelp();
			else HelpManager.ShowHelp(this);
		}

		private void ViewChangeLog(object sender, EventArgs e)
		{
			try
			{
				// The change log is looked for in the install folder; errors from building the
				// path or opening the file are shown.
				var folder = DataBase.InstallPath;
				var file = Path.Combine(folder, "RalnoVel.TelriRex.Changes.txt");
				ProcessHelper.TryOpen(file);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void ViewLicense(object sender, EventArgs e)
		{
			CtUIHelper.ShowFormLicense();
		}

		private void About(object sender, EventArgs e)
		{
			var form = new FormAbout();
			form.ShowDialog();
		}
		#endregion

#region Categorical Data Types

		private void ShowCategoricalDataTypeList(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormCategoricalDataTypeList>()) return;

			var form = new FormCategoricalDataTypeList();
			form.Show(dockPanel);
		}

		public void NewCategoricalDataType()
		{
			var instance = CategoricalDataType.NewCategoricalDataType();
			EditCategoricalDataType(instance);
		}

		public void EditCategoricalDataType(Guid id)
		{
			if (ActivateDockContent<FormCategoricalDataTypeEdit>(id)) return;

			var form = new FormCategoricalDataTypeEdit(id);
			form.Show(dockPanel);
		}

		public void EditCategoricalDataType(CategoricalDataType instance)
		{
			// Both overloads activate by the same id, so an object whose editor is already open
			// reuses that window.
			if (ActivateDockContent<FormCategoricalDataTypeEdit>(instance.Id)) return;

			var form = new FormCategoricalDataTypeEdit(instance);
			form.Show(dockPanel);
		}

#endregion

#region Generic Classes And Objects

		private void ShowGenericClassList(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormGenericClassList>()) return;

			var form = new FormGenericClassList();
			form.Show(dockPanel);
		}

		public void NewGenericClass()
		{
			var instance = GenericClass.NewGenericClass();
			EditGenericClass(instance);
		}

		public void NewGenericClass(GenericClass copyFrom)
		{
			var instance = GenericClass.NewGenericClass(copyFrom);
			EditGenericClass(instance);
		}

		public void EditGenericClass(Guid id)
		{
			if (ActivateDockContent<FormGenericClassEdit>(id)) return;

			var form = new FormGenericClassEdit(id);
			form.Show(dockPanel);
		}

		public void EditGenericClass(GenericClass instance)
		{
			// Same id-based reuse as the Guid overload, so copies and new instances are keyed by
			// their own Id.
			if (ActivateDockContent<FormGenericClassEdit>(instance.Id)) return;

			var form = new FormGenericClassEdit(instance);
			form.Show(dockPanel);
		}

		public void NewGenericObject(int type, Guid parentId)
		{
			NewGenericObject(type, parentId, Guid.Empty);
		}

		public void NewGenericObject(int type, Guid parentId, Guid parentGenericObjectId)
		{
			// The user picks a class first; a null result, from cancelling or a failed load, stops
			// creation.
			var instance = CoUIHelper.SelectAndTryLoadGenericClass(null);
			if (instance == null) return;

			// The shorter overload passes Guid.Empty as parentGenericObjectId.
			var instance2 = GenericObjectBase.NewGenericObject(type, parentId, instance, parentGenericObjectId);
			EditGenericObject(instance2);
		}

		public void EditGenericObject(Guid id, int type)
		{
			if (ActivateDockContent<FormGenericObjectEdit>(id)) return;

			var form = new FormGenericObjectEdit(id, type);
			form.Show(dockPanel);
		}

		public void EditGenericObject(GenericObjectInfo genericObjectInfo)
		{
			if (ActivateDockContent<FormGenericObjectEdit>(genericObjectInfo.Id)) return;

			var form = new FormGenericObjectEdit(genericObjectInfo);
			form.Show(dockPanel);
		}

		public void EditGenericObject(IGenericObject instance)
		{
			if (ActivateDockContent<FormGenericObjectEdit>(instance.Id)) return;

			var form = new FormGenericObjectEdit(instance);
			form.Show(dockPanel);
		}

		public async Task ShowMultipleGenericObjectsEditorAsync(Guid projectId, Guid[] genericClassIds = null)
		{
			// The chooser can be limited to genericClassIds; null means no class was chosen.
			var genericClassInfo = CoUIHelper.SelectGenericClass(true, FormMain.InstanceMaybe, genericClassIds, null);
			if (genericClassInfo == null) return;

			// This load is outside the try, so its exception reaches the returned task instead of
			// being shown.
			var list = await GenericObjectList.GetListByProjectAsync(projectId);
			// Keeps only objects of the chosen class; for example, a project with five objects,
			// two of that class, yields two ids.
			var genericObjectIds = list.Where(g => g.GenericClassId == genericClassInfo.Id).Select(g => g.Id).ToArray();

			try
			{
				var list2 = ProjectGenericObjects.GetProjectGenericObjects(projectId, genericObjectIds);
				var form = new FormGenericObjectsEdit();
				form.BindUI(list2);
				form.SetAsCentredSmallerDialog(this);
				form.ShowDialog();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

#endregion

#region Property Types

		private void EditPropertyTypes(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormPropertyTypesEdit>()) return;

			var form = new FormPropertyTypesEdit();
			form.Show(dockPanel);
		}

#endregion

#region Unit Types

		private void EditUnitTypes(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormUnitTypesEdit>()) return;

			var form = new FormUnitTypesEdit();
			form.Show(dockPanel);
		}

#endregion

#region In-Issues

		public void NewInIssue(Guid projectId)
		{
			var instance = InIssue.NewInIssue(projectId);
			EditInIssue(instance);
		}

		public void EditInIssue(Guid id)
		{
			if (ActivateDockContent<FormInIssueEdit>(id)) return;

			var form = new FormInIssueEdit(id);
			form.Show(dockPanel);
		}

		public void EditInIssue(InIssue instance)
		{
			var form = new FormInIssueEdit(instance);
			form.Show(dockPanel);
		}

#endregion

#region Out-Issues

		public async Task NewOutIssueAsync(Guid projectId)
		{
			// Creation and editing are handled entirely by OutIssueManager.
			await OutIssueManager.NewOutIssueAsync(projectId);
		}

		public void EditOutIssue(Guid id)
		{
			if (ActivateDockContent<FormOutIssueEdit>(id)) return;

			var form = new FormOutIssueEdit(id);
			form.Show(dockPanel);
		}

		public void EditOutIssue(OutIssue instance)
		{
			var form = new FormOutIssueEdit(instance);
			form.Show(dockPanel);
		}

		private void ShowOutIssueAdviceTemplateList(object sender, EventArgs e)
		{
			if (ActivateDockContent<FormOutIssueAdviceTemplateList>()) return;

			var form = new FormOutIssueAdviceTemplateList();
			form.Show(dockPanel);
		}

#endregion

#region Jobs

		public async Task NewJobAsync(Guid projectId)
		{
			ProjectFoldersDto projectFolders;
			// If the folders fail to load, a load-failed message is shown and no job is created.
			try { projectFolders = await Project.GetProjectFoldersDtoAsync(projectId); }
			catch (Exception ex) { UIHelper.ShowLoadFailedMessage(StringsScb.ProjectFolders, ex); return; }

			var instance = Job.NewJob(projectFolders);
			EditJob(instance);
		}

		public void EditJob(Guid id)
		{
			if (ActivateDockContent<FormJobEdit>(id)) return;

			var form = new FormJobEdit(id);
			form.Show(dockPanel);
		}

		public void EditJob(Job instance)
		{
			var form = new FormJobEdit(instance);
			form.Show(dockPanel);
		}

#endregion

#region Computer's Upper Right Message System

		protected override void WndProc(ref Message m)
		{
			try
			{
				switch (m.Msg)
				{
					case MessageHelper.WM_COPYDATA:
						// The sender's string is read from the COPYDATASTRUCT marshalled from
						// LParam.
						var str = (MessageHelper.COPYDATASTRUCT) m.GetLParam(typeof(MessageHelper.COPYDATASTRUCT));
						str.lpData.Dump();

						// Open-UI and send-to messages are handled at once; any other string is
						// queued for batch processing.
						if (ProcessMessageOpenUI(str.lpData)) break;
						if (ProcessMessageSendTo(str.lpData)) break;

						// The timer is created on the first queued message and reused afterwards;
						// its interval is 4475 ms.
						if (m_messageTimer == null)
						{
							m_messageTimer = new System.Windows.Forms.Timer();
							m_messageTimer.Interval = 4475;
							m_messageTimer.Tick += OnMessageTimerTick;
						}

						lock (m_messageList)
						{
							// Duplicates are skipped, so a string repeated before the batch runs
							// is processed once.
							if (!m_messageList.Contains(str.lpData)) m_messageList.Add(str.lpData);
						}

						// Stopping and restarting resets the countdown, so a burst is processed
						// 4475 ms after its last message. For example, messages at 0 and 2000 ms
						// are handled together at 6475 ms.
						m_messageTimer.Stop();
						m_messageTimer.Start();
						break;
				}
			}
			catch (Exception ex)
			{
				// Exceptions are dumped and swallowed so that base.WndProc below still runs.
				ex.Dump();
			}

			// Every message, including WM_COPYDATA, still reaches the base handler.
			base.WndProc(ref m);
		}

		private void OnMessageTimerTick(object sender, EventArgs e)
		{
			// Stopped so it fires once per burst; the next queued message starts it again.
			m_messageTimer.Stop();
			ProcessMessages();
		}

		private void ProcessMessages()
		{
			string[] messages;

			// The snapshot and clear happen under the lock WndProc uses, so strings arriving
			// during processing go into the next batch.
			lock (m_messageList)
			{
				messages = m_messageList.ToArray();
				m_messageList.Clear();
			}

			if (messages.Length == 0) return;

			// The same batch goes to every handler, in this fixed order.
			ProcessMessagesBorders(messages);
			ProcessMessagesDocuments(messages);
			ProcessMessagesDocumentCollections(messages);
			ProcessMessagesDrawings(messages);
			ProcessMessagesModels(messages);
			ProcessMessagesEmails(messages);
			ProcessMessagesEmailBoxes(messages);
		}

#endregion
	}
}
