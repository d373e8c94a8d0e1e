/*
 * Handles text messages and window requests for the main form and routes them into docked windows.
 * Open-UI and send-to messages are turned into window actions or added documents. Object-changed
 * messages are parsed, filtered by object type and grouped by owner in dictionaries, so each
 * affected list is reloaded once per batch. The edit and show methods first call
 * ActivateDockContent with a type and id to reuse an open window, and create and dock a new form
 * only when that call returns false. The operator dropdown and the project explorer are built on
 * first use and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalnoVel.TelriRex;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Reports;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;




namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormMain : FormDockPanelBase, IGenericDataUI, ICloseById, IReportTemplateUI
	{
		/// <summary>
		/// Returns false only when the message maps to OpenUI.None. Every other value, including
		/// one no case handles, falls through to bring the application forward and returns true.
		/// </summary>
		public bool ProcessMessageOpenUI(string message)
		{
			switch (MessageHelper.ToOpenUI(message))
			{
				case MessageHelper.OpenUI.None:
					return false;
				case MessageHelper.OpenUI.EmailBoxList:
					ShowEmailBoxList();
					break;
			}

			BringApplicationToFront();

			return true;
		}
		
		/// <summary>
		/// A null or empty file list returns false so the caller knows the message was not used.
		/// Otherwise every file is passed to AddDocuments in one call.
		/// </summary>
		public bool ProcessMessageSendTo(string message)
		{
			var files = MessageHelper.ToSendTo(message);
			if (files == null || files.Length == 0)
				return false;

			AddDocuments(files);
			
			return true;
		}

		/// <summary>
		/// The window is restored from minimized before SetForegroundWindow so that it is visible
		/// when it is activated.
		/// </summary>
		void BringApplicationToFront()
		{
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			SetForegroundWindow(Handle.ToInt32());
		}

		/// <summary>
		/// Only the distinct Name keys are used after grouping, so each border name is revalidated
		/// once per batch. For example, three messages for "A" and one for "B" give two
		/// RevalidateBorderFileName calls.
		/// </summary>
		void ProcessMessagesBorders(string[] messages)
		{
			Dictionary<string, MessageObjectChangedList> dictionaryByFromName =
				new Dictionary<string, MessageObjectChangedList>();
			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.Border)
					continue;

				MessageObjectChangedList list;
				if (!dictionaryByFromName.TryGetValue(msg.Name, out list))
				{
					list = new MessageObjectChangedList();
					dictionaryByFromName.Add(msg.Name, list);
				}
				list.Add(msg);
			}

			foreach (KeyValuePair<string, MessageObjectChangedList> kvp in dictionaryByFromName)
				RevalidateBorderFileName(kvp.Key);
		}

		/// <summary>
		/// DocumentCollection messages are sorted into one dictionary per owner type, keyed by
		/// OwnerId. Messages whose owner type matches no branch are skipped.
		/// </summary>
		void ProcessMessagesDocumentCollections(string[] messages)
		{
			Dictionary<Guid, MessageObjectChangedList> dictionaryByCompanyId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByContactId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByProjectId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByNoOwner =
				new Dictionary<Guid, MessageObjectChangedList>();
			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.DocumentCollection)
					continue;

				Dictionary<Guid, MessageObjectChangedList> dictByOwnerId = null;
				// OwnerType is a string compared to the enum name, so it must match that name
				// exactly, including case.
				if (msg.OwnerType == OwnerType.Company.ToString())
					dictByOwnerId = dictionaryByCompanyId;
				else if (msg.OwnerType == OwnerType.Contact.ToString())
					dictByOwnerId = dictionaryByContactId;
				else if (msg.OwnerType == OwnerType.Project.ToString())
					dictByOwnerId = dictionaryByProjectId;
				else if (msg.OwnerType == OwnerType.General.ToString())
					dictByOwnerId = dictionaryByNoOwner;
				if (dictByOwnerId == null)
					continue;

				MessageObjectChangedList list;
				if (!dictByOwnerId.TryGetValue(msg.OwnerId, out list))
				{
					list = new MessageObjectChangedList();
					dictByOwnerId.Add(msg.OwnerId, list);
				}
				list.Add(msg);
			}

			// These reloads run once per message and are not reduced to distinct ids. Two messages
			// for the same company and collection cause two identical ReloadDocumentListByCompany
			// calls.
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByCompanyId)
			{
				foreach (var msgObj in kvp.Value)
				{
					ReloadDocumentListByCompany(kvp.Key, msgObj.Id);
				}
			}
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByContactId)
			{
				foreach (var msgObj in kvp.Value)
				{
					ReloadDocumentListByContact(kvp.Key, msgObj.Id);
				}
			}
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByProjectId)
			{
				foreach (var msgObj in kvp.Value)
				{
					ReloadDocumentListByProject(kvp.Key, msgObj.Id);
				}
			}
			// For general collections only the count matters: any number of them triggers a single
			// ReloadDocumentCollectionList.
			if (dictionaryByNoOwner.Count > 0)
			{
				ReloadDocumentCollectionList();
			}
		}

		/// <summary>
		/// Company, contact and project documents are keyed by OwnerId, but general documents are
		/// keyed by their DocumentCollectionId. Each owner's messages are then reduced to distinct
		/// collection ids, and both the owner's view and the collection's own document list are
		/// reloaded for each id.
		/// </summary>
		void ProcessMessagesDocuments(string[] messages)
		{
			Dictionary<Guid, MessageObjectChangedList> dictionaryByCompanyId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByContactId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByProjectId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByNoOwner =
				new Dictionary<Guid, MessageObjectChangedList>();

			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.Document)
					continue;

				Dictionary<Guid, MessageObjectChangedList> dictByOwnerId = null;
				// Guid.Empty remains only when no owner branch matched, and in that case
				// dictByOwnerId is null and the message is skipped.
				Guid id = Guid.Empty;
				if (msg.OwnerType == OwnerType.Company.ToString())
				{
					dictByOwnerId = dictionaryByCompanyId;
					id = msg.OwnerId;
				}
				else if (msg.OwnerType == OwnerType.Contact.ToString())
				{
					dictByOwnerId = dictionaryByContactId;
					id = msg.OwnerId;
				}
				else if (msg.OwnerType == OwnerType.Project.ToString())
				{
					dictByOwnerId = dictionaryByProjectId;
					id = msg.OwnerId;
				}
				else if (msg.OwnerType == OwnerType.General.ToString())
				{
					dictByOwnerId = dictionaryByNoOwner;
					id = msg.DocumentCollectionId;
				}

				if (dictByOwnerId == null)
					continue;

				MessageObjectChangedList list;
				if (!dictByOwnerId.TryGetValue(id, out list))
				{
					list = new MessageObjectChangedList();
					dictByOwnerId.Add(id, list);
				}
				list.Add(msg);
			}

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByCompanyId)
			{
				// Distinct avoids repeated reloads. For one company with two documents in
				// collection X and one in Y, X and Y are each reloaded once, giving two pairs of
				// calls instead of three.
				var docCollTds = from x in kvp.Value select x.DocumentCollectionId;
				foreach (var docCollId in docCollTds.Distinct())
				{
					ReloadDocumentListByCompany(kvp.Key, docCollId);
					ReloadDocumentList(docCollId);
				}
			}
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByContactId)
			{
				var docCollTds = from x in kvp.Value select x.DocumentCollectionId;
				foreach (var docCollId in docCollTds.Distinct())
				{
					ReloadDocumentListByContact(kvp.Key, docCollId);
					ReloadDocumentList(docCollId);
				}
			}
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByProjectId)
			{
				var docCollTds = from x in kvp.Value select x.DocumentCollectionId;
				foreach (var docCollId in docCollTds.Distinct())
				{
					ReloadDocumentListByProject(kvp.Key, docCollId);
					ReloadDocumentList(docCollId);
				}
			}
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByNoOwner)
			{
				ReloadDocumentList(kvp.Key);
			}

			// This runs on every call, even when the batch had no Document messages. The
			// recent-collections reload below runs only if at least one message was grouped.
			ReloadDocumentCollectionList();

			if (dictionaryByCompanyId.Count > 0 || dictionaryByContactId.Count > 0 || dictionaryByProjectId.Count > 0
				|| dictionaryByNoOwner.Count > 0)
				ReloadRecentDocumentCollections();
		}

		/// <summary>
		/// Drawing messages are grouped by ProjectId, so ReloadDrawings runs once per distinct
		/// project.
		/// </summary>
		void ProcessMessagesDrawings(string[] messages)
		{
			Dictionary<Guid, MessageObjectChangedList> dictionaryByProjectId =
				new Dictionary<Guid, MessageObjectChangedList>();
			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.Drawing)
					continue;

				MessageObjectChangedList list;
				if (!dictionaryByProjectId.TryGetValue(msg.ProjectId, out list))
				{
					list = new MessageObjectChangedList();
					dictionaryByProjectId.Add(msg.ProjectId, list);
				}
				list.Add(msg);
			}

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByProjectId)
				ReloadDrawings(kvp.Key);
		}

		/// <summary>
		/// Project, company and contact boxes are keyed by OwnerId, and general boxes by the box's
		/// own Id. Only the count of general entries is used, so any number of them leads to one
		/// ReloadEmailBoxList.
		/// </summary>
		void ProcessMessagesEmailBoxes(string[] messages)
		{
			Dictionary<Guid, MessageObjectChangedList> dictionaryByProjectId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByCompanyId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByContactId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByNoOwner =
				new Dictionary<Guid, MessageObjectChangedList>();

			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.EmailBox)
					continue;

				Dictionary<Guid, MessageObjectChangedList> dictByOwnerId = null;
				Guid id = Guid.Empty;
				if (msg.OwnerType == OwnerType.Project.ToString())
				{
					dictByOwnerId = dictionaryByProjectId;
					id = msg.OwnerId;
				}
				else
				{
					if (msg.OwnerType == OwnerType.Company.ToString())
					{
						dictByOwnerId = dictionaryByCompanyId;
						id = msg.OwnerId;
					}
					else if (msg.OwnerType == OwnerType.Contact.ToString())
					{
						dictByOwnerId = dictionaryByContactId;
						id = msg.OwnerId;
					}
					else if (msg.OwnerType == OwnerType.General.ToString())
					{
						dictByOwnerId = dictionaryByNoOwner;
						id = msg.Id;
					}
				}

				if (dictByOwnerId == null)
					continue;

				MessageObjectChangedList list;
				if (!dictByOwnerId.TryGetValue(id, out list))
				{
					list = new MessageObjectChangedList();
					dictByOwnerId.Add(id, list);
				}
				list.Add(msg);
			}

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByProjectId)
				ReloadEmailBoxListByProject(kvp.Key);
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByCompanyId)
				ReloadEmailBoxListByCompany(kvp.Key);
			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByContactId)
				ReloadEmailBoxListByContact(kvp.Key);

			if (dictionaryByNoOwner.Count > 0)
				ReloadEmailBoxList();
		}

		/// <summary>
		/// Only the Company, Project and General owner types are grouped, so email messages with
		/// any other owner type, including Contact, are skipped. Company entries reload once per
		/// company. Project entries reload per distinct EmailBoxId. General entries are keyed by
		/// EmailBoxId and reload that box's list.
		/// </summary>
		void ProcessMessagesEmails(string[] messages)
		{
			Dictionary<Guid, MessageObjectChangedList> dictionaryByCompanyId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByProjectId =
				new Dictionary<Guid, MessageObjectChangedList>();
			Dictionary<Guid, MessageObjectChangedList> dictionaryByNoOwner =
				new Dictionary<Guid, MessageObjectChangedList>();

			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.Email)
					continue;

				Dictionary<Guid, MessageObjectChangedList> dictByOwnerId = null;
				Guid id = Guid.Empty;
				if (msg.OwnerType == OwnerType.Company.ToString())
				{
					dictByOwnerId = dictionaryByCompanyId;
					id = msg.OwnerId;
				}
				else if (msg.OwnerType == OwnerType.Project.ToString())
				{
					dictByOwnerId = dictionaryByProjectId;
					id = msg.OwnerId;
				}
				else if (msg.OwnerType == OwnerType.General.ToString())
				{
					dictByOwnerId = dictionaryByNoOwner;
					id = msg.EmailBoxId;
				}

				if (dictByOwnerId == null)
					continue;

				MessageObjectChangedList list;
				if (!dictByOwnerId.TryGetValue(id, out list))
				{
					list = new MessageObjectChangedList();
					dictByOwnerId.Add(id, list);
				}
				list.Add(msg);
			}

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByCompanyId)
				ReloadEmailListByCompany(kvp.Key);

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByProjectId)
			{
				var emailBoxTds = from x in kvp.Value select x.EmailBoxId;
				foreach (var emailBoxId in emailBoxTds.Distinct())
				{
					ReloadEmailListByProject(kvp.Key, emailBoxId);
					ReloadEmailList(emailBoxId);
				}
			}

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByNoOwner)
				ReloadEmailList(kvp.Key);

			// The box list is reloaded on every call, whether or not any Email message was in the
			// batch.
			ReloadEmailBoxList();

			if (dictionaryByCompanyId.Count > 0 || dictionaryByProjectId.Count > 0 || dictionaryByNoOwner.Count > 0)
				ReloadRecentEmailBoxes();
		}

		/// <summary>
		/// Model messages are grouped by ProjectId, so each distinct project's model list is
		/// refreshed once.
		/// </summary>
		void ProcessMessagesModels(string[] messages)
		{
			Dictionary<Guid, MessageObjectChangedList> dictionaryByProjectId =
				new Dictionary<Guid, MessageObjectChangedList>();
			foreach (string message in messages)
			{
				MessageObjectChanged msg = MessageObjectChanged.GetMessageObjectChanged(message);

				if (msg == null)
					continue;

				if (msg.ObjectType != MessageObjectType.Model)
					continue;

				MessageObjectChangedList list;
				if (!dictionaryByProjectId.TryGetValue(msg.ProjectId, out list))
				{
					list = new MessageObjectChangedList();
					dictionaryByProjectId.Add(msg.ProjectId, list);
				}
				list.Add(msg);
			}

			foreach (KeyValuePair<Guid, MessageObjectChangedList> kvp in dictionaryByProjectId)
				ReloadModels(kvp.Key);
		}

		/// <summary>
		/// If ActivateDockContent returns true for this id, the method returns without creating a
		/// window. Otherwise a new FormModelEdit loads the model by id and is docked.
		/// </summary>
		public void EditModel(Guid id)
		{
			if (ActivateDockContent<FormModelEdit>(id))
				return;

			FormModelEdit f = new FormModelEdit(id);
			f.Show(dockPanel);
		}

		/// <summary>
		/// The lookup uses instance.Id, so the instance must not be null. A new form is given the
		/// instance itself rather than an id.
		/// </summary>
		public void EditModel(Model instance)
		{
			if (ActivateDockContent<FormModelEdit>(instance.Id))
				return;

			FormModelEdit f = new FormModelEdit(instance);
			f.Show(dockPanel);
		}

		/// <summary>
		/// The dialog is modal, and the using block disposes the form once ShowDialog returns.
		/// </summary>
		public void EditModels(Guid projectId, Guid[] modelIds)
		{
			using (FormModelsEdit f = new FormModelsEdit(projectId, modelIds))
			{
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Models are rebound only when the project's start page is already open. Otherwise the
		/// call has no effect.
		/// </summary>
		public void ReloadModels(Guid projectId)
		{
			FormProjectStartPage f = GetDockContent<FormProjectStartPage>(projectId);
			if (f != null)
				f.BindUIModelsAsync();
		}

		/// <summary>
		/// A null list is ignored. The new window receives the result of Clone rather than the
		/// caller's modelList object.
		/// </summary>
		internal void ShowModelList(ModelList modelList, string treeNodeFullPathToSelect)
		{
			if (modelList == null)
				return;

			ModelList clone = modelList.Clone();

			FormModelList f = new FormModelList(clone, treeNodeFullPathToSelect);
			f.Show(dockPanel);
		}

		/// <summary>
		/// When the current Csla identity is not an OperatorIdentity, the button shows m_noOperator
		/// instead of a name. Any exception is dumped and swallowed, which leaves the button text
		/// as it was.
		/// </summary>
		void TryLoadOperatorName()
		{
			try
			{
				OperatorIdentity identity = Csla.ApplicationContext.User.Identity as OperatorIdentity;
				if (identity != null)
					btnOperator.Text = identity.FirstNameSurname;
				else
					btnOperator.Text = m_noOperator;
			}
			catch (Exception x)
			{
				x.Dump();
			}
		}

		public void NewOperator()
		{
			Operator instance = Operator.NewOperator();
			EditOperator(instance);
		}

		/// <summary>
		/// No existing window is looked up here, so each call opens another FormContactEdit.
		/// </summary>
		public void EditOperator(Operator instance, string companyWebsite = null)
		{
			FormContactEdit f = new FormContactEdit(instance, companyWebsite);
			f.Show(dockPanel);
		}

		/// <summary>
		/// ActivateDockContent is called without an id, so an open FormOperatorList of this type is
		/// reused before a new one is created.
		/// </summary>
		public void EditOperators()
		{
			if (ActivateDockContent<FormOperatorList>())
				return;

			FormOperatorList f = new FormOperatorList();
			f.Show(dockPanel);
		}

		void EditOperators(object sender, EventArgs e)
		{
			EditOperators();
		}

		public void ChangeOperatorPassword()
		{
			FormChangePassword f = new FormChangePassword();
			f.SetAsCentredFormManualStartPosition(this);
			f.ShowDialog();
		}

		/// <summary>
		/// The dropdown is built on first access and cached in menuOperator, and later accesses
		/// return the same object. MinimumSize is the info control's size plus the 7-pixel padding
		/// on each side. A 200×120 control, for example, gives 214×134.
		/// </summary>
		ToolStripDropDown MenuOperator {
			get {
				if (menuOperator == null) {
					menuOperator = new ToolStripDropDown();
					Padding padding = new Padding(7);
					menuOperator.Padding = padding;
					menuOperator.Opening += OnMenuOperatorOpening;

					ToolStripItemCollection items = menuOperator.Items;
					// An info control that already exists is reused rather than replaced.
					if (ctlOperatorInfo == null) {
						ctlOperatorInfo = new CtlOperatorInfo();
						ctlOperatorInfo.Padding = Padding.Empty;
					}

					var controlHost = new ToolStripControlHost(ctlOperatorInfo);
					controlHost.AutoSize = false;
					controlHost.BackColor = Color.Transparent;
					controlHost.Margin = Padding.Empty;
					menuOperator.Items.Add(controlHost);

					menuOperator.MinimumSize = new Size(ctlOperatorInfo.Width + padding.Left + padding.Right, ctlOperatorInfo.Height + padding.Top + padding.Bottom);
				}
				return menuOperator;
			}
		}
		/// <summary>
		/// Runs each time the dropdown opens, so the panel shows the current identity. Without an
		/// OperatorIdentity the three fields are set to empty strings, which clears any earlier
		/// values.
		/// </summary>
		void OnMenuOperatorOpening(object sender, CancelEventArgs e)
		{
			if (ctlOperatorInfo == null)
				return;

			string firstNameSurname = string.Empty,
				initials = string.Empty,
				userName = string.Empty;

			var identity = Csla.ApplicationContext.User.Identity as OperatorIdentity;
			if (identity != null) {
				firstNameSurname = identity.FirstNameSurname;
				initials = identity.Initials;
				userName = identity.Name;
			}

			ctlOperatorInfo.FirstNameSurname = firstNameSurname;
			ctlOperatorInfo.Initials = initials;
			ctlOperatorInfo.UserName = userName;
		}

		/// <summary>
		/// A form that has been disposed counts as not loaded.
		/// </summary>
		public bool IsFormProjectExplorerLoaded
		{
			get
			{
				return m_formProjectExplorer != null && !m_formProjectExplorer.IsDisposed;
			}
		}

		/// <summary>
		/// A new explorer is created whenever the cached one is missing or disposed, so a closed
		/// explorer is replaced on the next access.
		/// </summary>
		FormProjectExplorer FormProjectExplorer
		{
			get {
				if (!IsFormProjectExplorerLoaded)
					m_formProjectExplorer = new FormProjectExplorer();
				return m_formProjectExplorer;
			}
		}

		void ShowProjectExplorer(object sender, EventArgs e)
		{
			ShowProjectExplorer();
		}

		public void ShowProjectExplorer()
		{
			FormProjectExplorer.Show(dockPanel);
		}

		public void ShowProjectStartPage(IProjectInfo projectInfo)
		{
			if (projectInfo == null)
				return;

			ShowProjectStartPage(projectInfo.Id);
		}

		/// <summary>
		/// AddRecentProject runs only when a new start page is created. Activating an already open
		/// page does not record it again.
		/// </summary>
		public void ShowProjectStartPage(Guid id)
		{
			if (ActivateDockContent<FormProjectStartPage>(id))
				return;

			AddRecentProject(id);

			FormProjectStartPage f = new FormProjectStartPage(id);
			f.Show(dockPanel);
		}

		void NewProject(object sender, EventArgs e)
		{
			NewProject(); 
		}
		/// <summary>
		/// Any exception from creating or editing the project is shown in an error message instead
		/// of being thrown to the caller.
		/// </summary>
		public void NewProject()
		{
			try
			{
				Project instance = Project.NewProject();
				EditProject(instance);
			}
			catch (Exception x)
			{
				FormMessage.ShowError(x);
			}
		}

		/// <summary>
		/// Adds the wizard entry and the project-window entry to the new-project menu, each bound
		/// to its handler overload.
		/// </summary>
		void SetUpMenuNewProject()
		{
			menuNewProject.Items.Add(StringsCtw.QuickProjectWizard, new EventHandler(NewProjectWizard));
			menuNewProject.Items.Add(StringsCtw.ProjectWindow, new EventHandler(NewProject));
		}
		void NewProjectWizard(object sender, EventArgs e)
		{
			NewProjectWizard();
		}
		/// <summary>
		/// The wizard is shown with Show() and no dock panel, so it opens as a separate window
		/// rather than as docked content.
		/// </summary>
		public void NewProjectWizard()
		{

			Project instance = Project.NewProject();
			FormProjectWizard f = new FormProjectWizard();
			f.Show();
		}

		public void EditProject(Guid id)
		{
			if (ActivateDockContent<FormProjectEdit>(id))
				return;

			FormProjectEdit f = new FormProjectEdit(id);
			f.Show(dockPanel);
		}
		/// <summary>
		/// Uses the same reuse-or-create pattern as the id overload, so instance must not be null.
		/// </summary>
		public void EditProject(Project instance)
		{
			if (ActivateDockContent<FormProjectEdit>(instance.Id))
				return;

			FormProjectEdit f = new FormProjectEdit(instance);
			f.Show(dockPanel);
		}
	}
}
