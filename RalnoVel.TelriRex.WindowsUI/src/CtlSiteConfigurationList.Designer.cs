using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlSiteConfigurationList
    {
        #region Windows Form Designer generated code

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
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            pnlMain = new System.Windows.Forms.Panel();
            pnlGrid = new System.Windows.Forms.Panel();
            grid = new Dravidor.Windows.Grid();
            pnlTop = new System.Windows.Forms.Panel();
            btnReload = new System.Windows.Forms.BtnLightweight();
            btnDelete = new System.Windows.Forms.BtnLightweight();
            btnEdit = new System.Windows.Forms.BtnLightweight();
            btnNew = new System.Windows.Forms.BtnLightweight();
            pnlSearch = new System.Windows.Forms.Panel();
            searchBox = new Dravidor.Windows.SearchBox();
            toolTip = new ToolTip(components);
            bindList = new BindingSource(components);
            pnlMain.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            pnlTop.SuspendLayout();
            pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindList).BeginInit();
            SuspendLayout();
            pnlMain.Controls.Add(pnlGrid);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(450, 450);
            pnlMain.TabIndex = 1;
            pnlGrid.Controls.Add(grid);
            pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGrid.Location = new System.Drawing.Point(0, 32);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Padding = new Padding(6, 0, 6, 6);
            pnlGrid.Size = new System.Drawing.Size(450, 418);
            pnlGrid.TabIndex = 2;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Location = new System.Drawing.Point(6, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(438, 412);
            grid.TabIndex = 108;
            grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
            pnlTop.Controls.Add(btnReload);
            pnlTop.Controls.Add(btnDelete);
            pnlTop.Controls.Add(btnEdit);
            pnlTop.Controls.Add(btnNew);
            pnlTop.Controls.Add(pnlSearch);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(450, 32);
            pnlTop.TabIndex = 1;
            btnReload.Image = Properties.Resources.Refresh16;
            btnReload.IsLightweight = true;
            btnReload.Location = new System.Drawing.Point(81, 6);
            btnReload.Margin = new Padding(3, 3, 3, 0);
            btnReload.Name = "btnReload";
            btnReload.Size = new System.Drawing.Size(23, 23);
            btnReload.TabIndex = 3;
            toolTip.SetToolTip(btnReload, "Reload from database");
            btnReload.UseVisualStyleBackColor = false;
            btnReload.Click += Reload;
            btnDelete.Image = Properties.Resources.Delete16;
            btnDelete.IsLightweight = true;
            btnDelete.Location = new System.Drawing.Point(52, 6);
            btnDelete.Margin = new Padding(0, 3, 3, 0);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(23, 23);
            btnDelete.TabIndex = 2;
            toolTip.SetToolTip(btnDelete, "Delete");
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += Delete;
            btnEdit.Image = Properties.Resources.Edit16;
            btnEdit.IsLightweight = true;
            btnEdit.Location = new System.Drawing.Point(29, 6);
            btnEdit.Margin = new Padding(0, 3, 0, 0);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(23, 23);
            btnEdit.TabIndex = 1;
            toolTip.SetToolTip(btnEdit, "Edit");
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += Edit;
            btnNew.Image = Properties.Resources.New16;
            btnNew.IsLightweight = true;
            btnNew.Location = new System.Drawing.Point(6, 6);
            btnNew.Margin = new Padding(0, 3, 0, 0);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(23, 23);
            btnNew.TabIndex = 0;
            toolTip.SetToolTip(btnNew, "New");
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += New;
            pnlSearch.Controls.Add(searchBox);
            pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            pnlSearch.Location = new System.Drawing.Point(214, 0);
            pnlSearch.Name = "pnlSearch";
            pnlSearch.Size = new System.Drawing.Size(236, 32);
            pnlSearch.TabIndex = 10;
            searchBox.BackColor = System.Drawing.Color.Transparent;
            searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            searchBox.Location = new System.Drawing.Point(0, 6);
            searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new System.Drawing.Size(230, 23);
            searchBox.TabIndex = 10;
            bindList.DataSource = typeof(Dravidor.Cooperative.Business.SiteConfigurationInfo);
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Name = "CtlSiteConfigurationList";
            Size = new System.Drawing.Size(450, 450);
            pnlMain.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            pnlTop.ResumeLayout(false);
            pnlSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bindList).EndInit();
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlGrid;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.BtnLightweight btnReload;
        private System.Windows.Forms.BtnLightweight btnDelete;
        private System.Windows.Forms.BtnLightweight btnEdit;
        private System.Windows.Forms.BtnLightweight btnNew;
        private System.Windows.Forms.Panel pnlSearch;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.BindingSource bindList;
    }
}
