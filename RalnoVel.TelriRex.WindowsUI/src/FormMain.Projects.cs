/*
 * Keeps the main window's status bar and tool strip in step with user settings: the current
 * project and job, the current site configuration, the last-started application, the theme colours
 * and the tool strip's collapsed state. Choosing a project, either through a dialog or from a
 * caller-supplied id, ends in SaveProjectAndJob, which writes CtSettings.Default, and then starts
 * MapProjectDrives without awaiting it. TrySetCurrentProjectAndJobLabelsAsync reads those same
 * settings back to fill the labels and flag unmapped drives. Most show and edit handlers first try
 * ActivateDockContent to bring an open docked form forward, and only otherwise show a new one in
 * dockPanel. CheckAlreadyRunning and DefWndProc share m_messageId so that a second instance wakes
 * the first and exits.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Docking;
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI;

public partial class FormMain : FormDockPanelBase, IGenericDataUI, ICloseById, IReportTemplateUI
{
	/// <summary>
	/// Refreshes the project and job labels from saved settings and flags any configured drive that
	/// is not mapped.
	/// </summary>
	public async Task TrySetCurrentProjectAndJobLabelsAsync()
	{
		// The labels are reset before any await, so an empty project id or an exception below
		// leaves them showing no project rather than a stale one.
		lnkCurrentProject.Text = StringsBiz.NoneBrackets;
		lnkCurrentProject.Tag = Guid.Empty;
		lnkCurrentProject.Enabled = false;
		lblCurrentJob.Text = string.Empty;
		lblCurrentJob.Tag = Guid.Empty;
		btnMapProjectDrives.Enabled = false;
		lblTheFollowingProjectDrives.Visible = false;

		try
		{
			CtSettings settings = CtSettings.Default;
			Guid projectId = settings.ProjectId;
			if (!projectId.IsEmpty())
			{
				bool allDrivesMapped = true;
				Guid jobId = settings.JobId;
				// When this returns null, the drive checks are skipped, and the else branch below
				// fills only the names, provided the project still exists.
				ProjectJobPathConfig? config = await ProjectJobPathConfig.GetProjectJobPathConfigAsync(projectId, jobId);
				if (!(config == null))
				{
					VirtualDrives virtualDrives = VirtualDrives.GetVirtualDrives();
					string unmappedDrives = string.Empty;
					// Each drive kind is checked only when the config asks for it to be mapped.
					// Unmapped ones add their friendly name plus a newline, so two misses give
					// "A\nB\n", which Trim below turns into "A\nB".
					if (config.MapProjectDrive && !virtualDrives.IsDriveMapped(config.ProjectDriveLetter, config.ProjectFolderPath))
					{
						allDrivesMapped = false;
						unmappedDrives += Project.ProjectDriveProperty.FriendlyName + Environment.NewLine;
					}
					if (config.MapServerDrive && !virtualDrives.IsDriveMapped(config.ServerDriveLetter, config.ServerFolderPath))
					{
						allDrivesMapped = false;
						unmappedDrives += Project.ServerDriveProperty.FriendlyName + Environment.NewLine;
					}
					if (config.MapStandardsDrive && !virtualDrives.IsDriveMapped(config.StandardsDriveLetter, config.StandardsFolderPath))
					{
						allDrivesMapped = false;
						unmappedDrives += Project.StandardsDriveProperty.FriendlyName + Environment.NewLine;
					}
					// The job drive is also skipped when no job is selected, because a project can
					// be current without a job.
					if (jobId.IsNotEmpty() && config.MapJobDrive && !virtualDrives.IsDriveMapped(config.JobDriveLetter, config.JobFolderPath))
					{
						allDrivesMapped = false;
						unmappedDrives += Project.JobDriveProperty.FriendlyName + Environment.NewLine;
					}
					SetCurrentProjectAndJobLinkLabels(config.ProjectId, config.ProjectNumberAndName, config.JobId, config.JobNumberAndName);
					// The button is enabled whenever any mapping is configured, even if every
					// drive is already mapped, so the user can still run the mapping again.
					if (config.MapAnyDrives) btnMapProjectDrives.Enabled = true;
					if (!allDrivesMapped)
					{
						string unmappedDrivesMessage = m_theFollowingProjectDrives + unmappedDrives.Trim();
						lblTheFollowingProjectDrives.Visible = true;
						toolTip.SetToolTip(lblTheFollowingProjectDrives, unmappedDrivesMessage);
					}
				}
				else if (await ProjectBase.ExistsAsync(projectId))
				{
					string projectNumberAndName = await ProjectBase.GetNumberAndNameAsync(projectId);
					string jobNumberAndName = string.Empty;
					// A job that is empty or no longer exists leaves jobNumberAndName empty, which
					// the label setter shows as no job.
					if (await JobBase.ExistsAsync(jobId))
						jobNumberAndName = await JobBase.GetNumberAndNameAsync(jobId);
					SetCurrentProjectAndJobLinkLabels(projectId, projectNumberAndName, jobId, jobNumberAndName);
				}
			}
		}
		catch (Exception exception)
		{
			// Errors are reported as a warning dialog instead of being thrown, and the labels keep
			// the reset values set at the top.
			var form = new FormMessage(exception);
			form.InstructionText = StringsCtw.CurrentProjectAndJobLoadError;
			form.SetIconWarning();
			form.ShowDialog();
		}
	}

	public async Task SetCurrentProject(Guid projectId)
	{
		await SetCurrentProject(projectId, Guid.Empty);
	}
	/// <summary>
	/// With no job given, zero jobs keeps the empty id, so the project is saved without a job. One
	/// job is chosen automatically, and several prompt the user. Cancelling the prompt returns
	/// before anything is saved.
	/// </summary>
	public async Task SetCurrentProject(Guid projectId, Guid jobId)
	{
		try
		{
			if (jobId.IsEmpty())
			{
				// find the default job
				JobList jobList = await JobList.GetListAsync(projectId);
				if (jobList.Count == 1)
					jobId = jobList[0].Id;
				else if (jobList.Count > 1)
				{
					// multiple jobs, ask user to select
					var form = new FormJobSelect(projectId);
					if (form.ShowDialog() != DialogResult.OK)
						return;
					JobInfo? selected = form.Selected;
					if (selected == null)
						return;
					jobId = selected.Id;
				}
			}
			// SaveProjectAndJob shows its own error and returns false, so drive mapping starts
			// only when the new ids were actually persisted.
			bool saved = SaveProjectAndJob(projectId, jobId);
			if (saved)
			{
				// new current project, set drive mappings
				_ = MapProjectDrives();
			}
		}
		catch (Exception e)
		{
			FormMessage.ShowError(e);
		}
	}
	/// <summary>
	/// A null job becomes Guid.Empty with an empty name, which the overload below treats as no job.
	/// </summary>
	private void SetCurrentProjectAndJobLinkLabels(ProjectInfo project, JobInfo? job)
	{
		if (job != null)
			SetCurrentProjectAndJobLinkLabels(project.Id, project.ToString(), job.Id, job.ToString());
		else
			SetCurrentProjectAndJobLinkLabels(project.Id, project.ToString(), Guid.Empty, string.Empty);
	}
	/// <summary>
	/// The Tag always receives a Guid, because ShowCurrentProjectStartPage casts it back. An empty
	/// project id shows NoneBrackets and disables the link.
	/// </summary>
	private void SetCurrentProjectAndJobLinkLabels(Guid projectId, string project, Guid jobId, string job)
	{
		if (projectId.IsNotEmpty())
		{
			lnkCurrentProject.Text = project;
			lnkCurrentProject.Tag = projectId;
			lnkCurrentProject.Enabled = true;
		}
		else
		{
			lnkCurrentProject.Text = StringsBiz.NoneBrackets;
			lnkCurrentProject.Tag = projectId;
			lnkCurrentProject.Enabled = false;
		}
		if (jobId.IsNotEmpty())
		{
			lblCurrentJob.Text = job;
			lblCurrentJob.Tag = jobId;
		}
		else
		{
			lblCurrentJob.Text = string.Empty;
			lblCurrentJob.Tag = Guid.Empty;
		}
	}
	/// <summary>
	/// Both handler signatures funnel into one method, so the link label and the menu item behave
	/// the same.
	/// </summary>
	private void ChangeCurrentProject(object sender, LinkLabelLinkClickedEventArgs e)
	{
		ChangeCurrentProject();
	}
	private void ChangeCurrentProject(object? sender, EventArgs e)
	{
		ChangeCurrentProject();
	}
	/// <summary>
	/// The dialog opens on the currently saved project and job. Cancelling, or getting no project
	/// back, leaves the settings untouched. Unlike SetCurrentProject, a missing job is saved as
	/// empty instead of being picked automatically.
	/// </summary>
	private void ChangeCurrentProject()
	{
		try
		{
			CtSettings settings = CtSettings.Default;
			Guid projectIdCurrent = settings.ProjectId;
			Guid jobIdCurrent = settings.JobId;
			var form = new FormProjectAndJobSelect(projectIdCurrent, jobIdCurrent);
			if (form.ShowDialog() != DialogResult.OK)
				return;
			ProjectInfo? projectInfo = form.ProjectInfo;
			if (projectInfo == null)
				return;
			JobInfo? jobInfo = form.JobInfo;

			Guid projectIdNew = projectInfo.Id;
			Guid jobIdNew = Guid.Empty;
			if (jobInfo != null)
				jobIdNew = jobInfo.Id;
			bool saved = SaveProjectAndJob(projectIdNew, jobIdNew);
			if (saved)
			{
				// new current project, set drive mappings
				_ = MapProjectDrives();
			}
		}
		catch (Exception ex)
		{
			FormMessage.ShowError(ex);
		}
	}

	/// <summary>
	/// Writes both ids together, then persists them. It does not refresh the labels, and on failure
	/// it shows the error itself and returns false.
	/// </summary>
	public static bool SaveProjectAndJob(Guid projectId, Guid jobId)
	{
		try
		{
			CtSettings settings = CtSettings.Default;
			settings.ProjectId = projectId;
			settings.JobId = jobId;
			settings.Save();
			return true;
		}
		catch (Exception e)
		{
			FormMessage.ShowError(e);
		}
		return false;
	}

	/// <summary>
	/// An exception from the Guid cast or from opening the start page is ignored, so a click never
	/// raises an error dialog.
	/// </summary>
	private void ShowCurrentProjectStartPage(object? sender, LinkLabelLinkClickedEventArgs e)
	{
		if (lnkCurrentProject.Tag == null)
			return;
		try
		{
			Guid projectId = (Guid)lnkCurrentProject.Tag;
			ShowProjectStartPage(projectId);
		}
		catch
		{
			// ignored
		}
	}
	/// <summary>
	/// Reports false after the window has been disposed, which makes the property below build a
	/// fresh one.
	/// </summary>
	public bool IsFormRecentProjectsLoaded
	{
		get
		{
			return m_formRecentProjects != null && !m_formRecentProjects.IsDisposed;
		}
	}
	/// <summary>
	/// Creates the recent-projects window lazily, on first use or after the previous instance was
	/// disposed.
	/// </summary>
	private FormRecentProjects FormRecentProjects
	{
		get
		{
			if (!IsFormRecentProjectsLoaded)
				m_formRecentProjects = new FormRecentProjects();
			return m_formRecentProjects;
		}
	}
	private void ShowRecentProjects(object? sender, EventArgs e)
	{
		ShowRecentProjects();
	}

	public void ShowRecentProjects()
	{
		FormRecentProjects.Show(dockPanel);
	}

	/// <summary>
	/// The project is always recorded in the settings, but the list is only refreshed when its
	/// window already exists; this does not create the window.
	/// </summary>
	public void AddRecentProject(Guid id)
	{
		SettingsRecentProject.TryAddProject(id);
		if (IsFormRecentProjectsLoaded)
			m_formRecentProjects.TryLoad();
	}

	public void ReloadRecentProjects()
	{
		// The cached settings instance is invalidated before the open list reloads, so TryLoad
		// reads the settings again.
		SettingsRecentProject.InvalidateInstance();
		if (IsFormRecentProjectsLoaded)
			m_formRecentProjects.TryLoad();
	}

	private void ShowProjectTemplates(object? sender, EventArgs e)
	{
		// A second click brings the existing list forward instead of opening a duplicate.
		if (ActivateDockContent<FormProjectTemplateList>())
			return;
		var form = new FormProjectTemplateList();
		form.Show(dockPanel);
	}

	public void NewProjectTemplate()
	{
		ProjectTemplate template = ProjectTemplate.NewProjectTemplate();
		EditProjectTemplate(template);
	}
	public void EditProjectTemplate(Guid id)
	{
		if (ActivateDockContent<FormProjectTemplateEdit>(id))
			return;
		var form = new FormProjectTemplateEdit(id);
		form.Show(dockPanel);
	}
	/// <summary>
	/// This overload always opens a new form and does not check for one already open, unlike the id
	/// overload above.
	/// </summary>
	public void EditProjectTemplate(ProjectTemplate instance)
	{
		var form = new FormProjectTemplateEdit(instance);
		form.Show(dockPanel);
	}

	private void ShowReportTemplateList(object sender, EventArgs e)
	{
		if (ActivateDockContent<FormReportTemplateList>())
			return;
		var form = new FormReportTemplateList();
		form.Show(dockPanel);
	}

	public void NewReportTemplate(ReportTemplateType type)
	{
		ReportTemplate template = ReportTemplate.NewReportTemplate(type);
		EditReportTemplate(template);
	}
	/// <summary>
	/// An open form is matched by id alone; key is only passed when a new form has to be created.
	/// </summary>
	public void EditReportTemplate(Guid id, int key)
	{
		if (ActivateDockContent<FormReportTemplateEdit>(id))
			return;
		var form = new FormReportTemplateEdit(id, key);
		form.Show(dockPanel);
	}
	public void EditReportTemplate(ReportTemplate instance)
	{
		if (ActivateDockContent<FormReportTemplateEdit>(instance.Id))
			return;
		var form = new FormReportTemplateEdit(instance);
		form.Show(dockPanel);
	}

	private void EditRoles(object? sender, EventArgs e)
	{
		if (ActivateDockContent<FormRolesEdit>())
			return;
		var form = new FormRolesEdit();
		form.Show(dockPanel);
	}

	// This brings the form to the top if it is trying to start when it is already running
	protected override void DefWndProc(ref Message m)
	{
		// m_messageId is the message registered in CheckAlreadyRunning. When another instance
		// broadcasts it, this window is restored if minimised and then brought forward. Every
		// other message goes to the base handler.
		if (m.Msg == m_messageId)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				Show();
				WindowState = FormWindowState.Normal;
			}
			Activate();
			Focus();
		}
		else
			base.DefWndProc(ref m);
	}
	private void CheckAlreadyRunning()
	{
		// Backslashes are replaced because Windows reads a backslash in a kernel object name as a
		// namespace separator. For example, C:\Apps\x.exe becomes C:_Apps_x.exe, a name every
		// instance of the same executable shares.
		m_uniqueIdentifier = System.Windows.Forms.Application.ExecutablePath.Replace("\\", "_");
		m_mutex = new Mutex(false, m_uniqueIdentifier);
		m_messageId = RegisterWindowMessage(m_uniqueIdentifier);
		// WaitOne with a 1 ms timeout fails when another process already owns the mutex. The
		// running instance keeps it in m_mutex, so the name stays held while that instance runs.
		if (!m_mutex.WaitOne(1, true))
		{
			int option = 8;          // BSM_APPLICATIONS
			int message = 2 | 16;    // BSF_IGNORECURRENTTASK | BSF_POSTMESSAGE
			int result = BroadcastSystemMessage(message, ref option, m_messageId, 0, 0);
			System.Windows.Forms.Application.Exit();
		}
	}

	private void ShowSiteConfigurationList(object? sender, EventArgs e)
	{
		if (ActivateDockContent<FormSiteConfigurationList>())
			return;
		var form = new FormSiteConfigurationList();
		form.Show(dockPanel);
	}

	public void NewSiteConfiguration()
	{
		SiteConfiguration template = SiteConfiguration.NewSiteConfiguration();
		EditSiteConfiguration(template);
	}
	public void EditSiteConfiguration(Guid id)
	{
		if (ActivateDockContent<FormSiteConfigurationEdit>(id))
			return;
		var form = new FormSiteConfigurationEdit(id);
		form.Show(dockPanel);
	}
	public void EditSiteConfiguration(SiteConfiguration instance)
	{
		var form = new FormSiteConfigurationEdit(instance);
		form.Show(dockPanel);
	}

	// this means that the user clicked the label - it might remain on the same site configuration section
	private void ChangeCurrentSiteConfiguration(object? sender, EventArgs e)
	{
		// The site label is only reloaded when the dialog returns OK, and it is started without
		// awaiting.
		var form = new FormCurrentSiteConfiguration();
		if (form.ShowDialog() != DialogResult.OK)
			return;
		_ = TryLoadSiteConfigurationNameAsync();
	}

	// Sets the status bar label telling the user what Site Configuration we are using.
	// If no longer exists we fall back to the factory section.
	private async Task TryLoadSiteConfigurationNameAsync()
	{
		try
		{
			string name = CurrentSiteConfiguration.Instance.Name;
			// If the saved name no longer exists, the default name is also saved as current, so
			// later reads agree with the label.
			bool exists = await SiteConfigurationBase.ExistsAsync(name);
			if (!exists)
			{
				// user deleted the section, fall back to the factory setting
				name = SiteConfigurationBase.NAME_DEFAULT;
				CurrentSiteConfiguration.Instance.SaveCurrentSiteConfiguration(name);
			}
			lnkSite.Text = name;
		}
		catch (Exception ex)
		{
			// On error, only the label shows the default; the saved setting is left as it was.
			ex.Dump();
			lnkSite.Text = SiteConfigurationBase.NAME_DEFAULT;
		}
	}

	private void OnLnkSiteMouseHover(object? sender, EventArgs e)
	{
		// This is to work around the ToolTip blocking the link. 
		var point = new Point(MousePosition.X, MousePosition.Y - 20);
		point = statusStrip.PointToClient(point);
		toolTip.Show(StringsCtw.ChangeCurrentSite + "...", statusStrip, point, 5000);
	}
	private void OnLnkSiteMouseLeave(object? sender, EventArgs e)
	{
		toolTip.Hide(statusStrip);
	}

	/// <summary>
	/// Each start handler launches its application and then records it as the last one started, so
	/// btnStartApp repeats it.
	/// </summary>
	private void StartAutoCAD(object? sender, EventArgs e)
	{
		StartAutoCAD();
		SetLastStartedApp(menuStartAutoCAD, APP_FILE_NAME_AUTOCAD, Resources.AutoCAD16);
	}
	private void StartBakTracker(object? sender, EventArgs e)
	{
		StartBakTracker();
		SetLastStartedApp(menuStartBakTracker, m_bakTrackerFileName, Resources.BakTracker16);
	}
	private void StartConsimilo(object? sender, EventArgs e)
	{
		try
		{
			const string consimilo = @"RalnoVel.Consimilo.exe";
			// Uses the net48 subfolder of the install path when it exists, and the install path
			// itself otherwise.
			string programFile = DataBase.InstallPath;
			string programFileNet6 = Path.Combine(programFile, @"net48");
			if (Directory.Exists(programFileNet6))
				programFile = programFileNet6;
			string fileName = Path.Combine(programFile, consimilo);
			ProcessHelper.TryStartApplication(fileName);
			SetLastStartedApp(menuStartConsimilo, fileName, Resources.Consimilo16);
		}
		catch (Exception exception)
		{
			FormMessage.ShowError(exception);
		}
	}
	private void StartExcel(object? sender, EventArgs e)
	{
		ProcessHelper.TryStartApplication(APP_FILE_NAME_EXCEL);
		SetLastStartedApp(menuStartExcel, APP_FILE_NAME_EXCEL, Resources.Excel16);
	}
	private void StartOneNote(object? sender, EventArgs e)
	{
		ProcessHelper.TryStartApplication(APP_FILE_NAME_ONENOTE);
		SetLastStartedApp(menuStartOneNote, APP_FILE_NAME_ONENOTE, Resources.OneNote16);
	}
	private void StartOutlook(object? sender, EventArgs e)
	{
		ProcessHelper.TryStartApplication(APP_FILE_NAME_OUTLOOK);
		SetLastStartedApp(menuStartOutlook, APP_FILE_NAME_OUTLOOK, Resources.Outlook16);
	}
	private void StartPowerPoint(object? sender, EventArgs e)
	{
		ProcessHelper.TryStartApplication(APP_FILE_NAME_POWERPOINT);
		SetLastStartedApp(menuStartPowerPoint, APP_FILE_NAME_POWERPOINT, Resources.PowerPoint16);
	}
	private void StartWord(object? sender, EventArgs e)
	{
		ProcessHelper.TryStartApplication(APP_FILE_NAME_WORD);
		SetLastStartedApp(menuStartWord, APP_FILE_NAME_WORD, Resources.Word16);
	}

	// the app buttons on the tool strip apply to the last started app
	private void SetLastStartedApp(ToolStripMenuItem menuItem, string? fileName, Image icon16)
	{
		// The Tag holds the file name that StartApp reads back when the button itself is clicked.
		btnStartApp.Text = menuItem.Text;
		btnStartApp.Image = icon16;
		btnStartApp.Tag = fileName;
	}
	private void StartApp(object? sender, EventArgs e)
	{
		// The code needs to react appropriately when there is no tag filename. 
		object? tag = btnStartApp.Tag;

		// With no tag or an empty name, the drop-down menu opens instead of starting anything. The
		// AutoCAD name is routed to StartAutoCAD rather than started through ProcessHelper.
		string fileName = string.Empty;
		if (tag != null)
			fileName = tag.ToString() ?? string.Empty;
		if (fileName == string.Empty)
		{
			btnStartApp.ShowMenu();
		}
		else if (fileName == APP_FILE_NAME_AUTOCAD)
			StartAutoCAD();
		else
			ProcessHelper.TryStartApplication(fileName);
	}

	private void ShowStartPage()
	{
		FormStartPage.Instance.Show(dockPanel);
	}
	private void ShowStartPage(object sender, EventArgs e)
	{
		ShowStartPage();
	}

	private void SetThemeColour()
	{
		try
		{
			// Errors reading or applying the saved theme are dumped and otherwise ignored, so
			// startup goes on with the current look.
			SetThemeColour(UISettings.Instance.ThemeColour);
		}
		catch (Exception e)
		{
			e.Dump();
		}
	}

	// Goes around the application setting the theme colour on what it can.
	private void SetThemeColour(DockPanelTheme dockPanelTheme)
	{
		// Drawing is suspended while the panel is emptied and recoloured. The finally block
		// resumes it even if a step throws.
		this.SuspendDrawing();
		try
		{
			// The content will not survive the change theme, so save it if necessary for reloading later.
			string? fileName = null;
			if (DockPanelHasContents)
			{
				// The layout goes to a temporary file only when there is content to restore; it is
				// reloaded in step 5 and the file is deleted afterwards.
				fileName = Path.GetTempFileName();
				dockPanel.SaveAsXml(fileName);
			}
			CloseAllContents();
			// Change the theme classes
			dockPanel.Theme = ThemeCache.GetTheme(dockPanelTheme);
			dockPanel.ShowAutoHideContentOnHover = true;
			DockPanelColorPalette colors = dockPanel.Theme.ColorPalette;
			// 1. ToolStrip
			Color backColour = colors.CommandBarMenuDefault.Background;
			btnConnectTo.BackColor = backColour;
			btnSetUpDatabaseConnections.BackColor = backColour;
			// 2. Within the DockPanel 
			// 2a. AutoHide tabs
			DockPanelSkin skin = dockPanel.Theme.Skin;
			// The toolbar background is reused for every auto-hide, document and tool-window strip
			// gradient, so the tab strips match the toolbar.
			skin.AutoHideStripSkin.DockStripGradient.StartColor = backColour;	
			skin.AutoHideStripSkin.DockStripGradient.EndColor = backColour;
			skin.AutoHideStripSkin.TabGradient.StartColor = backColour;
			skin.AutoHideStripSkin.TabGradient.EndColor = backColour;
			// 2b. Tabs for documents
			skin.DockPaneStripSkin.DocumentGradient.InactiveTabGradient.StartColor = backColour;
			skin.DockPaneStripSkin.DocumentGradient.InactiveTabGradient.EndColor = backColour;
			// 2c. Tabs for tool windows
			skin.DockPaneStripSkin.ToolWindowGradient.DockStripGradient.StartColor = backColour;
			skin.DockPaneStripSkin.ToolWindowGradient.DockStripGradient.EndColor = backColour;
			skin.DockPaneStripSkin.ToolWindowGradient.InactiveTabGradient.StartColor = backColour;
			skin.DockPaneStripSkin.ToolWindowGradient.InactiveTabGradient.EndColor = backColour;
			// 3. Floating forms
			SetBackColour(m_formCompanyExplorer, backColour);
			SetBackColour(m_formContactExplorer, backColour);
			SetBackColour(m_formProjectExplorer, backColour);
			SetBackColour(m_formRecentProjects, backColour);
			SetBackColour(m_formRecentDocumentCollections, backColour);
			SetBackColour(m_formRecentEmailBoxes, backColour);
			if (FormStartPage.IsInstanceLoaded)
				FormStartPage.Instance.BackColor = backColour;
			// 3. Menu strips and status strips
			dockPanel.Theme.ApplyTo(menuMain);
			// The theme is applied to the start button's context menu as well as the main menu, so
			// the drop-down matches.
			dockPanel.Theme.ApplyTo(btnStartApp.ContextMenuStrip);
			// 4. Taskbar
			pnlMenu.BackColor = colors.CommandBarMenuDefault.Background;
			pnlToolStrip.BackColor = colors.CommandBarToolbarDefault.Background;
			pnlHatch.BackColor = colors.MainWindowActive.Background;
			statusStrip.BackColor = colors.MainWindowStatusBarDefault.Background;
			ApplyButtonTheme(pnlToolStrip.Controls);
			// 5. Reload data
			if (fileName != null)
			{
				DockPanelLoadFromXmlIfFileExists(fileName);
				File.Delete(fileName);
			}
		}
		finally
		{
			this.ResumeDrawing();
		}
	}
	private void SetBackColour(Form? form, Color backColour)
	{
		if (form != null)
			form.BackColor = backColour;
	}
	/// <summary>
	/// Recurses into each control's children before checking whether the control is a Button, so
	/// buttons nested inside panels are styled too.
	/// </summary>
	private void ApplyButtonTheme(Control.ControlCollection controls)
	{
		DockPanelColorPalette colors = dockPanel.Theme.ColorPalette;
		foreach (Control control in controls)
		{
			ApplyButtonTheme(control.Controls);
			if (control is Button button)
			{
				button.ForeColor = colors.CommandBarMenuDefault.Text;
				// DockPanelSuite 3.1.1 gives the hovered toolbar button no background colour, so the
				// hovered top-level menu header colour stands in for it.
				button.FlatAppearance.MouseOverBackColor = colors.CommandBarMenuTopLevelHeaderHovered.Background;
				button.FlatAppearance.MouseDownBackColor = colors.CommandBarToolbarButtonPressed.Background;
			}
		}
	}

	private void SetUpToggleToolStrip()
	{
		// Records the expanded height at startup, so the first expand has a height to restore.
		m_pnlToolStripHeight = pnlToolStrip.Height;
		toolTip.SetToolTip(btnToggleToolStrip, StringsCtw.MinimiseToolStrip);
	}
	private void ToggleToolStrip(object? sender, EventArgs e)
	{
		// A height of 0 means collapsed. Collapsing saves the current height first, so expanding
		// restores the last non-zero height.
		if (pnlToolStrip.Height > 0)
		{
			m_pnlToolStripHeight = pnlToolStrip.Height;
			pnlToolStrip.Height = 0;
			btnToggleToolStrip.Image = Resources.Expand16;
			toolTip.SetToolTip(btnToggleToolStrip, StringsCtw.ExpandToolStrip);
		}
		else
		{
			pnlToolStrip.Height = m_pnlToolStripHeight;
			btnToggleToolStrip.Image = Resources.Collapse16;
			toolTip.SetToolTip(btnToggleToolStrip, StringsCtw.MinimiseToolStrip);
		}
	}
	private void EditDrawingTitles3(object? sender, EventArgs e)
	{
		// ID3 and ID4 let one form type stay open twice, once per title variant, each found by its
		// own id and built with 3 or 4.
		if (ActivateDockContent<FormDefaultDrawingTitlesEdit>(FormDefaultDrawingTitlesEdit.ID3))
			return;
		var form = new FormDefaultDrawingTitlesEdit(3);
		form.Show(dockPanel);
	}
	private void EditDrawingTitles4(object? sender, EventArgs e)
	{
		if (ActivateDockContent<FormDefaultDrawingTitlesEdit>(FormDefaultDrawingTitlesEdit.ID4))
			return;
		var form = new FormDefaultDrawingTitlesEdit(4);
		form.Show(dockPanel);
	}
	private void EditDrawingTypes(object? sender, EventArgs e)
	{
		if (ActivateDockContent<FormDefaultDrawingTypesEdit>())
			return;
		var form = new FormDefaultDrawingTypesEdit();
		form.Show(dockPanel);
	}
	private void ResetPersonalSettings(object? sender, EventArgs e)
	{
		// The reset dialog is modal, and its result is not used here.
		FormSettingsReset form = new FormSettingsReset();
		form.ShowDialog();
	}
}
