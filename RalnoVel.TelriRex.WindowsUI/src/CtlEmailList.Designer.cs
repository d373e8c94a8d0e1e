using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlEmailList
    {
        System.ComponentModel.IContainer components = null;

        DataGridViewAutoFilterSortValueItemColumn colNumberOfAttachments;
        DataGridViewAutoFilterMultiValueSortItemColumn colOwnerType;
        DataGridViewAutoFilterStringColumn colOwner;
        DataGridViewAutoFilterSortValueItemColumn colEmailBoxName;
        DataGridViewAutoFilterCategorySortColumn colCategorySort;
        DataGridViewAutoFilterStringColumn colFromNameOrAddress;
        DataGridViewAutoFilterStringColumn colFromAddress;
        DataGridViewAutoFilterStringColumn colFromName;
        DataGridViewAutoFilterSortValueItemColumn colSubject;
        DataGridViewAutoFilterDateTimeColumn colReceivedDate;
        DataGridViewAutoFilterTagsValueItemColumn colTo;
        private DataGridViewAutoFilterStringColumn colBody;
        DataGridViewAutoFilterStringColumn colFileName;
        private DataGridViewAutoFilterStringColumn colFilePath;
        DataGridViewAutoFilterCheckBoxColumn colFileExists;
        private DataGridViewAutoFilterTagsValueItemColumn colTags;
        private DataGridViewAutoFilterStringColumn colNotes;
        DataGridViewAutoFilterTagsValueItemColumn colAttachments;
        Panel pnlMain;
        Grid grid;
        Panel pnlTop;
        BtnLightweight btnReload;
        BtnLightweight btnDelete;
        BtnDropDown btnEdit;
        Panel pnlTopRight;
        SearchBox searchBox;
        ToolTip toolTip;
        public System.Windows.Forms.BindingSource bindList;
        SpltContainer splitPreview;
        Panel pnlSplit;
        CtlPreviewHandler ctlPreviewHandler;
        CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        ChkLightweight chkShowArchived;
        private SpltContainer splitTree;
        private CtlCategoryTree ctlCategoryTree;
        private ChkLightweight chkShowTree;
        private BtnDropDown btnMenuMore;
        System.Windows.Forms.ContextMenuStrip menuMore;
        System.Windows.Forms.ToolStripMenuItem menuUpdateEmailBoxId;
        System.Windows.Forms.ToolStripMenuItem menuImportEmailFiles;
        BtnLightweight btnOpenFile;
        BtnLightweight btnOpenFileLocation;
        System.Windows.Forms.ToolStripMenuItem copyToAnotherEmailBoxToolStripMenuItem;
        CtlFilesDropTarget ctlFilesDropTarget;
        System.Windows.Forms.ContextMenuStrip menuEdit;
        GridFooter gridFooter;
        System.Windows.Forms.ToolStripMenuItem menuImportEmailFilesSelectFolder;
        System.Windows.Forms.ToolStripMenuItem menuImportEmailFilesFromEmailBoxFolder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlSplit = new System.Windows.Forms.Panel();
            this.splitTree = new System.Windows.Forms.SpltContainer();
            this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
            this.splitPreview = new System.Windows.Forms.SpltContainer();
            this.grid = new Dravidor.Windows.Grid();
            this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlFilesDropTarget = new Dravidor.Windows.CtlFilesDropTarget();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
            this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuUpdateEmailBoxId = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToAnotherEmailBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportEmailFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportEmailFilesSelectFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportEmailFilesFromEmailBoxFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.btnEdit = new System.Windows.Forms.BtnDropDown();
            this.menuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
            this.btnReload = new System.Windows.Forms.BtnLightweight();
            this.btnOpenFile = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).BeginInit();
            this.splitPreview.Panel1.SuspendLayout();
            this.splitPreview.Panel2.SuspendLayout();
            this.splitPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlTopRight.SuspendLayout();
            this.menuMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlSplit);
            this.pnlMain.Controls.Add(this.gridFooter);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(800, 600);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlSplit
            // 
            this.pnlSplit.Controls.Add(this.splitTree);
            this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit.Location = new System.Drawing.Point(0, 29);
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.pnlSplit.Size = new System.Drawing.Size(800, 548);
            this.pnlSplit.TabIndex = 2;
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
            this.splitTree.TabIndex = 0;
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
            this.ctlCategoryTree.TabIndex = 0;
            // 
            // splitPreview
            // 
            this.splitPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPreview.Location = new System.Drawing.Point(0, 0);
            this.splitPreview.Name = "splitPreview";
            // 
            // splitPreview.Panel1
            // 
            this.splitPreview.Panel1.Controls.Add(this.grid);
            // 
            // splitPreview.Panel2
            // 
            this.splitPreview.Panel2.Controls.Add(this.ctlPreviewHandler);
            this.splitPreview.Size = new System.Drawing.Size(554, 545);
            this.splitPreview.SplitterDistance = 369;
            this.splitPreview.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(369, 545);
            this.grid.TabIndex = 0;
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnGridCellPainting);
            this.grid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.OnGridCellToolTipTextNeeded);
            // 
            // ctlPreviewHandler
            // 
            this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandler.Name = "ctlPreviewHandler";
            this.ctlPreviewHandler.Size = new System.Drawing.Size(181, 545);
            this.ctlPreviewHandler.TabIndex = 0;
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
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.EmailInfo);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlFilesDropTarget);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnOpenFileLocation);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.btnOpenFile);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.chkShowArchived);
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
            this.ctlFilesDropTarget.Location = new System.Drawing.Point(393, 6);
            this.ctlFilesDropTarget.MinimumSize = new System.Drawing.Size(0, 23);
            this.ctlFilesDropTarget.Name = "ctlFilesDropTarget";
            this.ctlFilesDropTarget.Size = new System.Drawing.Size(96, 23);
            this.ctlFilesDropTarget.TabIndex = 9;
            this.ctlFilesDropTarget.Text = "Drop emails here";
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.chkShowTree);
            this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenu);
            this.pnlTopRight.Controls.Add(this.btnMenuMore);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(489, 6);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(75, 23);
            this.pnlTopRight.TabIndex = 10;
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowTree.Checked = true;
            this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTree.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
            this.chkShowTree.Location = new System.Drawing.Point(6, 0);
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
            this.ctlPreviewHandlerMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(29, 0);
            this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
            this.ctlPreviewHandlerMenu.SplitContainer = this.splitPreview;
            this.ctlPreviewHandlerMenu.TabIndex = 9;
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(52, 0);
            this.btnMenuMore.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 10;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            this.btnMenuMore.UseVisualStyleBackColor = false;
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUpdateEmailBoxId,
            this.copyToAnotherEmailBoxToolStripMenuItem,
            this.menuImportEmailFiles});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(226, 70);
            // 
            // menuUpdateEmailBoxId
            // 
            this.menuUpdateEmailBoxId.Name = "menuUpdateEmailBoxId";
            this.menuUpdateEmailBoxId.Size = new System.Drawing.Size(225, 22);
            this.menuUpdateEmailBoxId.Text = "Move to another email box...";
            this.menuUpdateEmailBoxId.Click += new System.EventHandler(this.UpdateEmailBoxId);
            // 
            // copyToAnotherEmailBoxToolStripMenuItem
            // 
            this.copyToAnotherEmailBoxToolStripMenuItem.Name = "copyToAnotherEmailBoxToolStripMenuItem";
            this.copyToAnotherEmailBoxToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copyToAnotherEmailBoxToolStripMenuItem.Text = "Copy to another email box...";
            this.copyToAnotherEmailBoxToolStripMenuItem.Click += new System.EventHandler(this.CopyToEmailBox);
            // 
            // menuImportEmailFiles
            // 
            this.menuImportEmailFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportEmailFilesSelectFolder,
            this.menuImportEmailFilesFromEmailBoxFolder});
            this.menuImportEmailFiles.Name = "menuImportEmailFiles";
            this.menuImportEmailFiles.Size = new System.Drawing.Size(225, 22);
            this.menuImportEmailFiles.Text = "Import email message files...";
            // 
            // menuImportEmailFilesSelectFolder
            // 
            this.menuImportEmailFilesSelectFolder.Name = "menuImportEmailFilesSelectFolder";
            this.menuImportEmailFilesSelectFolder.Size = new System.Drawing.Size(199, 22);
            this.menuImportEmailFilesSelectFolder.Text = "Select folder...";
            this.menuImportEmailFilesSelectFolder.Click += new System.EventHandler(this.ImportEmailFilesSelectFolder);
            // 
            // menuImportEmailFilesFromEmailBoxFolder
            // 
            this.menuImportEmailFilesFromEmailBoxFolder.Name = "menuImportEmailFilesFromEmailBoxFolder";
            this.menuImportEmailFilesFromEmailBoxFolder.Size = new System.Drawing.Size(199, 22);
            this.menuImportEmailFilesFromEmailBoxFolder.Text = "From email box folder...";
            this.menuImportEmailFilesFromEmailBoxFolder.Click += new System.EventHandler(this.ImportEmailFilesFromEmailBoxFolder);
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(564, 6);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 50;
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
            this.btnEdit.TabIndex = 1;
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
            this.btnOpenFileLocation.Location = new System.Drawing.Point(139, 6);
            this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnOpenFileLocation.Name = "btnOpenFileLocation";
            this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFileLocation.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
            this.btnOpenFileLocation.UseVisualStyleBackColor = false;
            this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
            // 
            // btnReload
            // 
            this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReload.IsLightweight = true;
            this.btnReload.Location = new System.Drawing.Point(58, 6);
            this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(23, 23);
            this.btnReload.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnReload, "Reload from database");
            this.btnReload.UseVisualStyleBackColor = false;
            this.btnReload.Click += new System.EventHandler(this.Reload);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpenFile.IsLightweight = true;
            this.btnOpenFile.Location = new System.Drawing.Point(116, 6);
            this.btnOpenFile.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFile.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnOpenFile, "Open message file");
            this.btnOpenFile.UseVisualStyleBackColor = false;
            this.btnOpenFile.Click += new System.EventHandler(this.OpenFile);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(29, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(87, 6);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 3;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived emails");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // CtlEmailList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtlEmailList";
            this.Size = new System.Drawing.Size(800, 600);
            this.pnlMain.ResumeLayout(false);
            this.pnlSplit.ResumeLayout(false);
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            this.splitPreview.Panel1.ResumeLayout(false);
            this.splitPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).EndInit();
            this.splitPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTopRight.ResumeLayout(false);
            this.menuMore.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
