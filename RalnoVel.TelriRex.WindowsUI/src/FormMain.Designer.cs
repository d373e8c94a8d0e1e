namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.pnlMenuRight = new System.Windows.Forms.Panel();
            this.btnOperator = new System.Windows.Forms.BtnDropDown();
            this.btnToggleToolStrip = new System.Windows.Forms.BtnLightweight();
            this.btnShowHelp = new System.Windows.Forms.BtnLightweight();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuConnectToDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSetUpDatabaseConnections = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRunDatabaseScript = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuWelcomeWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFile_4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartPage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCompanyExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContactExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocumentCollections = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmailBoxes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRecentProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRecentDocumentCollections = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRecentEmailBoxes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBookmarkTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBookmark_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuBookmarkTaxonomy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCompanyTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCompany_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCompanyTaxonomy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContact = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContactTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContact_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuContactTaxonomy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocumentPropertyTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocumentClasses = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocumentCollectionTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocument_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDocumentTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocument_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRelatedFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDocument_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSearchAllDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawingRevision = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawingRevisionDescriptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawingRevisionStatuses = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawingRevision_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDrawingRevisionTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawing_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDrawingTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawing_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDrawingTaxonomy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawing_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDrawingTitles3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawingTitles4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawing_3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDrawingTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawingTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmailAddressTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmail_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSetDefaultEmailBoxFolderName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmail_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEmailTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmail_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEmailTaxonomy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmail_3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSearchAllEmails = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenericData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCategoricalDataTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPropertyTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUnitTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenericData_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuGenericClasses = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIssue = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIssueIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIssueInSubjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIssueOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOutIssueAdviceTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIssueOut_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIssueOutCategories = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIssueOut_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuIssueOutSubjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuModel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuModelTags = new System.Windows.Forms.ToolStripMenuItem();
            this.menuModel_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuModelTaxonomy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools_1 = new System.Windows.Forms.ToolStripSeparator();
            this.projectTemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAddressTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPhoneNumberTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScales = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools_3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuReportTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools_4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSecurity = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOperators = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRoles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools_5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuResetPersonalSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools_6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSiteConfigurations = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewChangeLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp_3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.CtlStatusStrip();
            this.lblConnectedTo = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtConnectedTo = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtMachineInstanceDatabase = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusSeparator0 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSite = new System.Windows.Forms.ToolStripStatusLabel();
            this.lnkSite = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.vs2015BlueTheme = new Dravidor.Windows.Docking.VS2015BlueTheme();
            this.pnlToolStrip = new System.Windows.Forms.Panel();
            this.pnlToolStripButtons = new System.Windows.Forms.Panel();
            this.pnlCurrentProject = new System.Windows.Forms.Panel();
            this.pnlCurrentProjectIn = new System.Windows.Forms.Panel();
            this.lblCurrentJob = new System.Windows.Forms.LblLabel();
            this.lnkCurrentProject = new System.Windows.Forms.LnkLabel();
            this.lnkChangeCurrentProject = new System.Windows.Forms.LnkLabel();
            this.lblTheFollowingProjectDrives = new System.Windows.Forms.LblHeadingMed();
            this.lblLine3 = new System.Windows.Forms.LblLine();
            this.pnlToolStripDrives = new System.Windows.Forms.Panel();
            this.pnlToolStripDrivesIn = new System.Windows.Forms.Panel();
            this.btnMapProjectDrives = new System.Windows.Forms.BtnLightweight();
            this.btnVirtualDrives = new System.Windows.Forms.BtnLightweight();
            this.lblLine2 = new System.Windows.Forms.LblLine();
            this.pnlToolStripApps = new System.Windows.Forms.Panel();
            this.pnlToolStripAppsIn = new System.Windows.Forms.Panel();
            this.btnNewDocumentFromTemplate = new System.Windows.Forms.BtnSplit();
            this.btnDocumentTemplates = new System.Windows.Forms.BtnLightweight();
            this.lblLine5 = new System.Windows.Forms.LblLine();
            this.pnlEmail = new System.Windows.Forms.Panel();
            this.pnlEmailIn = new System.Windows.Forms.Panel();
            this.btnStartApp = new System.Windows.Forms.BtnSplit();
            this.menuApps = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStartWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartPowerPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuApps_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStartOneNote = new System.Windows.Forms.ToolStripMenuItem();
            this.menuApps_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStartOutlook = new System.Windows.Forms.ToolStripMenuItem();
            this.menuApps_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStartAutoCAD = new System.Windows.Forms.ToolStripMenuItem();
            this.menuApps_BakTracker = new System.Windows.Forms.ToolStripSeparator();
            this.menuStartBakTracker = new System.Windows.Forms.ToolStripMenuItem();
            this.menuApps_Consimilo = new System.Windows.Forms.ToolStripSeparator();
            this.menuStartConsimilo = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDocumentCollections = new System.Windows.Forms.BtnLightweight();
            this.btnEmailBoxes = new System.Windows.Forms.BtnLightweight();
            this.lblLine4 = new System.Windows.Forms.LblLine();
            this.pnlToolStripExplorers = new System.Windows.Forms.Panel();
            this.pnlToolStripExplorersIn = new System.Windows.Forms.Panel();
            this.btnContactExplorer = new System.Windows.Forms.BtnLightweight();
            this.btnCompanyExplorer = new System.Windows.Forms.BtnLightweight();
            this.btnProjectExplorer = new System.Windows.Forms.BtnLightweight();
            this.lblLine1 = new System.Windows.Forms.LblLine();
            this.pnlToolStripNew = new System.Windows.Forms.Panel();
            this.btnNewCompany = new System.Windows.Forms.BtnLightweight();
            this.btnNewProject = new System.Windows.Forms.BtnDropDown();
            this.menuNewProject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHatch = new System.Windows.Forms.Panel();
            this.btnConnectTo = new System.Windows.Forms.BtnSplit();
            this.menuConnectTo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnSetUpDatabaseConnections = new System.Windows.Forms.BtnCommandLink();
            this.lblLogo = new System.Windows.Forms.Label();
            this.vsToolStripExtender = new WeifenLuo.WinFormsUI.Docking.VisualStudioToolStripExtender(this.components);
            this.pnlMenu.SuspendLayout();
            this.pnlMenuRight.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.pnlToolStrip.SuspendLayout();
            this.pnlToolStripButtons.SuspendLayout();
            this.pnlCurrentProject.SuspendLayout();
            this.pnlCurrentProjectIn.SuspendLayout();
            this.pnlToolStripDrives.SuspendLayout();
            this.pnlToolStripDrivesIn.SuspendLayout();
            this.pnlToolStripApps.SuspendLayout();
            this.pnlToolStripAppsIn.SuspendLayout();
            this.pnlEmail.SuspendLayout();
            this.pnlEmailIn.SuspendLayout();
            this.menuApps.SuspendLayout();
            this.pnlToolStripExplorers.SuspendLayout();
            this.pnlToolStripExplorersIn.SuspendLayout();
            this.pnlToolStripNew.SuspendLayout();
            this.pnlHatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.pnlMenuRight);
            this.pnlMenu.Controls.Add(this.menuMain);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(964, 23);
            this.pnlMenu.TabIndex = 0;
            // 
            // pnlMenuRight
            // 
            this.pnlMenuRight.Controls.Add(this.btnOperator);
            this.pnlMenuRight.Controls.Add(this.btnToggleToolStrip);
            this.pnlMenuRight.Controls.Add(this.btnShowHelp);
            this.pnlMenuRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenuRight.Location = new System.Drawing.Point(172, 0);
            this.pnlMenuRight.Name = "pnlMenuRight";
            this.pnlMenuRight.Size = new System.Drawing.Size(792, 23);
            this.pnlMenuRight.TabIndex = 2;
            // 
            // btnOperator
            // 
            this.btnOperator.AutoSize = true;
            this.btnOperator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOperator.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOperator.DropDownMenuAlignRight = true;
            this.btnOperator.IsDropDownButtonVisible = true;
            this.btnOperator.IsLightweight = true;
            this.btnOperator.Location = new System.Drawing.Point(655, 0);
            this.btnOperator.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnOperator.MaximumSize = new System.Drawing.Size(0, 23);
            this.btnOperator.Name = "btnOperator";
            this.btnOperator.Padding = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.btnOperator.Size = new System.Drawing.Size(115, 23);
            this.btnOperator.TabIndex = 100;
            this.btnOperator.Text = "(No operator)";
            this.btnOperator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.btnOperator, "Current operator");
            this.btnOperator.UseVisualStyleBackColor = false;
            // 
            // btnToggleToolStrip
            // 
            this.btnToggleToolStrip.AutoSize = true;
            this.btnToggleToolStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnToggleToolStrip.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnToggleToolStrip.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Collapse16;
            this.btnToggleToolStrip.IsLightweight = true;
            this.btnToggleToolStrip.Location = new System.Drawing.Point(770, 0);
            this.btnToggleToolStrip.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnToggleToolStrip.MaximumSize = new System.Drawing.Size(0, 23);
            this.btnToggleToolStrip.Name = "btnToggleToolStrip";
            this.btnToggleToolStrip.Size = new System.Drawing.Size(22, 23);
            this.btnToggleToolStrip.TabIndex = 101;
            this.btnToggleToolStrip.UseVisualStyleBackColor = false;
            this.btnToggleToolStrip.Click += new System.EventHandler(ToggleToolStrip);
            // 
            // btnShowHelp
            // 
            this.btnShowHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnShowHelp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Help16;
            this.btnShowHelp.IsLightweight = true;
            this.btnShowHelp.Location = new System.Drawing.Point(792, 0);
            this.btnShowHelp.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnShowHelp.MaximumSize = new System.Drawing.Size(0, 23);
            this.btnShowHelp.Name = "btnShowHelp";
            this.btnShowHelp.Size = new System.Drawing.Size(0, 23);
            this.btnShowHelp.TabIndex = 102;
            this.btnShowHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnShowHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btnShowHelp, "Help (F1)");
            this.btnShowHelp.UseVisualStyleBackColor = false;
            this.btnShowHelp.Click += new System.EventHandler(ViewHelp);
            // 
            // menuMain
            // 
            this.menuMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuMain.GripMargin = new System.Windows.Forms.Padding(0);
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuView,
            this.menuTools,
            this.menuHelp});
            this.menuMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Padding = new System.Windows.Forms.Padding(0);
            this.menuMain.Size = new System.Drawing.Size(172, 23);
            this.menuMain.TabIndex = 3;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuConnectToDatabase,
            this.menuDisconnect,
            this.menuFile_1,
            this.menuSetUpDatabaseConnections,
            this.menuFile_2,
            this.menuRunDatabaseScript,
            this.menuFile_3,
            this.menuWelcomeWizard,
            this.menuFile_4,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 19);
            this.menuFile.Text = "&File";
            this.menuFile.DropDownOpening += new System.EventHandler(OnMenuFileDropDownOpening);
            // 
            // menuConnectToDatabase
            // 
            this.menuConnectToDatabase.Name = "menuConnectToDatabase";
            this.menuConnectToDatabase.Size = new System.Drawing.Size(267, 22);
            this.menuConnectToDatabase.Text = "Connect to database";
            // 
            // menuDisconnect
            // 
            this.menuDisconnect.Name = "menuDisconnect";
            this.menuDisconnect.Size = new System.Drawing.Size(267, 22);
            this.menuDisconnect.Text = "Disconnect";
            this.menuDisconnect.Click += new System.EventHandler(Disconnect);
            // 
            // menuFile_1
            // 
            this.menuFile_1.Name = "menuFile_1";
            this.menuFile_1.Size = new System.Drawing.Size(264, 6);
            // 
            // menuSetUpDatabaseConnections
            // 
            this.menuSetUpDatabaseConnections.Name = "menuSetUpDatabaseConnections";
            this.menuSetUpDatabaseConnections.Size = new System.Drawing.Size(267, 22);
            this.menuSetUpDatabaseConnections.Text = "Set up database connection strings...";
            this.menuSetUpDatabaseConnections.Click += new System.EventHandler(SetUpDatabaseConnections);
            // 
            // menuFile_2
            // 
            this.menuFile_2.Name = "menuFile_2";
            this.menuFile_2.Size = new System.Drawing.Size(264, 6);
            // 
            // menuRunDatabaseScript
            // 
            this.menuRunDatabaseScript.Name = "menuRunDatabaseScript";
            this.menuRunDatabaseScript.Size = new System.Drawing.Size(267, 22);
            this.menuRunDatabaseScript.Text = "Run database script...";
            this.menuRunDatabaseScript.Click += new System.EventHandler(RunDatabaseScript);
            // 
            // menuFile_3
            // 
            this.menuFile_3.Name = "menuFile_3";
            this.menuFile_3.Size = new System.Drawing.Size(264, 6);
            // 
            // menuWelcomeWizard
            // 
            this.menuWelcomeWizard.Name = "menuWelcomeWizard";
            this.menuWelcomeWizard.Size = new System.Drawing.Size(267, 22);
            this.menuWelcomeWizard.Text = "Welcome Wizard...";
            this.menuWelcomeWizard.Click += new System.EventHandler(WelcomeWizard);
            // 
            // menuFile_4
            // 
            this.menuFile_4.Name = "menuFile_4";
            this.menuFile_4.Size = new System.Drawing.Size(264, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.menuExit.Size = new System.Drawing.Size(267, 22);
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(Exit);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStartPage,
            this.menuView_0,
            this.menuCompanyExplorer,
            this.menuContactExplorer,
            this.menuProjectExplorer,
            this.menuView_1,
            this.menuBookmarks,
            this.menuDocumentCollections,
            this.menuEmailBoxes,
            this.menuView_2,
            this.menuRecentProjects,
            this.menuRecentDocumentCollections,
            this.menuRecentEmailBoxes});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(44, 19);
            this.menuView.Text = "&View";
            // 
            // menuStartPage
            // 
            this.menuStartPage.Name = "menuStartPage";
            this.menuStartPage.Size = new System.Drawing.Size(228, 22);
            this.menuStartPage.Text = "Start page";
            this.menuStartPage.Click += new System.EventHandler(ShowStartPage);
            // 
            // menuView_0
            // 
            this.menuView_0.Name = "menuView_0";
            this.menuView_0.Size = new System.Drawing.Size(225, 6);
            // 
            // menuCompanyExplorer
            // 
            this.menuCompanyExplorer.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company16;
            this.menuCompanyExplorer.Name = "menuCompanyExplorer";
            this.menuCompanyExplorer.Size = new System.Drawing.Size(228, 22);
            this.menuCompanyExplorer.Text = "Company Explorer";
            this.menuCompanyExplorer.Click += new System.EventHandler(ShowCompanyExplorer);
            // 
            // menuContactExplorer
            // 
            this.menuContactExplorer.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Contact16;
            this.menuContactExplorer.Name = "menuContactExplorer";
            this.menuContactExplorer.Size = new System.Drawing.Size(228, 22);
            this.menuContactExplorer.Text = "Contact Explorer";
            this.menuContactExplorer.Click += new System.EventHandler(ShowContactExplorer);
            // 
            // menuProjectExplorer
            // 
            this.menuProjectExplorer.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
            this.menuProjectExplorer.Name = "menuProjectExplorer";
            this.menuProjectExplorer.Size = new System.Drawing.Size(228, 22);
            this.menuProjectExplorer.Text = "Project Explorer";
            this.menuProjectExplorer.Click += new System.EventHandler(ShowProjectExplorer);
            // 
            // menuView_1
            // 
            this.menuView_1.Name = "menuView_1";
            this.menuView_1.Size = new System.Drawing.Size(225, 6);
            // 
            // menuBookmarks
            // 
            this.menuBookmarks.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Bookmark16;
            this.menuBookmarks.Name = "menuBookmarks";
            this.menuBookmarks.Size = new System.Drawing.Size(228, 22);
            this.menuBookmarks.Text = "Bookmarks";
            this.menuBookmarks.Click += new System.EventHandler(ShowBookmarkList);
            // 
            // menuDocumentCollections
            // 
            this.menuDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentCollection16;
            this.menuDocumentCollections.Name = "menuDocumentCollections";
            this.menuDocumentCollections.Size = new System.Drawing.Size(228, 22);
            this.menuDocumentCollections.Text = "Document collections";
            this.menuDocumentCollections.Click += new System.EventHandler(ShowDocumentCollectionList);
            // 
            // menuEmailBoxes
            // 
            this.menuEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.EmailBox16;
            this.menuEmailBoxes.Name = "menuEmailBoxes";
            this.menuEmailBoxes.Size = new System.Drawing.Size(228, 22);
            this.menuEmailBoxes.Text = "Email boxes";
            this.menuEmailBoxes.Click += new System.EventHandler(ShowEmailBoxList);
            // 
            // menuView_2
            // 
            this.menuView_2.Name = "menuView_2";
            this.menuView_2.Size = new System.Drawing.Size(225, 6);
            // 
            // menuRecentProjects
            // 
            this.menuRecentProjects.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
            this.menuRecentProjects.Name = "menuRecentProjects";
            this.menuRecentProjects.Size = new System.Drawing.Size(228, 22);
            this.menuRecentProjects.Text = "Recent projects";
            this.menuRecentProjects.Click += new System.EventHandler(ShowRecentProjects);
            // 
            // menuRecentDocumentCollections
            // 
            this.menuRecentDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentCollection16;
            this.menuRecentDocumentCollections.Name = "menuRecentDocumentCollections";
            this.menuRecentDocumentCollections.Size = new System.Drawing.Size(228, 22);
            this.menuRecentDocumentCollections.Text = "Recent document collections";
            this.menuRecentDocumentCollections.Click += new System.EventHandler(ShowRecentDocumentCollections);
            // 
            // menuRecentEmailBoxes
            // 
            this.menuRecentEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.EmailBox16;
            this.menuRecentEmailBoxes.Name = "menuRecentEmailBoxes";
            this.menuRecentEmailBoxes.Size = new System.Drawing.Size(228, 22);
            this.menuRecentEmailBoxes.Text = "Recent email boxes";
            this.menuRecentEmailBoxes.Click += new System.EventHandler(ShowRecentEmailBoxes);
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBookmark,
            this.menuCompany,
            this.menuContact,
            this.menuDocument,
            this.menuDrawing,
            this.menuEmail,
            this.menuGenericData,
            this.menuIssue,
            this.menuModel,
            this.menuTools_1,
            this.projectTemplatesToolStripMenuItem,
            this.menuTools_2,
            this.menuAddressTypes,
            this.menuPhoneNumberTypes,
            this.menuScales,
            this.menuTools_3,
            this.menuReportTemplates,
            this.menuTools_4,
            this.menuSecurity,
            this.menuTools_5,
            this.menuResetPersonalSettings,
            this.menuTools_6,
            this.menuConfiguration,
            this.menuSiteConfigurations,
            this.menuOptions});
            this.menuTools.Name = "menuTools";
            this.menuTools.Size = new System.Drawing.Size(47, 19);
            this.menuTools.Text = "&Tools";
            // 
            // menuBookmark
            // 
            this.menuBookmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBookmarkTags,
            this.menuBookmark_0,
            this.menuBookmarkTaxonomy});
            this.menuBookmark.Name = "menuBookmark";
            this.menuBookmark.Size = new System.Drawing.Size(203, 22);
            this.menuBookmark.Text = "Bookmark";
            // 
            // menuBookmarkTags
            // 
            this.menuBookmarkTags.Name = "menuBookmarkTags";
            this.menuBookmarkTags.Size = new System.Drawing.Size(129, 22);
            this.menuBookmarkTags.Text = "Tags";
            this.menuBookmarkTags.Click += new System.EventHandler(EditBookmarkTags);
            // 
            // menuBookmark_0
            // 
            this.menuBookmark_0.Name = "menuBookmark_0";
            this.menuBookmark_0.Size = new System.Drawing.Size(126, 6);
            // 
            // menuBookmarkTaxonomy
            // 
            this.menuBookmarkTaxonomy.Name = "menuBookmarkTaxonomy";
            this.menuBookmarkTaxonomy.Size = new System.Drawing.Size(129, 22);
            this.menuBookmarkTaxonomy.Text = "Taxonomy";
            this.menuBookmarkTaxonomy.Click += new System.EventHandler(EditBookmarkTaxonomy);
            // 
            // menuCompany
            // 
            this.menuCompany.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCompanyTags,
            this.menuCompany_0,
            this.menuCompanyTaxonomy});
            this.menuCompany.Name = "menuCompany";
            this.menuCompany.Size = new System.Drawing.Size(203, 22);
            this.menuCompany.Text = "Company";
            // 
            // menuCompanyTags
            // 
            this.menuCompanyTags.Name = "menuCompanyTags";
            this.menuCompanyTags.Size = new System.Drawing.Size(129, 22);
            this.menuCompanyTags.Text = "Tags";
            this.menuCompanyTags.Click += new System.EventHandler(EditCompanyTags);
            // 
            // menuCompany_0
            // 
            this.menuCompany_0.Name = "menuCompany_0";
            this.menuCompany_0.Size = new System.Drawing.Size(126, 6);
            // 
            // menuCompanyTaxonomy
            // 
            this.menuCompanyTaxonomy.Name = "menuCompanyTaxonomy";
            this.menuCompanyTaxonomy.Size = new System.Drawing.Size(129, 22);
            this.menuCompanyTaxonomy.Text = "Taxonomy";
            this.menuCompanyTaxonomy.Click += new System.EventHandler(EditCompanyTaxonomy);
            // 
            // menuContact
            // 
            this.menuContact.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContactTags,
            this.menuContact_0,
            this.menuContactTaxonomy});
            this.menuContact.Name = "menuContact";
            this.menuContact.Size = new System.Drawing.Size(203, 22);
            this.menuContact.Text = "Contact";
            // 
            // menuContactTags
            // 
            this.menuContactTags.Name = "menuContactTags";
            this.menuContactTags.Size = new System.Drawing.Size(129, 22);
            this.menuContactTags.Text = "Tags";
            this.menuContactTags.Click += new System.EventHandler(EditContactTags);
            // 
            // menuContact_0
            // 
            this.menuContact_0.Name = "menuContact_0";
            this.menuContact_0.Size = new System.Drawing.Size(126, 6);
            // 
            // menuContactTaxonomy
            // 
            this.menuContactTaxonomy.Name = "menuContactTaxonomy";
            this.menuContactTaxonomy.Size = new System.Drawing.Size(129, 22);
            this.menuContactTaxonomy.Text = "Taxonomy";
            this.menuContactTaxonomy.Click += new System.EventHandler(EditContactTaxonomy);
            // 
            // menuDocument
            // 
            this.menuDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDocumentPropertyTypes,
            this.menuDocumentClasses,
            this.menuDocumentCollectionTypes,
            this.menuDocument_0,
            this.menuDocumentTemplates,
            this.menuDocument_1,
            this.menuRelatedFile,
            this.menuDocument_2,
            this.menuSearchAllDocuments});
            this.menuDocument.Name = "menuDocument";
            this.menuDocument.Size = new System.Drawing.Size(203, 22);
            this.menuDocument.Text = "Document";
            // 
            // menuDocumentPropertyTypes
            // 
            this.menuDocumentPropertyTypes.Name = "menuDocumentPropertyTypes";
            this.menuDocumentPropertyTypes.Size = new System.Drawing.Size(196, 22);
            this.menuDocumentPropertyTypes.Text = "Property types";
            this.menuDocumentPropertyTypes.Click += new System.EventHandler(EditDocumentPropertyTypes);
            // 
            // menuDocumentClasses
            // 
            this.menuDocumentClasses.Name = "menuDocumentClasses";
            this.menuDocumentClasses.Size = new System.Drawing.Size(196, 22);
            this.menuDocumentClasses.Text = "Classes";
            this.menuDocumentClasses.Click += new System.EventHandler(ShowDocumentClasses);
            // 
            // menuDocumentCollectionTypes
            // 
            this.menuDocumentCollectionTypes.Name = "menuDocumentCollectionTypes";
            this.menuDocumentCollectionTypes.Size = new System.Drawing.Size(196, 22);
            this.menuDocumentCollectionTypes.Text = "Collection types";
            this.menuDocumentCollectionTypes.Click += new System.EventHandler(ShowDocumentCollectionTypes);
            // 
            // menuDocument_0
            // 
            this.menuDocument_0.Name = "menuDocument_0";
            this.menuDocument_0.Size = new System.Drawing.Size(193, 6);
            // 
            // menuDocumentTemplates
            // 
            this.menuDocumentTemplates.Name = "menuDocumentTemplates";
            this.menuDocumentTemplates.Size = new System.Drawing.Size(196, 22);
            this.menuDocumentTemplates.Text = "Templates";
            this.menuDocumentTemplates.Click += new System.EventHandler(ShowDocumentTemplates);
            // 
            // menuDocument_1
            // 
            this.menuDocument_1.Name = "menuDocument_1";
            this.menuDocument_1.Size = new System.Drawing.Size(193, 6);
            // 
            // menuRelatedFile
            // 
            this.menuRelatedFile.Name = "menuRelatedFile";
            this.menuRelatedFile.Size = new System.Drawing.Size(196, 22);
            this.menuRelatedFile.Text = "Related file codes";
            this.menuRelatedFile.Click += new System.EventHandler(EditDocumentRelatedFileCodes);
            // 
            // menuDocument_2
            // 
            this.menuDocument_2.Name = "menuDocument_2";
            this.menuDocument_2.Size = new System.Drawing.Size(193, 6);
            // 
            // menuSearchAllDocuments
            // 
            this.menuSearchAllDocuments.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Search16;
            this.menuSearchAllDocuments.Name = "menuSearchAllDocuments";
            this.menuSearchAllDocuments.Size = new System.Drawing.Size(196, 22);
            this.menuSearchAllDocuments.Text = "Search all documents...";
            this.menuSearchAllDocuments.Click += new System.EventHandler(SearchAllDocuments);
            // 
            // menuDrawing
            // 
            this.menuDrawing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDrawingRevision,
            this.menuDrawing_0,
            this.menuDrawingTags,
            this.menuDrawing_1,
            this.menuDrawingTaxonomy,
            this.menuDrawing_2,
            this.menuDrawingTitles3,
            this.menuDrawingTitles4,
            this.menuDrawing_3,
            this.menuDrawingTemplates,
            this.menuDrawingTypes});
            this.menuDrawing.Name = "menuDrawing";
            this.menuDrawing.Size = new System.Drawing.Size(203, 22);
            this.menuDrawing.Text = "Drawing";
            // 
            // menuDrawingRevision
            // 
            this.menuDrawingRevision.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDrawingRevisionDescriptions,
            this.menuDrawingRevisionStatuses,
            this.menuDrawingRevision_0,
            this.menuDrawingRevisionTags});
            this.menuDrawingRevision.Name = "menuDrawingRevision";
            this.menuDrawingRevision.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingRevision.Text = "Revision";
            // 
            // menuDrawingRevisionDescriptions
            // 
            this.menuDrawingRevisionDescriptions.Name = "menuDrawingRevisionDescriptions";
            this.menuDrawingRevisionDescriptions.Size = new System.Drawing.Size(139, 22);
            this.menuDrawingRevisionDescriptions.Text = "Descriptions";
            this.menuDrawingRevisionDescriptions.Click += new System.EventHandler(EditDrawingRevisionDescriptions);
            // 
            // menuDrawingRevisionStatuses
            // 
            this.menuDrawingRevisionStatuses.Name = "menuDrawingRevisionStatuses";
            this.menuDrawingRevisionStatuses.Size = new System.Drawing.Size(139, 22);
            this.menuDrawingRevisionStatuses.Text = "Statuses";
            this.menuDrawingRevisionStatuses.Click += new System.EventHandler(EditDrawingRevisionStatuses);
            // 
            // menuDrawingRevision_0
            // 
            this.menuDrawingRevision_0.Name = "menuDrawingRevision_0";
            this.menuDrawingRevision_0.Size = new System.Drawing.Size(136, 6);
            // 
            // menuDrawingRevisionTags
            // 
            this.menuDrawingRevisionTags.Name = "menuDrawingRevisionTags";
            this.menuDrawingRevisionTags.Size = new System.Drawing.Size(139, 22);
            this.menuDrawingRevisionTags.Text = "Tags";
            this.menuDrawingRevisionTags.Click += new System.EventHandler(EditDrawingRevisionTags);
            // 
            // menuDrawing_0
            // 
            this.menuDrawing_0.Name = "menuDrawing_0";
            this.menuDrawing_0.Size = new System.Drawing.Size(126, 6);
            // 
            // menuDrawingTags
            // 
            this.menuDrawingTags.Name = "menuDrawingTags";
            this.menuDrawingTags.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingTags.Text = "Tags";
            this.menuDrawingTags.Click += new System.EventHandler(EditDrawingTags);
            // 
            // menuDrawing_1
            // 
            this.menuDrawing_1.Name = "menuDrawing_1";
            this.menuDrawing_1.Size = new System.Drawing.Size(126, 6);
            // 
            // menuDrawingTaxonomy
            // 
            this.menuDrawingTaxonomy.Name = "menuDrawingTaxonomy";
            this.menuDrawingTaxonomy.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingTaxonomy.Text = "Taxonomy";
            this.menuDrawingTaxonomy.Click += new System.EventHandler(EditDrawingTaxonomy);
            // 
            // menuDrawing_2
            // 
            this.menuDrawing_2.Name = "menuDrawing_2";
            this.menuDrawing_2.Size = new System.Drawing.Size(126, 6);
            // 
            // menuDrawingTitles3
            // 
            this.menuDrawingTitles3.Name = "menuDrawingTitles3";
            this.menuDrawingTitles3.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingTitles3.Text = "Titles 3";
            this.menuDrawingTitles3.Click += new System.EventHandler(EditDrawingTitles3);
            // 
            // menuDrawingTitles4
            // 
            this.menuDrawingTitles4.Name = "menuDrawingTitles4";
            this.menuDrawingTitles4.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingTitles4.Text = "Titles 4";
            this.menuDrawingTitles4.Click += new System.EventHandler(EditDrawingTitles4);
            // 
            // menuDrawing_3
            // 
            this.menuDrawing_3.Name = "menuDrawing_3";
            this.menuDrawing_3.Size = new System.Drawing.Size(126, 6);
            // 
            // menuDrawingTemplates
            // 
            this.menuDrawingTemplates.Name = "menuDrawingTemplates";
            this.menuDrawingTemplates.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingTemplates.Text = "Templates";
            this.menuDrawingTemplates.Click += new System.EventHandler(ShowDrawingTemplateList);
            // 
            // menuDrawingTypes
            // 
            this.menuDrawingTypes.Name = "menuDrawingTypes";
            this.menuDrawingTypes.Size = new System.Drawing.Size(129, 22);
            this.menuDrawingTypes.Text = "Types";
            this.menuDrawingTypes.Click += new System.EventHandler(EditDrawingTypes);
            // 
            // menuEmail
            // 
            this.menuEmail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEmailAddressTypes,
            this.menuEmail_0,
            this.menuSetDefaultEmailBoxFolderName,
            this.menuEmail_1,
            this.menuEmailTags,
            this.menuEmail_2,
            this.menuEmailTaxonomy,
            this.menuEmail_3,
            this.menuSearchAllEmails});
            this.menuEmail.Name = "menuEmail";
            this.menuEmail.Size = new System.Drawing.Size(203, 22);
            this.menuEmail.Text = "Email";
            // 
            // menuEmailAddressTypes
            // 
            this.menuEmailAddressTypes.Name = "menuEmailAddressTypes";
            this.menuEmailAddressTypes.Size = new System.Drawing.Size(251, 22);
            this.menuEmailAddressTypes.Text = "Address types";
            this.menuEmailAddressTypes.Click += new System.EventHandler(EditEmailAddressTypes);
            // 
            // menuEmail_0
            // 
            this.menuEmail_0.Name = "menuEmail_0";
            this.menuEmail_0.Size = new System.Drawing.Size(248, 6);
            // 
            // menuSetDefaultEmailBoxFolderName
            // 
            this.menuSetDefaultEmailBoxFolderName.Name = "menuSetDefaultEmailBoxFolderName";
            this.menuSetDefaultEmailBoxFolderName.Size = new System.Drawing.Size(251, 22);
            this.menuSetDefaultEmailBoxFolderName.Text = "Set default email box folder name";
            this.menuSetDefaultEmailBoxFolderName.Click += new System.EventHandler(SetDefaultEmailBoxFolderName);
            // 
            // menuEmail_1
            // 
            this.menuEmail_1.Name = "menuEmail_1";
            this.menuEmail_1.Size = new System.Drawing.Size(248, 6);
            // 
            // menuEmailTags
            // 
            this.menuEmailTags.Name = "menuEmailTags";
            this.menuEmailTags.Size = new System.Drawing.Size(251, 22);
            this.menuEmailTags.Text = "Tags";
            this.menuEmailTags.Click += new System.EventHandler(EditEmailTags);
            // 
            // menuEmail_2
            // 
            this.menuEmail_2.Name = "menuEmail_2";
            this.menuEmail_2.Size = new System.Drawing.Size(248, 6);
            // 
            // menuEmailTaxonomy
            // 
            this.menuEmailTaxonomy.Name = "menuEmailTaxonomy";
            this.menuEmailTaxonomy.Size = new System.Drawing.Size(251, 22);
            this.menuEmailTaxonomy.Text = "Taxonomy";
            this.menuEmailTaxonomy.Click += new System.EventHandler(EditEmailTaxonomy);
            // 
            // menuEmail_3
            // 
            this.menuEmail_3.Name = "menuEmail_3";
            this.menuEmail_3.Size = new System.Drawing.Size(248, 6);
            // 
            // menuSearchAllEmails
            // 
            this.menuSearchAllEmails.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Search16;
            this.menuSearchAllEmails.Name = "menuSearchAllEmails";
            this.menuSearchAllEmails.Size = new System.Drawing.Size(251, 22);
            this.menuSearchAllEmails.Text = "Search all emails...";
            this.menuSearchAllEmails.Click += new System.EventHandler(SearchAllEmails);
            // 
            // menuGenericData
            // 
            this.menuGenericData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCategoricalDataTypes,
            this.menuPropertyTypes,
            this.menuUnitTypes,
            this.menuGenericData_0,
            this.menuGenericClasses});
            this.menuGenericData.Name = "menuGenericData";
            this.menuGenericData.Size = new System.Drawing.Size(203, 22);
            this.menuGenericData.Text = "Generic data";
            // 
            // menuCategoricalDataTypes
            // 
            this.menuCategoricalDataTypes.Name = "menuCategoricalDataTypes";
            this.menuCategoricalDataTypes.Size = new System.Drawing.Size(191, 22);
            this.menuCategoricalDataTypes.Text = "Categorical data types";
            this.menuCategoricalDataTypes.Click += new System.EventHandler(ShowCategoricalDataTypeList);
            // 
            // menuPropertyTypes
            // 
            this.menuPropertyTypes.Name = "menuPropertyTypes";
            this.menuPropertyTypes.Size = new System.Drawing.Size(191, 22);
            this.menuPropertyTypes.Text = "Property types";
            this.menuPropertyTypes.Click += new System.EventHandler(EditPropertyTypes);
            // 
            // menuUnitTypes
            // 
            this.menuUnitTypes.Name = "menuUnitTypes";
            this.menuUnitTypes.Size = new System.Drawing.Size(191, 22);
            this.menuUnitTypes.Text = "Unit types";
            this.menuUnitTypes.Click += new System.EventHandler(EditUnitTypes);
            // 
            // menuGenericData_0
            // 
            this.menuGenericData_0.Name = "menuGenericData_0";
            this.menuGenericData_0.Size = new System.Drawing.Size(188, 6);
            // 
            // menuGenericClasses
            // 
            this.menuGenericClasses.Name = "menuGenericClasses";
            this.menuGenericClasses.Size = new System.Drawing.Size(191, 22);
            this.menuGenericClasses.Text = "Generic classes";
            this.menuGenericClasses.Click += new System.EventHandler(ShowGenericClassList);
            // 
            // menuIssue
            // 
            this.menuIssue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIssueIn,
            this.menuIssueOut});
            this.menuIssue.Name = "menuIssue";
            this.menuIssue.Size = new System.Drawing.Size(203, 22);
            this.menuIssue.Text = "Issue";
            // 
            // menuIssueIn
            // 
            this.menuIssueIn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIssueInSubjects});
            this.menuIssueIn.Name = "menuIssueIn";
            this.menuIssueIn.Size = new System.Drawing.Size(94, 22);
            this.menuIssueIn.Text = "In";
            // 
            // menuIssueInSubjects
            // 
            this.menuIssueInSubjects.Name = "menuIssueInSubjects";
            this.menuIssueInSubjects.Size = new System.Drawing.Size(118, 22);
            this.menuIssueInSubjects.Text = "Subjects";
            this.menuIssueInSubjects.Click += new System.EventHandler(EditInIssueSubjects);
            // 
            // menuIssueOut
            // 
            this.menuIssueOut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOutIssueAdviceTemplates,
            this.menuIssueOut_0,
            this.menuIssueOutCategories,
            this.menuIssueOut_1,
            this.menuIssueOutSubjects});
            this.menuIssueOut.Name = "menuIssueOut";
            this.menuIssueOut.Size = new System.Drawing.Size(94, 22);
            this.menuIssueOut.Text = "Out";
            // 
            // menuOutIssueAdviceTemplates
            // 
            this.menuOutIssueAdviceTemplates.Name = "menuOutIssueAdviceTemplates";
            this.menuOutIssueAdviceTemplates.Size = new System.Drawing.Size(165, 22);
            this.menuOutIssueAdviceTemplates.Text = "Advice templates";
            this.menuOutIssueAdviceTemplates.Click += new System.EventHandler(ShowOutIssueAdviceTemplateList);
            // 
            // menuIssueOut_0
            // 
            this.menuIssueOut_0.Name = "menuIssueOut_0";
            this.menuIssueOut_0.Size = new System.Drawing.Size(162, 6);
            // 
            // menuIssueOutCategories
            // 
            this.menuIssueOutCategories.Name = "menuIssueOutCategories";
            this.menuIssueOutCategories.Size = new System.Drawing.Size(165, 22);
            this.menuIssueOutCategories.Text = "Categories";
            this.menuIssueOutCategories.Click += new System.EventHandler(EditOutIssueCategories);
            // 
            // menuIssueOut_1
            // 
            this.menuIssueOut_1.Name = "menuIssueOut_1";
            this.menuIssueOut_1.Size = new System.Drawing.Size(162, 6);
            // 
            // menuIssueOutSubjects
            // 
            this.menuIssueOutSubjects.Name = "menuIssueOutSubjects";
            this.menuIssueOutSubjects.Size = new System.Drawing.Size(165, 22);
            this.menuIssueOutSubjects.Text = "Subjects";
            this.menuIssueOutSubjects.Click += new System.EventHandler(EditOutIssueSubjects);
            // 
            // menuModel
            // 
            this.menuModel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuModelTags,
            this.menuModel_0,
            this.menuModelTaxonomy});
            this.menuModel.Name = "menuModel";
            this.menuModel.Size = new System.Drawing.Size(203, 22);
            this.menuModel.Text = "Model";
            // 
            // menuModelTags
            // 
            this.menuModelTags.Name = "menuModelTags";
            this.menuModelTags.Size = new System.Drawing.Size(129, 22);
            this.menuModelTags.Text = "Tags";
            this.menuModelTags.Click += new System.EventHandler(EditModelTags);
            // 
            // menuModel_0
            // 
            this.menuModel_0.Name = "menuModel_0";
            this.menuModel_0.Size = new System.Drawing.Size(126, 6);
            // 
            // menuModelTaxonomy
            // 
            this.menuModelTaxonomy.Name = "menuModelTaxonomy";
            this.menuModelTaxonomy.Size = new System.Drawing.Size(129, 22);
            this.menuModelTaxonomy.Text = "Taxonomy";
            this.menuModelTaxonomy.Click += new System.EventHandler(EditModelTaxonomy);
            // 
            // menuTools_1
            // 
            this.menuTools_1.Name = "menuTools_1";
            this.menuTools_1.Size = new System.Drawing.Size(200, 6);
            // 
            // projectTemplatesToolStripMenuItem
            // 
            this.projectTemplatesToolStripMenuItem.Name = "projectTemplatesToolStripMenuItem";
            this.projectTemplatesToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.projectTemplatesToolStripMenuItem.Text = "Project templates";
            this.projectTemplatesToolStripMenuItem.Click += new System.EventHandler(ShowProjectTemplates);
            // 
            // menuTools_2
            // 
            this.menuTools_2.Name = "menuTools_2";
            this.menuTools_2.Size = new System.Drawing.Size(200, 6);
            // 
            // menuAddressTypes
            // 
            this.menuAddressTypes.Name = "menuAddressTypes";
            this.menuAddressTypes.Size = new System.Drawing.Size(203, 22);
            this.menuAddressTypes.Text = "&Address types";
            this.menuAddressTypes.Click += new System.EventHandler(EditAddressTypes);
            // 
            // menuPhoneNumberTypes
            // 
            this.menuPhoneNumberTypes.Name = "menuPhoneNumberTypes";
            this.menuPhoneNumberTypes.Size = new System.Drawing.Size(203, 22);
            this.menuPhoneNumberTypes.Text = "&Phone number types";
            this.menuPhoneNumberTypes.Click += new System.EventHandler(EditPhoneNumberTypes);
            // 
            // menuScales
            // 
            this.menuScales.Name = "menuScales";
            this.menuScales.Size = new System.Drawing.Size(203, 22);
            this.menuScales.Text = "Scales";
            this.menuScales.Click += new System.EventHandler(EditScales);
            // 
            // menuTools_3
            // 
            this.menuTools_3.Name = "menuTools_3";
            this.menuTools_3.Size = new System.Drawing.Size(200, 6);
            // 
            // menuReportTemplates
            // 
            this.menuReportTemplates.Name = "menuReportTemplates";
            this.menuReportTemplates.Size = new System.Drawing.Size(203, 22);
            this.menuReportTemplates.Text = "Report templates";
            this.menuReportTemplates.Click += new System.EventHandler(ShowReportTemplateList);
            // 
            // menuTools_4
            // 
            this.menuTools_4.Name = "menuTools_4";
            this.menuTools_4.Size = new System.Drawing.Size(200, 6);
            // 
            // menuSecurity
            // 
            this.menuSecurity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOperators,
            this.menuRoles});
            this.menuSecurity.Name = "menuSecurity";
            this.menuSecurity.Size = new System.Drawing.Size(203, 22);
            this.menuSecurity.Text = "Security";
            // 
            // menuOperators
            // 
            this.menuOperators.Name = "menuOperators";
            this.menuOperators.Size = new System.Drawing.Size(126, 22);
            this.menuOperators.Text = "Operators";
            this.menuOperators.Click += new System.EventHandler(EditOperators);
            // 
            // menuRoles
            // 
            this.menuRoles.Name = "menuRoles";
            this.menuRoles.Size = new System.Drawing.Size(126, 22);
            this.menuRoles.Text = "Roles";
            this.menuRoles.Click += new System.EventHandler(EditRoles);
            // 
            // menuTools_5
            // 
            this.menuTools_5.Name = "menuTools_5";
            this.menuTools_5.Size = new System.Drawing.Size(200, 6);
            // 
            // menuResetPersonalSettings
            // 
            this.menuResetPersonalSettings.Name = "menuResetPersonalSettings";
            this.menuResetPersonalSettings.Size = new System.Drawing.Size(203, 22);
            this.menuResetPersonalSettings.Text = "Reset personal settings...";
            this.menuResetPersonalSettings.Click += new System.EventHandler(ResetPersonalSettings);
            // 
            // menuTools_6
            // 
            this.menuTools_6.Name = "menuTools_6";
            this.menuTools_6.Size = new System.Drawing.Size(200, 6);
            // 
            // menuConfiguration
            // 
            this.menuConfiguration.Name = "menuConfiguration";
            this.menuConfiguration.Size = new System.Drawing.Size(203, 22);
            this.menuConfiguration.Text = "Configuration";
            this.menuConfiguration.Click += new System.EventHandler(EditConfiguration);
            // 
            // menuSiteConfigurations
            // 
            this.menuSiteConfigurations.Name = "menuSiteConfigurations";
            this.menuSiteConfigurations.Size = new System.Drawing.Size(203, 22);
            this.menuSiteConfigurations.Text = "Site configurations";
            this.menuSiteConfigurations.Click += new System.EventHandler(ShowSiteConfigurationList);
            // 
            // menuOptions
            // 
            this.menuOptions.Name = "menuOptions";
            this.menuOptions.Size = new System.Drawing.Size(203, 22);
            this.menuOptions.Text = "Options";
            this.menuOptions.Click += new System.EventHandler(EditOptions);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewHelp,
            this.menuHelp_1,
            this.menuCheckForUpdates,
            this.menuViewChangeLog,
            this.menuHelp_2,
            this.menuViewLicense,
            this.menuHelp_3,
            this.menuAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 19);
            this.menuHelp.Text = "&Help";
            // 
            // menuViewHelp
            // 
            this.menuViewHelp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Help16;
            this.menuViewHelp.Name = "menuViewHelp";
            this.menuViewHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.menuViewHelp.Size = new System.Drawing.Size(170, 22);
            this.menuViewHelp.Text = "View &help";
            this.menuViewHelp.Click += new System.EventHandler(ViewHelp);
            // 
            // menuHelp_1
            // 
            this.menuHelp_1.Name = "menuHelp_1";
            this.menuHelp_1.Size = new System.Drawing.Size(167, 6);
            // 
            // menuCheckForUpdates
            // 
            this.menuCheckForUpdates.Name = "menuCheckForUpdates";
            this.menuCheckForUpdates.Size = new System.Drawing.Size(170, 22);
            this.menuCheckForUpdates.Text = "Check for &updates";
            this.menuCheckForUpdates.Click += new System.EventHandler(CheckForProgrammeUpdates);
            // 
            // menuViewChangeLog
            // 
            this.menuViewChangeLog.Name = "menuViewChangeLog";
            this.menuViewChangeLog.Size = new System.Drawing.Size(170, 22);
            this.menuViewChangeLog.Text = "View &change log";
            this.menuViewChangeLog.Click += new System.EventHandler(ViewChangeLog);
            // 
            // menuHelp_2
            // 
            this.menuHelp_2.Name = "menuHelp_2";
            this.menuHelp_2.Size = new System.Drawing.Size(167, 6);
            // 
            // menuViewLicense
            // 
            this.menuViewLicense.Name = "menuViewLicense";
            this.menuViewLicense.Size = new System.Drawing.Size(170, 22);
            this.menuViewLicense.Text = "&License";
            this.menuViewLicense.Click += new System.EventHandler(ViewLicense);
            // 
            // menuHelp_3
            // 
            this.menuHelp_3.Name = "menuHelp_3";
            this.menuHelp_3.Size = new System.Drawing.Size(167, 6);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(170, 22);
            this.menuAbout.Text = "&About TelriRex";
            this.menuAbout.Click += new System.EventHandler(About);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.HotTrack;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblConnectedTo,
            this.txtConnectedTo,
            this.txtMachineInstanceDatabase,
            this.statusSeparator0,
            this.lblSite,
            this.lnkSite});
            this.statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip.Location = new System.Drawing.Point(0, 657);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new System.Drawing.Size(964, 24);
            this.statusStrip.TabIndex = 1;
            // 
            // lblConnectedTo
            // 
            this.lblConnectedTo.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblConnectedTo.Name = "lblConnectedTo";
            this.lblConnectedTo.Size = new System.Drawing.Size(82, 19);
            this.lblConnectedTo.Text = "Connected to:";
            // 
            // txtConnectedTo
            // 
            this.txtConnectedTo.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtConnectedTo.Name = "txtConnectedTo";
            this.txtConnectedTo.Size = new System.Drawing.Size(94, 19);
            this.txtConnectedTo.Text = "(Not connected)";
            // 
            // txtMachineInstanceDatabase
            // 
            this.txtMachineInstanceDatabase.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.txtMachineInstanceDatabase.Name = "txtMachineInstanceDatabase";
            this.txtMachineInstanceDatabase.Size = new System.Drawing.Size(0, 19);
            // 
            // statusSeparator0
            // 
            this.statusSeparator0.AutoSize = false;
            this.statusSeparator0.Name = "statusSeparator0";
            this.statusSeparator0.Size = new System.Drawing.Size(23, 19);
            // 
            // lblSite
            // 
            this.lblSite.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(29, 19);
            this.lblSite.Text = "Site:";
            // 
            // lnkSite
            // 
            this.lnkSite.ActiveLinkColor = System.Drawing.SystemColors.HighlightText;
            this.lnkSite.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lnkSite.IsLink = true;
            this.lnkSite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSite.LinkColor = System.Drawing.SystemColors.HighlightText;
            this.lnkSite.Name = "lnkSite";
            this.lnkSite.Size = new System.Drawing.Size(53, 19);
            this.lnkSite.Text = "(Default)";
            this.lnkSite.VisitedLinkColor = System.Drawing.SystemColors.HighlightText;
            this.lnkSite.Click += new System.EventHandler(ChangeCurrentSiteConfiguration);
            this.lnkSite.MouseLeave += new System.EventHandler(OnLnkSiteMouseLeave);
            this.lnkSite.MouseHover += new System.EventHandler(OnLnkSiteMouseHover);
            // 
            // dockPanel
            // 
            this.dockPanel.DefaultFloatWindowSize = new System.Drawing.Size(800, 600);
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(57)))), ((int)(((byte)(85)))));
            this.dockPanel.Location = new System.Drawing.Point(0, 104);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Padding = new System.Windows.Forms.Padding(6);
            this.dockPanel.ShowAutoHideContentOnHover = false;
            this.dockPanel.ShowDocumentIcon = true;
            this.dockPanel.Size = new System.Drawing.Size(964, 423);
            this.dockPanel.TabIndex = 1;
            this.dockPanel.Theme = this.vs2015BlueTheme;
            // 
            // pnlToolStrip
            // 
            this.pnlToolStrip.Controls.Add(this.pnlToolStripButtons);
            this.pnlToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolStrip.Location = new System.Drawing.Point(0, 23);
            this.pnlToolStrip.Name = "pnlToolStrip";
            this.pnlToolStrip.Size = new System.Drawing.Size(964, 81);
            this.pnlToolStrip.TabIndex = 0;
            // 
            // pnlToolStripButtons
            // 
            this.pnlToolStripButtons.Controls.Add(this.pnlCurrentProject);
            this.pnlToolStripButtons.Controls.Add(this.pnlToolStripDrives);
            this.pnlToolStripButtons.Controls.Add(this.pnlToolStripApps);
            this.pnlToolStripButtons.Controls.Add(this.pnlEmail);
            this.pnlToolStripButtons.Controls.Add(this.pnlToolStripExplorers);
            this.pnlToolStripButtons.Controls.Add(this.pnlToolStripNew);
            this.pnlToolStripButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolStripButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlToolStripButtons.Name = "pnlToolStripButtons";
            this.pnlToolStripButtons.Size = new System.Drawing.Size(964, 81);
            this.pnlToolStripButtons.TabIndex = 5;
            // 
            // pnlCurrentProject
            // 
            this.pnlCurrentProject.Controls.Add(this.pnlCurrentProjectIn);
            this.pnlCurrentProject.Controls.Add(this.lblLine3);
            this.pnlCurrentProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurrentProject.Location = new System.Drawing.Point(819, 0);
            this.pnlCurrentProject.Name = "pnlCurrentProject";
            this.pnlCurrentProject.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.pnlCurrentProject.Size = new System.Drawing.Size(145, 81);
            this.pnlCurrentProject.TabIndex = 5;
            // 
            // pnlCurrentProjectIn
            // 
            this.pnlCurrentProjectIn.AllowDrop = true;
            this.pnlCurrentProjectIn.Controls.Add(this.lblCurrentJob);
            this.pnlCurrentProjectIn.Controls.Add(this.lnkCurrentProject);
            this.pnlCurrentProjectIn.Controls.Add(this.lnkChangeCurrentProject);
            this.pnlCurrentProjectIn.Controls.Add(this.lblTheFollowingProjectDrives);
            this.pnlCurrentProjectIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurrentProjectIn.Location = new System.Drawing.Point(1, 6);
            this.pnlCurrentProjectIn.Name = "pnlCurrentProjectIn";
            this.pnlCurrentProjectIn.Size = new System.Drawing.Size(144, 69);
            this.pnlCurrentProjectIn.TabIndex = 0;
            // 
            // lblCurrentJob
            // 
            this.lblCurrentJob.AutoEllipsis = true;
            this.lblCurrentJob.AutoSize = true;
            this.lblCurrentJob.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCurrentJob.Location = new System.Drawing.Point(3, 50);
            this.lblCurrentJob.Name = "lblCurrentJob";
            this.lblCurrentJob.Size = new System.Drawing.Size(0, 15);
            this.lblCurrentJob.TabIndex = 3;
            // 
            // lnkCurrentProject
            // 
            this.lnkCurrentProject.AutoEllipsis = true;
            this.lnkCurrentProject.AutoSize = true;
            this.lnkCurrentProject.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lnkCurrentProject.Location = new System.Drawing.Point(1, 19);
            this.lnkCurrentProject.Name = "lnkCurrentProject";
            this.lnkCurrentProject.Size = new System.Drawing.Size(70, 25);
            this.lnkCurrentProject.TabIndex = 2;
            this.lnkCurrentProject.TabStop = true;
            this.lnkCurrentProject.Text = "(None)";
            this.toolTip.SetToolTip(this.lnkCurrentProject, "Open project start page");
            this.lnkCurrentProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ShowCurrentProjectStartPage);
            // 
            // lnkChangeCurrentProject
            // 
            this.lnkChangeCurrentProject.AutoSize = true;
            this.lnkChangeCurrentProject.Location = new System.Drawing.Point(3, 4);
            this.lnkChangeCurrentProject.Name = "lnkChangeCurrentProject";
            this.lnkChangeCurrentProject.Size = new System.Drawing.Size(87, 15);
            this.lnkChangeCurrentProject.TabIndex = 0;
            this.lnkChangeCurrentProject.TabStop = true;
            this.lnkChangeCurrentProject.Text = "Current project";
            this.toolTip.SetToolTip(this.lnkChangeCurrentProject, "Change current project...");
            this.lnkChangeCurrentProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ChangeCurrentProject);
            // 
            // lblTheFollowingProjectDrives
            // 
            this.lblTheFollowingProjectDrives.AutoSize = true;
            this.lblTheFollowingProjectDrives.Location = new System.Drawing.Point(93, 3);
            this.lblTheFollowingProjectDrives.Name = "lblTheFollowingProjectDrives";
            this.lblTheFollowingProjectDrives.Size = new System.Drawing.Size(17, 21);
            this.lblTheFollowingProjectDrives.TabIndex = 1;
            this.lblTheFollowingProjectDrives.Text = "*";
            this.toolTip.SetToolTip(this.lblTheFollowingProjectDrives, "The following project drives\r\nare not currently mapped:\r\n\r\n");
            this.lblTheFollowingProjectDrives.Visible = false;
            // 
            // lblLine3
            // 
            this.lblLine3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLine3.Location = new System.Drawing.Point(0, 6);
            this.lblLine3.Margin = new System.Windows.Forms.Padding(0);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Size = new System.Drawing.Size(1, 69);
            this.lblLine3.TabIndex = 0;
            // 
            // pnlToolStripDrives
            // 
            this.pnlToolStripDrives.Controls.Add(this.pnlToolStripDrivesIn);
            this.pnlToolStripDrives.Controls.Add(this.lblLine2);
            this.pnlToolStripDrives.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlToolStripDrives.Location = new System.Drawing.Point(652, 0);
            this.pnlToolStripDrives.Name = "pnlToolStripDrives";
            this.pnlToolStripDrives.Padding = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.pnlToolStripDrives.Size = new System.Drawing.Size(167, 81);
            this.pnlToolStripDrives.TabIndex = 4;
            // 
            // pnlToolStripDrivesIn
            // 
            this.pnlToolStripDrivesIn.Controls.Add(this.btnMapProjectDrives);
            this.pnlToolStripDrivesIn.Controls.Add(this.btnVirtualDrives);
            this.pnlToolStripDrivesIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolStripDrivesIn.Location = new System.Drawing.Point(1, 6);
            this.pnlToolStripDrivesIn.Name = "pnlToolStripDrivesIn";
            this.pnlToolStripDrivesIn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlToolStripDrivesIn.Size = new System.Drawing.Size(163, 69);
            this.pnlToolStripDrivesIn.TabIndex = 0;
            // 
            // btnMapProjectDrives
            // 
            this.btnMapProjectDrives.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMapProjectDrives.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DriveNetwork16;
            this.btnMapProjectDrives.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapProjectDrives.IsLightweight = true;
            this.btnMapProjectDrives.Location = new System.Drawing.Point(3, 23);
            this.btnMapProjectDrives.Margin = new System.Windows.Forms.Padding(0);
            this.btnMapProjectDrives.Name = "btnMapProjectDrives";
            this.btnMapProjectDrives.Size = new System.Drawing.Size(160, 23);
            this.btnMapProjectDrives.TabIndex = 2;
            this.btnMapProjectDrives.Text = "Map project drives";
            this.btnMapProjectDrives.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapProjectDrives.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMapProjectDrives.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnMapProjectDrives.UseVisualStyleBackColor = false;
            this.btnMapProjectDrives.Click += new System.EventHandler(MapProjectDrives);
            // 
            // btnVirtualDrives
            // 
            this.btnVirtualDrives.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnVirtualDrives.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DriveLocal16;
            this.btnVirtualDrives.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVirtualDrives.IsLightweight = true;
            this.btnVirtualDrives.Location = new System.Drawing.Point(3, 0);
            this.btnVirtualDrives.Margin = new System.Windows.Forms.Padding(0);
            this.btnVirtualDrives.Name = "btnVirtualDrives";
            this.btnVirtualDrives.Size = new System.Drawing.Size(160, 23);
            this.btnVirtualDrives.TabIndex = 1;
            this.btnVirtualDrives.Text = "Virtual drives";
            this.btnVirtualDrives.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVirtualDrives.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVirtualDrives.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnVirtualDrives.UseVisualStyleBackColor = false;
            this.btnVirtualDrives.Click += new System.EventHandler(ShowVirtualDrives);
            // 
            // lblLine2
            // 
            this.lblLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLine2.Location = new System.Drawing.Point(0, 6);
            this.lblLine2.Margin = new System.Windows.Forms.Padding(0);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(1, 69);
            this.lblLine2.TabIndex = 0;
            // 
            // pnlToolStripApps
            // 
            this.pnlToolStripApps.Controls.Add(this.pnlToolStripAppsIn);
            this.pnlToolStripApps.Controls.Add(this.lblLine5);
            this.pnlToolStripApps.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlToolStripApps.Location = new System.Drawing.Point(485, 0);
            this.pnlToolStripApps.Name = "pnlToolStripApps";
            this.pnlToolStripApps.Padding = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.pnlToolStripApps.Size = new System.Drawing.Size(167, 81);
            this.pnlToolStripApps.TabIndex = 3;
            // 
            // pnlToolStripAppsIn
            // 
            this.pnlToolStripAppsIn.Controls.Add(this.btnNewDocumentFromTemplate);
            this.pnlToolStripAppsIn.Controls.Add(this.btnDocumentTemplates);
            this.pnlToolStripAppsIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolStripAppsIn.Location = new System.Drawing.Point(1, 6);
            this.pnlToolStripAppsIn.Name = "pnlToolStripAppsIn";
            this.pnlToolStripAppsIn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlToolStripAppsIn.Size = new System.Drawing.Size(163, 69);
            this.pnlToolStripAppsIn.TabIndex = 11;
            // 
            // btnNewDocumentFromTemplate
            // 
            this.btnNewDocumentFromTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNewDocumentFromTemplate.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNewDocumentFromTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewDocumentFromTemplate.IsLightweight = true;
            this.btnNewDocumentFromTemplate.Location = new System.Drawing.Point(3, 23);
            this.btnNewDocumentFromTemplate.Name = "btnNewDocumentFromTemplate";
            this.btnNewDocumentFromTemplate.Size = new System.Drawing.Size(160, 23);
            this.btnNewDocumentFromTemplate.TabIndex = 2;
            this.btnNewDocumentFromTemplate.Text = "New document";
            this.btnNewDocumentFromTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewDocumentFromTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btnNewDocumentFromTemplate, "Create new document from template");
            this.btnNewDocumentFromTemplate.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnNewDocumentFromTemplate.Click += new System.EventHandler(NewDocumentFromTemplateLast);
            // 
            // btnDocumentTemplates
            // 
            this.btnDocumentTemplates.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDocumentTemplates.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentTemplate16;
            this.btnDocumentTemplates.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDocumentTemplates.IsLightweight = true;
            this.btnDocumentTemplates.Location = new System.Drawing.Point(3, 0);
            this.btnDocumentTemplates.Margin = new System.Windows.Forms.Padding(0);
            this.btnDocumentTemplates.Name = "btnDocumentTemplates";
            this.btnDocumentTemplates.Size = new System.Drawing.Size(160, 23);
            this.btnDocumentTemplates.TabIndex = 1;
            this.btnDocumentTemplates.Text = "Document templates";
            this.btnDocumentTemplates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDocumentTemplates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDocumentTemplates.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnDocumentTemplates.UseVisualStyleBackColor = false;
            this.btnDocumentTemplates.Click += new System.EventHandler(ShowDocumentTemplates);
            // 
            // lblLine5
            // 
            this.lblLine5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLine5.Location = new System.Drawing.Point(0, 6);
            this.lblLine5.Margin = new System.Windows.Forms.Padding(0);
            this.lblLine5.Name = "lblLine5";
            this.lblLine5.Size = new System.Drawing.Size(1, 69);
            this.lblLine5.TabIndex = 0;
            // 
            // pnlEmail
            // 
            this.pnlEmail.Controls.Add(this.pnlEmailIn);
            this.pnlEmail.Controls.Add(this.lblLine4);
            this.pnlEmail.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlEmail.Location = new System.Drawing.Point(318, 0);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Padding = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.pnlEmail.Size = new System.Drawing.Size(167, 81);
            this.pnlEmail.TabIndex = 2;
            // 
            // pnlEmailIn
            // 
            this.pnlEmailIn.Controls.Add(this.btnStartApp);
            this.pnlEmailIn.Controls.Add(this.btnDocumentCollections);
            this.pnlEmailIn.Controls.Add(this.btnEmailBoxes);
            this.pnlEmailIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmailIn.Location = new System.Drawing.Point(1, 6);
            this.pnlEmailIn.Name = "pnlEmailIn";
            this.pnlEmailIn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlEmailIn.Size = new System.Drawing.Size(163, 69);
            this.pnlEmailIn.TabIndex = 0;
            // 
            // btnStartApp
            // 
            this.btnStartApp.ContextMenuStrip = this.menuApps;
            this.btnStartApp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnStartApp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Shortcut16;
            this.btnStartApp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartApp.IsLightweight = true;
            this.btnStartApp.Location = new System.Drawing.Point(3, 46);
            this.btnStartApp.Name = "btnStartApp";
            this.btnStartApp.ShowSplit = true;
            this.btnStartApp.Size = new System.Drawing.Size(160, 23);
            this.btnStartApp.TabIndex = 3;
            this.btnStartApp.Text = "Start app";
            this.btnStartApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartApp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartApp.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnStartApp.Click += new System.EventHandler(StartApp);
            // 
            // menuApps
            // 
            this.menuApps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStartWord,
            this.menuStartExcel,
            this.menuStartPowerPoint,
            this.menuApps_0,
            this.menuStartOneNote,
            this.menuApps_1,
            this.menuStartOutlook,
            this.menuApps_2,
            this.menuStartAutoCAD,
            this.menuApps_BakTracker,
            this.menuStartBakTracker,
            this.menuApps_Consimilo,
            this.menuStartConsimilo});
            this.menuApps.MinimumSize = new System.Drawing.Size(160, 0);
            this.menuApps.Name = "contextMenuStrip1";
            this.menuApps.Size = new System.Drawing.Size(160, 338);
            // 
            // menuStartWord
            // 
            this.menuStartWord.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Word32;
            this.menuStartWord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartWord.Name = "menuStartWord";
            this.menuStartWord.Size = new System.Drawing.Size(151, 38);
            this.menuStartWord.Text = "Word";
            this.menuStartWord.Click += new System.EventHandler(StartWord);
            // 
            // menuStartExcel
            // 
            this.menuStartExcel.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Excel32;
            this.menuStartExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartExcel.Name = "menuStartExcel";
            this.menuStartExcel.Size = new System.Drawing.Size(151, 38);
            this.menuStartExcel.Text = "Excel";
            this.menuStartExcel.Click += new System.EventHandler(StartExcel);
            // 
            // menuStartPowerPoint
            // 
            this.menuStartPowerPoint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PowerPoint32;
            this.menuStartPowerPoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartPowerPoint.Name = "menuStartPowerPoint";
            this.menuStartPowerPoint.Size = new System.Drawing.Size(151, 38);
            this.menuStartPowerPoint.Text = "PowerPoint";
            this.menuStartPowerPoint.Click += new System.EventHandler(StartPowerPoint);
            // 
            // menuApps_0
            // 
            this.menuApps_0.Name = "menuApps_0";
            this.menuApps_0.Size = new System.Drawing.Size(156, 6);
            // 
            // menuStartOneNote
            // 
            this.menuStartOneNote.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OneNote32;
            this.menuStartOneNote.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartOneNote.Name = "menuStartOneNote";
            this.menuStartOneNote.Size = new System.Drawing.Size(151, 38);
            this.menuStartOneNote.Text = "OneNote";
            this.menuStartOneNote.Click += new System.EventHandler(StartOneNote);
            // 
            // menuApps_1
            // 
            this.menuApps_1.Name = "menuApps_1";
            this.menuApps_1.Size = new System.Drawing.Size(156, 6);
            // 
            // menuStartOutlook
            // 
            this.menuStartOutlook.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Outlook32;
            this.menuStartOutlook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartOutlook.Name = "menuStartOutlook";
            this.menuStartOutlook.Size = new System.Drawing.Size(151, 38);
            this.menuStartOutlook.Text = "Outlook";
            this.menuStartOutlook.Click += new System.EventHandler(StartOutlook);
            // 
            // menuApps_2
            // 
            this.menuApps_2.Name = "menuApps_2";
            this.menuApps_2.Size = new System.Drawing.Size(156, 6);
            // 
            // menuStartAutoCAD
            // 
            this.menuStartAutoCAD.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.AutoCAD32;
            this.menuStartAutoCAD.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartAutoCAD.Name = "menuStartAutoCAD";
            this.menuStartAutoCAD.Size = new System.Drawing.Size(151, 38);
            this.menuStartAutoCAD.Text = "AutoCAD";
            this.menuStartAutoCAD.Click += new System.EventHandler(StartAutoCAD);
            // 
            // menuApps_BakTracker
            // 
            this.menuApps_BakTracker.Name = "menuApps_BakTracker";
            this.menuApps_BakTracker.Size = new System.Drawing.Size(156, 6);
            this.menuApps_BakTracker.Visible = false;
            // 
            // menuStartBakTracker
            // 
            this.menuStartBakTracker.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.BakTracker32;
            this.menuStartBakTracker.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartBakTracker.Name = "menuStartBakTracker";
            this.menuStartBakTracker.Size = new System.Drawing.Size(151, 38);
            this.menuStartBakTracker.Text = "BakTracker";
            this.menuStartBakTracker.ToolTipText = "Set up scheduled backups for your database";
            this.menuStartBakTracker.Visible = false;
            this.menuStartBakTracker.Click += new System.EventHandler(StartBakTracker);
            // 
            // menuApps_Consimilo
            // 
            this.menuApps_Consimilo.Name = "menuApps_Consimilo";
            this.menuApps_Consimilo.Size = new System.Drawing.Size(156, 6);
            // 
            // menuStartConsimilo
            // 
            this.menuStartConsimilo.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Consimilo32;
            this.menuStartConsimilo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuStartConsimilo.Name = "menuStartConsimilo";
            this.menuStartConsimilo.Size = new System.Drawing.Size(151, 38);
            this.menuStartConsimilo.Text = "Consimilo";
            this.menuStartConsimilo.Click += new System.EventHandler(StartConsimilo);
            // 
            // btnDocumentCollections
            // 
            this.btnDocumentCollections.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentCollection16;
            this.btnDocumentCollections.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDocumentCollections.IsLightweight = true;
            this.btnDocumentCollections.Location = new System.Drawing.Point(3, 23);
            this.btnDocumentCollections.Margin = new System.Windows.Forms.Padding(0);
            this.btnDocumentCollections.Name = "btnDocumentCollections";
            this.btnDocumentCollections.Size = new System.Drawing.Size(160, 23);
            this.btnDocumentCollections.TabIndex = 2;
            this.btnDocumentCollections.Text = "Document collections";
            this.btnDocumentCollections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDocumentCollections.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDocumentCollections.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnDocumentCollections.UseVisualStyleBackColor = false;
            this.btnDocumentCollections.Click += new System.EventHandler(ShowDocumentCollectionList);
            // 
            // btnEmailBoxes
            // 
            this.btnEmailBoxes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.EmailBox16;
            this.btnEmailBoxes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmailBoxes.IsLightweight = true;
            this.btnEmailBoxes.Location = new System.Drawing.Point(3, 0);
            this.btnEmailBoxes.Margin = new System.Windows.Forms.Padding(0);
            this.btnEmailBoxes.Name = "btnEmailBoxes";
            this.btnEmailBoxes.Size = new System.Drawing.Size(160, 23);
            this.btnEmailBoxes.TabIndex = 1;
            this.btnEmailBoxes.Text = "Email boxes";
            this.btnEmailBoxes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmailBoxes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEmailBoxes.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnEmailBoxes.UseVisualStyleBackColor = false;
            this.btnEmailBoxes.Click += new System.EventHandler(ShowEmailBoxList);
            // 
            // lblLine4
            // 
            this.lblLine4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLine4.Location = new System.Drawing.Point(0, 6);
            this.lblLine4.Margin = new System.Windows.Forms.Padding(0);
            this.lblLine4.Name = "lblLine4";
            this.lblLine4.Size = new System.Drawing.Size(1, 69);
            this.lblLine4.TabIndex = 0;
            // 
            // pnlToolStripExplorers
            // 
            this.pnlToolStripExplorers.Controls.Add(this.pnlToolStripExplorersIn);
            this.pnlToolStripExplorers.Controls.Add(this.lblLine1);
            this.pnlToolStripExplorers.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlToolStripExplorers.Location = new System.Drawing.Point(151, 0);
            this.pnlToolStripExplorers.Name = "pnlToolStripExplorers";
            this.pnlToolStripExplorers.Padding = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.pnlToolStripExplorers.Size = new System.Drawing.Size(167, 81);
            this.pnlToolStripExplorers.TabIndex = 1;
            // 
            // pnlToolStripExplorersIn
            // 
            this.pnlToolStripExplorersIn.Controls.Add(this.btnContactExplorer);
            this.pnlToolStripExplorersIn.Controls.Add(this.btnCompanyExplorer);
            this.pnlToolStripExplorersIn.Controls.Add(this.btnProjectExplorer);
            this.pnlToolStripExplorersIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolStripExplorersIn.Location = new System.Drawing.Point(1, 6);
            this.pnlToolStripExplorersIn.Name = "pnlToolStripExplorersIn";
            this.pnlToolStripExplorersIn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlToolStripExplorersIn.Size = new System.Drawing.Size(163, 69);
            this.pnlToolStripExplorersIn.TabIndex = 0;
            // 
            // btnContactExplorer
            // 
            this.btnContactExplorer.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnContactExplorer.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Contact16;
            this.btnContactExplorer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnContactExplorer.IsLightweight = true;
            this.btnContactExplorer.Location = new System.Drawing.Point(3, 46);
            this.btnContactExplorer.Margin = new System.Windows.Forms.Padding(0);
            this.btnContactExplorer.Name = "btnContactExplorer";
            this.btnContactExplorer.Size = new System.Drawing.Size(160, 23);
            this.btnContactExplorer.TabIndex = 2;
            this.btnContactExplorer.Text = "Contact Explorer";
            this.btnContactExplorer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnContactExplorer.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnContactExplorer.UseVisualStyleBackColor = false;
            this.btnContactExplorer.Click += new System.EventHandler(ShowContactExplorer);
            // 
            // btnCompanyExplorer
            // 
            this.btnCompanyExplorer.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCompanyExplorer.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company16;
            this.btnCompanyExplorer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCompanyExplorer.IsLightweight = true;
            this.btnCompanyExplorer.Location = new System.Drawing.Point(3, 23);
            this.btnCompanyExplorer.Margin = new System.Windows.Forms.Padding(0);
            this.btnCompanyExplorer.Name = "btnCompanyExplorer";
            this.btnCompanyExplorer.Size = new System.Drawing.Size(160, 23);
            this.btnCompanyExplorer.TabIndex = 1;
            this.btnCompanyExplorer.Text = "Company Explorer";
            this.btnCompanyExplorer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCompanyExplorer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCompanyExplorer.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnCompanyExplorer.UseVisualStyleBackColor = false;
            this.btnCompanyExplorer.Click += new System.EventHandler(ShowCompanyExplorer);
            // 
            // btnProjectExplorer
            // 
            this.btnProjectExplorer.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnProjectExplorer.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
            this.btnProjectExplorer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProjectExplorer.IsLightweight = true;
            this.btnProjectExplorer.Location = new System.Drawing.Point(3, 0);
            this.btnProjectExplorer.Margin = new System.Windows.Forms.Padding(0);
            this.btnProjectExplorer.Name = "btnProjectExplorer";
            this.btnProjectExplorer.Size = new System.Drawing.Size(160, 23);
            this.btnProjectExplorer.TabIndex = 0;
            this.btnProjectExplorer.Text = "Project Explorer";
            this.btnProjectExplorer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProjectExplorer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProjectExplorer.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnProjectExplorer.UseVisualStyleBackColor = false;
            this.btnProjectExplorer.Click += new System.EventHandler(ShowProjectExplorer);
            // 
            // lblLine1
            // 
            this.lblLine1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLine1.Location = new System.Drawing.Point(0, 6);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(1, 69);
            this.lblLine1.TabIndex = 0;
            // 
            // pnlToolStripNew
            // 
            this.pnlToolStripNew.Controls.Add(this.btnNewCompany);
            this.pnlToolStripNew.Controls.Add(this.btnNewProject);
            this.pnlToolStripNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlToolStripNew.Location = new System.Drawing.Point(0, 0);
            this.pnlToolStripNew.Name = "pnlToolStripNew";
            this.pnlToolStripNew.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.pnlToolStripNew.Size = new System.Drawing.Size(151, 81);
            this.pnlToolStripNew.TabIndex = 0;
            // 
            // btnNewCompany
            // 
            this.btnNewCompany.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNewCompany.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company32;
            this.btnNewCompany.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNewCompany.IsLightweight = true;
            this.btnNewCompany.Location = new System.Drawing.Point(74, 6);
            this.btnNewCompany.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnNewCompany.Name = "btnNewCompany";
            this.btnNewCompany.Size = new System.Drawing.Size(74, 69);
            this.btnNewCompany.TabIndex = 1;
            this.btnNewCompany.Text = "New\r\ncompany";
            this.btnNewCompany.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNewCompany.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNewCompany.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnNewCompany.UseVisualStyleBackColor = false;
            this.btnNewCompany.Click += new System.EventHandler(NewCompany);
            // 
            // btnNewProject
            // 
            this.btnNewProject.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNewProject.DropDownMenu = this.menuNewProject;
            this.btnNewProject.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project32;
            this.btnNewProject.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNewProject.IsLightweight = true;
            this.btnNewProject.Location = new System.Drawing.Point(0, 6);
            this.btnNewProject.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnNewProject.Name = "btnNewProject";
            this.btnNewProject.Size = new System.Drawing.Size(74, 69);
            this.btnNewProject.TabIndex = 0;
            this.btnNewProject.Text = "New\r\nproject";
            this.btnNewProject.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNewProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNewProject.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            // 
            // menuNewProject
            // 
            this.menuNewProject.Name = "contextMenuStrip1";
            this.menuNewProject.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlHatch
            // 
            this.pnlHatch.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pnlHatch.Controls.Add(this.btnConnectTo);
            this.pnlHatch.Controls.Add(this.btnSetUpDatabaseConnections);
            this.pnlHatch.Controls.Add(this.lblLogo);
            this.pnlHatch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlHatch.Location = new System.Drawing.Point(0, 527);
            this.pnlHatch.Name = "pnlHatch";
            this.pnlHatch.Size = new System.Drawing.Size(964, 130);
            this.pnlHatch.TabIndex = 100;
            this.pnlHatch.Paint += new System.Windows.Forms.PaintEventHandler(OnPnlHatchPaint);
            // 
            // btnConnectTo
            // 
            this.btnConnectTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConnectTo.BackColor = System.Drawing.SystemColors.Window;
            this.btnConnectTo.ContextMenuStrip = this.menuConnectTo;
            this.btnConnectTo.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnConnectTo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnConnectTo.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Database32;
            this.btnConnectTo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnectTo.Location = new System.Drawing.Point(282, 0);
            this.btnConnectTo.Name = "btnConnectTo";
            this.btnConnectTo.ShowSplit = true;
            this.btnConnectTo.Size = new System.Drawing.Size(400, 62);
            this.btnConnectTo.TabIndex = 0;
            this.btnConnectTo.Text = "Connect to database";
            this.btnConnectTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnectTo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConnectTo.UseControlTextForeColorOnMouseEnterIfLightweight = false;
            this.btnConnectTo.UseVisualStyleBackColor = false;
            this.btnConnectTo.Click += new System.EventHandler(ConnectToCurrentConnectionString);
            // 
            // menuConnectTo
            // 
            this.menuConnectTo.MinimumSize = new System.Drawing.Size(360, 0);
            this.menuConnectTo.Name = "menuConnectTo";
            this.menuConnectTo.Size = new System.Drawing.Size(360, 4);
            // 
            // btnSetUpDatabaseConnections
            // 
            this.btnSetUpDatabaseConnections.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSetUpDatabaseConnections.BackColor = System.Drawing.SystemColors.Window;
            this.btnSetUpDatabaseConnections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Cog32;
            this.btnSetUpDatabaseConnections.InstructionText = "Add, remove, edit or test connection strings";
            this.btnSetUpDatabaseConnections.Location = new System.Drawing.Point(282, 68);
            this.btnSetUpDatabaseConnections.Name = "btnSetUpDatabaseConnections";
            this.btnSetUpDatabaseConnections.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.btnSetUpDatabaseConnections.Size = new System.Drawing.Size(400, 62);
            this.btnSetUpDatabaseConnections.TabIndex = 1;
            this.btnSetUpDatabaseConnections.Text = "Set up database connection strings...";
            this.btnSetUpDatabaseConnections.UseVisualStyleBackColor = false;
            this.btnSetUpDatabaseConnections.Click += new System.EventHandler(SetUpDatabaseConnections);
            // 
            // lblLogo
            // 
            this.lblLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLogo.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TelriRexLogoWithTextGrey198x62;
            this.lblLogo.Location = new System.Drawing.Point(12, 56);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(198, 62);
            this.lblLogo.TabIndex = 0;
            // 
            // vsToolStripExtender
            // 
            this.vsToolStripExtender.DefaultRenderer = null;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.pnlHatch);
            this.Controls.Add(this.pnlToolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.pnlMenu);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.MinimumSize = new System.Drawing.Size(980, 720);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelriRex";
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.pnlMenuRight.ResumeLayout(false);
            this.pnlMenuRight.PerformLayout();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnlToolStrip.ResumeLayout(false);
            this.pnlToolStripButtons.ResumeLayout(false);
            this.pnlCurrentProject.ResumeLayout(false);
            this.pnlCurrentProjectIn.ResumeLayout(false);
            this.pnlCurrentProjectIn.PerformLayout();
            this.pnlToolStripDrives.ResumeLayout(false);
            this.pnlToolStripDrivesIn.ResumeLayout(false);
            this.pnlToolStripApps.ResumeLayout(false);
            this.pnlToolStripAppsIn.ResumeLayout(false);
            this.pnlEmail.ResumeLayout(false);
            this.pnlEmailIn.ResumeLayout(false);
            this.menuApps.ResumeLayout(false);
            this.pnlToolStripExplorers.ResumeLayout(false);
            this.pnlToolStripExplorersIn.ResumeLayout(false);
            this.pnlToolStripNew.ResumeLayout(false);
            this.pnlHatch.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
