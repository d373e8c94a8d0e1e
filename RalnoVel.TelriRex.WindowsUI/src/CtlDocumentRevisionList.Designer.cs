namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlDocumentRevisionList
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkShowCurrentRevsOnly = new System.Windows.Forms.ChkCheckBox();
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
            this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
            this.splitPreview = new System.Windows.Forms.SpltContainer();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
            this.btnPrint = new System.Windows.Forms.BtnDropDown();
            this.menuPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuQuickPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreatePdfBinderAndPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpen = new System.Windows.Forms.BtnDropDown();
            this.menuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuOpenDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenPdf = new System.Windows.Forms.ToolStripMenuItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).BeginInit();
            this.splitPreview.Panel1.SuspendLayout();
            this.splitPreview.Panel2.SuspendLayout();
            this.splitPreview.SuspendLayout();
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
            this.pnlTop.Controls.Add(this.chkShowCurrentRevsOnly);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.btnOpenFileLocation);
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Controls.Add(this.btnOpen);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.pnlTop.Size = new System.Drawing.Size(800, 29);
            this.pnlTop.TabIndex = 1;
            // 
            // chkShowCurrentRevsOnly
            // 
            this.chkShowCurrentRevsOnly.AutoSize = true;
            this.chkShowCurrentRevsOnly.Location = new System.Drawing.Point(110, 9);
            this.chkShowCurrentRevsOnly.Name = "chkShowCurrentRevsOnly";
            this.chkShowCurrentRevsOnly.Size = new System.Drawing.Size(171, 19);
            this.chkShowCurrentRevsOnly.TabIndex = 4;
            this.chkShowCurrentRevsOnly.Text = "Show current revisions only";
            this.chkShowCurrentRevsOnly.UseVisualStyleBackColor = true;
            this.chkShowCurrentRevsOnly.CheckedChanged += new System.EventHandler(this.ApplyCurrentRevFilter);
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.ctlDetailsPaneMenu);
            this.pnlTopRight.Controls.Add(this.chkShowTree);
            this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenu);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(488, 6);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(75, 23);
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
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(81, 6);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 3;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived documents");
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyArchivedFilter);
            // 
            // btnOpenFileLocation
            // 
            this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
            this.btnOpenFileLocation.IsLightweight = true;
            this.btnOpenFileLocation.Location = new System.Drawing.Point(52, 6);
            this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnOpenFileLocation.Name = "btnOpenFileLocation";
            this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFileLocation.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
            this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
            // 
            // btnPrint
            // 
            this.btnPrint.DropDownMenu = this.menuPrint;
            this.btnPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
            this.btnPrint.IsLightweight = true;
            this.btnPrint.Location = new System.Drawing.Point(29, 6);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 23);
            this.btnPrint.TabIndex = 1;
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
            // btnOpen
            // 
            this.btnOpen.DropDownMenu = this.menuOpen;
            this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpen.IsLightweight = true;
            this.btnOpen.Location = new System.Drawing.Point(6, 6);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 23);
            this.btnOpen.TabIndex = 0;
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
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionInfo);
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
            // CtlDocumentRevisionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainSplit);
            this.Controls.Add(this.gridFooter);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlDocumentRevisionList";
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
            this.splitPreview.Panel1.ResumeLayout(false);
            this.splitPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).EndInit();
            this.splitPreview.ResumeLayout(false);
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

        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.ToolStripMenuItem menuGridOpenDocument;
        private System.Windows.Forms.ToolStripMenuItem menuGridOpenPdf;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.BtnDropDown btnOpen;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.BtnDropDown btnPrint;
        private System.Windows.Forms.BtnLightweight btnOpenFileLocation;
        private System.Windows.Forms.Panel pnlMainSplit;
        private System.Windows.Forms.SpltContainer splitDetails;
        public System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.ToolTip toolTip;
        private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler;
        private System.Windows.Forms.Panel pnlTopRight;
        private System.Windows.Forms.Panel pnlDetailsBottom;
        private System.Windows.Forms.Panel pnlDetailsTop;
        private System.Windows.Forms.LblLabel txtCategory;
        private System.Windows.Forms.LblLabel txtNumber;

        #region Controls

        private Dravidor.Windows.GridSelectable grid;
        private System.Windows.Forms.ContextMenuStrip menuPrint;
        private System.Windows.Forms.ToolStripMenuItem menuQuickPrint;
        private System.Windows.Forms.ToolStripMenuItem menuCreatePdfBinderAndPrint;
        private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private System.Windows.Forms.SpltContainer splitPreview;
        private System.Windows.Forms.SpltContainer splitTree;
        private Dravidor.Windows.PnlDetailsPane pnlDetails;
        private System.Windows.Forms.ChkLightweight chkShowTree;
        private Dravidor.Windows.CtlDetailsPaneMenu ctlDetailsPaneMenu;
        public Dravidor.Windows.Csla.CtlCategoryTree ctlCategoryTree;
        private System.Windows.Forms.ChkLightweight chkShowArchived;
        private System.Windows.Forms.Panel pnlDetailsWindow;
        private System.Windows.Forms.ContextMenuStrip menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuOpenDocument;
        private System.Windows.Forms.ToolStripMenuItem menuOpenPdf;
        private Dravidor.Windows.GridFooter gridFooter;
        private System.Windows.Forms.ChkCheckBox chkShowCurrentRevsOnly;

        #endregion Controls
    }
}
