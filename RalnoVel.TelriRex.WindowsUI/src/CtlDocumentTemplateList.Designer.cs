namespace RalnoVel.TelriRex.WindowsUI {
	partial class CtlDocumentTemplateList {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent () {
			this.components = new System.ComponentModel.Container();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.chkShowTree = new System.Windows.Forms.ChkLightweight();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
			this.btnOpen = new System.Windows.Forms.BtnDropDown();
			this.menuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editTemplateFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNewDocumentFromTemplate = new System.Windows.Forms.ToolStripMenuItem();
			this.lblSpacer2 = new System.Windows.Forms.LblLabel();
			this.btnReloadList = new System.Windows.Forms.BtnLightweight();
			this.lblSpacer1 = new System.Windows.Forms.LblLabel();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.btnEdit = new System.Windows.Forms.BtnLightweight();
			this.btnNew = new System.Windows.Forms.BtnLightweight();
			this.pnlMainSplit = new System.Windows.Forms.Panel();
			this.splitTree = new System.Windows.Forms.SpltContainer();
			this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
			this.grid = new Dravidor.Windows.Grid();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.gridFooter = new Dravidor.Windows.GridFooter();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.pnlTop.SuspendLayout();
			this.menuOpen.SuspendLayout();
			this.pnlMainSplit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
			this.splitTree.Panel1.SuspendLayout();
			this.splitTree.Panel2.SuspendLayout();
			this.splitTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.chkShowTree);
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Controls.Add(this.btnOpenFileLocation);
			this.pnlTop.Controls.Add(this.btnOpen);
			this.pnlTop.Controls.Add(this.lblSpacer2);
			this.pnlTop.Controls.Add(this.btnReloadList);
			this.pnlTop.Controls.Add(this.lblSpacer1);
			this.pnlTop.Controls.Add(this.btnDelete);
			this.pnlTop.Controls.Add(this.btnEdit);
			this.pnlTop.Controls.Add(this.btnNew);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
			this.pnlTop.Size = new System.Drawing.Size(800, 29);
			this.pnlTop.TabIndex = 0;
			// 
			// chkShowTree
			// 
			this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowTree.Checked = true;
			this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowTree.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
			this.chkShowTree.Location = new System.Drawing.Point(540, 6);
			this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowTree.Name = "chkShowTree";
			this.chkShowTree.Size = new System.Drawing.Size(23, 23);
			this.chkShowTree.TabIndex = 10;
			this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
			this.chkShowTree.UseVisualStyleBackColor = false;
			this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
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
			this.searchBox.TabIndex = 20;
			// 
			// btnOpenFileLocation
			// 
			this.btnOpenFileLocation.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenFileLocation.IsLightweight = true;
			this.btnOpenFileLocation.Location = new System.Drawing.Point(133, 6);
			this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.btnOpenFileLocation.Name = "btnOpenFileLocation";
			this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
			this.btnOpenFileLocation.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
			this.btnOpenFileLocation.UseVisualStyleBackColor = false;
			this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
			// 
			// btnOpen
			// 
			this.btnOpen.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnOpen.DropDownMenu = this.menuOpen;
			this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpen.IsLightweight = true;
			this.btnOpen.Location = new System.Drawing.Point(110, 6);
			this.btnOpen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(23, 23);
			this.btnOpen.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnOpen, "Open...");
			this.btnOpen.UseVisualStyleBackColor = false;
			// 
			// menuOpen
			// 
			this.menuOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editTemplateFileToolStripMenuItem,
            this.menuNewDocumentFromTemplate});
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.Size = new System.Drawing.Size(271, 48);
			// 
			// editTemplateFileToolStripMenuItem
			// 
			this.editTemplateFileToolStripMenuItem.Name = "editTemplateFileToolStripMenuItem";
			this.editTemplateFileToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
			this.editTemplateFileToolStripMenuItem.Text = "Edit template file";
			this.editTemplateFileToolStripMenuItem.Click += new System.EventHandler(this.EditTemplateFile);
			// 
			// menuNewDocumentFromTemplate
			// 
			this.menuNewDocumentFromTemplate.Name = "menuNewDocumentFromTemplate";
			this.menuNewDocumentFromTemplate.Size = new System.Drawing.Size(270, 22);
			this.menuNewDocumentFromTemplate.Text = "Create new document from template";
			this.menuNewDocumentFromTemplate.Click += new System.EventHandler(this.NewDocumentFromTemplate);
			// 
			// lblSpacer2
			// 
			this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer2.Location = new System.Drawing.Point(104, 6);
			this.lblSpacer2.Name = "lblSpacer2";
			this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer2.TabIndex = 5;
			// 
			// btnReloadList
			// 
			this.btnReloadList.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnReloadList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
			this.btnReloadList.IsLightweight = true;
			this.btnReloadList.Location = new System.Drawing.Point(81, 6);
			this.btnReloadList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.btnReloadList.Name = "btnReloadList";
			this.btnReloadList.Size = new System.Drawing.Size(23, 23);
			this.btnReloadList.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnReloadList, "Reload from database");
			this.btnReloadList.UseVisualStyleBackColor = false;
			this.btnReloadList.Click += new System.EventHandler(this.ReloadList);
			// 
			// lblSpacer1
			// 
			this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer1.Location = new System.Drawing.Point(75, 6);
			this.lblSpacer1.Name = "lblSpacer1";
			this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer1.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(52, 6);
			this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(23, 23);
			this.btnDelete.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnDelete, "Delete");
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// btnEdit
			// 
			this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new System.Drawing.Point(29, 6);
			this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(23, 23);
			this.btnEdit.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnEdit, "Edit");
			this.btnEdit.UseVisualStyleBackColor = false;
			this.btnEdit.Click += new System.EventHandler(this.Edit);
			// 
			// btnNew
			// 
			this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(6, 6);
			this.btnNew.Margin = new System.Windows.Forms.Padding(0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(23, 23);
			this.btnNew.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnNew, "New...");
			this.btnNew.UseVisualStyleBackColor = false;
			this.btnNew.Click += new System.EventHandler(this.New);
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
			this.splitTree.Panel2.Controls.Add(this.grid);
			this.splitTree.Size = new System.Drawing.Size(788, 545);
			this.splitTree.SplitterDistance = 230;
			this.splitTree.TabIndex = 2;
			// 
			// ctlCategoryTree
			// 
			this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
			this.ctlCategoryTree.Name = "ctlCategoryTree";
			this.ctlCategoryTree.Size = new System.Drawing.Size(230, 545);
			this.ctlCategoryTree.TabIndex = 2;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(554, 545);
			this.grid.TabIndex = 0;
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
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentTemplateInfo);
			// 
			// CtlDocumentTemplateList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMainSplit);
			this.Controls.Add(this.gridFooter);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlDocumentTemplateList";
			this.Size = new System.Drawing.Size(800, 600);
			this.pnlTop.ResumeLayout(false);
			this.menuOpen.ResumeLayout(false);
			this.pnlMainSplit.ResumeLayout(false);
			this.splitTree.Panel1.ResumeLayout(false);
			this.splitTree.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
			this.splitTree.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel			pnlTop;
		private System.Windows.Forms.Panel			pnlMainSplit;
		public System.Windows.Forms.BindingSource	bindList;
		private System.Windows.Forms.ToolTip		toolTip;
		private System.Windows.Forms.BtnLightweight	btnNew;
		private System.Windows.Forms.BtnLightweight	btnDelete;
		private System.Windows.Forms.BtnLightweight	btnEdit;
		private System.Windows.Forms.BtnLightweight	btnReloadList;
		private Dravidor.Windows.GridFooter			gridFooter;
		private System.Windows.Forms.ChkLightweight	chkShowTree;
		private Dravidor.Windows.SearchBox			searchBox;
		private System.Windows.Forms.SpltContainer	splitTree;
		public  Dravidor.Windows.Csla.CtlCategoryTree	ctlCategoryTree;
		private System.Windows.Forms.LblLabel		lblSpacer1;
		private System.Windows.Forms.BtnDropDown	btnOpen;
		private System.Windows.Forms.BtnLightweight	btnOpenFileLocation;
		private System.Windows.Forms.LblLabel		lblSpacer2;
		private System.Windows.Forms.ContextMenuStrip	menuOpen;
		private System.Windows.Forms.ToolStripMenuItem	editTemplateFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem	menuNewDocumentFromTemplate;
		public Dravidor.Windows.Grid					grid;
	}
}
