/*
 * Implements the main window's handlers for opening bookmark, company, contact, configuration and
 * document editors as dock panel content, for listing and switching database connection strings,
 * for running SQL scripts, and for a background check for programme updates. Editor methods that
 * take an id first call ActivateDockContent and create a new form only when it returns false,
 * while methods that take an instance always create a new form. Connection state flows through
 * OnDatabaseConnected and OnDatabaseDisconnected, which switch the window layout via
 * SetControlPropertiesOnConnectOrDisconnect. The connect-to menus are rebuilt by
 * TryLoadConnectionStringsAsync. The update check shares m_isManualCheckForProgrammeUpdates
 * between the menu handler and the completion handler.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using WeifenLuo.WinFormsUI.Docking;

using Dravidor.Business;
using Dravidor.SqlClient.Csla;
using Dravidor.SqlClient.WindowsForms;

using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI.Properties;

[assembly:CLSCompliant(false)]

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormMain
		: FormDockPanelBase
		, IGenericDataUI
		, IReportTemplateUI
		, ICloseById
	{
		/// <summary>
		/// Creates a project bookmark from a name and URL stream and opens it in a new editor; any
		/// exception from creating or opening it is shown to the user instead of being thrown to
		/// the caller.
		/// </summary>
		public void NewBookmarkProject(IProjectInfo projectInfo, string name, MemoryStream urlMemoryStream)
		{
			try
			{
				Bookmark instance = Bookmark.NewProjectBookmark(projectInfo, name, urlMemoryStream);
				EditBookmark(instance);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		/// <summary>
		/// The company and contact overloads below follow the same create-then-edit pattern; when
		/// urlFilePath is omitted, null is passed to the bookmark factory.
		/// </summary>
		public void NewBookmarkCompany(ICompanyInfo companyInfo, string urlFilePath = null)
		{
			try
			{
				Bookmark instance = Bookmark.NewCompanyBookmark(companyInfo, urlFilePath);
				EditBookmark(instance);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		public void NewBookmarkCompany(ICompanyInfo companyInfo, string name, MemoryStream urlMemoryStream)
		{
			try
			{
				Bookmark instance = Bookmark.NewCompanyBookmark(companyInfo, name, urlMemoryStream);
				EditBookmark(instance);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		public void NewBookmarkContact(IContactInfo contactInfo, string urlFilePath = null)
		{
			try
			{
				Bookmark instance = Bookmark.NewContactBookmark(contactInfo, urlFilePath);
				EditBookmark(instance);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		public void NewBookmarkContact(IContactInfo contactInfo, string name, MemoryStream urlMemoryStream)
		{
			try
			{
				Bookmark instance = Bookmark.NewContactBookmark(contactInfo, name, urlMemoryStream);
				EditBookmark(instance);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		/// <summary>
		/// Returns early when ActivateDockContent returns true for this id; otherwise a new editor
		/// is created from the id and docked.
		/// </summary>
		public void EditBookmark(Guid id)
		{
			if (ActivateDockContent<FormBookmarkEdit>(id)) return;

			FormBookmarkEdit form = new FormBookmarkEdit(id);
			form.Show(dockPanel);
		}

		/// <summary>
		/// Never checks for an existing editor, so each call docks another form for the given
		/// instance.
		/// </summary>
		public void EditBookmark(Bookmark instance)
		{
			FormBookmarkEdit form = new FormBookmarkEdit(instance);
			form.Show(dockPanel);
		}

		/// <summary>
		/// Reloads only when a FormBookmarkList is present; the reload task is discarded, so this
		/// method returns before the reload finishes.
		/// </summary>
		public void ReloadBookmarkList()
		{
			FormBookmarkList formBookmarkList = GetDockContent<FormBookmarkList>();
			if (formBookmarkList != null)
			{
				_ = formBookmarkList.ReloadListAsync();
			}
		}

		/// <summary>
		/// Passes the file name to every open default drawing types editor and project editor in
		/// the dock panel; any other content is skipped.
		/// </summary>
		private void RevalidateBorderFileName(string name)
		{
			foreach (IDockContent content in base.DockPanel.Contents)
			{
				FormDefaultDrawingTypesEdit formDefaultDrawingTypesEdit = content as FormDefaultDrawingTypesEdit;
				// Because of the else, an item is tested as a project editor only when it is not a
				// default drawing types editor.
				if (formDefaultDrawingTypesEdit != null) formDefaultDrawingTypesEdit.RevalidateBorderFileName(name);
				else
				{
					FormProjectEdit formProjectEdit = content as FormProjectEdit;
					if (formProjectEdit != null) formProjectEdit.RevalidateBorderFileName(name);
				}
			}
		}

		#region CheckForProgrammeUpdates

		/// <summary>
		/// Menu entry point: sets the manual flag before starting, so the completion handler passes
		/// true to ProcessProgrammeUpdates; the automatic start from OnDatabaseConnected leaves the
		/// flag false.
		/// </summary>
		private void CheckForProgrammeUpdates(object sender, EventArgs e)
		{
			this.m_isManualCheckForProgrammeUpdates = true;
			this.CheckForProgrammeUpdates();
		}

		private void CheckForProgrammeUpdates()
		{
			// A new BackgroundWorker is created per check; DoWork runs the overload taking
			// DoWorkEventArgs off the UI thread, and RunWorkerCompleted runs
			// OnCheckForProgrammeUpdatesCompleted when it ends.
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			backgroundWorker.DoWork += CheckForProgrammeUpdates;
			backgroundWorker.RunWorkerCompleted += OnCheckForProgrammeUpdatesCompleted;
			backgroundWorker.RunWorkerAsync();
		}

		private void CheckForProgrammeUpdates(object sender, DoWorkEventArgs e)
		{
			try
			{
				// The result is either the update info or the caught exception, so the completion
				// handler tells them apart by type rather than through e.Error.
				CtUpdateChecker updateChecker = new CtUpdateChecker();
				e.Result = updateChecker.CheckForProgrammeUpdates(60000);
			}
			catch (Exception exception)
			{
				e.Result = exception;
			}
		}

		private void OnCheckForProgrammeUpdatesCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			object result = e.Result;
			Exception exception = result as Exception;
			// A failed check is dropped without a message; the manual flag is still reset so a
			// later automatic check is not treated as manual.
			if (exception != null)
			{
				m_isManualCheckForProgrammeUpdates = false;
				return;
			}

			// If the result is neither an exception nor ProgrammeUpdateInfo, the as cast yields
			// null and null is passed on.
			ProgrammeUpdateInfo programmeUpdateInfo = result as ProgrammeUpdateInfo;
			CtUIHelper.ProcessProgrammeUpdates(programmeUpdateInfo, m_isManualCheckForProgrammeUpdates);
			m_isManualCheckForProgrammeUpdates = false;
		}

		#endregion

		#region Company Explorer

		/// <summary>
		/// True only while the cached explorer exists and is not disposed; a disposed reference
		/// counts as not loaded.
		/// </summary>
		public bool IsFormCompanyExplorerLoaded { get { return m_formCompanyExplorer != null && !m_formCompanyExplorer.IsDisposed; } }

		/// <summary>
		/// Lazily creates the explorer and creates a fresh one once the previous instance is
		/// disposed, so ShowCompanyExplorer reuses a single live instance.
		/// </summary>
		private FormCompanyExplorer FormCompanyExplorer
		{
			get
			{
				if (!IsFormCompanyExplorerLoaded) m_formCompanyExplorer = new FormCompanyExplorer();
				return m_formCompanyExplorer;
			}
		}

		private void ShowCompanyExplorer(object sender, System.EventArgs e)
		{
			ShowCompanyExplorer();
		}

		public void ShowCompanyExplorer()
		{
			this.FormCompanyExplorer.Show(dockPanel);
		}

		/// <summary>
		/// A null info is ignored; otherwise the id overload does the work.
		/// </summary>
		public void ShowCompanyStartPage(CompanyInfo info)
		{
			if (info == null) return;
			ShowCompanyStartPage(info.Id);
		}

		public void ShowCompanyStartPage(Guid companyId)
		{
			// Returns early when ActivateDockContent returns true for this company id; otherwise a
			// new start page is docked.
			if (ActivateDockContent<FormCompanyStartPage>(companyId)) return;
			
			FormCompanyStartPage form = new FormCompanyStartPage(companyId);
			form.Show(dockPanel);
		}

		#endregion

		#region NewCompany

		public void NewCompany()
		{
			Company instance = Company.NewCompany();
			EditCompany(instance);
		}

		private void NewCompany(object sender, System.EventArgs e)
		{
			NewCompany();
		}

		#endregion

		#region EditCompany

		public void EditCompany(Guid id)
		{
			if (ActivateDockContent<FormCompanyEdit>(id)) return;

			FormCompanyEdit form = new FormCompanyEdit(id);
			form.Show(dockPanel);
		}

		public void EditCompany(Company instance)
		{
			FormCompanyEdit form = new FormCompanyEdit(instance);
			form.Show(dockPanel);
		}

		#endregion

		#region Configuration

		/// <summary>
		/// When ActivateDockContent returns true, the existing editor is fetched and only the
		/// requested control is focused; otherwise a new editor is created with that control to
		/// focus. The lookup uses no id.
		/// </summary>
		private void EditConfiguration(FormConfigurationEdit.ControlEnum controlToFocus)
		{
			if (this.ActivateDockContent<FormConfigurationEdit>())
			{
				FormConfigurationEdit formConfigurationEdit = this.GetDockContent<FormConfigurationEdit>();
				formConfigurationEdit.FocusControl(controlToFocus);
			}
			else
			{
				FormConfigurationEdit formConfigurationEdit = new FormConfigurationEdit(controlToFocus);
				formConfigurationEdit.Show(dockPanel);
			}
		}

		private void EditConfiguration(object sender, System.EventArgs e)
		{
			// Menu handler that opens the editor without focusing a particular control.
			EditConfiguration(FormConfigurationEdit.ControlEnum.None);
		}

		#endregion

		#region TryAssociatePreviewHandlersWithTextFileExtensions

		/// <summary>
		/// Reads the extension list from configuration and registers it under the product name;
		/// failures are only dumped, so the connection sequence that starts this task is not
		/// interrupted.
		/// </summary>
		private async Task TrySetPreviewHandlerAssociationsTextAsync()
		{
			try
			{
				string[] previewHandlerAssociationsText = await Configuration.GetPreviewHandlerAssociationsTextAsync();
				PreviewHandlerLoader.RegisterTextFileExtensions("TelriRex", previewHandlerAssociationsText);
			}
			catch (Exception exception)
			{
				exception.Dump();
			}
		}

		#endregion

		#region UserControlContactExplorer

		/// <summary>
		/// Same lazy, dispose-aware caching pattern as the company explorer above.
		/// </summary>
		public bool IsFormContactExplorerLoaded { get { return m_formContactExplorer != null && !m_formContactExplorer.IsDisposed; } }

		private FormContactExplorer FormContactExplorer
		{
			get
			{
				if (!IsFormContactExplorerLoaded) m_formContactExplorer = new FormContactExplorer();
				return m_formContactExplorer;
			}
		}

		private void ShowContactExplorer(object sender, System.EventArgs e)
		{
			ShowContactExplorer();
		}

		public void ShowContactExplorer()
		{
			this.FormContactExplorer.Show(dockPanel);
		}

		public void ShowContactStartPage(ContactInfo info)
		{
			if (info == null) return;
			ShowContactStartPage(info.Id);
		}

		public void ShowContactStartPage(Guid companyId)
		{
			if (ActivateDockContent<FormContactStartPage>(companyId)) return;
			
			FormContactStartPage form = new FormContactStartPage(companyId);
			form.Show(dockPanel);
		}

		#endregion

		#region NewContact

		/// <summary>
		/// A null company leaves the new contact with no linked company; companyWebsite is handed
		/// to the editor unchanged.
		/// </summary>
		public void NewContact(ICompanyName company, string companyWebsite = null)
		{
			Contact instance = Contact.NewContact();
			if (company != null) instance.Companies.Add(company);
			EditContact(instance, companyWebsite);
		}

		#endregion

		#region EditContact

		/// <summary>
		/// companyWebsite only reaches a newly created editor; when ActivateDockContent returns
		/// true the method returns without using it.
		/// </summary>
		public void EditContact(Guid id, string companyWebsite = null)
		{
			if (ActivateDockContent<FormContactEdit>(id)) return;

			FormContactEdit form = new FormContactEdit(id, companyWebsite);
			form.Show(dockPanel);
		}

		public void EditContact(Contact instance, string companyWebsite = null)
		{
			FormContactEdit form = new FormContactEdit(instance, companyWebsite);
			form.Show(dockPanel);
		}

		#endregion

		#region Database connection and disconnection

		/// <summary>
		/// Switches between the disconnected layout, where the connect and set-up buttons show and
		/// the hatch panel fills the window, and the connected layout, with tool strip, operator
		/// button and dock panel visible.
		/// </summary>
		private void SetControlPropertiesOnConnectOrDisconnect(bool connected)
		{
			this.btnConnectTo.Visible = !connected;
			this.btnSetUpDatabaseConnections.Visible = !connected;

			this.pnlToolStrip.Visible = connected;

			this.btnOperator.Visible = connected;
			this.dockPanel.Visible = connected;

			this.menuDisconnect.Enabled = connected;
			this.menuRunDatabaseScript.Enabled = connected;
			this.menuWelcomeWizard.Enabled = connected;
			this.menuTools.Enabled = connected;

			// Security menu and menuTools_4 follow OperatorPrincipal.IsAdministrator,
			// independently of the connected flag.
			bool isAdministrator = OperatorPrincipal.IsAdministrator;
			this.menuSecurity.Visible = isAdministrator;
			this.menuTools_4.Visible = isAdministrator;

			if (connected)
			{
				// When connected, the hatch panel is docked at the bottom with zero height so it
				// takes no space.
				this.pnlHatch.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.pnlHatch.Height = 0;
			}
			else this.pnlHatch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SetThemeColour();

			// Runs after SetThemeColour, so when disconnected this status strip colour is the one
			// that remains.
			if (!connected) this.statusStrip.BackColor = this.pnlHatch.BackColor.Darken(20);
		}

		/// <summary>
		/// Returns null instead of throwing when the current connection string cannot be read; the
		/// exception is only dumped, so every caller must check for null.
		/// </summary>
		public static CurrentConnectionString TryGetCurrentConnectionStringInstance()
		{
			try
			{
				return ConnectionStringHelper.CurrentConnectionStringInstance;
			}
			catch (Exception exception)
			{
				exception.Dump();
			}
			return null;
		}

		/// <summary>
		/// Reads the saved connection strings, optionally creates a default one when none exist,
		/// then rebuilds menuConnectToDatabase and copies it into menuConnectTo. Returns the list,
		/// or null after showing an error.
		/// </summary>
		private async Task<ConnectionStringList> TryLoadConnectionStringsAsync(bool createDefaultConnectionStringIfNoneExist = false)
		{
			// Read before loading the list; it is read again after a default connection is created
			// and saved as current.
			CurrentConnectionString currentConnectionString = TryGetCurrentConnectionStringInstance();
			try
			{
				ConnectionStringList list = await ConnectionStringHelper.GetConnectionStringListAsync();

				// A default entry is created only when the list is empty and the caller asked for
				// it; the list is then reloaded so it contains the new entry.
				if (list.Count == 0 & createDefaultConnectionStringIfNoneExist)
				{
					ConnectionString defaultConnectionString = await TryCreateDefaultConnectionStringAsync(list.Folder);
					if (defaultConnectionString != null)
					{
						list = await ConnectionStringHelper.GetConnectionStringListAsync();
						TrySaveCurrentConnectionString(defaultConnectionString);
						currentConnectionString = TryGetCurrentConnectionStringInstance();
					}
				}

				ConnectionStringInfo currentInfo = null;
				ToolStripItemCollection items = this.menuConnectToDatabase.DropDownItems;
				items.Clear();

				if (currentConnectionString != null)
				{
					// Add the last selected connection as first item or select first if last connection not found.
					currentInfo = list.GetConnectionStringInfoByIdOrName(currentConnectionString.Id, currentConnectionString.Name);
					// When the stored connection is not found by id or name, the only entry is
					// used if exactly one exists; with zero or several entries no current item is
					// added.
					if (currentInfo == null)
					{
						if (list.Count == 1) currentInfo = list[0];
					}

					if (currentInfo != null)
					{
						try
						{
							// A failure to save the current entry is shown, but the entry is still
							// added as the first menu item.
							currentConnectionString.SaveCurrentConnectionString(currentInfo);
						}
						catch (Exception exception)
						{
							FormMessage.ShowError(exception);
						}
						AddConnectionStringMenuItem(currentInfo);
					}
				}

				// Remaining entries skip the current one and archived ones and are sorted by name;
				// e.g. current B with A, C and archived D gives B, separator, A, C.
				ConnectionStringInfo[] sorted = list.Where(x => x != currentInfo && !x.IsArchived).OrderBy(x => x.Name).ToArray();
				if (sorted.Length > 0)
				{
					items.Add("-");
					foreach (ConnectionStringInfo info in sorted) AddConnectionStringMenuItem(info);
				}

				// Clone to dropdown menu.
				this.menuConnectTo.Items.Clear();
				// Fills the button's dropdown from the same items so both menus list the same
				// connections.
				this.menuConnectTo.Items.AddRangeClone(items);

				// Expand the drop down width if necessary to allow the menu items to be fully shown.
				foreach (ToolStripItem item in this.menuConnectTo.Items)
				{
					// Items narrower than the menu are widened to the menu width minus one, with
					// AutoSize off so the width is kept; wider items keep their size.
					if (item.Width < this.menuConnectTo.Width)
					{
						item.AutoSize = false;
						item.Width = this.menuConnectTo.Width - 1;
					}
				}

				return list;
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
			return null;
		}

		/// <summary>
		/// Builds a connection to the local machine ('.') with integrated security and saves it;
		/// returns the saved instance, or null after dumping a save failure.
		/// </summary>
		private async Task<ConnectionString> TryCreateDefaultConnectionStringAsync(string folder)
		{
			ConnectionString connectionString = ConnectionString.NewConnectionString(folder);
			connectionString.Name = StringsBiz.Default;
			connectionString.MachineName = ".";
			connectionString.InstanceName = "RalnoVel";
			connectionString.DatabaseName = "TelriRex";
			connectionString.IntegratedSecurity = true;
			try
			{
				// SaveAsync returns the saved object, which replaces the local reference before it
				// is returned.
				connectionString = await connectionString.SaveAsync();
				return connectionString;
			}
			catch (Exception exception)
			{
				exception.Dump();
			}
			return null;
		}

		/// <summary>
		/// Each item keeps its ConnectionStringInfo in Tag, which ConnectToConnectionString reads
		/// back on click.
		/// </summary>
		private ToolStripMenuItem AddConnectionStringMenuItem(ConnectionStringInfo info)
		{
			ToolStripMenuItem item = this.menuConnectToDatabase.DropDownItems.Add(info.Name, ConnectToConnectionString);
			item.Tag = info;
			return item;
		}

		/// <summary>
		/// Saves the chosen info as current, then disconnects and reconnects so the new connection
		/// is used; senders that are not menu items, or items without info, are ignored.
		/// </summary>
		private void ConnectToConnectionString(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item == null) return;

			try
			{
				ConnectionStringInfo info = item.Tag as ConnectionStringInfo;
				if (info == null) return;

				ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(info);
				CtUIHelper.DisconnectDatabase();
				CtUIHelper.ConnectToDatabase();
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		/// <summary>
		/// Errors are shown rather than thrown, so TryLoadConnectionStringsAsync goes on building
		/// the menu.
		/// </summary>
		private void TrySaveCurrentConnectionString(IConnectionString connectionString)
		{
			try
			{
				ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(connectionString);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		/// <summary>
		/// Returns when the current connection string cannot be read; otherwise loads operator and
		/// site names, switches to the connected layout, restores the saved dock layout and fills
		/// the connection labels.
		/// </summary>
		public void OnDatabaseConnected()
		{
			// Obtain current connection string details.
			CurrentConnectionString currentConnectionString = TryGetCurrentConnectionStringInstance();
			if (currentConnectionString == null) return;
			
			TryLoadOperatorName();
			var taskSiteConfigurationName = TryLoadSiteConfigurationNameAsync();

			SetControlPropertiesOnConnectOrDisconnect(true);
			DockPanelLoadFromXmlIfFileExists();
			
			if (UISettings.TryGetShowStartPageOnStartup()) ShowStartPage();
			
			this.txtConnectedTo.Text = currentConnectionString.Name;
			this.txtMachineInstanceDatabase.Text = currentConnectionString.MachineInstanceDatabase;

			// These tasks are started without awaiting, so the method returns while they may still
			// be running.
			_ = TrySetCurrentProjectAndJobLabelsAsync();
			_ = CheckIsDatabaseNewAsync();
			_ = TrySetPreviewHandlerAssociationsTextAsync();
			var taskDocumentTemplates = TryLoadDocumentTemplateMenuAsync();
			this.pnlToolStripButtons.Visible = true;

			// The automatic update check runs only on the first connection in this form's
			// lifetime; this file never resets the flag.
			if (!m_hasBeenCheckedForProgrammeUpdates)
			{
				m_hasBeenCheckedForProgrammeUpdates = true; 
				this.CheckForProgrammeUpdates();
			}
		}

		/// <summary>
		/// Connects directly when a current connection is stored; otherwise opens the button's menu
		/// if it has entries, and with no entries starts the set-up dialog.
		/// </summary>
		private void ConnectToCurrentConnectionString(object sender, System.EventArgs e)
		{
			CurrentConnectionString currentConnectionString = TryGetCurrentConnectionStringInstance();
			if (currentConnectionString != null && currentConnectionString.HasValue)
			{
				CtUIHelper.ConnectToDatabase();
			}
			else
			{
				if (this.menuConnectTo.Items.Count > 0) this.btnConnectTo.ShowMenu();
				else
				{
					_ = this.SetUpDatabaseConnectionsAsync();
				}
			}
		}

		/// <summary>
		/// With menu entries the button is enabled and names the current connection when one is
		/// stored; with none it is disabled and shows the generic text.
		/// </summary>
		private void SetUpBtnConnectTo()
		{
			if (this.menuConnectTo.Items.Count > 0)
			{
				var currentConnectionString = TryGetCurrentConnectionStringInstance();
				if (currentConnectionString != null && currentConnectionString.HasValue) this.btnConnectTo.Text = string.Format(StringsScb.ConnectTo0, currentConnectionString.Name);
				else this.btnConnectTo.Text = StringsScb.ConnectToDatabase;
				this.btnConnectTo.Enabled = true;
			}
			else
			{
				this.btnConnectTo.Text = StringsScb.ConnectToDatabase;
				this.btnConnectTo.Enabled = false;
			}
		}

		public void OnDatabaseDisconnected()
		{
			// Walks backwards so the remaining indexes stay valid if closing removes an item from
			// Contents.
			for (int i = dockPanel.Contents.Count - 1; i >= 0; i--)
			{
				var dockContent = dockPanel.Contents[i];
				dockContent.DockHandler.Close();
			}

			// References to the closed forms are cleared.
			m_formProjectExplorer = null;
			m_formRecentProjects = null;
			m_formRecentDocumentCollections = null;
			m_formRecentEmailBoxes = null;

			var taskSiteConfigurationName = TryLoadSiteConfigurationNameAsync();
			SetControlPropertiesOnConnectOrDisconnect(false);
			SetUpBtnConnectTo();
			this.txtConnectedTo.Text = m_notConnectedText;
			this.txtMachineInstanceDatabase.Text = string.Empty;
			this.btnConnectTo.Focus();
		}

		private void Disconnect(object sender, System.EventArgs e)
		{
			CtUIHelper.DisconnectDatabase();
		}

		private void SetUpDatabaseConnections(object sender, System.EventArgs e)
		{
			_ = SetUpDatabaseConnectionsAsync();
		}

		/// <summary>
		/// Remembers the active connection string before the modal dialog so a change made in it
		/// can be detected; the menus and button are rebuilt in every case, and a reconnect happens
		/// only when DataBase.ConnectionString differs afterwards.
		/// </summary>
		private async Task SetUpDatabaseConnectionsAsync()
		{
			string currentConnectionString = DataBase.ConnectionString;
			FormConnectionStringList form = new FormConnectionStringList("Softbiz", "Cooperative");
			form.RegisteredProductName = "TelriRex";
			form.SetAsCentredFormManualStartPosition(this);
			form.ShowDialog();

			await this.TryLoadConnectionStringsAsync();
			this.SetUpBtnConnectTo();

			try
			{
				if (currentConnectionString != DataBase.ConnectionString)
				{
					CtUIHelper.DisconnectDatabase();
					CtUIHelper.ConnectToDatabase();
				}
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		#endregion

		#region RunDatabaseScript

		/// <summary>
		/// Asks for a .sql file, then whether to continue past errors, and runs the script in a
		/// modal FormBackgroundWorker titled with the current machine, instance and database.
		/// </summary>
		private void RunDatabaseScript(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*";
			openFileDialog.Title = StringsCtw.SelectDatabaseScriptFileTitle;

			if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;

			FormMessage formMessage = new FormMessage();
			formMessage.Caption = StringsCtw.RunDatabaseScriptCaption;
			formMessage.InstructionText = StringsCtw.RunDatabaseScriptContinueOrStopOnError;
			formMessage.IsYesVisible = true;
			formMessage.IsNoVisible = true;
			formMessage.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.RunDatabaseScriptContinueOrStopOnErrorYes);
			formMessage.SetButtonText(FormMessageStandardButton.No, StringsCtw.RunDatabaseScriptContinueOrStopOnErrorNo);
			// No is the accept button, so pressing Enter chooses stop on error.
			formMessage.SetAcceptButton(FormMessageStandardButton.No);

			// Any result other than Yes, including closing the message, means stop on error.
			bool continueOnError = formMessage.ShowDialog() == DialogResult.Yes;

			try
			{
				string fileName = openFileDialog.FileName;
				DatabaseScriptRunner runner = new DatabaseScriptRunner(fileName, continueOnError);

				string machineInstanceDatabase = ConnectionStringHelper.CurrentConnectionStringInstance.MachineInstanceDatabase;
				string titleText = string.Format(StringsScw.UpdatingDatabase0, machineInstanceDatabase);
				FormBackgroundWorker backgroundWorker = new FormBackgroundWorker(runner, titleText, fileName, null, StringsCtw.RunDatabaseScriptError, StringsCtw.RunDatabaseScriptCaption);
				backgroundWorker.BackColor = UISettings.TryGetThemeColour();
				backgroundWorker.ShowDialog(this);
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
		}

		#endregion

		#region Paint

		/// <summary>
		/// Fills the whole hatch panel with a diagonal pattern of its back colour and Darken(20) of
		/// that colour; the brush is disposed after each paint.
		/// </summary>
		private void OnPnlHatchPaint(object sender, PaintEventArgs e)
		{
			using (HatchBrush brush = new HatchBrush(HatchStyle.LightUpwardDiagonal, pnlHatch.BackColor, pnlHatch.BackColor.Darken(20)))
			{
				e.Graphics.FillRectangle(brush, pnlHatch.ClientRectangle);
			}
		}

		#endregion

		#region Document Management

		/// <summary>
		/// Starts adding documents without awaiting; category defaults to an empty string.
		/// </summary>
		public void NewDocument(IDocumentCollection documentCollection, string category = "")
		{
			_ = DocumentHelper.AddDocumentsAsync(documentCollection, category);
		}

		/// <summary>
		/// Returns for a null or empty path, or for a file that does not exist; an existing editor
		/// for the document is activated and given the revision, otherwise a new editor opens with
		/// the file.
		/// </summary>
		public void AddNewDocumentRevision(Guid documentId, string filePath)
		{
			if (string.IsNullOrEmpty(filePath)) return;
			try
			{
				if (!File.Exists(filePath)) return;
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}

			FormDocumentEdit form = GetDockContent<FormDocumentEdit>(documentId);
			if (form != null)
			{
				form.DockHandler.Activate();
				form.AddNewRevision(filePath);
			}
			else
			{
				form = new FormDocumentEdit(documentId, filePath);
				form.Show(dockPanel);
			}
		}

		public void EditDocument(Guid id)
		{
			if (ActivateDockContent<FormDocumentEdit>(id)) return;

			FormDocumentEdit form = new FormDocumentEdit(id, null);
			form.Show(dockPanel);
		}

		public void EditDocument(RalnoVel.TelriRex.DocumentManagement.Document instance)
		{
			FormDocumentEdit form = new FormDocumentEdit(instance);
			form.Show(dockPanel);
		}

		/// <summary>
		/// The overloads without a collection pass null for it.
		/// </summary>
		public RalnoVel.TelriRex.DocumentManagement.Documents EditDocumentsDialog(Guid[] ids)
		{
			return EditDocumentsDialog(null, ids);
		}

		public async Task<RalnoVel.TelriRex.DocumentManagement.Documents> EditDocumentsDialogAsync(Guid[] ids)
		{
			return await EditDocumentsDialogAsync(null, ids);
		}

		/// <summary>
		/// Loads the documents and shows a modal multi-document editor; returns the edited
		/// documents only when it closes with OK, otherwise null, and also null after an error is
		/// shown. The using block disposes the form after the dialog.
		/// </summary>
		public RalnoVel.TelriRex.DocumentManagement.Documents EditDocumentsDialog(IDocumentCollection documentCollection, Guid[] ids)
		{
			try
			{
				RalnoVel.TelriRex.DocumentManagement.Documents documents = RalnoVel.TelriRex.DocumentManagement.Documents.GetDocuments(documentCollection, ids);
				using (FormDocumentsEdit form = new FormDocumentsEdit(documents))
				{
					if (form.ShowDialog() == DialogResult.OK) return form.Documents;
				}
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
			return null;
		}

		/// <summary>
		/// Same as the synchronous version except that documents are loaded with GetDocumentsAsync;
		/// the editor itself is still shown modally.
		/// </summary>
		public async Task<RalnoVel.TelriRex.DocumentManagement.Documents> EditDocumentsDialogAsync(IDocumentCollection documentCollection, Guid[] ids)
		{
			try
			{
				RalnoVel.TelriRex.DocumentManagement.Documents documents = await RalnoVel.TelriRex.DocumentManagement.Documents.GetDocumentsAsync(documentCollection, ids);
				using (FormDocumentsEdit form = new FormDocumentsEdit(documents))
				{
					if (form.ShowDialog() == DialogResult.OK) return form.Documents;
				}
			}
			catch (Exception exception)
			{
				FormMessage.ShowError(exception);
			}
			return null;
		}

		#endregion
	}
}
