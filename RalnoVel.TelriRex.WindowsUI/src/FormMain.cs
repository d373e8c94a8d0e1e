/*
 * Hosts the application's main docking window as a single process-wide form, created by
 * CreateInstance or lazily by Instance and rebuilt whenever the current one has been disposed. The
 * constructor wires the controls, registers this form as the generic-data and report-template UI
 * host, and runs the LoadHelper registrations. OnLoad sizes the window on first use and checks for
 * a running copy; OnShown then loads connection strings, checks the license, connects, and handles
 * any message passed on the command line. OnClosing saves the dock layout and grid, pane and
 * recent-project settings, each guarded so that one failure does not stop the others. The form
 * also launches AutoCAD and BakTracker and creates the bookmark list window when it is first
 * needed.
 */
using Microsoft.Win32;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Docking;
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Csla.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormMain : FormDockPanelBase, IGenericDataUI, ICloseById, IReportTemplateUI
    {
        /// <summary>
        /// Backing field for the single main form; a disposed form counts as absent, so Instance
        /// builds a new one rather than return a dead window.
        /// </summary>
        private static FormMain s_instance;

        #region Form Handling

        /// <summary>
        /// Lazily creates the form when none is live. For example, after the main window has been
        /// closed and disposed, the next access builds a fresh FormMain with no startup message.
        /// </summary>
        public static FormMain Instance
        {
            get
            {
                if (!InstanceExists)
                    s_instance = new FormMain();
                return s_instance;
            }
        }
        /// <summary>
        /// The property pattern also fails on null, so this is false both before any form exists
        /// and after the form is disposed.
        /// </summary>
        public static bool InstanceExists => s_instance is { IsDisposed: false };

        /// <summary>
        /// Gives callers the live form or null without creating one, unlike Instance.
        /// </summary>
        public static FormMain? InstanceMaybe => InstanceExists ? s_instance : null;

        /// <summary>
        /// Always replaces s_instance, even when a live form already exists. Only the first
        /// argument is used, as the startup message: args {"a","b"} give message "a", while null or
        /// empty args give a form with no message.
        /// </summary>
        public static FormMain CreateInstance(string[] args)
        {
            if (args is not null && args.Length > 0)
                s_instance = new FormMain(args[0]);
            else
                s_instance = new FormMain();
            return s_instance;
        }

        /// <summary>
        /// Does nothing when no live form exists, so closing content by id never creates a main
        /// window just to close something in it.
        /// </summary>
        public static void Close(Guid id)
        {
            if (!InstanceExists)
                return;
            Instance.CloseDockContent(id);
        }
        #endregion Form Handling

        #region Child Form Handling
        /// <summary>
        /// Child dock windows kept for reuse; each is checked for null or disposed before use, and
        /// OnClosing saves the grid settings of those that are loaded.
        /// </summary>
        private FormBookmarkList m_formBookmarkList;
        private FormCompanyExplorer m_formCompanyExplorer;
        private FormContactExplorer m_formContactExplorer;
        private FormProjectExplorer m_formProjectExplorer;
        private FormRecentDocumentCollections m_formRecentDocumentCollections;
        private FormRecentEmailBoxes m_formRecentEmailBoxes;
        private FormRecentProjects m_formRecentProjects;
        #endregion Child Form Handling

        #region Deserialize DockContent
        /// <summary>
        /// Delegate built in the constructor from GetContentFromPersistString; DockPanel
        /// deserialization calls it with each saved persist string to get the content window to
        /// restore.
        /// </summary>
        WeifenLuo.WinFormsUI.Docking.DeserializeDockContent m_deserializeDockContent;
        #endregion Deserialize DockContent

        #region Constants and Fields
        /// <summary>
        /// Key under HKEY_CURRENT_USER read by AcadExe; the CUR_VER value is read at two levels to
        /// find the current release and then the product under it.
        /// </summary>
        private const string ACAD_REGISTRY = "Software\\Autodesk\\AutoCAD";
        private const string CUR_VER = "CurVer";
        private const string DOCK_PANEL = "DockPanel";
        private const string DOT_CONFIG = ".config";

        private ToolStripDropDown menuOperator;
        private CtlOperatorInfo ctlOperatorInfo;
        private Mutex m_mutex;
        private int m_messageId;

        private const byte BSF_IGNORECURRENTTASK = 2;
        private const byte BSF_POSTMESSAGE = 16;
        private const byte BSM_APPLICATIONS = 8;

        private const string APP_FILE_NAME_AUTOCAD = "acad.exe";
        private const string APP_FILE_NAME_EXCEL = "Excel.exe";
        private const string APP_FILE_NAME_ONENOTE = "OneNote.exe";
        private const string APP_FILE_NAME_OUTLOOK = "Outlook.exe";
        private const string APP_FILE_NAME_POWERPOINT = "PowerPnt.exe";
        private const string APP_FILE_NAME_WORD = "WinWord.exe";

        private int m_pnlToolStripHeight;

        /// <summary>
        /// These three hold the designer's initial texts for the connection label, the operator
        /// button and the drives tooltip, captured in the constructor before anything changes them.
        /// </summary>
        private string m_notConnectedText = null;
        private string m_noOperator = null;
        private string m_theFollowingProjectDrives = null;
        /// <summary>
        /// Set by TryLoadBakTracker whenever the registry gives an install path, even if the file
        /// is missing; StartBakTracker does nothing while it is null.
        /// </summary>
        private string m_bakTrackerFileName = null;
        private bool m_isManualCheckForProgrammeUpdates = false;
        private bool m_hasBeenCheckedForProgrammeUpdates = false;
        private System.Windows.Forms.Timer m_messageTimer = null;
        private List<string> m_messageList = new List<string>();
        private bool m_hasShownWelcomeWizard = false;
        #endregion Constants and Fields

        #region Controls
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private Dravidor.Windows.Docking.VS2015BlueTheme vs2015BlueTheme;
        private WeifenLuo.WinFormsUI.Docking.VisualStudioToolStripExtender vsToolStripExtender;
        private BtnCommandLink btnSetUpDatabaseConnections;
        private BtnDropDown btnNewProject;
        private BtnDropDown btnOperator;
        private BtnLightweight btnCompanyExplorer;
        private BtnLightweight btnContactExplorer;
        private BtnLightweight btnDocumentCollections;
        private BtnLightweight btnDocumentTemplates;
        private BtnLightweight btnEmailBoxes;
        private BtnLightweight btnMapProjectDrives;
        private BtnLightweight btnNewCompany;
        private BtnLightweight btnProjectExplorer;
        private BtnLightweight btnShowHelp;
        private BtnLightweight btnToggleToolStrip;
        private BtnLightweight btnVirtualDrives;
        private BtnSplit btnConnectTo;
        private BtnSplit btnNewDocumentFromTemplate;
        private BtnSplit btnStartApp;
        private ContextMenuStrip menuApps;
        private ContextMenuStrip menuConnectTo;
        private ContextMenuStrip menuNewProject;
        private CtlStatusStrip statusStrip;
        private Label lblLogo;
        private LblHeadingMed lblTheFollowingProjectDrives;
        private LblLabel lblCurrentJob;
        private LblLine lblLine1;
        private LblLine lblLine2;
        private LblLine lblLine3;
        private LblLine lblLine4;
        private LblLine lblLine5;
        private LnkLabel lnkChangeCurrentProject;
        private LnkLabel lnkCurrentProject;
        private MenuStrip menuMain;
        private Panel pnlCurrentProject;
        private Panel pnlCurrentProjectIn;
        private Panel pnlEmail;
        private Panel pnlEmailIn;
        private Panel pnlHatch;
        private Panel pnlMenu;
        private Panel pnlMenuRight;
        private Panel pnlToolStrip;
        private Panel pnlToolStripApps;
        private Panel pnlToolStripAppsIn;
        private Panel pnlToolStripButtons;
        private Panel pnlToolStripDrives;
        private Panel pnlToolStripDrivesIn;
        private Panel pnlToolStripExplorers;
        private Panel pnlToolStripExplorersIn;
        private Panel pnlToolStripNew;
        private ToolStripMenuItem menuAbout;
        private ToolStripMenuItem menuAddressTypes;
        private ToolStripMenuItem menuBookmark;
        private ToolStripMenuItem menuBookmarkTags;
        private ToolStripMenuItem menuBookmarkTaxonomy;
        private ToolStripMenuItem menuBookmarks;
        private ToolStripMenuItem menuCategoricalDataTypes;
        private ToolStripMenuItem menuCheckForUpdates;
        private ToolStripMenuItem menuCompany;
        private ToolStripMenuItem menuCompanyExplorer;
        private ToolStripMenuItem menuCompanyTags;
        private ToolStripMenuItem menuCompanyTaxonomy;
        private ToolStripMenuItem menuConfiguration;
        private ToolStripMenuItem menuConnectToDatabase;
        private ToolStripMenuItem menuContact;
        private ToolStripMenuItem menuContactExplorer;
        private ToolStripMenuItem menuContactTags;
        private ToolStripMenuItem menuContactTaxonomy;
        private ToolStripMenuItem menuDisconnect;
        private ToolStripMenuItem menuDocument;
        private ToolStripMenuItem menuDocumentClasses;
        private ToolStripMenuItem menuDocumentCollectionTypes;
        private ToolStripMenuItem menuDocumentCollections;
        private ToolStripMenuItem menuDocumentPropertyTypes;
        private ToolStripMenuItem menuDocumentTemplates;
        private ToolStripMenuItem menuDrawing;
        private ToolStripMenuItem menuDrawingRevision;
        private ToolStripMenuItem menuDrawingRevisionDescriptions;
        private ToolStripMenuItem menuDrawingRevisionStatuses;
        private ToolStripMenuItem menuDrawingRevisionTags;
        private ToolStripMenuItem menuDrawingTags;
        private ToolStripMenuItem menuDrawingTaxonomy;
        private ToolStripMenuItem menuDrawingTemplates;
        private ToolStripMenuItem menuDrawingTitles3;
        private ToolStripMenuItem menuDrawingTitles4;
        private ToolStripMenuItem menuDrawingTypes;
        private ToolStripMenuItem menuEmail;
        private ToolStripMenuItem menuEmailAddressTypes;
        private ToolStripMenuItem menuEmailBoxes;
        private ToolStripMenuItem menuEmailTags;
        private ToolStripMenuItem menuEmailTaxonomy;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuGenericClasses;
        private ToolStripMenuItem menuGenericData;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuIssue;
        private ToolStripMenuItem menuIssueIn;
        private ToolStripMenuItem menuIssueInSubjects;
        private ToolStripMenuItem menuIssueOut;
        private ToolStripMenuItem menuIssueOutCategories;
        private ToolStripMenuItem menuIssueOutSubjects;
        private ToolStripMenuItem menuModel;
        private ToolStripMenuItem menuModelTags;
        private ToolStripMenuItem menuModelTaxonomy;
        private ToolStripMenuItem menuOperators;
        private ToolStripMenuItem menuOptions;
        private ToolStripMenuItem menuOutIssueAdviceTemplates;
        private ToolStripMenuItem menuPhoneNumberTypes;
        private ToolStripMenuItem menuProjectExplorer;
        private ToolStripMenuItem menuPropertyTypes;
        private ToolStripMenuItem menuRecentDocumentCollections;
        private ToolStripMenuItem menuRecentEmailBoxes;
        private ToolStripMenuItem menuRecentProjects;
        private ToolStripMenuItem menuRelatedFile;
        private ToolStripMenuItem menuReportTemplates;
        private ToolStripMenuItem menuResetPersonalSettings;
        private ToolStripMenuItem menuRoles;
        private ToolStripMenuItem menuRunDatabaseScript;
        private ToolStripMenuItem menuScales;
        private ToolStripMenuItem menuSearchAllDocuments;
        private ToolStripMenuItem menuSearchAllEmails;
        private ToolStripMenuItem menuSecurity;
        private ToolStripMenuItem menuSetDefaultEmailBoxFolderName;
        private ToolStripMenuItem menuSetUpDatabaseConnections;
        private ToolStripMenuItem menuSiteConfigurations;
        private ToolStripMenuItem menuStartAutoCAD;
        private ToolStripMenuItem menuStartBakTracker;
        private ToolStripMenuItem menuStartConsimilo;
        private ToolStripMenuItem menuStartExcel;
        private ToolStripMenuItem menuStartOneNote;
        private ToolStripMenuItem menuStartOutlook;
        private ToolStripMenuItem menuStartPage;
        private ToolStripMenuItem menuStartPowerPoint;
        private ToolStripMenuItem menuStartWord;
        private ToolStripMenuItem menuTools;
        private ToolStripMenuItem menuUnitTypes;
        private ToolStripMenuItem menuView;
        private ToolStripMenuItem menuViewChangeLog;
        private ToolStripMenuItem menuViewHelp;
        private ToolStripMenuItem menuViewLicense;
        private ToolStripMenuItem menuWelcomeWizard;
        private ToolStripMenuItem projectTemplatesToolStripMenuItem;
        private ToolStripSeparator menuApps_0;
        private ToolStripSeparator menuApps_1;
        private ToolStripSeparator menuApps_2;
        private ToolStripSeparator menuApps_BakTracker;
        private ToolStripSeparator menuApps_Consimilo;
        private ToolStripSeparator menuBookmark_0;
        private ToolStripSeparator menuCompany_0;
        private ToolStripSeparator menuContact_0;
        private ToolStripSeparator menuDocument_0;
        private ToolStripSeparator menuDocument_1;
        private ToolStripSeparator menuDocument_2;
        private ToolStripSeparator menuDrawingRevision_0;
        private ToolStripSeparator menuDrawing_0;
        private ToolStripSeparator menuDrawing_1;
        private ToolStripSeparator menuDrawing_2;
        private ToolStripSeparator menuDrawing_3;
        private ToolStripSeparator menuEmail_0;
        private ToolStripSeparator menuEmail_1;
        private ToolStripSeparator menuEmail_2;
        private ToolStripSeparator menuEmail_3;
        private ToolStripSeparator menuFile_1;
        private ToolStripSeparator menuFile_2;
        private ToolStripSeparator menuFile_3;
        private ToolStripSeparator menuFile_4;
        private ToolStripSeparator menuGenericData_0;
        private ToolStripSeparator menuHelp_1;
        private ToolStripSeparator menuHelp_2;
        private ToolStripSeparator menuHelp_3;
        private ToolStripSeparator menuIssueOut_0;
        private ToolStripSeparator menuIssueOut_1;
        private ToolStripSeparator menuModel_0;
        private ToolStripSeparator menuTools_1;
        private ToolStripSeparator menuTools_2;
        private ToolStripSeparator menuTools_3;
        private ToolStripSeparator menuTools_4;
        private ToolStripSeparator menuTools_5;
        private ToolStripSeparator menuTools_6;
        private ToolStripSeparator menuView_0;
        private ToolStripSeparator menuView_1;
        private ToolStripSeparator menuView_2;
        private ToolStripStatusLabel lblConnectedTo;
        private ToolStripStatusLabel lblSite;
        private ToolStripStatusLabel lnkSite;
        private ToolStripStatusLabel statusSeparator0;
        private ToolStripStatusLabel txtConnectedTo;
        private ToolStripStatusLabel txtMachineInstanceDatabase;
        private ToolTip toolTip;
        #endregion Controls

        #region Processing When Open/Close

        /// <summary>
        /// Skips runtime work in the designer. When no settings form is registered for the product,
        /// or it holds no settings for this form, the window is sized to fit a 1920 by 1200 area
        /// and centred; otherwise size and position are left alone. CheckAlreadyRunning runs after
        /// sizing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
                return;

            SettingsForm? sf = SettingsForm.GetInstance(RegisteredProductName);
            if (sf is null || !sf.HasSettings(FormId))
            {
                this.SizeToFitScreen(1920, 1200);
                this.CentreOnScreen();
            }

            CheckAlreadyRunning();
        }
        /// <summary>
        /// The order matters: connection strings are loaded, any connection is dropped, the site
        /// name load is started, the license is checked, and only then is the database connected
        /// and the startup message processed. Errors from connecting or message handling are shown
        /// to the user.
        /// </summary>
        protected async override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Awaited so the connection strings are in place before the connect call below uses
            // them.
            await TryLoadConnectionStringsAsync(true);

            CtUIHelper.DisconnectDatabase();
            // The task is discarded rather than awaited, so the license check starts without
            // waiting for the site name, and exceptions from that task are not observed here.
            _ = TryLoadSiteConfigurationNameAsync();

            await CtUIHelper.CheckLicenseAsync<string>(true);

            try
            {
                CtUIHelper.ConnectToDatabase(false);
                // A null or empty startup message skips both handlers.
                if (!string.IsNullOrEmpty(m_message))
                {
                    // Handlers are tried in order, and the first one that reports true ends
                    // processing, so a message is never handled by both.
                    if (ProcessMessageOpenUI(m_message))
                        return;
                    if (ProcessMessageSendTo(m_message))
                        return;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
        /// <summary>
        /// Removes the saved dock layout at the same path OnClosing writes to, so the next start
        /// has no layout to restore; any IO error is only dumped.
        /// </summary>
        public void DeleteDockPanelFile()
        {
            string filePath = ToAppDataFileName(CompanyName, ProductName);
            try
            {
                if (File.Exists(filePath))
                    File.Delete(filePath);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        /// <summary>
        /// The base handler runs first. The dock layout is written only while the dock panel is
        /// visible. e.Cancel is not checked, so everything is saved even if a Closing handler
        /// cancels.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (dockPanel.Visible)
            {
                try
                {
                    string filePath = ToAppDataFileName(CompanyName, ProductName);
                    // Any failure writing the layout is dumped and does not block the settings
                    // saves below.
                    dockPanel.SaveAsXml(filePath);
                }
                catch (Exception ex)
                {
                    ex.Dump();
                }
            }

            // The four grid saves share one try, so an exception in one skips the remaining ones
            // in this block, unlike the helper calls below, which each catch their own errors.
            try
            {
                // The Is…Loaded checks read the fields directly; going through a creating property
                // would build a new explorer just to save its settings.
                if (IsFormBookmarkListLoaded)
                    m_formBookmarkList.SaveGridSettings();
                if (IsFormCompanyExplorerLoaded)
                    m_formCompanyExplorer.SaveGridSettings();
                if (IsFormContactExplorerLoaded)
                    m_formContactExplorer.SaveGridSettings();
                if (IsFormProjectExplorerLoaded)
                    m_formProjectExplorer.SaveGridSettings();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            // Each helper catches and dumps its own exception, so all five saves are attempted in
            // this order whatever fails.
            TrySaveSettingsGrid();
            TrySaveSettingsDetailsPane();
            TrySaveSettingsPreviewHandler();
            TrySaveSettingsSplitContainer();
            TrySaveSettingsRecentProject();
        }
        private void TrySaveSettingsGrid()
        {
            try
            {
                // Saves only when the grid manager is a SettingsGrid; any other manager type is
                // skipped without error.
                if (Grid.Manager is SettingsGrid settingsGrid)
                    settingsGrid.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        private void TrySaveSettingsDetailsPane()
        {
            try
            {
                SettingsDetailsPane.SaveInstances();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        private void TrySaveSettingsPreviewHandler()
        {
            try
            {
                SettingsPreviewHandler.SaveInstances();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        private void TrySaveSettingsSplitContainer()
        {
            try
            {
                SettingsSplitContainer.SaveInstances();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        private void TrySaveSettingsRecentProject()
        {
            try
            {
                SettingsRecentProject.Instance.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }
        #endregion Processing When Open/Close

        #region Menu File

        /// <inheritdoc />
        public override bool UseFormTextSuffix
        {
            // Fixed at false, so the main window opts out of the title suffix behaviour that the
            // base property controls.
            get
            {
                return false;
            }
        }

        #endregion Menu File

        #region Menu Generic Data

        /// <summary>Gets the unique identifier for the menu item.</summary>
        /// <remarks>The unique identifier for the menu item.</remarks>
        private string? m_uniqueIdentifier = "";

        #endregion Menu Generic Data

        #region Start Apps

        /// <summary>
        /// Reads the current release name from HKCU\...\AutoCAD CurVer, then that release key's
        /// CurVer for the product name, then the AcadLocation folder from the same path under HKLM,
        /// and appends acad.exe. For example, CurVer R and product P lead to HKLM ...\AutoCAD\R\P.
        /// </summary>
        private string? AcadExe
        {
            get
            {
                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(ACAD_REGISTRY);
                    string release = key.GetValue(CUR_VER).ToString();
                    string product = key.OpenSubKey(release).GetValue(CUR_VER).ToString();
                    key = Registry.LocalMachine.OpenSubKey($"{ACAD_REGISTRY}\\{release}\\{product}");
                    string acadExe = Path.Combine(key.GetValue("AcadLocation").ToString(), APP_FILE_NAME_AUTOCAD);
                    return acadExe;
                }
                catch
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Without a file, the working directory comes from the current project and job in
        /// StartAutoCAD.
        /// </summary>
        internal void StartAutoCAD()
        {
            StartAutoCAD(null);
        }
        /// <summary>
        /// Stops with a message when no executable is found. Otherwise it builds the arguments from
        /// the configured switches plus an optional quoted file, chooses a working directory, and
        /// starts the process. Errors resolving the working directory are shown but do not stop the
        /// launch.
        /// </summary>
        internal void StartAutoCAD(string? fileName)
        {
            string? acadExe = AcadExe;
            try
            {
                if (acadExe is null || !File.Exists(acadExe))
                {
                    FormMessage.Show(StringsCtw.AcadExeNotFound);
                    return;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Setting the variable on this process means the AutoCAD process started below
            // inherits it in its environment.
            if (Business.Configuration.Instance.EnableSteelDetailerOptions)
                Environment.SetEnvironmentVariable("TSDUSER", Environment.MachineName);

            string arguments = string.Empty;
            try
            {
                // If reading the setting throws, the empty catch leaves the arguments empty and
                // the launch continues.
                arguments = UISettings.Instance.AutoCADCommandLineSwitches;
            }
            catch
            {
            }

            bool hasFileName = !string.IsNullOrEmpty(fileName);
            // Quoting keeps paths with spaces as one argument. For example, switches "/nologo" and
            // file C:\a b\x.dwg give /nologo "C:\a b\x.dwg"; with empty switches the result starts
            // with a space.
            if (hasFileName)
                arguments = arguments + " \"" + fileName + "\"";

            ProcessStartInfo startInfo = new ProcessStartInfo(acadExe, arguments);
            try
            {
                if (hasFileName)
                {
                    // When a file is given, AutoCAD starts in that file's folder, for example C:\a
                    // b for C:\a b\x.dwg.
                    string workingDirectory = Path.GetDirectoryName(fileName);
                    startInfo.WorkingDirectory = workingDirectory;
                }
                else
                {
                    CtSettings settings = CtSettings.Default;
                    Guid projectId = settings.ProjectId;
                    Guid jobId = settings.JobId;
                    // Both ids must be non-empty; if either is unset, the working directory is
                    // left at the ProcessStartInfo default.
                    if (projectId.IsNotEmpty() && jobId.IsNotEmpty())
                    {
                        Project project = ObjectCache.Project.Get(projectId);
                        Job job = ObjectCache.Job.Get(jobId);
                        // The job folder path is derived from the cached project and job objects
                        // fetched by id just above.
                        PathData pathData = new PathData(project, job);
                        string jobFolderPath = pathData.GetJobFolderPath(true, true);
                        startInfo.WorkingDirectory = jobFolderPath;
                    }
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Launch failures are caught and shown separately, so a bad path or argument never
            // escapes this method.
            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
        private void LaunchAutoCADShortcut()
        {
        }
        /// <summary>
        /// Called from the constructor. The BakTracker menu item and its separator become visible
        /// only when the registry key exists, its InstallPath value is set, and the executable is
        /// present in that folder; otherwise their visibility is unchanged.
        /// </summary>
        private void TryLoadBakTracker()
        {
            try
            {
                RegistryKey? key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\TeldaLin Software\\BakTracker");
                if (key is not null)
                {
                    object? installPath = key.GetValue("InstallPath");
                    if (installPath is not null)
                    {
                        // The registry value is converted to text and combined with the fixed
                        // executable name to form the full path checked below.
                        string folderPath = installPath.ToString();
                        m_bakTrackerFileName = Path.Combine(folderPath, "RalnoVel.BakTracker.exe");
                        if (File.Exists(m_bakTrackerFileName))
                        {
                            menuStartBakTracker.Visible = true;
                            menuApps_BakTracker.Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
        /// <summary>
        /// Returns silently until TryLoadBakTracker has found an install path; ProcessHelper
        /// performs the actual launch.
        /// </summary>
        private void StartBakTracker()
        {
            if (m_bakTrackerFileName is null)
                return;
            ProcessHelper.TryStartApplication(m_bakTrackerFileName, null);
        }
        #endregion Start Apps

        #region Firing!!

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(int hWnd);

        [DllImport("USER32.DLL", EntryPoint = "RegisterWindowMessageA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string pString);

        [DllImport("USER32.DLL", EntryPoint = "BroadcastSystemMessageA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int BroadcastSystemMessage(int dwFlags, ref int pdwRecipients, int uiMessage, int wParam, int lParam);

        /// <summary>
        /// Startup message from the first command-line argument. The string constructor sets it
        /// after the default constructor runs, and OnShown reads it once connected.
        /// </summary>
        private string m_message = null;

        /// <summary>
        /// InitializeComponent must run first because the following lines read designer control
        /// texts and colours. The constructor then styles the controls, registers this form as the
        /// UI host for generic data and report templates, runs the LoadHelper registrations, and
        /// starts in the disconnected state.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.ApplicationId = "TelriRex";
            m_notConnectedText = txtConnectedTo.Text;
            m_noOperator = btnOperator.Text;
            m_theFollowingProjectDrives = toolTip.GetToolTip(lblTheFollowingProjectDrives);
            // Alpha 0 makes these backgrounds fully transparent, so the controls show whatever
            // lies behind them; the RGB values have no visible effect.
            pnlMenuRight.BackColor = Color.FromArgb(0, 255, 255, 255);
            lblLogo.BackColor = Color.FromArgb(0, 255, 255, 255);
            lblConnectedTo.BackColor = Color.FromArgb(0, 255, 255, 255);
            txtConnectedTo.BackColor = Color.FromArgb(0, 255, 255, 255);
            txtMachineInstanceDatabase.BackColor = Color.FromArgb(0, 255, 255, 255);
            lblSite.BackColor = Color.FromArgb(0, 255, 255, 255);
            lnkSite.BackColor = Color.FromArgb(0, 255, 255, 255);
            // Slightly darkens the fore colours of these status labels relative to their designer
            // colours.
            lblConnectedTo.ForeColor = lblConnectedTo.ForeColor.Darken(15);
            txtMachineInstanceDatabase.ForeColor = txtMachineInstanceDatabase.ForeColor.Darken(15);
            lblSite.ForeColor = lblSite.ForeColor.Darken(15);
            btnOperator.DropDownMenu = MenuOperator;
            this.DockPanel = dockPanel;
            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // The class implements both interfaces, so these casts always succeed; other code
            // reaching GenericDataUI.Instance or ReportTemplateUI.Instance is routed to this form.
            GenericDataUI.Instance = (IGenericDataUI)this;
            ReportTemplateUI.Instance = (IReportTemplateUI)this;
            LoadHelper.RegisterControlOwnerTypes();
            LoadHelper.RegisterGridManagerWindowsUI();
            LoadHelper.RegisterReportTemplateHelper();
            LoadHelper.RegisterSettingsAutoFilterColumn();
            LoadHelper.RegisterSettingsForm();
            LoadHelper.RegisterSettingsCheckBox();
            LoadHelper.RegisterSettingsDetailsPane();
            LoadHelper.RegisterSettingsPreviewHandler();
            LoadHelper.RegisterSettingsSplitContainer();
            TryLoadBakTracker();
            SetUpToggleToolStrip();
            SetUpMenuNewProject();
            // Controls start in the disconnected state; OnShown connects later.
            SetControlPropertiesOnConnectOrDisconnect(false);
        }
        /// <summary>
        /// Chains to the default constructor, so all setup is finished before the message is
        /// stored.
        /// </summary>
        public FormMain(string message)
            : this()
        {
            this.m_message = message;
        }
        #endregion


        #region NewBookmark

        /// <summary>Creates a new bookmark.</summary>
        public void NewBookmarkGeneral(string urlFilePath = null)
        {
            try
            {
                // Builds a general bookmark, optionally from a URL or file path, and opens it for
                // editing; errors are shown to the user instead of being thrown to the caller.
                Bookmark bookmark = Bookmark.NewGeneralBookmark(urlFilePath);
                EditBookmark(bookmark);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError( ex);
            }
        }

        /// <summary>Creates a new bookmark.</summary>
        public void NewBookmarkGeneral(string name, MemoryStream urlMemoryStream)
        {
            try
            {
                // Same as above, but the bookmark's URL data comes from a name and a memory
                // stream.
                Bookmark bookmark = Bookmark.NewGeneralBookmark(name, urlMemoryStream);
                EditBookmark(bookmark);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError( ex);
            }
        }

        /// <summary>Creates a new bookmark.</summary>
        public void NewBookmarkProject(IProjectInfo projectInfo, string urlFilePath = null)
        {
            try
            {
                // Creates a bookmark tied to the given project before editing; failures are
                // reported through FormMessage.
                Bookmark bookmark = Bookmark.NewProjectBookmark(projectInfo, urlFilePath);
                EditBookmark(bookmark);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError( ex);
            }
        }
        #endregion NewBookmark

        #region Bookmark List

        /// <summary>
        /// Loaded means the list has been created and is not yet disposed.
        /// </summary>
        public bool IsFormBookmarkListLoaded
        {
            get
            {
                return m_formBookmarkList is not null && !m_formBookmarkList.IsDisposed;
            }
        }
        /// <summary>
        /// Creates the list on first use and again whenever the previous one was disposed, so
        /// callers always get a usable form.
        /// </summary>
        private FormBookmarkList FormBookmarkList
        {
            get
            {
                if (!IsFormBookmarkListLoaded)
                    m_formBookmarkList = new FormBookmarkList();
                return (m_formBookmarkList);
            }
        }

        /// <summary>
        /// Event-handler adapter so menu items and buttons can share the public ShowBookmarkList.
        /// </summary>
        private void ShowBookmarkList(object sender, EventArgs e)
        {
            ShowBookmarkList();
        }
        public void ShowBookmarkList()
        {
            // Goes through the creating property, so the list is built if needed and then shown
            // inside this form's dock panel.
            FormBookmarkList.Show(dockPanel);
        }
        #endregion Bookmark List
    }
}
