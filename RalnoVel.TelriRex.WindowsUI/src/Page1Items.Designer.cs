namespace RalnoVel.TelriRex.WindowsUI
{
	partial class Page1Items
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabDrawings = new System.Windows.Forms.TabPage();
			this.pnlDrawingsGrid = new System.Windows.Forms.Panel();
			this.splitDrawings = new System.Windows.Forms.SpltContainer();
			this.gridDrawings = new Dravidor.Windows.Grid();
			this.menuGridDrawings = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuSelectHighlighted = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectHighlightedDwg = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectHighlightedPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectHighlightedDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorCheckSelected = new System.Windows.Forms.ToolStripSeparator();
			this.menuSelectHighlightedDwgPdfDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearHighlighted = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearHighlightedDwg = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearHighlightedPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearHighlightedDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorUncheckSelected = new System.Windows.Forms.ToolStripSeparator();
			this.menuClearHighlightedDwgPdfDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectAllDwg = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectAllPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectAllDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorCheckAll = new System.Windows.Forms.ToolStripSeparator();
			this.menuSelectAllDwgPdfDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearAllDwg = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearAllPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClearAllDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorUncheckAll = new System.Windows.Forms.ToolStripSeparator();
			this.menuClearAllDwgPdfDwf = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlPreviewHandlerDrawings = new Dravidor.Windows.CtlPreviewHandler();
			this.pnlDrawingsTop = new System.Windows.Forms.Panel();
			this.btnReloadDrawings = new System.Windows.Forms.BtnButton();
			this.lblDrawings_2 = new System.Windows.Forms.Label();
			this.btnFilterJobs = new System.Windows.Forms.BtnLightweight();
			this.chkDrawingsShowSelectedItemsOnly = new System.Windows.Forms.ChkLightweight();
			this.ctlPreviewHandlerMenuDrawings = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.chkUseDrawingAlternativeNumbers = new System.Windows.Forms.ChkCheckBox();
			this.pnlSearchDrawings = new System.Windows.Forms.Panel();
			this.searchBoxDrawings = new Dravidor.Windows.SearchBox();
			this.tabRelatedFiles = new System.Windows.Forms.TabPage();
			this.pnlGridRelatedFiles = new System.Windows.Forms.Panel();
			this.splitRelatedFiles = new System.Windows.Forms.SpltContainer();
			this.gridRelatedFiles = new Dravidor.Windows.GridSelectable();
			this.ctlPreviewHandlerRelatedFiles = new Dravidor.Windows.CtlPreviewHandler();
			this.pnlRelatedFilesTop = new System.Windows.Forms.Panel();
			this.btnReloadRelatedFiles = new System.Windows.Forms.BtnButton();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSelectRelatedFilesForSelectedDrawings = new System.Windows.Forms.BtnLightweight();
			this.chkRelatedFilesShowCurrentRevsOnly = new System.Windows.Forms.ChkCheckBox();
			this.chkRelatedFilesShowSelectedItemsOnly = new System.Windows.Forms.ChkLightweight();
			this.ctlPreviewHandlerMenuRelatedFiles = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.pnlSearchRelatedFiles = new System.Windows.Forms.Panel();
			this.searchBoxRelatedFiles = new Dravidor.Windows.SearchBox();
			this.tabOtherAttachments = new System.Windows.Forms.TabPage();
			this.pnlGridOtherAttachments = new System.Windows.Forms.Panel();
			this.splitOtherAttachments = new System.Windows.Forms.SpltContainer();
			this.gridOtherAttachments = new Dravidor.Windows.Grid();
			this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDateModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bindOtherAttachments = new System.Windows.Forms.BindingSource(this.components);
			this.ctlPreviewHandlerOtherAttachments = new Dravidor.Windows.CtlPreviewHandler();
			this.pnlTopOtherAttachments = new System.Windows.Forms.Panel();
			this.ctlPreviewHandlerMenuOtherAttachments = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.btnAddOtherAttachment = new System.Windows.Forms.BtnLightweight();
			this.btnDeleteOtherAttachment = new System.Windows.Forms.BtnLightweight();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.bindDrawings = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.bindRelatedFiles = new System.Windows.Forms.BindingSource(this.components);
			this.chkShowRedundant = new System.Windows.Forms.ChkLightweight();
			this.lblDrawings_1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.bindIssue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tabs.SuspendLayout();
			this.tabDrawings.SuspendLayout();
			this.pnlDrawingsGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitDrawings)).BeginInit();
			this.splitDrawings.Panel1.SuspendLayout();
			this.splitDrawings.Panel2.SuspendLayout();
			this.splitDrawings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDrawings)).BeginInit();
			this.menuGridDrawings.SuspendLayout();
			this.pnlDrawingsTop.SuspendLayout();
			this.pnlSearchDrawings.SuspendLayout();
			this.tabRelatedFiles.SuspendLayout();
			this.pnlGridRelatedFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitRelatedFiles)).BeginInit();
			this.splitRelatedFiles.Panel1.SuspendLayout();
			this.splitRelatedFiles.Panel2.SuspendLayout();
			this.splitRelatedFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridRelatedFiles)).BeginInit();
			this.pnlRelatedFilesTop.SuspendLayout();
			this.pnlSearchRelatedFiles.SuspendLayout();
			this.tabOtherAttachments.SuspendLayout();
			this.pnlGridOtherAttachments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitOtherAttachments)).BeginInit();
			this.splitOtherAttachments.Panel1.SuspendLayout();
			this.splitOtherAttachments.Panel2.SuspendLayout();
			this.splitOtherAttachments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridOtherAttachments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindOtherAttachments)).BeginInit();
			this.pnlTopOtherAttachments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindDrawings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRelatedFiles)).BeginInit();
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabDrawings);
			this.tabs.Controls.Add(this.tabRelatedFiles);
			this.tabs.Controls.Add(this.tabOtherAttachments);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.ImageList = this.imageList;
			this.tabs.Location = new System.Drawing.Point(0, 0);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.ShowToolTips = true;
			this.tabs.Size = new System.Drawing.Size(900, 600);
			this.tabs.TabIndex = 0;
			this.tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabsSelectedIndexChanged);
			// 
			// tabDrawings
			// 
			this.tabDrawings.Controls.Add(this.pnlDrawingsGrid);
			this.tabDrawings.Controls.Add(this.pnlDrawingsTop);
			this.tabDrawings.Location = new System.Drawing.Point(4, 24);
			this.tabDrawings.Name = "tabDrawings";
			this.tabDrawings.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabDrawings.Size = new System.Drawing.Size(892, 572);
			this.tabDrawings.TabIndex = 0;
			this.tabDrawings.Text = "Drawings";
			this.tabDrawings.UseVisualStyleBackColor = true;
			// 
			// pnlDrawingsGrid
			// 
			this.pnlDrawingsGrid.Controls.Add(this.splitDrawings);
			this.pnlDrawingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDrawingsGrid.Location = new System.Drawing.Point(0, 34);
			this.pnlDrawingsGrid.Name = "pnlDrawingsGrid";
			this.pnlDrawingsGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.pnlDrawingsGrid.Size = new System.Drawing.Size(890, 537);
			this.pnlDrawingsGrid.TabIndex = 2;
			// 
			// splitDrawings
			// 
			this.splitDrawings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitDrawings.Location = new System.Drawing.Point(6, 0);
			this.splitDrawings.Name = "splitDrawings";
			// 
			// splitDrawings.Panel1
			// 
			this.splitDrawings.Panel1.Controls.Add(this.gridDrawings);
			// 
			// splitDrawings.Panel2
			// 
			this.splitDrawings.Panel2.Controls.Add(this.ctlPreviewHandlerDrawings);
			this.splitDrawings.Size = new System.Drawing.Size(878, 531);
			this.splitDrawings.SplitterDistance = 585;
			this.splitDrawings.TabIndex = 1;
			// 
			// gridDrawings
			// 
			this.gridDrawings.ContextMenuStrip = this.menuGridDrawings;
			this.gridDrawings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDrawings.Location = new System.Drawing.Point(0, 0);
			this.gridDrawings.MultiSelect = true;
			this.gridDrawings.Name = "gridDrawings";
			this.gridDrawings.ReadOnly = false;
			this.gridDrawings.ShowCellErrors = false;
			this.gridDrawings.ShowEditingIcon = false;
			this.gridDrawings.ShowRowErrors = false;
			this.gridDrawings.Size = new System.Drawing.Size(585, 531);
			this.gridDrawings.TabIndex = 0;
			this.gridDrawings.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellEnter);
			this.gridDrawings.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridDrawingsCellMouseDoubleClick);
			this.gridDrawings.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnGridDrawingsCurrentCellDirtyStateChanged);
			this.gridDrawings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridDrawingsKeyUp);
			// 
			// menuGridDrawings
			// 
			this.menuGridDrawings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuSelectHighlighted,
			this.menuClearHighlighted,
			this.menuSeparator,
			this.menuSelectAll,
			this.menuClearAll});
			this.menuGridDrawings.Name = "menuGrid";
			this.menuGridDrawings.Size = new System.Drawing.Size(170, 98);
			// 
			// menuSelectHighlighted
			// 
			this.menuSelectHighlighted.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuSelectHighlightedDwg,
			this.menuSelectHighlightedPdf,
			this.menuSelectHighlightedDwf,
			this.separatorCheckSelected,
			this.menuSelectHighlightedDwgPdfDwf});
			this.menuSelectHighlighted.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Checked16;
			this.menuSelectHighlighted.Name = "menuSelectHighlighted";
			this.menuSelectHighlighted.Size = new System.Drawing.Size(169, 22);
			this.menuSelectHighlighted.Text = "Select highlighted";
			// 
			// menuSelectHighlightedDwg
			// 
			this.menuSelectHighlightedDwg.Name = "menuSelectHighlightedDwg";
			this.menuSelectHighlightedDwg.Size = new System.Drawing.Size(169, 22);
			this.menuSelectHighlightedDwg.Text = "DWG";
			this.menuSelectHighlightedDwg.Click += new System.EventHandler(this.CheckSelected);
			// 
			// menuSelectHighlightedPdf
			// 
			this.menuSelectHighlightedPdf.Name = "menuSelectHighlightedPdf";
			this.menuSelectHighlightedPdf.Size = new System.Drawing.Size(169, 22);
			this.menuSelectHighlightedPdf.Text = "PDF";
			this.menuSelectHighlightedPdf.Click += new System.EventHandler(this.CheckSelected);
			// 
			// menuSelectHighlightedDwf
			// 
			this.menuSelectHighlightedDwf.Name = "menuSelectHighlightedDwf";
			this.menuSelectHighlightedDwf.Size = new System.Drawing.Size(169, 22);
			this.menuSelectHighlightedDwf.Text = "DWF";
			this.menuSelectHighlightedDwf.Click += new System.EventHandler(this.CheckSelected);
			// 
			// separatorCheckSelected
			// 
			this.separatorCheckSelected.Name = "separatorCheckSelected";
			this.separatorCheckSelected.Size = new System.Drawing.Size(166, 6);
			// 
			// menuSelectHighlightedDwgPdfDwf
			// 
			this.menuSelectHighlightedDwgPdfDwf.Name = "menuSelectHighlightedDwgPdfDwf";
			this.menuSelectHighlightedDwgPdfDwf.Size = new System.Drawing.Size(169, 22);
			this.menuSelectHighlightedDwgPdfDwf.Text = "DWG, PDF && DWF";
			this.menuSelectHighlightedDwgPdfDwf.Click += new System.EventHandler(this.CheckSelected);
			// 
			// menuClearHighlighted
			// 
			this.menuClearHighlighted.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuClearHighlightedDwg,
			this.menuClearHighlightedPdf,
			this.menuClearHighlightedDwf,
			this.separatorUncheckSelected,
			this.menuClearHighlightedDwgPdfDwf});
			this.menuClearHighlighted.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Unchecked16;
			this.menuClearHighlighted.Name = "menuClearHighlighted";
			this.menuClearHighlighted.Size = new System.Drawing.Size(169, 22);
			this.menuClearHighlighted.Text = "Clear highlighted";
			// 
			// menuClearHighlightedDwg
			// 
			this.menuClearHighlightedDwg.Name = "menuClearHighlightedDwg";
			this.menuClearHighlightedDwg.Size = new System.Drawing.Size(169, 22);
			this.menuClearHighlightedDwg.Text = "DWG";
			this.menuClearHighlightedDwg.Click += new System.EventHandler(this.UncheckSelected);
			// 
			// menuClearHighlightedPdf
			// 
			this.menuClearHighlightedPdf.Name = "menuClearHighlightedPdf";
			this.menuClearHighlightedPdf.Size = new System.Drawing.Size(169, 22);
			this.menuClearHighlightedPdf.Text = "PDF";
			this.menuClearHighlightedPdf.Click += new System.EventHandler(this.UncheckSelected);
			// 
			// menuClearHighlightedDwf
			// 
			this.menuClearHighlightedDwf.Name = "menuClearHighlightedDwf";
			this.menuClearHighlightedDwf.Size = new System.Drawing.Size(169, 22);
			this.menuClearHighlightedDwf.Text = "DWF";
			this.menuClearHighlightedDwf.Click += new System.EventHandler(this.UncheckSelected);
			// 
			// separatorUncheckSelected
			// 
			this.separatorUncheckSelected.Name = "separatorUncheckSelected";
			this.separatorUncheckSelected.Size = new System.Drawing.Size(166, 6);
			// 
			// menuClearHighlightedDwgPdfDwf
			// 
			this.menuClearHighlightedDwgPdfDwf.Name = "menuClearHighlightedDwgPdfDwf";
			this.menuClearHighlightedDwgPdfDwf.Size = new System.Drawing.Size(169, 22);
			this.menuClearHighlightedDwgPdfDwf.Text = "DWG, PDF && DWF";
			this.menuClearHighlightedDwgPdfDwf.Click += new System.EventHandler(this.UncheckSelected);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = "menuSeparator";
			this.menuSeparator.Size = new System.Drawing.Size(166, 6);
			// 
			// menuSelectAll
			// 
			this.menuSelectAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuSelectAllDwg,
			this.menuSelectAllPdf,
			this.menuSelectAllDwf,
			this.separatorCheckAll,
			this.menuSelectAllDwgPdfDwf});
			this.menuSelectAll.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.CheckAll16;
			this.menuSelectAll.Name = "menuSelectAll";
			this.menuSelectAll.Size = new System.Drawing.Size(169, 22);
			this.menuSelectAll.Text = "Select &all";
			// 
			// menuSelectAllDwg
			// 
			this.menuSelectAllDwg.Name = "menuSelectAllDwg";
			this.menuSelectAllDwg.Size = new System.Drawing.Size(169, 22);
			this.menuSelectAllDwg.Text = "DWG";
			this.menuSelectAllDwg.Click += new System.EventHandler(this.CheckAll);
			// 
			// menuSelectAllPdf
			// 
			this.menuSelectAllPdf.Name = "menuSelectAllPdf";
			this.menuSelectAllPdf.Size = new System.Drawing.Size(169, 22);
			this.menuSelectAllPdf.Text = "PDF";
			this.menuSelectAllPdf.Click += new System.EventHandler(this.CheckAll);
			// 
			// menuSelectAllDwf
			// 
			this.menuSelectAllDwf.Name = "menuSelectAllDwf";
			this.menuSelectAllDwf.Size = new System.Drawing.Size(169, 22);
			this.menuSelectAllDwf.Text = "DWF";
			this.menuSelectAllDwf.Click += new System.EventHandler(this.CheckAll);
			// 
			// separatorCheckAll
			// 
			this.separatorCheckAll.Name = "separatorCheckAll";
			this.separatorCheckAll.Size = new System.Drawing.Size(166, 6);
			// 
			// menuSelectAllDwgPdfDwf
			// 
			this.menuSelectAllDwgPdfDwf.Name = "menuSelectAllDwgPdfDwf";
			this.menuSelectAllDwgPdfDwf.Size = new System.Drawing.Size(169, 22);
			this.menuSelectAllDwgPdfDwf.Text = "DWG, PDF && DWF";
			this.menuSelectAllDwgPdfDwf.Click += new System.EventHandler(this.CheckAll);
			// 
			// menuClearAll
			// 
			this.menuClearAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuClearAllDwg,
			this.menuClearAllPdf,
			this.menuClearAllDwf,
			this.separatorUncheckAll,
			this.menuClearAllDwgPdfDwf});
			this.menuClearAll.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.UncheckAll16;
			this.menuClearAll.Name = "menuClearAll";
			this.menuClearAll.Size = new System.Drawing.Size(169, 22);
			this.menuClearAll.Text = "Clear all";
			// 
			// menuClearAllDwg
			// 
			this.menuClearAllDwg.Name = "menuClearAllDwg";
			this.menuClearAllDwg.Size = new System.Drawing.Size(169, 22);
			this.menuClearAllDwg.Text = "DWG";
			this.menuClearAllDwg.Click += new System.EventHandler(this.UncheckAll);
			// 
			// menuClearAllPdf
			// 
			this.menuClearAllPdf.Name = "menuClearAllPdf";
			this.menuClearAllPdf.Size = new System.Drawing.Size(169, 22);
			this.menuClearAllPdf.Text = "PDF";
			this.menuClearAllPdf.Click += new System.EventHandler(this.UncheckAll);
			// 
			// menuClearAllDwf
			// 
			this.menuClearAllDwf.Name = "menuClearAllDwf";
			this.menuClearAllDwf.Size = new System.Drawing.Size(169, 22);
			this.menuClearAllDwf.Text = "DWF";
			this.menuClearAllDwf.Click += new System.EventHandler(this.UncheckAll);
			// 
			// separatorUncheckAll
			// 
			this.separatorUncheckAll.Name = "separatorUncheckAll";
			this.separatorUncheckAll.Size = new System.Drawing.Size(166, 6);
			// 
			// menuClearAllDwgPdfDwf
			// 
			this.menuClearAllDwgPdfDwf.Name = "menuClearAllDwgPdfDwf";
			this.menuClearAllDwgPdfDwf.Size = new System.Drawing.Size(169, 22);
			this.menuClearAllDwgPdfDwf.Text = "DWG, PDF && DWF";
			this.menuClearAllDwgPdfDwf.Click += new System.EventHandler(this.UncheckAll);
			// 
			// ctlPreviewHandlerDrawings
			// 
			this.ctlPreviewHandlerDrawings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandlerDrawings.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandlerDrawings.Name = "ctlPreviewHandlerDrawings";
			this.ctlPreviewHandlerDrawings.Size = new System.Drawing.Size(289, 531);
			this.ctlPreviewHandlerDrawings.TabIndex = 0;
			// 
			// pnlDrawingsTop
			// 
			this.pnlDrawingsTop.Controls.Add(this.chkShowRedundant);
			this.pnlDrawingsTop.Controls.Add(this.lblDrawings_1);
			this.pnlDrawingsTop.Controls.Add(this.btnReloadDrawings);
			this.pnlDrawingsTop.Controls.Add(this.lblDrawings_2);
			this.pnlDrawingsTop.Controls.Add(this.btnFilterJobs);
			this.pnlDrawingsTop.Controls.Add(this.chkDrawingsShowSelectedItemsOnly);
			this.pnlDrawingsTop.Controls.Add(this.ctlPreviewHandlerMenuDrawings);
			this.pnlDrawingsTop.Controls.Add(this.chkUseDrawingAlternativeNumbers);
			this.pnlDrawingsTop.Controls.Add(this.pnlSearchDrawings);
			this.pnlDrawingsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDrawingsTop.Location = new System.Drawing.Point(0, 2);
			this.pnlDrawingsTop.Name = "pnlDrawingsTop";
			this.pnlDrawingsTop.Padding = new System.Windows.Forms.Padding(0, 6, 0, 3);
			this.pnlDrawingsTop.Size = new System.Drawing.Size(890, 32);
			this.pnlDrawingsTop.TabIndex = 1;
			// 
			// btnReloadDrawings
			// 
			this.btnReloadDrawings.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnReloadDrawings.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
			this.btnReloadDrawings.IsLightweight = true;
			this.btnReloadDrawings.Location = new System.Drawing.Point(579, 6);
			this.btnReloadDrawings.Name = "btnReloadDrawings";
			this.btnReloadDrawings.Size = new System.Drawing.Size(23, 23);
			this.btnReloadDrawings.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnReloadDrawings, "Reload from database");
			this.btnReloadDrawings.Click += new System.EventHandler(this.ReloadDrawings);
			// 
			// lblDrawings_2
			// 
			this.lblDrawings_2.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblDrawings_2.Location = new System.Drawing.Point(602, 6);
			this.lblDrawings_2.Name = "lblDrawings_2";
			this.lblDrawings_2.Size = new System.Drawing.Size(6, 23);
			this.lblDrawings_2.TabIndex = 1;
			// 
			// btnFilterJobs
			// 
			this.btnFilterJobs.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Filter16;
			this.btnFilterJobs.IsLightweight = true;
			this.btnFilterJobs.Location = new System.Drawing.Point(6, 6);
			this.btnFilterJobs.Name = "btnFilterJobs";
			this.btnFilterJobs.Size = new System.Drawing.Size(23, 23);
			this.btnFilterJobs.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnFilterJobs, "Filter by job");
			this.btnFilterJobs.Visible = false;
			this.btnFilterJobs.Click += new System.EventHandler(this.FilterJobs);
			// 
			// chkDrawingsShowSelectedItemsOnly
			// 
			this.chkDrawingsShowSelectedItemsOnly.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkDrawingsShowSelectedItemsOnly.AutoSize = true;
			this.chkDrawingsShowSelectedItemsOnly.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkDrawingsShowSelectedItemsOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.View16;
			this.chkDrawingsShowSelectedItemsOnly.Location = new System.Drawing.Point(608, 6);
			this.chkDrawingsShowSelectedItemsOnly.MinimumSize = new System.Drawing.Size(23, 23);
			this.chkDrawingsShowSelectedItemsOnly.Name = "chkDrawingsShowSelectedItemsOnly";
			this.chkDrawingsShowSelectedItemsOnly.Size = new System.Drawing.Size(23, 23);
			this.chkDrawingsShowSelectedItemsOnly.TabIndex = 2;
			this.chkDrawingsShowSelectedItemsOnly.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip.SetToolTip(this.chkDrawingsShowSelectedItemsOnly, "Show selected drawings only");
			this.chkDrawingsShowSelectedItemsOnly.UseVisualStyleBackColor = false;
			this.chkDrawingsShowSelectedItemsOnly.CheckedChanged += new System.EventHandler(this.ApplySelectedDrawingsFilter);
			// 
			// ctlPreviewHandlerMenuDrawings
			// 
			this.ctlPreviewHandlerMenuDrawings.CtlPreviewHandler = this.ctlPreviewHandlerDrawings;
			this.ctlPreviewHandlerMenuDrawings.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctlPreviewHandlerMenuDrawings.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPreviewHandlerMenuDrawings.Location = new System.Drawing.Point(631, 6);
			this.ctlPreviewHandlerMenuDrawings.Name = "ctlPreviewHandlerMenuDrawings";
			this.ctlPreviewHandlerMenuDrawings.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenuDrawings.SplitContainer = this.splitDrawings;
			this.ctlPreviewHandlerMenuDrawings.TabIndex = 3;
			// 
			// chkUseDrawingAlternativeNumbers
			// 
			this.chkUseDrawingAlternativeNumbers.AutoSize = true;
			this.chkUseDrawingAlternativeNumbers.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindIssue, "UseDrawingAlternativeNumbers", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkUseDrawingAlternativeNumbers.Location = new System.Drawing.Point(35, 9);
			this.chkUseDrawingAlternativeNumbers.Name = "chkUseDrawingAlternativeNumbers";
			this.chkUseDrawingAlternativeNumbers.Size = new System.Drawing.Size(252, 19);
			this.chkUseDrawingAlternativeNumbers.TabIndex = 5;
			this.chkUseDrawingAlternativeNumbers.Text = "Use alt. numbers && revs for zip item names";
			this.toolTip.SetToolTip(this.chkUseDrawingAlternativeNumbers, "Issue drawings using their alternative\r\ndrawing numbers and revision codes.\r\n\r\nThis does not affect the original files,\r\nonly the copies included in the zips.\r\n");
			this.chkUseDrawingAlternativeNumbers.UseVisualStyleBackColor = true;
			// 
			// pnlSearchDrawings
			// 
			this.pnlSearchDrawings.Controls.Add(this.searchBoxDrawings);
			this.pnlSearchDrawings.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSearchDrawings.Location = new System.Drawing.Point(654, 6);
			this.pnlSearchDrawings.Name = "pnlSearchDrawings";
			this.pnlSearchDrawings.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.pnlSearchDrawings.Size = new System.Drawing.Size(236, 23);
			this.pnlSearchDrawings.TabIndex = 10;
			// 
			// searchBoxDrawings
			// 
			this.searchBoxDrawings.BackColor = System.Drawing.Color.Transparent;
			this.searchBoxDrawings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchBoxDrawings.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBoxDrawings.Location = new System.Drawing.Point(0, 0);
			this.searchBoxDrawings.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
			this.searchBoxDrawings.MinimumSize = new System.Drawing.Size(185, 23);
			this.searchBoxDrawings.Name = "searchBoxDrawings";
			this.searchBoxDrawings.Size = new System.Drawing.Size(230, 23);
			this.searchBoxDrawings.TabIndex = 1;
			// 
			// tabRelatedFiles
			// 
			this.tabRelatedFiles.Controls.Add(this.pnlGridRelatedFiles);
			this.tabRelatedFiles.Controls.Add(this.pnlRelatedFilesTop);
			this.tabRelatedFiles.Location = new System.Drawing.Point(4, 24);
			this.tabRelatedFiles.Name = "tabRelatedFiles";
			this.tabRelatedFiles.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabRelatedFiles.Size = new System.Drawing.Size(892, 572);
			this.tabRelatedFiles.TabIndex = 4;
			this.tabRelatedFiles.Text = "Related files";
			this.tabRelatedFiles.ToolTipText = "Drawing related files";
			this.tabRelatedFiles.UseVisualStyleBackColor = true;
			// 
			// pnlGridRelatedFiles
			// 
			this.pnlGridRelatedFiles.Controls.Add(this.splitRelatedFiles);
			this.pnlGridRelatedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGridRelatedFiles.Location = new System.Drawing.Point(0, 34);
			this.pnlGridRelatedFiles.Name = "pnlGridRelatedFiles";
			this.pnlGridRelatedFiles.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.pnlGridRelatedFiles.Size = new System.Drawing.Size(890, 537);
			this.pnlGridRelatedFiles.TabIndex = 4;
			// 
			// splitRelatedFiles
			// 
			this.splitRelatedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitRelatedFiles.Location = new System.Drawing.Point(6, 0);
			this.splitRelatedFiles.Name = "splitRelatedFiles";
			// 
			// splitRelatedFiles.Panel1
			// 
			this.splitRelatedFiles.Panel1.Controls.Add(this.gridRelatedFiles);
			// 
			// splitRelatedFiles.Panel2
			// 
			this.splitRelatedFiles.Panel2.Controls.Add(this.ctlPreviewHandlerRelatedFiles);
			this.splitRelatedFiles.Size = new System.Drawing.Size(878, 531);
			this.splitRelatedFiles.SplitterDistance = 585;
			this.splitRelatedFiles.TabIndex = 1;
			// 
			// gridRelatedFiles
			// 
			this.gridRelatedFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.gridRelatedFiles.DataPropertyName = "Selected";
			this.gridRelatedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridRelatedFiles.Location = new System.Drawing.Point(0, 0);
			this.gridRelatedFiles.MultiSelect = true;
			this.gridRelatedFiles.Name = "gridRelatedFiles";
			this.gridRelatedFiles.ReadOnly = false;
			this.gridRelatedFiles.ShowCellErrors = false;
			this.gridRelatedFiles.ShowEditingIcon = false;
			this.gridRelatedFiles.ShowRowErrors = false;
			this.gridRelatedFiles.Size = new System.Drawing.Size(585, 531);
			this.gridRelatedFiles.TabIndex = 0;
			// 
			// ctlPreviewHandlerRelatedFiles
			// 
			this.ctlPreviewHandlerRelatedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandlerRelatedFiles.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandlerRelatedFiles.Name = "ctlPreviewHandlerRelatedFiles";
			this.ctlPreviewHandlerRelatedFiles.Size = new System.Drawing.Size(289, 531);
			this.ctlPreviewHandlerRelatedFiles.TabIndex = 0;
			// 
			// pnlRelatedFilesTop
			// 
			this.pnlRelatedFilesTop.Controls.Add(this.btnReloadRelatedFiles);
			this.pnlRelatedFilesTop.Controls.Add(this.label2);
			this.pnlRelatedFilesTop.Controls.Add(this.btnSelectRelatedFilesForSelectedDrawings);
			this.pnlRelatedFilesTop.Controls.Add(this.chkRelatedFilesShowCurrentRevsOnly);
			this.pnlRelatedFilesTop.Controls.Add(this.chkRelatedFilesShowSelectedItemsOnly);
			this.pnlRelatedFilesTop.Controls.Add(this.ctlPreviewHandlerMenuRelatedFiles);
			this.pnlRelatedFilesTop.Controls.Add(this.pnlSearchRelatedFiles);
			this.pnlRelatedFilesTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRelatedFilesTop.Location = new System.Drawing.Point(0, 2);
			this.pnlRelatedFilesTop.Name = "pnlRelatedFilesTop";
			this.pnlRelatedFilesTop.Padding = new System.Windows.Forms.Padding(0, 6, 0, 3);
			this.pnlRelatedFilesTop.Size = new System.Drawing.Size(890, 32);
			this.pnlRelatedFilesTop.TabIndex = 3;
			// 
			// btnReloadRelatedFiles
			// 
			this.btnReloadRelatedFiles.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnReloadRelatedFiles.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
			this.btnReloadRelatedFiles.IsLightweight = true;
			this.btnReloadRelatedFiles.Location = new System.Drawing.Point(580, 6);
			this.btnReloadRelatedFiles.Name = "btnReloadRelatedFiles";
			this.btnReloadRelatedFiles.Size = new System.Drawing.Size(23, 23);
			this.btnReloadRelatedFiles.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnReloadRelatedFiles, "Reload from database");
			this.btnReloadRelatedFiles.Click += new System.EventHandler(this.ReloadRelatedFiles);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Right;
			this.label2.Location = new System.Drawing.Point(603, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(6, 23);
			this.label2.TabIndex = 4;
			// 
			// btnSelectRelatedFilesForSelectedDrawings
			// 
			this.btnSelectRelatedFilesForSelectedDrawings.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnSelectRelatedFilesForSelectedDrawings.IsLightweight = true;
			this.btnSelectRelatedFilesForSelectedDrawings.Location = new System.Drawing.Point(6, 6);
			this.btnSelectRelatedFilesForSelectedDrawings.Name = "btnSelectRelatedFilesForSelectedDrawings";
			this.btnSelectRelatedFilesForSelectedDrawings.Size = new System.Drawing.Size(23, 23);
			this.btnSelectRelatedFilesForSelectedDrawings.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnSelectRelatedFilesForSelectedDrawings, "Select related files for\r\nthe selected drawings");
			this.btnSelectRelatedFilesForSelectedDrawings.Click += new System.EventHandler(this.SelectRelatedFilesForSelectedDrawings);
			// 
			// chkRelatedFilesShowCurrentRevsOnly
			// 
			this.chkRelatedFilesShowCurrentRevsOnly.AutoSize = true;
			this.chkRelatedFilesShowCurrentRevsOnly.Checked = true;
			this.chkRelatedFilesShowCurrentRevsOnly.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRelatedFilesShowCurrentRevsOnly.Location = new System.Drawing.Point(35, 9);
			this.chkRelatedFilesShowCurrentRevsOnly.Name = "chkRelatedFilesShowCurrentRevsOnly";
			this.chkRelatedFilesShowCurrentRevsOnly.Size = new System.Drawing.Size(171, 19);
			this.chkRelatedFilesShowCurrentRevsOnly.TabIndex = 2;
			this.chkRelatedFilesShowCurrentRevsOnly.Text = "Show current revisions only";
			this.chkRelatedFilesShowCurrentRevsOnly.UseVisualStyleBackColor = true;
			this.chkRelatedFilesShowCurrentRevsOnly.CheckedChanged += new System.EventHandler(this.ApplyRelatedFilesCurrentRevFilter);
			// 
			// chkRelatedFilesShowSelectedItemsOnly
			// 
			this.chkRelatedFilesShowSelectedItemsOnly.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkRelatedFilesShowSelectedItemsOnly.AutoSize = true;
			this.chkRelatedFilesShowSelectedItemsOnly.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkRelatedFilesShowSelectedItemsOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.View16;
			this.chkRelatedFilesShowSelectedItemsOnly.Location = new System.Drawing.Point(609, 6);
			this.chkRelatedFilesShowSelectedItemsOnly.Name = "chkRelatedFilesShowSelectedItemsOnly";
			this.chkRelatedFilesShowSelectedItemsOnly.Size = new System.Drawing.Size(22, 23);
			this.chkRelatedFilesShowSelectedItemsOnly.TabIndex = 5;
			this.chkRelatedFilesShowSelectedItemsOnly.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip.SetToolTip(this.chkRelatedFilesShowSelectedItemsOnly, "Show selected related files only");
			this.chkRelatedFilesShowSelectedItemsOnly.UseVisualStyleBackColor = true;
			// 
			// ctlPreviewHandlerMenuRelatedFiles
			// 
			this.ctlPreviewHandlerMenuRelatedFiles.CtlPreviewHandler = this.ctlPreviewHandlerRelatedFiles;
			this.ctlPreviewHandlerMenuRelatedFiles.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctlPreviewHandlerMenuRelatedFiles.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPreviewHandlerMenuRelatedFiles.Location = new System.Drawing.Point(631, 6);
			this.ctlPreviewHandlerMenuRelatedFiles.Name = "ctlPreviewHandlerMenuRelatedFiles";
			this.ctlPreviewHandlerMenuRelatedFiles.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenuRelatedFiles.SplitContainer = this.splitRelatedFiles;
			this.ctlPreviewHandlerMenuRelatedFiles.TabIndex = 6;
			// 
			// pnlSearchRelatedFiles
			// 
			this.pnlSearchRelatedFiles.Controls.Add(this.searchBoxRelatedFiles);
			this.pnlSearchRelatedFiles.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSearchRelatedFiles.Location = new System.Drawing.Point(654, 6);
			this.pnlSearchRelatedFiles.Name = "pnlSearchRelatedFiles";
			this.pnlSearchRelatedFiles.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.pnlSearchRelatedFiles.Size = new System.Drawing.Size(236, 23);
			this.pnlSearchRelatedFiles.TabIndex = 10;
			// 
			// searchBoxRelatedFiles
			// 
			this.searchBoxRelatedFiles.BackColor = System.Drawing.Color.Transparent;
			this.searchBoxRelatedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchBoxRelatedFiles.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBoxRelatedFiles.Location = new System.Drawing.Point(0, 0);
			this.searchBoxRelatedFiles.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
			this.searchBoxRelatedFiles.MinimumSize = new System.Drawing.Size(185, 23);
			this.searchBoxRelatedFiles.Name = "searchBoxRelatedFiles";
			this.searchBoxRelatedFiles.Size = new System.Drawing.Size(230, 23);
			this.searchBoxRelatedFiles.TabIndex = 0;
			// 
			// tabOtherAttachments
			// 
			this.tabOtherAttachments.Controls.Add(this.pnlGridOtherAttachments);
			this.tabOtherAttachments.Controls.Add(this.pnlTopOtherAttachments);
			this.tabOtherAttachments.Location = new System.Drawing.Point(4, 24);
			this.tabOtherAttachments.Name = "tabOtherAttachments";
			this.tabOtherAttachments.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabOtherAttachments.Size = new System.Drawing.Size(892, 572);
			this.tabOtherAttachments.TabIndex = 2;
			this.tabOtherAttachments.Text = "Other attachments";
			this.tabOtherAttachments.UseVisualStyleBackColor = true;
			// 
			// pnlGridOtherAttachments
			// 
			this.pnlGridOtherAttachments.Controls.Add(this.splitOtherAttachments);
			this.pnlGridOtherAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGridOtherAttachments.Location = new System.Drawing.Point(0, 34);
			this.pnlGridOtherAttachments.Name = "pnlGridOtherAttachments";
			this.pnlGridOtherAttachments.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.pnlGridOtherAttachments.Size = new System.Drawing.Size(890, 537);
			this.pnlGridOtherAttachments.TabIndex = 1;
			// 
			// splitOtherAttachments
			// 
			this.splitOtherAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitOtherAttachments.Location = new System.Drawing.Point(6, 0);
			this.splitOtherAttachments.Name = "splitOtherAttachments";
			// 
			// splitOtherAttachments.Panel1
			// 
			this.splitOtherAttachments.Panel1.Controls.Add(this.gridOtherAttachments);
			// 
			// splitOtherAttachments.Panel2
			// 
			this.splitOtherAttachments.Panel2.Controls.Add(this.ctlPreviewHandlerOtherAttachments);
			this.splitOtherAttachments.Size = new System.Drawing.Size(878, 531);
			this.splitOtherAttachments.SplitterDistance = 585;
			this.splitOtherAttachments.TabIndex = 0;
			// 
			// gridOtherAttachments
			// 
			this.gridOtherAttachments.AllowUserToDeleteRows = true;
			this.gridOtherAttachments.AutoGenerateColumns = false;
			this.gridOtherAttachments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colFileName,
			this.colSize,
			this.colDateModified});
			this.gridOtherAttachments.DataSource = this.bindOtherAttachments;
			this.gridOtherAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridOtherAttachments.Location = new System.Drawing.Point(0, 0);
			this.gridOtherAttachments.MultiSelect = true;
			this.gridOtherAttachments.Name = "gridOtherAttachments";
			this.gridOtherAttachments.Size = new System.Drawing.Size(585, 531);
			this.gridOtherAttachments.TabIndex = 0;
			// 
			// colFileName
			// 
			this.colFileName.DataPropertyName = "FileName";
			this.colFileName.HeaderText = "File name";
			this.colFileName.Name = "colFileName";
			this.colFileName.ReadOnly = true;
			this.colFileName.ToolTipText = "File name";
			this.colFileName.Width = 300;
			// 
			// colSize
			// 
			this.colSize.DataPropertyName = "Size";
			this.colSize.HeaderText = "Size";
			this.colSize.Name = "colSize";
			this.colSize.ReadOnly = true;
			this.colSize.ToolTipText = "Size";
			// 
			// colDateModified
			// 
			this.colDateModified.DataPropertyName = "DateModified";
			this.colDateModified.HeaderText = "Date modified";
			this.colDateModified.Name = "colDateModified";
			this.colDateModified.ReadOnly = true;
			this.colDateModified.ToolTipText = "Date modified";
			this.colDateModified.Width = 150;
			// 
			// bindOtherAttachments
			// 
			this.bindOtherAttachments.DataSource = typeof(RalnoVel.TelriRex.Business.OtherAttachment);
			// 
			// ctlPreviewHandlerOtherAttachments
			// 
			this.ctlPreviewHandlerOtherAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandlerOtherAttachments.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandlerOtherAttachments.Name = "ctlPreviewHandlerOtherAttachments";
			this.ctlPreviewHandlerOtherAttachments.Size = new System.Drawing.Size(289, 531);
			this.ctlPreviewHandlerOtherAttachments.TabIndex = 0;
			// 
			// pnlTopOtherAttachments
			// 
			this.pnlTopOtherAttachments.Controls.Add(this.ctlPreviewHandlerMenuOtherAttachments);
			this.pnlTopOtherAttachments.Controls.Add(this.btnAddOtherAttachment);
			this.pnlTopOtherAttachments.Controls.Add(this.btnDeleteOtherAttachment);
			this.pnlTopOtherAttachments.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopOtherAttachments.Location = new System.Drawing.Point(0, 2);
			this.pnlTopOtherAttachments.Name = "pnlTopOtherAttachments";
			this.pnlTopOtherAttachments.Padding = new System.Windows.Forms.Padding(0, 6, 6, 3);
			this.pnlTopOtherAttachments.Size = new System.Drawing.Size(890, 32);
			this.pnlTopOtherAttachments.TabIndex = 0;
			// 
			// ctlPreviewHandlerMenuOtherAttachments
			// 
			this.ctlPreviewHandlerMenuOtherAttachments.CtlPreviewHandler = this.ctlPreviewHandlerOtherAttachments;
			this.ctlPreviewHandlerMenuOtherAttachments.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctlPreviewHandlerMenuOtherAttachments.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPreviewHandlerMenuOtherAttachments.Location = new System.Drawing.Point(861, 6);
			this.ctlPreviewHandlerMenuOtherAttachments.Name = "ctlPreviewHandlerMenuOtherAttachments";
			this.ctlPreviewHandlerMenuOtherAttachments.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenuOtherAttachments.SplitContainer = this.splitOtherAttachments;
			this.ctlPreviewHandlerMenuOtherAttachments.TabIndex = 2;
			// 
			// btnAddOtherAttachment
			// 
			this.btnAddOtherAttachment.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnAddOtherAttachment.IsLightweight = true;
			this.btnAddOtherAttachment.Location = new System.Drawing.Point(6, 6);
			this.btnAddOtherAttachment.Margin = new System.Windows.Forms.Padding(12, 6, 0, 3);
			this.btnAddOtherAttachment.Name = "btnAddOtherAttachment";
			this.btnAddOtherAttachment.Size = new System.Drawing.Size(23, 23);
			this.btnAddOtherAttachment.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAddOtherAttachment, "Add attachment");
			this.btnAddOtherAttachment.Click += new System.EventHandler(this.AddOtherAttachment);
			// 
			// btnDeleteOtherAttachment
			// 
			this.btnDeleteOtherAttachment.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDeleteOtherAttachment.IsLightweight = true;
			this.btnDeleteOtherAttachment.Location = new System.Drawing.Point(29, 6);
			this.btnDeleteOtherAttachment.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
			this.btnDeleteOtherAttachment.Name = "btnDeleteOtherAttachment";
			this.btnDeleteOtherAttachment.Size = new System.Drawing.Size(23, 23);
			this.btnDeleteOtherAttachment.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDeleteOtherAttachment, "Remove selected attachments");
			this.btnDeleteOtherAttachment.Click += new System.EventHandler(this.DeleteOtherAttachment);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// bindDrawings
			// 
			this.bindDrawings.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingInfo);
			this.bindDrawings.CurrentItemChanged += new System.EventHandler(this.OnBindDrawingsCurrentItemChanged);
			// 
			// dlgOpen
			// 
			this.dlgOpen.Filter = "All files (*.*)|*.*";
			this.dlgOpen.Multiselect = true;
			// 
			// bindRelatedFiles
			// 
			this.bindRelatedFiles.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingRevisionRelatedFileInfo);
			this.bindRelatedFiles.CurrentItemChanged += new System.EventHandler(this.OnBindRelatedFilesCurrentItemChanged);
			// 
			// chkShowRedundant
			// 
			this.chkShowRedundant.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowRedundant.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkShowRedundant.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
			this.chkShowRedundant.Location = new System.Drawing.Point(550, 6);
			this.chkShowRedundant.Name = "chkShowRedundant";
			this.chkShowRedundant.Size = new System.Drawing.Size(23, 23);
			this.chkShowRedundant.TabIndex = 11;
			this.toolTip.SetToolTip(this.chkShowRedundant, "Show redundant drawings");
			this.chkShowRedundant.CheckedChanged += new System.EventHandler(this.ApplyRedundantFilter);
			// 
			// lblDrawings_1
			// 
			this.lblDrawings_1.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblDrawings_1.Location = new System.Drawing.Point(573, 6);
			this.lblDrawings_1.Name = "lblDrawings_1";
			this.lblDrawings_1.Size = new System.Drawing.Size(6, 23);
			this.lblDrawings_1.TabIndex = 12;
			// 
			// Page1Items
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabs);
			this.Name = "PageItems";
			this.Size = new System.Drawing.Size(900, 600);
			((System.ComponentModel.ISupportInitialize)(this.bindIssue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tabs.ResumeLayout(false);
			this.tabDrawings.ResumeLayout(false);
			this.pnlDrawingsGrid.ResumeLayout(false);
			this.splitDrawings.Panel1.ResumeLayout(false);
			this.splitDrawings.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitDrawings)).EndInit();
			this.splitDrawings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDrawings)).EndInit();
			this.menuGridDrawings.ResumeLayout(false);
			this.pnlDrawingsTop.ResumeLayout(false);
			this.pnlDrawingsTop.PerformLayout();
			this.pnlSearchDrawings.ResumeLayout(false);
			this.tabRelatedFiles.ResumeLayout(false);
			this.pnlGridRelatedFiles.ResumeLayout(false);
			this.splitRelatedFiles.Panel1.ResumeLayout(false);
			this.splitRelatedFiles.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitRelatedFiles)).EndInit();
			this.splitRelatedFiles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridRelatedFiles)).EndInit();
			this.pnlRelatedFilesTop.ResumeLayout(false);
			this.pnlRelatedFilesTop.PerformLayout();
			this.pnlSearchRelatedFiles.ResumeLayout(false);
			this.tabOtherAttachments.ResumeLayout(false);
			this.pnlGridOtherAttachments.ResumeLayout(false);
			this.splitOtherAttachments.Panel1.ResumeLayout(false);
			this.splitOtherAttachments.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitOtherAttachments)).EndInit();
			this.splitOtherAttachments.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridOtherAttachments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindOtherAttachments)).EndInit();
			this.pnlTopOtherAttachments.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindDrawings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindRelatedFiles)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage tabDrawings;
		private System.Windows.Forms.BindingSource bindDrawings;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel pnlDrawingsTop;
		private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenuDrawings;
		private System.Windows.Forms.Panel pnlSearchDrawings;
		private Dravidor.Windows.SearchBox searchBoxDrawings;
		private System.Windows.Forms.ChkLightweight chkDrawingsShowSelectedItemsOnly;
		private System.Windows.Forms.ChkCheckBox chkUseDrawingAlternativeNumbers;
		private System.Windows.Forms.Panel pnlDrawingsGrid;
		private System.Windows.Forms.SpltContainer splitDrawings;
		private Dravidor.Windows.Grid gridDrawings;
		private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandlerDrawings;
		private System.Windows.Forms.ContextMenuStrip menuGridDrawings;
		private System.Windows.Forms.ToolStripMenuItem menuSelectHighlighted;
		private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedDwg;
		private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedPdf;
		private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedDwf;
		private System.Windows.Forms.ToolStripSeparator separatorCheckSelected;
		private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedDwgPdfDwf;
		private System.Windows.Forms.ToolStripMenuItem menuClearHighlighted;
		private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedDwg;
		private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedPdf;
		private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedDwf;
		private System.Windows.Forms.ToolStripSeparator separatorUncheckSelected;
		private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedDwgPdfDwf;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAllDwg;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAllPdf;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAllDwf;
		private System.Windows.Forms.ToolStripSeparator separatorCheckAll;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAllDwgPdfDwf;
		private System.Windows.Forms.ToolStripMenuItem menuClearAll;
		private System.Windows.Forms.ToolStripMenuItem menuClearAllDwg;
		private System.Windows.Forms.ToolStripMenuItem menuClearAllPdf;
		private System.Windows.Forms.ToolStripMenuItem menuClearAllDwf;
		private System.Windows.Forms.ToolStripSeparator separatorUncheckAll;
		private System.Windows.Forms.ToolStripMenuItem menuClearAllDwgPdfDwf;
		private System.Windows.Forms.TabPage tabOtherAttachments;
		private System.Windows.Forms.Panel pnlTopOtherAttachments;
		private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenuOtherAttachments;
		private System.Windows.Forms.BtnLightweight btnAddOtherAttachment;
		private System.Windows.Forms.BtnLightweight btnDeleteOtherAttachment;
		private System.Windows.Forms.Panel pnlGridOtherAttachments;
		private System.Windows.Forms.SpltContainer splitOtherAttachments;
		private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandlerOtherAttachments;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.BindingSource bindOtherAttachments;
		private Dravidor.Windows.Grid gridOtherAttachments;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDateModified;
		private System.Windows.Forms.TabPage tabRelatedFiles;
		private System.Windows.Forms.Panel pnlGridRelatedFiles;
		private System.Windows.Forms.SpltContainer splitRelatedFiles;
		private Dravidor.Windows.GridSelectable gridRelatedFiles;
		private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandlerRelatedFiles;
		private System.Windows.Forms.Panel pnlRelatedFilesTop;
		private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenuRelatedFiles;
		private System.Windows.Forms.Panel pnlSearchRelatedFiles;
		private Dravidor.Windows.SearchBox searchBoxRelatedFiles;
		private System.Windows.Forms.ChkCheckBox chkRelatedFilesShowCurrentRevsOnly;
		private System.Windows.Forms.ChkLightweight chkRelatedFilesShowSelectedItemsOnly;
		private System.Windows.Forms.BindingSource bindRelatedFiles;
		private System.Windows.Forms.BtnLightweight btnSelectRelatedFilesForSelectedDrawings;
		private System.Windows.Forms.BtnButton btnReloadDrawings;
		private System.Windows.Forms.Label lblDrawings_2;
		private System.Windows.Forms.BtnButton btnReloadRelatedFiles;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.BtnLightweight btnFilterJobs;
		private System.Windows.Forms.ChkLightweight chkShowRedundant;
		private System.Windows.Forms.Label lblDrawings_1;
	}
}
