namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlContactList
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
            this.pnlButtonsRight = new System.Windows.Forms.Panel();
            this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
            this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuImportContactsFromCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMore_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuUpgradeContactToOperator = new System.Windows.Forms.ToolStripMenuItem();
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.pnlButtonsLeft = new System.Windows.Forms.Panel();
            this.btnUnlinkContact = new System.Windows.Forms.BtnLightweight();
            this.btnLinkContact = new System.Windows.Forms.BtnLightweight();
            this.lblSpacer3 = new System.Windows.Forms.LblLabel();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.lblSpacer2 = new System.Windows.Forms.LblLabel();
            this.btnReloadList = new System.Windows.Forms.BtnLightweight();
            this.lblSpacer1 = new System.Windows.Forms.LblLabel();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.btnStartPage = new System.Windows.Forms.BtnLightweight();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlMainSplit = new System.Windows.Forms.Panel();
            this.splitTree = new System.Windows.Forms.SpltContainer();
            this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
            this.grid = new Dravidor.Windows.Grid();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gridFooter = new Dravidor.Windows.GridFooter();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            this.menuMore.SuspendLayout();
            this.pnlButtonsLeft.SuspendLayout();
            this.pnlMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlButtonsRight);
            this.pnlTop.Controls.Add(this.pnlButtonsLeft);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(6, 6);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(628, 23);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlButtonsRight
            // 
            this.pnlButtonsRight.Controls.Add(this.btnMenuMore);
            this.pnlButtonsRight.Controls.Add(this.chkShowTree);
            this.pnlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonsRight.Location = new System.Drawing.Point(352, 0);
            this.pnlButtonsRight.Name = "pnlButtonsRight";
            this.pnlButtonsRight.Size = new System.Drawing.Size(46, 23);
            this.pnlButtonsRight.TabIndex = 1;
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(23, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            this.btnMenuMore.UseVisualStyleBackColor = false;
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportContactsFromCsv,
            this.menuMore_0,
            this.menuUpgradeContactToOperator});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(234, 54);
            // 
            // menuImportContactsFromCsv
            // 
            this.menuImportContactsFromCsv.Name = "menuImportContactsFromCsv";
            this.menuImportContactsFromCsv.Size = new System.Drawing.Size(233, 22);
            this.menuImportContactsFromCsv.Text = "Import contacts from CSV...";
            this.menuImportContactsFromCsv.Click += new System.EventHandler(this.ImportContactsFromCsv);
            // 
            // menuMore_0
            // 
            this.menuMore_0.Name = "menuMore_0";
            this.menuMore_0.Size = new System.Drawing.Size(230, 6);
            // 
            // menuUpgradeContactToOperator
            // 
            this.menuUpgradeContactToOperator.Name = "menuUpgradeContactToOperator";
            this.menuUpgradeContactToOperator.Size = new System.Drawing.Size(233, 22);
            this.menuUpgradeContactToOperator.Text = "Upgrade contact to operator...";
            this.menuUpgradeContactToOperator.Click += new System.EventHandler(this.UpgradeContactToOperator);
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
            // pnlButtonsLeft
            // 
            this.pnlButtonsLeft.Controls.Add(this.btnUnlinkContact);
            this.pnlButtonsLeft.Controls.Add(this.btnLinkContact);
            this.pnlButtonsLeft.Controls.Add(this.lblSpacer3);
            this.pnlButtonsLeft.Controls.Add(this.chkShowArchived);
            this.pnlButtonsLeft.Controls.Add(this.lblSpacer2);
            this.pnlButtonsLeft.Controls.Add(this.btnReloadList);
            this.pnlButtonsLeft.Controls.Add(this.lblSpacer1);
            this.pnlButtonsLeft.Controls.Add(this.btnDelete);
            this.pnlButtonsLeft.Controls.Add(this.btnEdit);
            this.pnlButtonsLeft.Controls.Add(this.btnNew);
            this.pnlButtonsLeft.Controls.Add(this.btnStartPage);
            this.pnlButtonsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtonsLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonsLeft.Name = "pnlButtonsLeft";
            this.pnlButtonsLeft.Size = new System.Drawing.Size(202, 23);
            this.pnlButtonsLeft.TabIndex = 0;
            // 
            // btnUnlinkContact
            // 
            this.btnUnlinkContact.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUnlinkContact.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Unlinked16;
            this.btnUnlinkContact.IsLightweight = true;
            this.btnUnlinkContact.Location = new System.Drawing.Point(179, 0);
            this.btnUnlinkContact.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnUnlinkContact.Name = "btnUnlinkContact";
            this.btnUnlinkContact.Size = new System.Drawing.Size(23, 23);
            this.btnUnlinkContact.TabIndex = 10;
            this.toolTip.SetToolTip(this.btnUnlinkContact, "Unlink contact");
            this.btnUnlinkContact.UseVisualStyleBackColor = false;
            this.btnUnlinkContact.Visible = false;
            this.btnUnlinkContact.Click += new System.EventHandler(this.UnlinkContact);
            // 
            // btnLinkContact
            // 
            this.btnLinkContact.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLinkContact.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Linked16;
            this.btnLinkContact.IsLightweight = true;
            this.btnLinkContact.Location = new System.Drawing.Point(156, 0);
            this.btnLinkContact.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnLinkContact.Name = "btnLinkContact";
            this.btnLinkContact.Size = new System.Drawing.Size(23, 23);
            this.btnLinkContact.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnLinkContact, "Link an existing contact...");
            this.btnLinkContact.UseVisualStyleBackColor = false;
            this.btnLinkContact.Visible = false;
            this.btnLinkContact.Click += new System.EventHandler(this.LinkContact);
            // 
            // lblSpacer3
            // 
            this.lblSpacer3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer3.Location = new System.Drawing.Point(150, 0);
            this.lblSpacer3.Name = "lblSpacer3";
            this.lblSpacer3.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer3.TabIndex = 8;
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(127, 0);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 7;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived contacts");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer2.Location = new System.Drawing.Point(121, 0);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer2.TabIndex = 6;
            // 
            // btnReloadList
            // 
            this.btnReloadList.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReloadList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReloadList.IsLightweight = true;
            this.btnReloadList.Location = new System.Drawing.Point(98, 0);
            this.btnReloadList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReloadList.Name = "btnReloadList";
            this.btnReloadList.Size = new System.Drawing.Size(23, 23);
            this.btnReloadList.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnReloadList, "Reload from database");
            this.btnReloadList.UseVisualStyleBackColor = false;
            this.btnReloadList.Click += new System.EventHandler(this.ReloadList);
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSpacer1.Location = new System.Drawing.Point(92, 0);
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
            this.lblSpacer1.TabIndex = 4;
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(69, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(46, 0);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.Edit);
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(23, 0);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnNew, "New...");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
            // 
            // btnStartPage
            // 
            this.btnStartPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnStartPage.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Hub16;
            this.btnStartPage.IsLightweight = true;
            this.btnStartPage.Location = new System.Drawing.Point(0, 0);
            this.btnStartPage.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnStartPage.Name = "btnStartPage";
            this.btnStartPage.Size = new System.Drawing.Size(23, 23);
            this.btnStartPage.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnStartPage, "Contact start page");
            this.btnStartPage.UseVisualStyleBackColor = false;
            this.btnStartPage.Click += new System.EventHandler(this.ShowContactStartPage);
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(398, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // pnlMainSplit
            // 
            this.pnlMainSplit.Controls.Add(this.splitTree);
            this.pnlMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainSplit.Location = new System.Drawing.Point(6, 29);
            this.pnlMainSplit.Name = "pnlMainSplit";
            this.pnlMainSplit.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlMainSplit.Size = new System.Drawing.Size(628, 268);
            this.pnlMainSplit.TabIndex = 2;
            // 
            // splitTree
            // 
            this.splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTree.Location = new System.Drawing.Point(0, 3);
            this.splitTree.Name = "splitTree";
            this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
            this.splitTree.Panel2.Controls.Add(this.grid);
            this.splitTree.Size = new System.Drawing.Size(628, 265);
            this.splitTree.SplitterDistance = 230;
            this.splitTree.TabIndex = 2;
            // 
            // ctlCategoryTree
            // 
            this.ctlCategoryTree.CtlBreadcrumb = null;
            this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
            this.ctlCategoryTree.Name = "ctlCategoryTree";
            this.ctlCategoryTree.Size = new System.Drawing.Size(230, 265);
            this.ctlCategoryTree.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(394, 265);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // gridFooter
            // 
            this.gridFooter.BindingSource = this.bindList;
            this.gridFooter.DataGridView = this.grid;
            this.gridFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridFooter.Location = new System.Drawing.Point(0, 297);
            this.gridFooter.Name = "gridFooter";
            this.gridFooter.Size = new System.Drawing.Size(640, 23);
            this.gridFooter.TabIndex = 100;
            this.gridFooter.Total = 0;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.ContactInfo);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMainSplit);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.pnlMain.Size = new System.Drawing.Size(640, 297);
            this.pnlMain.TabIndex = 0;
            // 
            // CtlContactList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.gridFooter);
            this.Name = "CtlContactList";
            this.Size = new System.Drawing.Size(640, 320);
            this.pnlTop.ResumeLayout(false);
            this.pnlButtonsRight.ResumeLayout(false);
            this.menuMore.ResumeLayout(false);
            this.pnlButtonsLeft.ResumeLayout(false);
            this.pnlMainSplit.ResumeLayout(false);
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public Dravidor.Windows.Grid grid;
        public Dravidor.Windows.SearchBox searchBox;
        public Dravidor.Windows.Csla.CtlCategoryTree ctlCategoryTree;

        private System.Windows.Forms.DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colFirstName;
        private System.Windows.Forms.DataGridViewAutoFilterMultiValueSortItemColumn colSurnameSort;
        private System.Windows.Forms.DataGridViewAutoFilterLinkColumn colEmailAddress;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colPhoneNumber;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colPhoneNumber2;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colDepartment;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colJobTitle;
        private System.Windows.Forms.DataGridViewLinkColumn colFolderPath;
        private System.Windows.Forms.DataGridViewAutoFilterTagsValueItemColumn colTags;
        private System.Windows.Forms.DataGridViewAutoFilterStringColumn colNotes;
        private System.Windows.Forms.DataGridViewAutoFilterTagsValueItemColumn colCompanies;
        private System.Windows.Forms.DataGridViewAutoFilterCheckBoxColumn colIsOperator;

        System.Windows.Forms.ToolTip toolTip;
        System.Windows.Forms.BtnLightweight btnNew;
        System.Windows.Forms.BtnLightweight btnDelete;
        System.Windows.Forms.BtnLightweight btnEdit;
        System.Windows.Forms.BtnLightweight btnReloadList;
        System.Windows.Forms.ChkLightweight chkShowArchived;
        System.Windows.Forms.BtnDropDown btnMenuMore;
        System.Windows.Forms.ChkLightweight chkShowTree;
        System.Windows.Forms.SpltContainer splitTree;
        System.Windows.Forms.ContextMenuStrip menuMore;
        System.Windows.Forms.LblLabel lblSpacer2;
        System.Windows.Forms.LblLabel lblSpacer1;
        System.Windows.Forms.BtnLightweight btnLinkContact;
        System.Windows.Forms.BtnLightweight btnUnlinkContact;
        System.Windows.Forms.LblLabel lblSpacer3;
        public System.Windows.Forms.Panel pnlTop;
        public System.Windows.Forms.Panel pnlButtonsLeft;
        public System.Windows.Forms.Panel pnlMainSplit;
        public Dravidor.Windows.GridFooter gridFooter;
        public System.Windows.Forms.Panel pnlButtonsRight;
        System.Windows.Forms.BtnLightweight btnStartPage;
        System.Windows.Forms.ToolStripMenuItem menuImportContactsFromCsv;
        public System.Windows.Forms.Panel pnlMain;
        System.Windows.Forms.ToolStripSeparator menuMore_0;
        System.Windows.Forms.ToolStripMenuItem menuUpgradeContactToOperator;
    }
}
