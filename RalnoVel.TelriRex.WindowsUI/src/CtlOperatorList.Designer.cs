namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlOperatorList : Dravidor.Windows.Base.UserControlBaseOnObjectXyz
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
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.btnMenuMore = new System.Windows.Forms.BtnDropDown();
            this.menuMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuResetPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnReloadList = new System.Windows.Forms.BtnLightweight();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuMore_0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDowngradeOperatorToContact = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlTopRight.SuspendLayout();
            this.menuMore.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.OperatorInfo);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnReloadList);
            this.pnlTop.Controls.Add(this.pnlSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 32);
            this.pnlTop.TabIndex = 1;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Controls.Add(this.btnMenuMore);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(381, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(23, 32);
            this.pnlTopRight.TabIndex = 5;
            // 
            // btnMenuMore
            // 
            this.btnMenuMore.DropDownMenu = this.menuMore;
            this.btnMenuMore.DropDownMenuAlignRight = true;
            this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
            this.btnMenuMore.IsLightweight = true;
            this.btnMenuMore.Location = new System.Drawing.Point(0, 6);
            this.btnMenuMore.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnMenuMore.Name = "btnMenuMore";
            this.btnMenuMore.Size = new System.Drawing.Size(23, 23);
            this.btnMenuMore.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
            this.btnMenuMore.UseVisualStyleBackColor = false;
            // 
            // menuMore
            // 
            this.menuMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuResetPassword,
            this.menuMore_0,
            this.menuDowngradeOperatorToContact});
            this.menuMore.Name = "menuMore";
            this.menuMore.Size = new System.Drawing.Size(250, 76);
            // 
            // menuResetPassword
            // 
            this.menuResetPassword.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Reset16;
            this.menuResetPassword.Name = "menuResetPassword";
            this.menuResetPassword.Size = new System.Drawing.Size(249, 22);
            this.menuResetPassword.Text = "Reset password";
            this.menuResetPassword.Click += new System.EventHandler(this.ResetPassword);
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(110, 6);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 4;
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 6);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "New");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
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
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnEdit
            // 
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
            // btnReloadList
            // 
            this.btnReloadList.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnReloadList.IsLightweight = true;
            this.btnReloadList.Location = new System.Drawing.Point(81, 6);
            this.btnReloadList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnReloadList.Name = "btnReloadList";
            this.btnReloadList.Size = new System.Drawing.Size(23, 23);
            this.btnReloadList.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnReloadList, "Reload from database");
            this.btnReloadList.UseVisualStyleBackColor = false;
            this.btnReloadList.Click += new System.EventHandler(this.ReloadList);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearch.Location = new System.Drawing.Point(404, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(236, 32);
            this.pnlSearch.TabIndex = 10;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 6);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlGrid.Size = new System.Drawing.Size(640, 448);
            this.pnlGrid.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(628, 442);
            this.grid.TabIndex = 1;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // menuMore_0
            // 
            this.menuMore_0.Name = "menuMore_0";
            this.menuMore_0.Size = new System.Drawing.Size(246, 6);
            // 
            // menuDowngradeOperatorToContact
            // 
            this.menuDowngradeOperatorToContact.Name = "menuDowngradeOperatorToContact";
            this.menuDowngradeOperatorToContact.Size = new System.Drawing.Size(249, 22);
            this.menuDowngradeOperatorToContact.Text = "Downgrade operator to contact...";
            this.menuDowngradeOperatorToContact.Click += new System.EventHandler(this.DowngradeOperatorToContact);
            // 
            // CtlOperatorList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlOperatorList";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTopRight.ResumeLayout(false);
            this.menuMore.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlSearch;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.Panel pnlGrid;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.BtnLightweight btnNew;
        private System.Windows.Forms.BtnLightweight btnDelete;
        private System.Windows.Forms.BtnLightweight btnEdit;
        private System.Windows.Forms.BtnLightweight btnReloadList;
        private System.Windows.Forms.ChkLightweight chkShowArchived;
        private System.Windows.Forms.Panel pnlTopRight;
        private System.Windows.Forms.BtnDropDown btnMenuMore;
        private System.Windows.Forms.ContextMenuStrip menuMore;
        private System.Windows.Forms.ToolStripMenuItem menuResetPassword;
        private System.Windows.Forms.ToolStripSeparator menuMore_0;
        private System.Windows.Forms.ToolStripMenuItem menuDowngradeOperatorToContact;
    }
}
