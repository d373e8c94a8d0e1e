namespace RalnoVel.TelriRex.WindowsUI
{
	partial class FormCompanyContactSelect
	{
		private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
		private System.Windows.Forms.DataGridViewAutoFilterCategorySortColumn colCategorySort;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colCompanyName;
		private System.Windows.Forms.DataGridViewAutoFilterMultiValueSortItemColumn colSurnameSort;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colFirstName;
		private System.Windows.Forms.DataGridViewAutoFilterLinkColumn colEmailAddress;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colPhoneNumber;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colPhoneNumber2;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colDepartment;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colJobTitle;
		private System.Windows.Forms.DataGridViewLinkColumn colFolderPath;
		private System.Windows.Forms.DataGridViewAutoFilterTagsValueItemColumn colTags;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colNotes;
		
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
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			bindList = new System.Windows.Forms.BindingSource(components);
			pnlTop = new System.Windows.Forms.Panel();
			searchBox = new Dravidor.Windows.SearchBox();
			pnlMainSplit = new System.Windows.Forms.Panel();
			grid = new Dravidor.Windows.GridSelectable();
			chkShowArchived = new System.Windows.Forms.ChkLightweight();
			splitTree = new System.Windows.Forms.SpltContainer();
			ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
			chkShowTree = new System.Windows.Forms.ChkLightweight();
			toolTip = new System.Windows.Forms.ToolTip(components);
			pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(bindList)).BeginInit();
			pnlTop.SuspendLayout();
			pnlMainSplit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(splitTree)).BeginInit();
			splitTree.Panel1.SuspendLayout();
			splitTree.Panel2.SuspendLayout();
			splitTree.SuspendLayout();
			SuspendLayout();
			// 
			// pnlMain
			// 
			pnlMain.Controls.Add(pnlMainSplit);
			pnlMain.Controls.Add(pnlTop);
			pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			// 
			// bindList
			// 
			bindList.DataSource = typeof(RalnoVel.TelriRex.Business.ContactInfo);
			// 
			// pnlTop
			// 
			pnlTop.Controls.Add(chkShowTree);
			pnlTop.Controls.Add(searchBox);
			pnlTop.Controls.Add(chkShowArchived);
			pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			pnlTop.Location = new System.Drawing.Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Padding = new System.Windows.Forms.Padding(12, 12, 12, 3);
			pnlTop.Size = new System.Drawing.Size(964, 38);
			pnlTop.TabIndex = 1;
			// 
			// searchBox
			// 
			searchBox.BackColor = System.Drawing.Color.Transparent;
			searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			searchBox.Location = new System.Drawing.Point(722, 12);
			searchBox.MinimumSize = new System.Drawing.Size(230, 23);
			searchBox.Name = "searchBox";
			searchBox.Size = new System.Drawing.Size(230, 23);
			searchBox.TabIndex = 100;
			// 
			// pnlMainSplit
			// 
			pnlMainSplit.Controls.Add(splitTree);
			pnlMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlMainSplit.Location = new System.Drawing.Point(0, 38);
			pnlMainSplit.Name = "pnlMainSplit";
			pnlMainSplit.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			pnlMainSplit.Size = new System.Drawing.Size(964, 608);
			pnlMainSplit.TabIndex = 2;
			// 
			// grid
			// 
			grid.Dock = System.Windows.Forms.DockStyle.Fill;
			grid.Location = new System.Drawing.Point(0, 0);
			grid.Name = "grid";
			grid.SuppressEnterKey = true;
			grid.Size = new System.Drawing.Size(706, 602);
			grid.TabIndex = 0;
			grid.CellContentClick += OnGridCellContentClick;
			// 
			// chkShowArchived
			// 
			chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
			chkShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
			chkShowArchived.Image = Properties.Resources.Archive16;
			chkShowArchived.Location = new System.Drawing.Point(12, 12);
			chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			chkShowArchived.Name = "chkShowArchived";
			chkShowArchived.Size = new System.Drawing.Size(23, 23);
			chkShowArchived.TabIndex = 0;
			toolTip.SetToolTip(chkShowArchived, "Show archived contacts");
			chkShowArchived.UseVisualStyleBackColor = false;
			chkShowArchived.CheckedChanged += ApplyIsArchivedFilter;
			// 
			// splitTree
			// 
			splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
			splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			splitTree.Location = new System.Drawing.Point(12, 0);
			splitTree.Name = "splitTree";
			// 
			// splitTree.Panel1
			// 
			splitTree.Panel1.Controls.Add(ctlCategoryTree);
			// 
			// splitTree.Panel2
			// 
			splitTree.Panel2.Controls.Add(grid);
			splitTree.Size = new System.Drawing.Size(940, 602);
			splitTree.SplitterDistance = 230;
			splitTree.TabIndex = 0;
			// 
			// ctlCategoryTree
			// 
			ctlCategoryTree.CtlBreadcrumb = null;
			ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
			ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
			ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
			ctlCategoryTree.Name = "ctlCategoryTree";
			ctlCategoryTree.Size = new System.Drawing.Size(230, 602);
			ctlCategoryTree.TabIndex = 0;
			// 
			// chkShowTree
			// 
			chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
			chkShowTree.Checked = true;
			chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
			chkShowTree.Dock = System.Windows.Forms.DockStyle.Right;
			chkShowTree.Image = Properties.Resources.TreeView16;
			chkShowTree.Location = new System.Drawing.Point(699, 12);
			chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			chkShowTree.Name = "chkShowTree";
			chkShowTree.Size = new System.Drawing.Size(23, 23);
			chkShowTree.TabIndex = 99;
			toolTip.SetToolTip(chkShowTree, "Show tree view");
			chkShowTree.UseVisualStyleBackColor = false;
			chkShowTree.CheckedChanged += OnShowTreeCheckedChanged;
			// 
			// FormCompanyContactSelect
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(964, 681);
			MinimumSize = new System.Drawing.Size(640, 480);
			Name = "FormCompanyContactSelect";
			OKOnEnterKeyUp = true;
			Text = "Select Contact";
			pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(bindList)).EndInit();
			pnlTop.ResumeLayout(false);
			pnlMainSplit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
			splitTree.Panel1.ResumeLayout(false);
			splitTree.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(splitTree)).EndInit();
			splitTree.ResumeLayout(false);
			ResumeLayout(false);
		}

		protected System.Windows.Forms.BindingSource bindList;
		private System.Windows.Forms.Panel pnlTop;
		private Dravidor.Windows.SearchBox searchBox;
		private System.Windows.Forms.Panel pnlMainSplit;
		private Dravidor.Windows.GridSelectable grid;
		private System.Windows.Forms.ChkLightweight chkShowArchived;
		private System.Windows.Forms.SpltContainer splitTree;
		public Dravidor.Windows.Csla.CtlCategoryTree ctlCategoryTree;
		private System.Windows.Forms.ChkLightweight chkShowTree;
		private System.Windows.Forms.ToolTip toolTip;
	}
}
