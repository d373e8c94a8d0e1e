namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlOutIssueDocumentList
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnReloadDocuments = new System.Windows.Forms.BtnButton();
            this.chkShowSelectedItemsOnly = new System.Windows.Forms.ChkLightweight();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.pnlDocumentsTop = new System.Windows.Forms.Panel();
            this.lblSpacer1 = new System.Windows.Forms.Label();
            this.lblSpacer2 = new System.Windows.Forms.Label();
            this.chkDocumentsShowCurrentRevsOnly = new System.Windows.Forms.ChkCheckBox();
            this.ctlPreviewHandlerMenuDocuments = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.ctlPreviewHandlerDocuments = new Dravidor.Windows.CtlPreviewHandler();
            this.splitDocuments = new System.Windows.Forms.SpltContainer();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSelectHighlighted = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectHighlightedDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectHighlightedPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorCheckSelected = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectHighlightedDocumentAndPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearHighlighted = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearHighlightedDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearHighlightedPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorUncheckSelected = new System.Windows.Forms.ToolStripSeparator();
            this.menuClearHighlightedDocumentAndPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectAllDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectAllPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorCheckAll = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAllDocumentsAndPdfs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearAllDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearAllPdfs = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorUncheckAll = new System.Windows.Forms.ToolStripSeparator();
            this.menuClearAllDocumentsAndPdfs = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlSearchDocuments = new System.Windows.Forms.Panel();
            this.searchBoxDocuments = new Dravidor.Windows.SearchBox();
            this.pnlGridDocuments = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.bindDocuments = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDocumentsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocuments)).BeginInit();
            this.splitDocuments.Panel1.SuspendLayout();
            this.splitDocuments.Panel2.SuspendLayout();
            this.splitDocuments.SuspendLayout();
            this.menuGrid.SuspendLayout();
            this.pnlSearchDocuments.SuspendLayout();
            this.pnlGridDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocuments)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReloadDocuments
            // 
            this.btnReloadDocuments.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnReloadDocuments.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReloadDocuments.IsLightweight = true;
            this.btnReloadDocuments.Location = new System.Drawing.Point(329, 6);
            this.btnReloadDocuments.Name = "btnReloadDocuments";
            this.btnReloadDocuments.Size = new System.Drawing.Size(23, 23);
            this.btnReloadDocuments.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnReloadDocuments, "Reload from database");
            this.btnReloadDocuments.Click += new System.EventHandler(this.ReloadDocuments);
            // 
            // chkShowSelectedItemsOnly
            // 
            this.chkShowSelectedItemsOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowSelectedItemsOnly.AutoSize = true;
            this.chkShowSelectedItemsOnly.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShowSelectedItemsOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.View16;
            this.chkShowSelectedItemsOnly.Location = new System.Drawing.Point(358, 6);
            this.chkShowSelectedItemsOnly.MinimumSize = new System.Drawing.Size(23, 23);
            this.chkShowSelectedItemsOnly.Name = "chkShowSelectedItemsOnly";
            this.chkShowSelectedItemsOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowSelectedItemsOnly.TabIndex = 5;
            this.chkShowSelectedItemsOnly.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.chkShowSelectedItemsOnly, "Show selected documents only");
            this.chkShowSelectedItemsOnly.UseVisualStyleBackColor = true;
            this.chkShowSelectedItemsOnly.CheckedChanged += new System.EventHandler(this.ApplySelectedDocumentsFilter);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(300, 6);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 1;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived documents");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyDocumentsIsArchivedFilter);
            // 
            // pnlDocumentsTop
            // 
            this.pnlDocumentsTop.Controls.Add(this.chkShowArchived);
            this.pnlDocumentsTop.Controls.Add(this.lblSpacer1);
            this.pnlDocumentsTop.Controls.Add(this.btnReloadDocuments);
            this.pnlDocumentsTop.Controls.Add(this.lblSpacer2);
            this.pnlDocumentsTop.Controls.Add(this.chkShowSelectedItemsOnly);
            this.pnlDocumentsTop.Controls.Add(this.chkDocumentsShowCurrentRevsOnly);
            this.pnlDocumentsTop.Controls.Add(this.ctlPreviewHandlerMenuDocuments);
            this.pnlDocumentsTop.Controls.Add(this.pnlSearchDocuments);
            this.pnlDocumentsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocumentsTop.Location = new System.Drawing.Point(0, 0);
            this.pnlDocumentsTop.Name = "pnlDocumentsTop";
            this.pnlDocumentsTop.Padding = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.pnlDocumentsTop.Size = new System.Drawing.Size(640, 32);
            this.pnlDocumentsTop.TabIndex = 1;
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSpacer1.Location = new System.Drawing.Point(323, 6);
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer1.TabIndex = 2;
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSpacer2.Location = new System.Drawing.Point(352, 6);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer2.TabIndex = 4;
            // 
            // chkDocumentsShowCurrentRevsOnly
            // 
            this.chkDocumentsShowCurrentRevsOnly.AutoSize = true;
            this.chkDocumentsShowCurrentRevsOnly.Checked = true;
            this.chkDocumentsShowCurrentRevsOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDocumentsShowCurrentRevsOnly.Location = new System.Drawing.Point(6, 9);
            this.chkDocumentsShowCurrentRevsOnly.Name = "chkDocumentsShowCurrentRevsOnly";
            this.chkDocumentsShowCurrentRevsOnly.Size = new System.Drawing.Size(171, 19);
            this.chkDocumentsShowCurrentRevsOnly.TabIndex = 0;
            this.chkDocumentsShowCurrentRevsOnly.Text = "Show current revisions only";
            this.chkDocumentsShowCurrentRevsOnly.UseVisualStyleBackColor = true;
            this.chkDocumentsShowCurrentRevsOnly.CheckedChanged += new System.EventHandler(this.ApplyDocumentsCurrentRevFilter);
            // 
            // ctlPreviewHandlerMenuDocuments
            // 
            this.ctlPreviewHandlerMenuDocuments.CtlPreviewHandler = this.ctlPreviewHandlerDocuments;
            this.ctlPreviewHandlerMenuDocuments.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctlPreviewHandlerMenuDocuments.Location = new System.Drawing.Point(381, 6);
            this.ctlPreviewHandlerMenuDocuments.Name = "ctlPreviewHandlerMenuDocuments";
            this.ctlPreviewHandlerMenuDocuments.Size = new System.Drawing.Size(23, 23);
            this.ctlPreviewHandlerMenuDocuments.SplitContainer = this.splitDocuments;
            this.ctlPreviewHandlerMenuDocuments.TabIndex = 6;
            // 
            // ctlPreviewHandlerDocuments
            // 
            this.ctlPreviewHandlerDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPreviewHandlerDocuments.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandlerDocuments.Name = "ctlPreviewHandlerDocuments";
            this.ctlPreviewHandlerDocuments.Size = new System.Drawing.Size(206, 442);
            this.ctlPreviewHandlerDocuments.TabIndex = 0;
            // 
            // splitDocuments
            // 
            this.splitDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocuments.Location = new System.Drawing.Point(6, 0);
            this.splitDocuments.Name = "splitDocuments";
            // 
            // splitDocuments.Panel1
            // 
            this.splitDocuments.Panel1.Controls.Add(this.grid);
            // 
            // splitDocuments.Panel2
            // 
            this.splitDocuments.Panel2.Controls.Add(this.ctlPreviewHandlerDocuments);
            this.splitDocuments.Size = new System.Drawing.Size(628, 442);
            this.splitDocuments.SplitterDistance = 418;
            this.splitDocuments.TabIndex = 0;
            // 
            // menuGrid
            // 
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectHighlighted,
            this.menuClearHighlighted,
            this.menuSeparator,
            this.menuSelectAll,
            this.menuClearAll});
            this.menuGrid.Name = "menuGrid";
            this.menuGrid.Size = new System.Drawing.Size(170, 98);
            this.menuGrid.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuGridOpening);
            // 
            // menuSelectHighlighted
            // 
            this.menuSelectHighlighted.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectHighlightedDocument,
            this.menuSelectHighlightedPdf,
            this.separatorCheckSelected,
            this.menuSelectHighlightedDocumentAndPdf});
            this.menuSelectHighlighted.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Checked16;
            this.menuSelectHighlighted.Name = "menuSelectHighlighted";
            this.menuSelectHighlighted.Size = new System.Drawing.Size(169, 22);
            this.menuSelectHighlighted.Text = "Select highlighted";
            // 
            // menuSelectHighlightedDocument
            // 
            this.menuSelectHighlightedDocument.Name = "menuSelectHighlightedDocument";
            this.menuSelectHighlightedDocument.Size = new System.Drawing.Size(165, 22);
            this.menuSelectHighlightedDocument.Text = "Document";
            this.menuSelectHighlightedDocument.Click += new System.EventHandler(this.CheckSelected);
            // 
            // menuSelectHighlightedPdf
            // 
            this.menuSelectHighlightedPdf.Name = "menuSelectHighlightedPdf";
            this.menuSelectHighlightedPdf.Size = new System.Drawing.Size(165, 22);
            this.menuSelectHighlightedPdf.Text = "PDF";
            this.menuSelectHighlightedPdf.Click += new System.EventHandler(this.CheckSelected);
            // 
            // separatorCheckSelected
            // 
            this.separatorCheckSelected.Name = "separatorCheckSelected";
            this.separatorCheckSelected.Size = new System.Drawing.Size(162, 6);
            // 
            // menuSelectHighlightedDocumentAndPdf
            // 
            this.menuSelectHighlightedDocumentAndPdf.Name = "menuSelectHighlightedDocumentAndPdf";
            this.menuSelectHighlightedDocumentAndPdf.Size = new System.Drawing.Size(165, 22);
            this.menuSelectHighlightedDocumentAndPdf.Text = "Document + PDF";
            this.menuSelectHighlightedDocumentAndPdf.Click += new System.EventHandler(this.CheckSelected);
            // 
            // menuClearHighlighted
            // 
            this.menuClearHighlighted.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuClearHighlightedDocument,
            this.menuClearHighlightedPdf,
            this.separatorUncheckSelected,
            this.menuClearHighlightedDocumentAndPdf});
            this.menuClearHighlighted.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Unchecked16;
            this.menuClearHighlighted.Name = "menuClearHighlighted";
            this.menuClearHighlighted.Size = new System.Drawing.Size(169, 22);
            this.menuClearHighlighted.Text = "Clear highlighted";
            // 
            // menuClearHighlightedDocument
            // 
            this.menuClearHighlightedDocument.Name = "menuClearHighlightedDocument";
            this.menuClearHighlightedDocument.Size = new System.Drawing.Size(165, 22);
            this.menuClearHighlightedDocument.Text = "Document";
            this.menuClearHighlightedDocument.Click += new System.EventHandler(this.UncheckSelected);
            // 
            // menuClearHighlightedPdf
            // 
            this.menuClearHighlightedPdf.Name = "menuClearHighlightedPdf";
            this.menuClearHighlightedPdf.Size = new System.Drawing.Size(165, 22);
            this.menuClearHighlightedPdf.Text = "PDF";
            this.menuClearHighlightedPdf.Click += new System.EventHandler(this.UncheckSelected);
            // 
            // separatorUncheckSelected
            // 
            this.separatorUncheckSelected.Name = "separatorUncheckSelected";
            this.separatorUncheckSelected.Size = new System.Drawing.Size(162, 6);
            // 
            // menuClearHighlightedDocumentAndPdf
            // 
            this.menuClearHighlightedDocumentAndPdf.Name = "menuClearHighlightedDocumentAndPdf";
            this.menuClearHighlightedDocumentAndPdf.Size = new System.Drawing.Size(165, 22);
            this.menuClearHighlightedDocumentAndPdf.Text = "Document + PDF";
            this.menuClearHighlightedDocumentAndPdf.Click += new System.EventHandler(this.UncheckSelected);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "menuSeparator";
            this.menuSeparator.Size = new System.Drawing.Size(166, 6);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectAllDocuments,
            this.menuSelectAllPdf,
            this.separatorCheckAll,
            this.menuSelectAllDocumentsAndPdfs});
            this.menuSelectAll.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.CheckAll16;
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.Size = new System.Drawing.Size(169, 22);
            this.menuSelectAll.Text = "Select &all";
            // 
            // menuSelectAllDocuments
            // 
            this.menuSelectAllDocuments.Name = "menuSelectAllDocuments";
            this.menuSelectAllDocuments.Size = new System.Drawing.Size(175, 22);
            this.menuSelectAllDocuments.Text = "Documents";
            this.menuSelectAllDocuments.Click += new System.EventHandler(this.CheckAll);
            // 
            // menuSelectAllPdf
            // 
            this.menuSelectAllPdf.Name = "menuSelectAllPdf";
            this.menuSelectAllPdf.Size = new System.Drawing.Size(175, 22);
            this.menuSelectAllPdf.Text = "PDFs";
            this.menuSelectAllPdf.Click += new System.EventHandler(this.CheckAll);
            // 
            // separatorCheckAll
            // 
            this.separatorCheckAll.Name = "separatorCheckAll";
            this.separatorCheckAll.Size = new System.Drawing.Size(172, 6);
            // 
            // menuSelectAllDocumentsAndPdfs
            // 
            this.menuSelectAllDocumentsAndPdfs.Name = "menuSelectAllDocumentsAndPdfs";
            this.menuSelectAllDocumentsAndPdfs.Size = new System.Drawing.Size(175, 22);
            this.menuSelectAllDocumentsAndPdfs.Text = "Documents + PDFs";
            this.menuSelectAllDocumentsAndPdfs.Click += new System.EventHandler(this.CheckAll);
            // 
            // menuClearAll
            // 
            this.menuClearAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuClearAllDocuments,
            this.menuClearAllPdfs,
            this.separatorUncheckAll,
            this.menuClearAllDocumentsAndPdfs});
            this.menuClearAll.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.UncheckAll16;
            this.menuClearAll.Name = "menuClearAll";
            this.menuClearAll.Size = new System.Drawing.Size(169, 22);
            this.menuClearAll.Text = "Clear all";
            // 
            // menuClearAllDocuments
            // 
            this.menuClearAllDocuments.Name = "menuClearAllDocuments";
            this.menuClearAllDocuments.Size = new System.Drawing.Size(175, 22);
            this.menuClearAllDocuments.Text = "Documents";
            this.menuClearAllDocuments.Click += new System.EventHandler(this.UncheckAll);
            // 
            // menuClearAllPdfs
            // 
            this.menuClearAllPdfs.Name = "menuClearAllPdfs";
            this.menuClearAllPdfs.Size = new System.Drawing.Size(175, 22);
            this.menuClearAllPdfs.Text = "PDFs";
            this.menuClearAllPdfs.Click += new System.EventHandler(this.UncheckAll);
            // 
            // separatorUncheckAll
            // 
            this.separatorUncheckAll.Name = "separatorUncheckAll";
            this.separatorUncheckAll.Size = new System.Drawing.Size(172, 6);
            // 
            // menuClearAllDocumentsAndPdfs
            // 
            this.menuClearAllDocumentsAndPdfs.Name = "menuClearAllDocumentsAndPdfs";
            this.menuClearAllDocumentsAndPdfs.Size = new System.Drawing.Size(175, 22);
            this.menuClearAllDocumentsAndPdfs.Text = "Documents + PDFs";
            this.menuClearAllDocumentsAndPdfs.Click += new System.EventHandler(this.UncheckAll);
            // 
            // pnlSearchDocuments
            // 
            this.pnlSearchDocuments.Controls.Add(this.searchBoxDocuments);
            this.pnlSearchDocuments.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchDocuments.Location = new System.Drawing.Point(404, 6);
            this.pnlSearchDocuments.Name = "pnlSearchDocuments";
            this.pnlSearchDocuments.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.pnlSearchDocuments.Size = new System.Drawing.Size(236, 23);
            this.pnlSearchDocuments.TabIndex = 10;
            // 
            // searchBoxDocuments
            // 
            this.searchBoxDocuments.BackColor = System.Drawing.Color.Transparent;
            this.searchBoxDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchBoxDocuments.Location = new System.Drawing.Point(0, 0);
            this.searchBoxDocuments.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
            this.searchBoxDocuments.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBoxDocuments.Name = "searchBoxDocuments";
            this.searchBoxDocuments.Size = new System.Drawing.Size(230, 23);
            this.searchBoxDocuments.TabIndex = 0;
            // 
            // pnlGridDocuments
            // 
            this.pnlGridDocuments.Controls.Add(this.splitDocuments);
            this.pnlGridDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGridDocuments.Location = new System.Drawing.Point(0, 32);
            this.pnlGridDocuments.Name = "pnlGridDocuments";
            this.pnlGridDocuments.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlGridDocuments.Size = new System.Drawing.Size(640, 448);
            this.pnlGridDocuments.TabIndex = 5;
            // 
            // grid
            // 
            this.grid.ContextMenuStrip = this.menuGrid;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.ShowCellErrors = false;
            this.grid.ShowEditingIcon = false;
            this.grid.ShowRowErrors = false;
            this.grid.Size = new System.Drawing.Size(418, 442);
            this.grid.TabIndex = 1;
            this.grid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellEnter);
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            this.grid.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnGridCurrentCellDirtyStateChanged);
            this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyUp);
            // 
            // bindDocuments
            // 
            this.bindDocuments.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionInfo);
            // 
            // CtlOutIssueDocumentList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGridDocuments);
            this.Controls.Add(this.pnlDocumentsTop);
            this.Name = "CtlOutIssueDocumentList";
            this.Size = new System.Drawing.Size(640, 480);
            this.pnlDocumentsTop.ResumeLayout(false);
            this.pnlDocumentsTop.PerformLayout();
            this.splitDocuments.Panel1.ResumeLayout(false);
            this.splitDocuments.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocuments)).EndInit();
            this.splitDocuments.ResumeLayout(false);
            this.menuGrid.ResumeLayout(false);
            this.pnlSearchDocuments.ResumeLayout(false);
            this.pnlGridDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindDocuments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPdfExists;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPdfSelected;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.BindingSource bindDocuments;
        private System.Windows.Forms.Panel pnlDocumentsTop;
        private System.Windows.Forms.BtnButton btnReloadDocuments;
        private System.Windows.Forms.Label lblSpacer2;
        private System.Windows.Forms.ChkLightweight chkShowSelectedItemsOnly;
        private System.Windows.Forms.ChkCheckBox chkDocumentsShowCurrentRevsOnly;
        private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenuDocuments;
        private System.Windows.Forms.Panel pnlSearchDocuments;
        private Dravidor.Windows.SearchBox searchBoxDocuments;
        private System.Windows.Forms.Panel pnlGridDocuments;
        private System.Windows.Forms.SpltContainer splitDocuments;
        private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandlerDocuments;
        private System.Windows.Forms.ContextMenuStrip menuGrid;
        private System.Windows.Forms.ToolStripMenuItem menuSelectHighlighted;
        private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedDocument;
        private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedPdf;
        private System.Windows.Forms.ToolStripSeparator separatorCheckSelected;
        private System.Windows.Forms.ToolStripMenuItem menuSelectHighlightedDocumentAndPdf;
        private System.Windows.Forms.ToolStripMenuItem menuClearHighlighted;
        private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedDocument;
        private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedPdf;
        private System.Windows.Forms.ToolStripSeparator separatorUncheckSelected;
        private System.Windows.Forms.ToolStripMenuItem menuClearHighlightedDocumentAndPdf;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAllDocuments;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAllPdf;
        private System.Windows.Forms.ToolStripSeparator separatorCheckAll;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAllDocumentsAndPdfs;
        private System.Windows.Forms.ToolStripMenuItem menuClearAll;
        private System.Windows.Forms.ToolStripMenuItem menuClearAllDocuments;
        private System.Windows.Forms.ToolStripMenuItem menuClearAllPdfs;
        private System.Windows.Forms.ToolStripSeparator separatorUncheckAll;
        private System.Windows.Forms.ToolStripMenuItem menuClearAllDocumentsAndPdfs;
        private System.Windows.Forms.ChkLightweight chkShowArchived;
        private System.Windows.Forms.Label lblSpacer1;
        private Dravidor.Windows.Grid grid;
    }
}
