namespace RalnoVel.TelriRex.WindowsUI;

using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using Csla.Core;
using System.Windows.Forms;

partial class FormProjectExplorer {
    private System.Windows.Forms.DataGridViewAutoFilterSortValueItemColumn colNumber;
    private System.Windows.Forms.DataGridViewAutoFilterStringColumn colNameOrInternalName;
    private System.Windows.Forms.DataGridViewAutoFilterStringColumn colName;
    private System.Windows.Forms.DataGridViewAutoFilterStringColumn colInternalName;
    private System.Windows.Forms.DataGridViewAutoFilterLinkColumn colFolderPath;
    private System.Windows.Forms.DataGridViewAutoFilterCheckBoxColumn colIsArchived;
    private System.Windows.Forms.DataGridViewAutoFilterTagsValueItemColumn colSites;

    private System.Windows.Forms.BtnLightweight btnEdit;
    private System.Windows.Forms.BtnLightweight btnDelete;
    private System.Windows.Forms.Panel pnlTop;
    private Dravidor.Windows.SearchBox searchBox;
    private System.Windows.Forms.Panel pnlGrid;
    private Dravidor.Windows.Grid grid;
    private ToolTip toolTip;
    private BindingSource bindList;
    private BtnLightweight btnReloadList;
    private ChkLightweight chkShowArchived;
    private BtnLightweight btnStartPage;
    private BtnDropDown btnNew;
    private Panel pnlButtons;
    private BtnLightweight btnSetCurrentProject;
    private ChkLightweight chkShowRecentOnly;
    private ContextMenuStrip menuNewProject;
    private ChkLightweight chkShowCurrentSiteOnly;
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent() {
        components = new System.ComponentModel.Container();
        btnNew = new BtnDropDown();
        menuNewProject = new ContextMenuStrip(components);
        btnEdit = new BtnLightweight();
        btnDelete = new BtnLightweight();
        pnlTop = new Panel();
        pnlButtons = new Panel();
        chkShowCurrentSiteOnly = new ChkLightweight();
        chkShowRecentOnly = new ChkLightweight();
        btnSetCurrentProject = new BtnLightweight();
        btnStartPage = new BtnLightweight();
        btnReloadList = new BtnLightweight();
        chkShowArchived = new ChkLightweight();
        searchBox = new Dravidor.Windows.SearchBox();
        pnlGrid = new Panel();
        grid = new Dravidor.Windows.Grid();
        toolTip = new ToolTip(components);
        bindList = new BindingSource(components);
        pnlTop.SuspendLayout();
        pnlButtons.SuspendLayout();
        pnlGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)bindList).BeginInit();
        SuspendLayout();
        //
        // btnNew
        //
        btnNew.DropDownMenu = menuNewProject;
        btnNew.Image = Properties.Resources.New16;
        btnNew.IsLightweight = true;
        btnNew.Location = new System.Drawing.Point(23, 0);
        btnNew.Margin = new System.Windows.Forms.Padding(0);
        btnNew.Name = "btnNew";
        btnNew.Size = new System.Drawing.Size(23, 23);
        btnNew.TabIndex = 1;
        toolTip.SetToolTip(this.btnNew, "New project...");
        //
        // menuNewProject
        //
        menuNewProject.Name = "menuNewProject";
        menuNewProject.Size = new System.Drawing.Size(61, 4);
        //
        // btnEdit
        //
        btnEdit.Image = Properties.Resources.Edit16;
        btnEdit.IsLightweight = true;
        btnEdit.Location = new System.Drawing.Point(46, 0);
        btnEdit.Margin = new System.Windows.Forms.Padding(0);
        btnEdit.Name = "btnEdit";
        btnEdit.Size = new System.Drawing.Size(23, 23);
        btnEdit.TabIndex = 2;
        toolTip.SetToolTip(this.btnEdit, "Edit project");
        btnEdit.Click += new System.EventHandler(Edit);
        //
        // btnDelete
        //
        btnDelete.Image = Properties.Resources.Delete16;
        btnDelete.IsLightweight = true;
        btnDelete.Location = new System.Drawing.Point(69, 0);
        btnDelete.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
        btnDelete.Name = "btnDelete";
        btnDelete.Size = new System.Drawing.Size(23, 23);
        btnDelete.TabIndex = 3;
        toolTip.SetToolTip(this.btnDelete, "Delete project");
        btnDelete.UseVisualStyleBackColor = false;
        btnDelete.Click += new System.EventHandler(Delete);
        //
        // pnlTop
        //
        pnlTop.Controls.Add(pnlButtons);
        pnlTop.Controls.Add(searchBox);
        pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        pnlTop.Location = new System.Drawing.Point(0, 0);
        pnlTop.Name = "pnlTop";
        pnlTop.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
        pnlTop.Size = new System.Drawing.Size(481, 35);
        pnlTop.TabIndex = 0;
        //
        // pnlButtons
        //
        pnlButtons.Controls.Add(chkShowCurrentSiteOnly);
        pnlButtons.Controls.Add(chkShowRecentOnly);
        pnlButtons.Controls.Add(btnSetCurrentProject);
        pnlButtons.Controls.Add(btnStartPage);
        pnlButtons.Controls.Add(btnEdit);
        pnlButtons.Controls.Add(btnDelete);
        pnlButtons.Controls.Add(btnReloadList);
        pnlButtons.Controls.Add(btnNew);
        pnlButtons.Controls.Add(chkShowArchived);
        pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
        pnlButtons.Location = new System.Drawing.Point(12, 12);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new System.Drawing.Size(225, 23);
        pnlButtons.TabIndex = 0;
        //
        // chkShowCurrentSiteOnly
        //
        chkShowCurrentSiteOnly.Appearance = System.Windows.Forms.Appearance.Button;
        chkShowCurrentSiteOnly.Image = Properties.Resources.Location16;
        chkShowCurrentSiteOnly.Location = new System.Drawing.Point(202, 0);
        chkShowCurrentSiteOnly.Margin = new System.Windows.Forms.Padding(0);
        chkShowCurrentSiteOnly.Name = "chkShowCurrentSiteOnly";
        chkShowCurrentSiteOnly.Size = new System.Drawing.Size(23, 23);
        chkShowCurrentSiteOnly.TabIndex = 8;
        toolTip.SetToolTip(this.chkShowCurrentSiteOnly, "Show current site’s projects only");
        chkShowCurrentSiteOnly.UseVisualStyleBackColor = false;
        chkShowCurrentSiteOnly.CheckedChanged += new System.EventHandler(ApplyIsCurrentSiteFilter);
        //
        // chkShowRecentOnly
        //
        chkShowRecentOnly.Appearance = System.Windows.Forms.Appearance.Button;
        chkShowRecentOnly.Image = Properties.Resources.Clock16;
        chkShowRecentOnly.Location = new System.Drawing.Point(179, 0);
        chkShowRecentOnly.Margin = new System.Windows.Forms.Padding(0);
        chkShowRecentOnly.Name = "chkShowRecentOnly";
        chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
        chkShowRecentOnly.TabIndex = 7;
        toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent projects only");
        chkShowRecentOnly.UseVisualStyleBackColor = false;
        chkShowRecentOnly.CheckedChanged += new System.EventHandler(ApplyIsRecentFilter);
        //
        // btnSetCurrentProject
        //
        btnSetCurrentProject.Image = Properties.Resources.Success16;
        btnSetCurrentProject.IsLightweight = true;
        btnSetCurrentProject.Location = new System.Drawing.Point(127, 0);
        btnSetCurrentProject.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        btnSetCurrentProject.Name = "btnSetCurrentProject";
        btnSetCurrentProject.Size = new System.Drawing.Size(23, 23);
        btnSetCurrentProject.TabIndex = 5;
        toolTip.SetToolTip(this.btnSetCurrentProject, "Set current project");
        btnSetCurrentProject.Click += new System.EventHandler(SetCurrentProject);
        //
        // btnStartPage
        //
        btnStartPage.Image = Properties.Resources.Hub16;
        btnStartPage.IsLightweight = true;
        btnStartPage.Location = new System.Drawing.Point(0, 0);
        btnStartPage.Margin = new System.Windows.Forms.Padding(0);
        btnStartPage.Name = "btnStartPage";
        btnStartPage.Size = new System.Drawing.Size(23, 23);
        btnStartPage.TabIndex = 0;
        toolTip.SetToolTip(this.btnStartPage, "Open project start page");
        btnStartPage.Click += new System.EventHandler(ShowProjectStartPage);
        //
        // btnReloadList
        //
        btnReloadList.Image = Properties.Resources.Refresh16;
        btnReloadList.IsLightweight = true;
        btnReloadList.Location = new System.Drawing.Point(98, 0);
        btnReloadList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        btnReloadList.Name = "btnReloadList";
        btnReloadList.Size = new System.Drawing.Size(23, 23);
        btnReloadList.TabIndex = 4;
        toolTip.SetToolTip(this.btnReloadList, "Reload from database");
        btnReloadList.Click += new System.EventHandler(ReloadList);
        //
        // chkShowArchived
        //
        chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
        chkShowArchived.Image = Properties.Resources.Archive16;
        chkShowArchived.Location = new System.Drawing.Point(156, 0);
        chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        chkShowArchived.Name = "chkShowArchived";
        chkShowArchived.Size = new System.Drawing.Size(23, 23);
        chkShowArchived.TabIndex = 6;
        toolTip.SetToolTip(this.chkShowArchived, "Show archived projects");
        chkShowArchived.UseVisualStyleBackColor = false;
        chkShowArchived.CheckedChanged += new System.EventHandler(ApplyIsArchivedFilter);
        //
        // searchBox
        //
        searchBox.BackColor = System.Drawing.Color.Transparent;
        searchBox.Dock = System.Windows.Forms.DockStyle.Right;
        searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
        searchBox.Location = new System.Drawing.Point(245, 12);
        searchBox.MinimumSize = new System.Drawing.Size(100, 23);
        searchBox.Name = "searchBox";
        searchBox.Size = new System.Drawing.Size(224, 23);
        searchBox.TabIndex = 1;
        searchBox.Visible = false;
        //
        // pnlGrid
        //
        pnlGrid.Controls.Add(grid);
        pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlGrid.Location = new System.Drawing.Point(0, 35);
        pnlGrid.Name = "pnlGrid";
        pnlGrid.Padding = new System.Windows.Forms.Padding(12, 3, 12, 12);
        pnlGrid.Size = new System.Drawing.Size(481, 226);
        pnlGrid.TabIndex = 1;
        //
        // grid
        //
        grid.Dock = System.Windows.Forms.DockStyle.Fill;
        grid.Location = new System.Drawing.Point(12, 3);
        grid.MultiSelect = true;
        grid.Name = "grid";
        grid.Size = new System.Drawing.Size(457, 211);
        grid.TabIndex = 0;
        grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(OnGridCellContentClick);
        grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(OnGridCellMouseDoubleClick);
        //
        // bindList
        //
        bindList.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectInfo);
        //
        // FormProjectExplorer
        //
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(481, 261);
        Controls.Add(pnlGrid);
        Controls.Add(pnlTop);
        Name = "FormProjectExplorer";
        Text = "Project Explorer";
        pnlTop.ResumeLayout(false);
        pnlButtons.ResumeLayout(false);
        pnlGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)grid).EndInit();
        ((System.ComponentModel.ISupportInitialize)bindList).EndInit();
        ResumeLayout(false);
    }
}
