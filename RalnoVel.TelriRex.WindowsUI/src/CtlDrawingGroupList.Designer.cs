namespace RalnoVel.TelriRex.WindowsUI
{
    partial class CtlDrawingGroupList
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
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlSplit = new System.Windows.Forms.Panel();
            this.split = new System.Windows.Forms.SpltContainer();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.txtNotes = new System.Windows.Forms.TxtTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnReload = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.btnEdit = new System.Windows.Forms.BtnLightweight();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.btnCreateReport = new System.Windows.Forms.BtnDropDown();
            this.pnlTop.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingGroupInfo);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnCreateReport);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Controls.Add(this.pnlSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(480, 32);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearch.Location = new System.Drawing.Point(244, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(236, 32);
            this.pnlSearch.TabIndex = 101;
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
            // pnlSplit
            // 
            this.pnlSplit.Controls.Add(this.split);
            this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit.Location = new System.Drawing.Point(0, 32);
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.pnlSplit.Size = new System.Drawing.Size(480, 288);
            this.pnlSplit.TabIndex = 1;
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Location = new System.Drawing.Point(6, 0);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.grid);
            this.split.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.txtNotes);
            this.split.Panel2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.split.Size = new System.Drawing.Size(468, 282);
            this.split.SplitterDistance = 170;
            this.split.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(468, 169);
            this.grid.TabIndex = 1;
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // txtNotes
            // 
            this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Editable = false;
            this.txtNotes.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtNotes.Location = new System.Drawing.Point(0, 1);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(468, 107);
            this.txtNotes.TabIndex = 0;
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
            this.btnReload.UseVisualStyleBackColor = false;
            this.btnReload.Click += new System.EventHandler(this.Reload);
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
            // btnNew
            // 
            this.btnNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(6, 6);
            this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "New");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Report16;
            this.btnCreateReport.IsLightweight = true;
            this.btnCreateReport.Location = new System.Drawing.Point(110, 6);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(23, 23);
            this.btnCreateReport.TabIndex = 102;
            this.toolTip.SetToolTip(this.btnCreateReport, "Create report...");
            this.btnCreateReport.UseVisualStyleBackColor = false;
            // 
            // CtlDrawingGroupList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSplit);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlDrawingGroupList";
            this.Size = new System.Drawing.Size(480, 320);
            this.pnlTop.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSplit.ResumeLayout(false);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            this.split.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlSplit;
        private System.Windows.Forms.SpltContainer split;
        private System.Windows.Forms.TxtTextBox txtNotes;
        private Dravidor.Windows.GridSelectable grid;
        private System.Windows.Forms.Panel pnlSearch;
        private Dravidor.Windows.SearchBox searchBox;
        public System.Windows.Forms.BindingSource bindList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.BtnLightweight btnReload;
        private System.Windows.Forms.BtnLightweight btnDelete;
        private System.Windows.Forms.BtnLightweight btnEdit;
        private System.Windows.Forms.BtnLightweight btnNew;
        private System.Windows.Forms.BtnDropDown btnCreateReport;

    }
}
