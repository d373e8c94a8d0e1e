using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlModelList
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlMainSplit = new System.Windows.Forms.Panel();
			this.splitTree = new System.Windows.Forms.SpltContainer();
			this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
			this.splitPreview = new System.Windows.Forms.SpltContainer();
			this.splitDetails = new System.Windows.Forms.SpltContainer();
			this.grid = new Dravidor.Windows.Grid();
			this.pnlDetails = new Dravidor.Windows.PnlDetailsPane();
			this.pnlDetailsWindow = new System.Windows.Forms.Panel();
			this.pnlDetailsBottom = new System.Windows.Forms.Panel();
			this.pnlDetailsTop = new System.Windows.Forms.Panel();
			this.txtNumber = new System.Windows.Forms.LblLabel();
			this.txtCategory = new System.Windows.Forms.LblLabel();
			this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
			this.gridFooter = new Dravidor.Windows.GridFooter();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			this.ctlDetailsPaneMenu = new Dravidor.Windows.CtlDetailsPaneMenu();
			this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
			this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuDuplicateViewInNewWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMore_0 = new System.Windows.Forms.ToolStripSeparator();
			this.menuCopyFileToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMore_1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuUpdateJobId = new System.Windows.Forms.ToolStripMenuItem();
			this.chkShowTree = new System.Windows.Forms.ChkLightweight();
			this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
			this.btnEmailFile = new System.Windows.Forms.BtnLightweight();
			this.btnEdit = new System.Windows.Forms.BtnDropDown();
			this.menuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.btnCreateReport = new System.Windows.Forms.BtnDropDown();
			this.btnOpen = new System.Windows.Forms.BtnDropDown();
			this.menuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuOpenModel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpenModelInNewAutoCADInstance = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpenModelWith = new System.Windows.Forms.ToolStripMenuItem();
			this.btnReload = new System.Windows.Forms.BtnLightweight();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlMainSplit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
			this.splitTree.Panel1.SuspendLayout();
			this.splitTree.Panel2.SuspendLayout();
			this.splitTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitPreview)).BeginInit();
			this.splitPreview.Panel1.SuspendLayout();
			this.splitPreview.Panel2.SuspendLayout();
			this.splitPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitDetails)).BeginInit();
			this.splitDetails.Panel1.SuspendLayout();
			this.splitDetails.Panel2.SuspendLayout();
			this.splitDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlDetailsWindow.SuspendLayout();
			this.pnlDetailsTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.menuMore.SuspendLayout();
			this.menuOpen.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlMainSplit);
			this.pnlMain.Controls.Add(this.gridFooter);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(800, 600);
			this.pnlMain.TabIndex = 0;
			// 
			// pnlMainSplit
			// 
			this.pnlMainSplit.Controls.Add(this.splitTree);
			this.pnlMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMainSplit.Location = new System.Drawing.Point(0, 29);
			this.pnlMainSplit.Name = "pnlMainSplit";
			this.pnlMainSplit.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
			this.pnlMainSplit.Size = new System.Drawing.Size(800, 548);
			this.pnlMainSplit.TabIndex = 2;
			// 
			// splitTree
			// 
			this.splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitTree.Location = new System.Drawing.Point(6, 3);
			this.splitTree.Name = "splitTree";
			// 
			// splitTree.Panel1
			// 
			this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
			// 
			// splitTree.Panel2
			// 
			this.splitTree.Panel2.Controls.Add(this.splitPreview);
			this.splitTree.Size = new System.Drawing.Size(788, 545);
			this.splitTree.SplitterDistance = 230;
			this.splitTree.TabIndex = 1;
			// 
			// ctlCategoryTree
			// 
			this.ctlCategoryTree.CtlBreadcrumb = null;
			this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
			this.ctlCategoryTree.Name = "ctlCategoryTree";
			this.ctlCategoryTree.Size = new System.Drawing.Size(230, 545);
			this.ctlCategoryTree.TabIndex = 2;
			// 
			// splitPreview
			// 
			this.splitPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitPreview.Location = new System.Drawing.Point(0, 0);
			this.splitPreview.Name = "splitPreview";
			// 
			// splitPreview.Panel1
			// 
			this.splitPreview.Panel1.Controls.Add(this.splitDetails);
			// 
			// splitPreview.Panel2
			// 
			this.splitPreview.Panel2.Controls.Add(this.ctlPreviewHandler);
			this.splitPreview.Size = new System.Drawing.Size(554, 545);
			this.splitPreview.SplitterDistance = 369;
			this.splitPreview.TabIndex = 0;
			// 
			// splitDetails
			// 
			this.splitDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitDetails.Location = new System.Drawing.Point(0, 0);
			this.splitDetails.Name = "splitDetails";
			this.splitDetails.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitDetails.Panel1
			// 
			this.splitDetails.Panel1.Controls.Add(this.grid);
			// 
			// splitDetails.Panel2
			// 
			this.splitDetails.Panel2.Controls.Add(this.pnlDetails);
			this.splitDetails.Size = new System.Drawing.Size(369, 545);
			this.splitDetails.SplitterDistance = 363;
			this.splitDetails.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(369, 363);
			this.grid.TabIndex = 0;
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDown);
			this.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseMove);
			this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
			// 
			// pnlDetails
			// 
			this.pnlDetails.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlDetails.Controls.Add(this.pnlDetailsWindow);
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetails.Location = new System.Drawing.Point(0, 0);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Padding = new System.Windows.Forms.Padding(1);
			this.pnlDetails.Size = new System.Drawing.Size(369, 178);
			this.pnlDetails.TabIndex = 0;
			// 
			// pnlDetailsWindow
			// 
			this.pnlDetailsWindow.BackColor = System.Drawing.SystemColors.Window;
			this.pnlDetailsWindow.Controls.Add(this.pnlDetailsBottom);
			this.pnlDetailsWindow.Controls.Add(this.pnlDetailsTop);
			this.pnlDetailsWindow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetailsWindow.Location = new System.Drawing.Point(1, 1);
			this.pnlDetailsWindow.Name = "pnlDetailsWindow";
			this.pnlDetailsWindow.Size = new System.Drawing.Size(367, 176);
			this.pnlDetailsWindow.TabIndex = 0;
			// 
			// pnlDetailsBottom
			// 
			this.pnlDetailsBottom.AutoScroll = true;
			this.pnlDetailsBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetailsBottom.Location = new System.Drawing.Point(0, 50);
			this.pnlDetailsBottom.Name = "pnlDetailsBottom";
			this.pnlDetailsBottom.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.pnlDetailsBottom.Size = new System.Drawing.Size(367, 126);
			this.pnlDetailsBottom.TabIndex = 2;
			// 
			// pnlDetailsTop
			// 
			this.pnlDetailsTop.Controls.Add(this.txtNumber);
			this.pnlDetailsTop.Controls.Add(this.txtCategory);
			this.pnlDetailsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDetailsTop.Location = new System.Drawing.Point(0, 0);
			this.pnlDetailsTop.Name = "pnlDetailsTop";
			this.pnlDetailsTop.Size = new System.Drawing.Size(367, 50);
			this.pnlDetailsTop.TabIndex = 1;
			// 
			// txtNumber
			// 
			this.txtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNumber.AutoEllipsis = true;
			this.txtNumber.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.txtNumber.Location = new System.Drawing.Point(2, 5);
			this.txtNumber.Margin = new System.Windows.Forms.Padding(3);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(362, 21);
			this.txtNumber.TabIndex = 0;
			this.txtNumber.Text = "(Number)";
			this.txtNumber.UseMnemonic = false;
			// 
			// txtCategory
			// 
			this.txtCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCategory.AutoEllipsis = true;
			this.txtCategory.AutoSize = true;
			this.txtCategory.Location = new System.Drawing.Point(3, 32);
			this.txtCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(63, 15);
			this.txtCategory.TabIndex = 1;
			this.txtCategory.Text = "(Category)";
			this.txtCategory.UseMnemonic = false;
			this.txtCategory.SizeChanged += new System.EventHandler(this.OnTxtCategorySizeChanged);
			// 
			// ctlPreviewHandler
			// 
			this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
			this.ctlPreviewHandler.Name = "ctlPreviewHandler";
			this.ctlPreviewHandler.Size = new System.Drawing.Size(181, 545);
			this.ctlPreviewHandler.TabIndex = 1;
			// 
			// gridFooter
			// 
			this.gridFooter.BindingSource = this.bindList;
			this.gridFooter.DataGridView = this.grid;
			this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.gridFooter.Location = new System.Drawing.Point(0, 577);
			this.gridFooter.Name = "gridFooter";
			this.gridFooter.Size = new System.Drawing.Size(800, 23);
			this.gridFooter.TabIndex = 100;
			this.gridFooter.Total = 0;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.ModelInfo);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTopRight);
			this.pnlTop.Controls.Add(this.btnEmailFile);
			this.pnlTop.Controls.Add(this.btnEdit);
			this.pnlTop.Controls.Add(this.btnOpenFileLocation);
			this.pnlTop.Controls.Add(this.btnDelete);
			this.pnlTop.Controls.Add(this.btnCreateReport);
			this.pnlTop.Controls.Add(this.btnOpen);
			this.pnlTop.Controls.Add(this.btnReload);
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlTop.Size = new System.Drawing.Size(800, 29);
			this.pnlTop.TabIndex = 0;
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.Controls.Add(this.ctlDetailsPaneMenu);
			this.pnlTopRight.Controls.Add(this.btnMenuMore);
			this.pnlTopRight.Controls.Add(this.chkShowTree);
			this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenu);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTopRight.Location = new System.Drawing.Point(471, 6);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Size = new System.Drawing.Size(92, 23);
			this.pnlTopRight.TabIndex = 10;
			// 
			// ctlDetailsPaneMenu
			// 
			this.ctlDetailsPaneMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlDetailsPaneMenu.Location = new System.Drawing.Point(23, 0);
			this.ctlDetailsPaneMenu.Name = "ctlDetailsPaneMenu";
			this.ctlDetailsPaneMenu.PnlDetailsPane = this.pnlDetails;
			this.ctlDetailsPaneMenu.Size = new System.Drawing.Size(23, 23);
			this.ctlDetailsPaneMenu.SplitContainer = this.splitDetails;
			this.ctlDetailsPaneMenu.TabIndex = 1;
			// 
			// btnMenuMore
			// 
			this.btnMenuMore.DropDownMenu = this.menuMore;
			this.btnMenuMore.DropDownMenuAlignRight = true;
			this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
			this.btnMenuMore.IsLightweight = true;
			this.btnMenuMore.Location = new System.Drawing.Point(69, 0);
			this.btnMenuMore.Name = "btnMenuMore";
			this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
			this.btnMenuMore.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
			this.btnMenuMore.UseVisualStyleBackColor = false;
			// 
			// menuMore
			// 
			this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDuplicateViewInNewWindow,
            this.menuMore_0,
            this.menuCopyFileToClipboard,
            this.menuMore_1,
            this.menuUpdateJobId});
			this.menuMore.Name = "menuMoreOptions";
			this.menuMore.Size = new System.Drawing.Size(235, 82);
			// 
			// menuDuplicateViewInNewWindow
			// 
			this.menuDuplicateViewInNewWindow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.FloatWindow16;
			this.menuDuplicateViewInNewWindow.Name = "menuDuplicateViewInNewWindow";
			this.menuDuplicateViewInNewWindow.Size = new System.Drawing.Size(234, 22);
			this.menuDuplicateViewInNewWindow.Text = "Duplicate view in new window";
			this.menuDuplicateViewInNewWindow.Click += new System.EventHandler(this.DuplicateViewInNewWindow);
			// 
			// menuMore_0
			// 
			this.menuMore_0.Name = "menuMore_0";
			this.menuMore_0.Size = new System.Drawing.Size(231, 6);
			// 
			// menuCopyFileToClipboard
			// 
			this.menuCopyFileToClipboard.Name = "menuCopyFileToClipboard";
			this.menuCopyFileToClipboard.Size = new System.Drawing.Size(234, 22);
			this.menuCopyFileToClipboard.Text = "Copy file to clipboard";
			this.menuCopyFileToClipboard.Click += new System.EventHandler(this.CopyFileToClipboard);
			// 
			// menuMore_1
			// 
			this.menuMore_1.Name = "menuMore_1";
			this.menuMore_1.Size = new System.Drawing.Size(231, 6);
			// 
			// menuUpdateJobId
			// 
			this.menuUpdateJobId.Name = "menuUpdateJobId";
			this.menuUpdateJobId.Size = new System.Drawing.Size(234, 22);
			this.menuUpdateJobId.Text = "Move records to another job...";
			this.menuUpdateJobId.Click += new System.EventHandler(this.UpdateJobId);
			// 
			// chkShowTree
			// 
			this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowTree.Checked = true;
			this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
			this.chkShowTree.Location = new System.Drawing.Point(0, 0);
			this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowTree.Name = "chkShowTree";
			this.chkShowTree.Size = new System.Drawing.Size(23, 23);
			this.chkShowTree.TabIndex = 0;
			this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
			this.chkShowTree.UseVisualStyleBackColor = false;
			this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
			// 
			// ctlPreviewHandlerMenu
			// 
			this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
			this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(46, 0);
			this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
			this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
			this.ctlPreviewHandlerMenu.SplitContainer = this.splitPreview;
			this.ctlPreviewHandlerMenu.TabIndex = 2;
			// 
			// btnEmailFile
			// 
			this.btnEmailFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Email16;
			this.btnEmailFile.IsLightweight = true;
			this.btnEmailFile.Location = new System.Drawing.Point(139, 6);
			this.btnEmailFile.Name = "btnEmailFile";
			this.btnEmailFile.Size = new System.Drawing.Size(23, 23);
			this.btnEmailFile.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnEmailFile, "Email model");
			this.btnEmailFile.UseVisualStyleBackColor = false;
			this.btnEmailFile.Click += new System.EventHandler(this.EmailFile);
			// 
			// btnEdit
			// 
			this.btnEdit.DropDownMenu = this.menuEdit;
			this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new System.Drawing.Point(6, 6);
			this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(23, 23);
			this.btnEdit.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnEdit, "Edit");
			this.btnEdit.UseVisualStyleBackColor = false;
			// 
			// menuEdit
			// 
			this.menuEdit.Name = "menuNew";
			this.menuEdit.Size = new System.Drawing.Size(61, 4);
			// 
			// btnOpenFileLocation
			// 
			this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenFileLocation.IsLightweight = true;
			this.btnOpenFileLocation.Location = new System.Drawing.Point(110, 6);
			this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnOpenFileLocation.Name = "btnOpenFileLocation";
			this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
			this.btnOpenFileLocation.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
			this.btnOpenFileLocation.UseVisualStyleBackColor = false;
			this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
			// 
			// btnDelete
			// 
			this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(29, 6);
			this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(23, 23);
			this.btnDelete.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDelete, "Delete");
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// btnCreateReport
			// 
			this.btnCreateReport.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Report16;
			this.btnCreateReport.IsLightweight = true;
			this.btnCreateReport.Location = new System.Drawing.Point(168, 6);
			this.btnCreateReport.Name = "btnCreateReport";
			this.btnCreateReport.Size = new System.Drawing.Size(23, 23);
			this.btnCreateReport.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnCreateReport, "Create report...");
			this.btnCreateReport.UseVisualStyleBackColor = false;
			// 
			// btnOpen
			// 
			this.btnOpen.DropDownMenu = this.menuOpen;
			this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpen.IsLightweight = true;
			this.btnOpen.Location = new System.Drawing.Point(87, 6);
			this.btnOpen.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(23, 23);
			this.btnOpen.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnOpen, "Open");
			this.btnOpen.UseVisualStyleBackColor = false;
			// 
			// menuOpen
			// 
			this.menuOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenModel,
            this.menuOpenModelInNewAutoCADInstance,
            this.menuOpenModelWith});
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.Size = new System.Drawing.Size(247, 92);
			// 
			// menuOpenModel
			// 
			this.menuOpenModel.Name = "menuOpenModel";
			this.menuOpenModel.Size = new System.Drawing.Size(246, 22);
			this.menuOpenModel.Text = "Model";
			this.menuOpenModel.Click += new System.EventHandler(this.OpenModel);
			// 
			// menuOpenModelInNewAutoCADInstance
			// 
			this.menuOpenModelInNewAutoCADInstance.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.AutoCAD16;
			this.menuOpenModelInNewAutoCADInstance.Name = "menuOpenModelInNewAutoCADInstance";
			this.menuOpenModelInNewAutoCADInstance.Size = new System.Drawing.Size(246, 22);
			this.menuOpenModelInNewAutoCADInstance.Text = "Model in new AutoCAD instance";
			this.menuOpenModelInNewAutoCADInstance.Click += new System.EventHandler(this.OpenModelInNewAutoCADInstance);
			// 
			// menuOpenModelWith
			// 
			this.menuOpenModelWith.Name = "menuOpenModelWith";
			this.menuOpenModelWith.Size = new System.Drawing.Size(246, 22);
			this.menuOpenModelWith.Text = "Model with...";
			this.menuOpenModelWith.ToolTipText = "Show Windows Open With dialog box";
			this.menuOpenModelWith.Click += new System.EventHandler(this.OpenModelWith);
			// 
			// btnReload
			// 
			this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
			this.btnReload.IsLightweight = true;
			this.btnReload.Location = new System.Drawing.Point(58, 6);
			this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size(23, 23);
			this.btnReload.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnReload, "Reload from database");
			this.btnReload.UseVisualStyleBackColor = false;
			this.btnReload.Click += new System.EventHandler(this.Reload);
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBox.Location = new System.Drawing.Point(563, 6);
			this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(231, 23);
			this.searchBox.TabIndex = 50;
			// 
			// CtlModelList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Name = "CtlModelList";
			this.Size = new System.Drawing.Size(800, 600);
			this.pnlMain.ResumeLayout(false);
			this.pnlMainSplit.ResumeLayout(false);
			this.splitTree.Panel1.ResumeLayout(false);
			this.splitTree.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
			this.splitTree.ResumeLayout(false);
			this.splitPreview.Panel1.ResumeLayout(false);
			this.splitPreview.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitPreview)).EndInit();
			this.splitPreview.ResumeLayout(false);
			this.splitDetails.Panel1.ResumeLayout(false);
			this.splitDetails.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitDetails)).EndInit();
			this.splitDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetailsWindow.ResumeLayout(false);
			this.pnlDetailsTop.ResumeLayout(false);
			this.pnlDetailsTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTopRight.ResumeLayout(false);
			this.menuMore.ResumeLayout(false);
			this.menuOpen.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion

        private DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private DataGridViewAutoFilterMultiValueSortItemColumn colJobNumber;
        private DataGridViewAutoFilterSortValueItemColumn colFileName;
        private DataGridViewAutoFilterTagsValueItemColumn colTags;
        private DataGridViewAutoFilterStringColumn colNotes;

        private Panel pnlMain;

        private Dravidor.Windows.Grid grid;
        private Panel pnlTop;
        private BtnDropDown btnOpen;
        private BtnLightweight btnOpenFileLocation;
        private BtnLightweight btnDelete;
        private BtnDropDown btnEdit;
        private BtnLightweight btnReload;
        private Dravidor.Windows.SearchBox searchBox;
        public BindingSource bindList;
        private ToolTip toolTip;
        private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler;
        private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private BtnDropDown btnCreateReport;
        private Panel pnlTopRight;
        private Panel pnlMainSplit;
        private SpltContainer splitTree;
        public Dravidor.Windows.Csla.CtlCategoryTree ctlCategoryTree;
        private SpltContainer splitPreview;
        private SpltContainer splitDetails;
        private Dravidor.Windows.PnlDetailsPane pnlDetails;
        private Panel pnlDetailsWindow;
        private Panel pnlDetailsBottom;
        private Panel pnlDetailsTop;
        private LblLabel txtNumber;
        private LblLabel txtCategory;
        private ChkLightweight chkShowTree;
        private ContextMenuStrip menuMore;
        private ToolStripMenuItem menuDuplicateViewInNewWindow;
        private BtnDropDown btnMenuMore;
        private CtlDetailsPaneMenu ctlDetailsPaneMenu;
        private GridFooter gridFooter;
        private BtnLightweight btnEmailFile;
        private ToolStripSeparator menuMore_0;
        private ToolStripMenuItem menuUpdateJobId;
        private ContextMenuStrip menuEdit;
        private ToolStripMenuItem menuCopyFileToClipboard;
        private ToolStripSeparator menuMore_1;
        private ContextMenuStrip menuOpen;
        private ToolStripMenuItem menuOpenModel;
        private ToolStripMenuItem menuOpenModelInNewAutoCADInstance;
        private ToolStripMenuItem menuOpenModelWith;
    }
}
