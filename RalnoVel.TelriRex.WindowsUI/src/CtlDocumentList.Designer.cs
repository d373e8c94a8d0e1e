namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlDocumentList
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlFilesDropTarget = new Dravidor.Windows.CtlFilesDropTarget();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.ctlDetailsPaneMenu = new Dravidor.Windows.CtlDetailsPaneMenu();
            this.pnlDetails = new Dravidor.Windows.PnlDetailsPane();
            this.pnlDetailsWindow = new System.Windows.Forms.Panel();
            this.pnlDetailsBottom = new System.Windows.Forms.Panel();
            this.pnlDetailsTop = new System.Windows.Forms.Panel();
            this.txtNumber = new System.Windows.Forms.LblLabel();
            this.txtCategory = new System.Windows.Forms.LblLabel();
            this.splitDetails = new System.Windows.Forms.SpltContainer();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
            this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDuplicateViewInNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMore_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAuditDocumentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMore_1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCopyFileToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyDocFileToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyPdfFileToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyDocAndPdfFileToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyDocumentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyDocumentsFromAnotherProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMore_2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuImportDocumentFilesFromFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMore_3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMoveDocumentsToAnotherCollection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveDocumentRevisionFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMore_4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuReviewRelatedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
            this.splitPreview = new System.Windows.Forms.SpltContainer();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.btnEmailFile = new System.Windows.Forms.BtnLightweight();
            this.btnNew = new System.Windows.Forms.BtnDropDown();
            this.menuNew = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnPdf = new System.Windows.Forms.BtnDropDown();
            this.menuPdf = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSaveAsPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreatePdfBinder = new System.Windows.Forms.ToolStripMenuItem();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
            this.btnPrint = new System.Windows.Forms.BtnDropDown();
            this.menuPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuQuickPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreatePdfBinderAndPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateReport = new System.Windows.Forms.BtnDropDown();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnReload = new System.Windows.Forms.BtnLightweight();
            this.btnOpen = new System.Windows.Forms.BtnDropDown();
            this.menuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuOpenDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEdit = new System.Windows.Forms.BtnDropDown();
            this.menuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.splitTree = new System.Windows.Forms.SpltContainer();
            this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
            this.pnlMainSplit = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            this.pnlTopRight.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlDetailsWindow.SuspendLayout();
            this.pnlDetailsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDetails)).BeginInit();
            this.splitDetails.Panel1.SuspendLayout();
            this.splitDetails.Panel2.SuspendLayout();
            this.splitDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.menuMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).BeginInit();
            this.splitPreview.Panel1.SuspendLayout();
            this.splitPreview.Panel2.SuspendLayout();
            this.splitPreview.SuspendLayout();
            this.menuPdf.SuspendLayout();
            this.menuPrint.SuspendLayout();
            this.menuOpen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            this.pnlMainSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlFilesDropTarget);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.btnEmailFile);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.btnPdf);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.btnOpenFileLocation);
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Controls.Add(this.btnCreateReport);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.btnOpen);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.pnlTop.Size = new System.Drawing.Size(800, 29);
            this.pnlTop.TabIndex = 1;
            // 
            // ctlFilesDropTarget
            // 
            this.ctlFilesDropTarget.AutoSize = true;
            this.ctlFilesDropTarget.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctlFilesDropTarget.Location = new System.Drawing.Point(382, 6);
            this.ctlFilesDropTarget.MinimumSize = new System.Drawing.Size(0, 23);
            this.ctlFilesDropTarget.Name = "ctlFilesDropTarget";
            this.ctlFilesDropTarget.Size = new System.Drawing.Size(83, 23);
            this.ctlFilesDropTarget.TabIndex = 40;
            this.ctlFilesDropTarget.Text = "Drop files here";
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.ctlDetailsPaneMenu);
            this.pnlTopRight.Controls.Add(this.chkShowTree);
            this.pnlTopRight.Controls.Add(this.btnMenuMore);
            this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenu);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(465, 6);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(98, 23);
            this.pnlTopRight.TabIndex = 50;
            // 
            // ctlDetailsPaneMenu
            // 
            this.ctlDetailsPaneMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDetailsPaneMenu.Location = new System.Drawing.Point(29, 0);
            this.ctlDetailsPaneMenu.Name = "ctlDetailsPaneMenu";
            this.ctlDetailsPaneMenu.PnlDetailsPane = this.pnlDetails;
            this.ctlDetailsPaneMenu.Size = new System.Drawing.Size(23, 23);
            this.ctlDetailsPaneMenu.SplitContainer = this.splitDetails;
            this.ctlDetailsPaneMenu.TabIndex = 1;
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
            this.pnlDetailsBottom.Visible = false;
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
            this.splitDetails.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.AllowDrop = true;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(369, 363);
            this.grid.TabIndex = 0;
            this.grid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseClick);
            this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDown);
            this.grid.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnGridDragDrop);
            this.grid.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnGridDragEnter);
            this.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseMove);
            this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowTree.Checked = true;
            this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
            this.chkShowTree.Location = new System.Drawing.Point(6, 0);
            this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowTree.Name = "chkShowTree";
            this.chkShowTree.Size = new System.Drawing.Size(23, 23);
            this.chkShowTree.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
            this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(75, 0);
            this.btnMenuMore.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDuplicateViewInNewWindow,
            this.menuMore_0,
            this.menuAuditDocumentFiles,
            this.menuMore_1,
            this.menuCopyFileToClipboard,
            this.menuCopyDocumentFiles,
            this.menuCopyDocumentsFromAnotherProject,
            this.menuMore_2,
            this.menuImportDocumentFilesFromFolder,
            this.menuMore_3,
            this.menuMoveDocumentsToAnotherCollection,
            this.menuMoveDocumentRevisionFiles,
            this.menuMore_4,
            this.menuReviewRelatedFiles});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(290, 232);
            // 
            // menuDuplicateViewInNewWindow
            // 
            this.menuDuplicateViewInNewWindow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.FloatWindow16;
            this.menuDuplicateViewInNewWindow.Name = "menuDuplicateViewInNewWindow";
            this.menuDuplicateViewInNewWindow.Size = new System.Drawing.Size(289, 22);
            this.menuDuplicateViewInNewWindow.Text = "Duplicate view in new window";
            this.menuDuplicateViewInNewWindow.Click += new System.EventHandler(this.DuplicateViewInNewWindow);
            // 
            // menuMore_0
            // 
            this.menuMore_0.Name = "menuMore_0";
            this.menuMore_0.Size = new System.Drawing.Size(286, 6);
            // 
            // menuAuditDocumentFiles
            // 
            this.menuAuditDocumentFiles.Name = "menuAuditDocumentFiles";
            this.menuAuditDocumentFiles.Size = new System.Drawing.Size(289, 22);
            this.menuAuditDocumentFiles.Text = "Audit document files";
            this.menuAuditDocumentFiles.Click += new System.EventHandler(this.AuditDocumentFiles);
            // 
            // menuMore_1
            // 
            this.menuMore_1.Name = "menuMore_1";
            this.menuMore_1.Size = new System.Drawing.Size(286, 6);
            // 
            // menuCopyFileToClipboard
            // 
            this.menuCopyFileToClipboard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopyDocFileToClipboard,
            this.menuCopyPdfFileToClipboard,
            this.menuCopyDocAndPdfFileToClipboard});
            this.menuCopyFileToClipboard.Name = "menuCopyFileToClipboard";
            this.menuCopyFileToClipboard.Size = new System.Drawing.Size(289, 22);
            this.menuCopyFileToClipboard.Text = "Copy file to clipboard";
            // 
            // menuCopyDocFileToClipboard
            // 
            this.menuCopyDocFileToClipboard.Name = "menuCopyDocFileToClipboard";
            this.menuCopyDocFileToClipboard.Size = new System.Drawing.Size(164, 22);
            this.menuCopyDocFileToClipboard.Text = "Source file";
            this.menuCopyDocFileToClipboard.Click += new System.EventHandler(this.CopyDocFileToClipboard);
            // 
            // menuCopyPdfFileToClipboard
            // 
            this.menuCopyPdfFileToClipboard.Name = "menuCopyPdfFileToClipboard";
            this.menuCopyPdfFileToClipboard.Size = new System.Drawing.Size(164, 22);
            this.menuCopyPdfFileToClipboard.Text = "PDF";
            this.menuCopyPdfFileToClipboard.Click += new System.EventHandler(this.CopyPdfFileToClipboard);
            // 
            // menuCopyDocAndPdfFileToClipboard
            // 
            this.menuCopyDocAndPdfFileToClipboard.Name = "menuCopyDocAndPdfFileToClipboard";
            this.menuCopyDocAndPdfFileToClipboard.Size = new System.Drawing.Size(164, 22);
            this.menuCopyDocAndPdfFileToClipboard.Text = "Source file + PDF";
            this.menuCopyDocAndPdfFileToClipboard.Click += new System.EventHandler(this.CopyDocAndPdfFileToClipboard);
            // 
            // menuCopyDocumentFiles
            // 
            this.menuCopyDocumentFiles.Name = "menuCopyDocumentFiles";
            this.menuCopyDocumentFiles.Size = new System.Drawing.Size(289, 22);
            this.menuCopyDocumentFiles.Text = "Copy document files...";
            this.menuCopyDocumentFiles.Click += new System.EventHandler(this.CopyDocumentFiles);
            // 
            // menuCopyDocumentsFromAnotherProject
            // 
            this.menuCopyDocumentsFromAnotherProject.Name = "menuCopyDocumentsFromAnotherProject";
            this.menuCopyDocumentsFromAnotherProject.Size = new System.Drawing.Size(289, 22);
            this.menuCopyDocumentsFromAnotherProject.Text = "Copy documents from another project...";
            this.menuCopyDocumentsFromAnotherProject.Visible = false;
            this.menuCopyDocumentsFromAnotherProject.Click += new System.EventHandler(this.CopyDocumentsFromAnotherProject);
            // 
            // menuMore_2
            // 
            this.menuMore_2.Name = "menuMore_2";
            this.menuMore_2.Size = new System.Drawing.Size(286, 6);
            // 
            // menuImportDocumentFilesFromFolder
            // 
            this.menuImportDocumentFilesFromFolder.Name = "menuImportDocumentFilesFromFolder";
            this.menuImportDocumentFilesFromFolder.Size = new System.Drawing.Size(289, 22);
            this.menuImportDocumentFilesFromFolder.Text = "Import document files from folder...";
            this.menuImportDocumentFilesFromFolder.Click += new System.EventHandler(this.ImportDocumentFilesFromFolder);
            // 
            // menuMore_3
            // 
            this.menuMore_3.Name = "menuMore_3";
            this.menuMore_3.Size = new System.Drawing.Size(286, 6);
            // 
            // menuMoveDocumentsToAnotherCollection
            // 
            this.menuMoveDocumentsToAnotherCollection.Name = "menuMoveDocumentsToAnotherCollection";
            this.menuMoveDocumentsToAnotherCollection.Size = new System.Drawing.Size(289, 22);
            this.menuMoveDocumentsToAnotherCollection.Text = "Move documents to another collection...";
            this.menuMoveDocumentsToAnotherCollection.Click += new System.EventHandler(this.MoveDocumentsToAnotherCollection);
            // 
            // menuMoveDocumentRevisionFiles
            // 
            this.menuMoveDocumentRevisionFiles.Name = "menuMoveDocumentRevisionFiles";
            this.menuMoveDocumentRevisionFiles.Size = new System.Drawing.Size(289, 22);
            this.menuMoveDocumentRevisionFiles.Text = "Move document revision files...";
            this.menuMoveDocumentRevisionFiles.Visible = false;
            this.menuMoveDocumentRevisionFiles.Click += new System.EventHandler(this.MoveDocumentRevisionFiles);
            // 
            // menuMore_4
            // 
            this.menuMore_4.Name = "menuMore_4";
            this.menuMore_4.Size = new System.Drawing.Size(286, 6);
            // 
            // menuReviewRelatedFiles
            // 
            this.menuReviewRelatedFiles.Name = "menuReviewRelatedFiles";
            this.menuReviewRelatedFiles.Size = new System.Drawing.Size(289, 22);
            this.menuReviewRelatedFiles.Text = "Review related files";
            this.menuReviewRelatedFiles.Click += new System.EventHandler(this.ReviewRelatedFiles);
            // 
            // ctlPreviewHandlerMenu
            // 
            this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
            this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(52, 0);
            this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
            this.ctlPreviewHandlerMenu.SplitContainer = this.splitPreview;
            this.ctlPreviewHandlerMenu.TabIndex = 2;
            // 
            // ctlPreviewHandler
            // 
            this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandler.Name = "ctlPreviewHandler";
            this.ctlPreviewHandler.Size = new System.Drawing.Size(181, 545);
            this.ctlPreviewHandler.TabIndex = 0;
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
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(563, 6);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(231, 23);
            this.searchBox.TabIndex = 100;
            // 
            // btnEmailFile
            // 
            this.btnEmailFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Email16;
            this.btnEmailFile.IsLightweight = true;
            this.btnEmailFile.Location = new System.Drawing.Point(214, 6);
            this.btnEmailFile.Name = "btnEmailFile";
            this.btnEmailFile.Size = new System.Drawing.Size(23, 23);
            this.btnEmailFile.TabIndex = 8;
            this.toolTip.SetToolTip(this.btnEmailFile, "Email document");
            this.btnEmailFile.Click += new System.EventHandler(this.EmailFile);
            // 
            // btnNew
            // 
            this.btnNew.DropDownMenu = this.menuNew;
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 6);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "New...");
            // 
            // menuNew
            // 
            this.menuNew.Name = "menuNew";
            this.menuNew.Size = new System.Drawing.Size(61, 4);
            // 
            // btnPdf
            // 
            this.btnPdf.DropDownMenu = this.menuPdf;
            this.btnPdf.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
            this.btnPdf.IsLightweight = true;
            this.btnPdf.Location = new System.Drawing.Point(243, 6);
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new System.Drawing.Size(23, 23);
            this.btnPdf.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnPdf, "Open PDF menu...");
            // 
            // menuPdf
            // 
            this.menuPdf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveAsPdf,
            this.menuCreatePdfBinder});
            this.menuPdf.Name = "menuPdf";
            this.menuPdf.Size = new System.Drawing.Size(179, 48);
            this.menuPdf.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuPdfOpening);
            // 
            // menuSaveAsPdf
            // 
            this.menuSaveAsPdf.Name = "menuSaveAsPdf";
            this.menuSaveAsPdf.Size = new System.Drawing.Size(178, 22);
            this.menuSaveAsPdf.Text = "Save as PDF";
            this.menuSaveAsPdf.Click += new System.EventHandler(this.SaveAsPdf);
            // 
            // menuCreatePdfBinder
            // 
            this.menuCreatePdfBinder.Name = "menuCreatePdfBinder";
            this.menuCreatePdfBinder.Size = new System.Drawing.Size(178, 22);
            this.menuCreatePdfBinder.Text = "Create PDF binder...";
            this.menuCreatePdfBinder.ToolTipText = "Binds the selected PDF files into a new PDF";
            this.menuCreatePdfBinder.Click += new System.EventHandler(this.CreatePdfBinder);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(110, 6);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 4;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived documents");
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyArchivedFilter);
            // 
            // btnOpenFileLocation
            // 
            this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
            this.btnOpenFileLocation.IsLightweight = true;
            this.btnOpenFileLocation.Location = new System.Drawing.Point(185, 6);
            this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnOpenFileLocation.Name = "btnOpenFileLocation";
            this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFileLocation.TabIndex = 7;
            this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
            this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
            // 
            // btnPrint
            // 
            this.btnPrint.DropDownMenu = this.menuPrint;
            this.btnPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
            this.btnPrint.IsLightweight = true;
            this.btnPrint.Location = new System.Drawing.Point(162, 6);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 23);
            this.btnPrint.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnPrint, "Print...");
            // 
            // menuPrint
            // 
            this.menuPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuQuickPrint,
            this.menuCreatePdfBinderAndPrint});
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Size = new System.Drawing.Size(221, 48);
            // 
            // menuQuickPrint
            // 
            this.menuQuickPrint.Name = "menuQuickPrint";
            this.menuQuickPrint.Size = new System.Drawing.Size(220, 22);
            this.menuQuickPrint.Text = "Quick print document(s)";
            this.menuQuickPrint.Click += new System.EventHandler(this.PrintFile);
            // 
            // menuCreatePdfBinderAndPrint
            // 
            this.menuCreatePdfBinderAndPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
            this.menuCreatePdfBinderAndPrint.Name = "menuCreatePdfBinderAndPrint";
            this.menuCreatePdfBinderAndPrint.Size = new System.Drawing.Size(220, 22);
            this.menuCreatePdfBinderAndPrint.Text = "Create PDF binder and print";
            this.menuCreatePdfBinderAndPrint.Click += new System.EventHandler(this.CreatePdfBinderAndPrint);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Report16;
            this.btnCreateReport.IsLightweight = true;
            this.btnCreateReport.Location = new System.Drawing.Point(272, 6);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(23, 23);
            this.btnCreateReport.TabIndex = 10;
            this.toolTip.SetToolTip(this.btnCreateReport, "Create report...");
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(52, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnReload
            // 
            this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReload.IsLightweight = true;
            this.btnReload.Location = new System.Drawing.Point(81, 6);
            this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(23, 23);
            this.btnReload.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnReload, "Reload from database");
            this.btnReload.Click += new System.EventHandler(this.Reload);
            // 
            // btnOpen
            // 
            this.btnOpen.DropDownMenu = this.menuOpen;
            this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpen.IsLightweight = true;
            this.btnOpen.Location = new System.Drawing.Point(139, 6);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 23);
            this.btnOpen.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnOpen, "Open...");
            // 
            // menuOpen
            // 
            this.menuOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenDocument,
            this.menuOpenPdf});
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Size = new System.Drawing.Size(131, 48);
            this.menuOpen.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuOpenOpening);
            // 
            // menuOpenDocument
            // 
            this.menuOpenDocument.Name = "menuOpenDocument";
            this.menuOpenDocument.Size = new System.Drawing.Size(130, 22);
            this.menuOpenDocument.Text = "Document";
            this.menuOpenDocument.Click += new System.EventHandler(this.OpenDocument);
            // 
            // menuOpenPdf
            // 
            this.menuOpenPdf.Name = "menuOpenPdf";
            this.menuOpenPdf.Size = new System.Drawing.Size(130, 22);
            this.menuOpenPdf.Text = "PDF";
            this.menuOpenPdf.Click += new System.EventHandler(this.OpenPdf);
            // 
            // btnEdit
            // 
            this.btnEdit.DropDownMenu = this.menuEdit;
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(29, 6);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnEdit, "Edit...");
            // 
            // menuEdit
            // 
            this.menuEdit.Name = "menuNew";
            this.menuEdit.Size = new System.Drawing.Size(61, 4);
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
            this.gridFooter.TabIndex = 1;
            this.gridFooter.Total = 0;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentInfo);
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
            this.splitTree.UseSettingsSplitContainer = true;
            // 
            // ctlCategoryTree
            // 
            this.ctlCategoryTree.CtlBreadcrumb = null;
            this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
            this.ctlCategoryTree.Name = "ctlCategoryTree";
            this.ctlCategoryTree.Size = new System.Drawing.Size(230, 545);
            this.ctlCategoryTree.TabIndex = 1;
            // 
            // pnlMainSplit
            // 
            this.pnlMainSplit.Controls.Add(this.splitTree);
            this.pnlMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainSplit.Location = new System.Drawing.Point(0, 29);
            this.pnlMainSplit.Name = "pnlMainSplit";
            this.pnlMainSplit.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.pnlMainSplit.Size = new System.Drawing.Size(800, 548);
            this.pnlMainSplit.TabIndex = 1;
            // 
            // CtlDocumentList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainSplit);
            this.Controls.Add(this.gridFooter);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlDocumentList";
            this.Size = new System.Drawing.Size(800, 600);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopRight.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetailsWindow.ResumeLayout(false);
            this.pnlDetailsTop.ResumeLayout(false);
            this.pnlDetailsTop.PerformLayout();
            this.splitDetails.Panel1.ResumeLayout(false);
            this.splitDetails.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDetails)).EndInit();
            this.splitDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.menuMore.ResumeLayout(false);
            this.splitPreview.Panel1.ResumeLayout(false);
            this.splitPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).EndInit();
            this.splitPreview.ResumeLayout(false);
            this.menuPdf.ResumeLayout(false);
            this.menuPrint.ResumeLayout(false);
            this.menuOpen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            this.pnlMainSplit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.BtnDropDown btnOpen;
        private System.Windows.Forms.BtnDropDown btnPrint;
        private System.Windows.Forms.BtnLightweight btnOpenFileLocation;
        private System.Windows.Forms.BtnDropDown btnPdf;
        private System.Windows.Forms.BtnLightweight btnDelete;
        private System.Windows.Forms.BtnDropDown btnEdit;
        private System.Windows.Forms.BtnDropDown btnNew;
        private System.Windows.Forms.BtnLightweight btnReload;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.Panel pnlMainSplit;
        private System.Windows.Forms.SpltContainer splitDetails;
        public System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.ToolTip toolTip;
        private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler;
        private System.Windows.Forms.Panel pnlTopRight;
        private System.Windows.Forms.BtnDropDown btnMenuMore;
        private System.Windows.Forms.Panel pnlDetailsBottom;
        private System.Windows.Forms.Panel pnlDetailsTop;
        private System.Windows.Forms.LblLabel txtCategory;
        private System.Windows.Forms.LblLabel txtNumber;
        private Dravidor.Windows.GridSelectable grid;
        private System.Windows.Forms.ContextMenuStrip menuPrint;
        private System.Windows.Forms.ToolStripMenuItem menuQuickPrint;
        private System.Windows.Forms.ToolStripMenuItem menuCreatePdfBinderAndPrint;
        private System.Windows.Forms.ContextMenuStrip menuNew;
        private System.Windows.Forms.ContextMenuStrip menuEdit;
        private System.Windows.Forms.BtnDropDown btnCreateReport;
        private System.Windows.Forms.ContextMenuStrip menuMore;
        private System.Windows.Forms.ToolStripMenuItem menuCopyDocumentFiles;
        private System.Windows.Forms.ToolStripMenuItem menuCopyDocumentsFromAnotherProject;
        private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private System.Windows.Forms.ToolStripMenuItem menuAuditDocumentFiles;
        private System.Windows.Forms.ToolStripSeparator menuMore_0;
        private System.Windows.Forms.ToolStripMenuItem menuReviewRelatedFiles;
        private System.Windows.Forms.SpltContainer splitPreview;
        private System.Windows.Forms.SpltContainer splitTree;
        private Dravidor.Windows.PnlDetailsPane pnlDetails;
        private System.Windows.Forms.ChkLightweight chkShowTree;
        private Dravidor.Windows.CtlDetailsPaneMenu ctlDetailsPaneMenu;
        private System.Windows.Forms.ToolStripMenuItem menuDuplicateViewInNewWindow;
        private System.Windows.Forms.ToolStripSeparator menuMore_1;
        public Dravidor.Windows.Csla.CtlCategoryTree ctlCategoryTree;
        private System.Windows.Forms.ChkLightweight chkShowArchived;
        private System.Windows.Forms.Panel pnlDetailsWindow;
        private Dravidor.Windows.CtlFilesDropTarget ctlFilesDropTarget;
        private System.Windows.Forms.ContextMenuStrip menuPdf;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAsPdf;
        private System.Windows.Forms.ToolStripMenuItem menuCreatePdfBinder;
        private System.Windows.Forms.ContextMenuStrip menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuOpenDocument;
        private System.Windows.Forms.ToolStripMenuItem menuOpenPdf;
        private System.Windows.Forms.ToolStripMenuItem menuMoveDocumentsToAnotherCollection;
        private Dravidor.Windows.GridFooter gridFooter;
        private System.Windows.Forms.ToolStripMenuItem menuCopyFileToClipboard;
        private System.Windows.Forms.ToolStripMenuItem menuCopyDocFileToClipboard;
        private System.Windows.Forms.ToolStripMenuItem menuCopyPdfFileToClipboard;
        private System.Windows.Forms.ToolStripMenuItem menuCopyDocAndPdfFileToClipboard;
        private System.Windows.Forms.BtnLightweight btnEmailFile;
        private System.Windows.Forms.ToolStripMenuItem menuImportDocumentFilesFromFolder;
        private System.Windows.Forms.ToolStripSeparator menuMore_2;
        private System.Windows.Forms.ToolStripSeparator menuMore_3;
        private System.Windows.Forms.ToolStripMenuItem menuMoveDocumentRevisionFiles;
        private System.Windows.Forms.ToolStripSeparator menuMore_4;
    }
}
