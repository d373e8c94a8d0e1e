using System.Windows.Forms;
namespace Dravidor.Windows.Csla
{
    partial class CtlCategoryTree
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
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.tree = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblLine = new System.Windows.Forms.LblLine();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCollapseAllAndSyncToCategory = new System.Windows.Forms.BtnButton();
            this.btnCollapseAll = new System.Windows.Forms.BtnButton();
            this.btnSyncToCategory = new System.Windows.Forms.BtnButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlBorder.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBorder
            // 
            this.pnlBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlBorder.Controls.Add(this.tree);
            this.pnlBorder.Controls.Add(this.lblLine);
            this.pnlBorder.Controls.Add(this.pnlTop);
            this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Padding = new System.Windows.Forms.Padding(1);
            this.pnlBorder.Size = new System.Drawing.Size(200, 300);
            this.pnlBorder.TabIndex = 2;
            // 
            // tree
            // 
            this.tree.AllowDrop = true;
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.FullRowSelect = true;
            this.tree.ImageIndex = 0;
            this.tree.ImageList = this.imageList;
            this.tree.ItemHeight = 23;
            this.tree.Location = new System.Drawing.Point(1, 23);
            this.tree.Name = "tree";
            this.tree.SelectedImageIndex = 0;
            this.tree.ShowLines = false;
            this.tree.ShowNodeToolTips = true;
            this.tree.Size = new System.Drawing.Size(198, 276);
            this.tree.TabIndex = 1;
            this.tree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeAfterCollapse);
            this.tree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeAfterExpand);
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeAfterSelect);
            this.tree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
            this.tree.Validating += new System.ComponentModel.CancelEventHandler(this.OnTreeValidating);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblLine
            // 
            this.lblLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine.ForeColor = System.Drawing.SystemColors.Control;
            this.lblLine.Location = new System.Drawing.Point(1, 22);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(198, 1);
            this.lblLine.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTop.Controls.Add(this.pnlButtons);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(1, 1);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(198, 21);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCollapseAllAndSyncToCategory);
            this.pnlButtons.Controls.Add(this.btnCollapseAll);
            this.pnlButtons.Controls.Add(this.btnSyncToCategory);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(63, 21);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnCollapseAllAndSyncToCategory
            // 
            this.btnCollapseAllAndSyncToCategory.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCollapseAllAndSyncToCategory.Image = global::Dravidor.Windows.Csla.Properties.Resources.TreeCollapseAndSync16;
            this.btnCollapseAllAndSyncToCategory.IsLightweight = true;
            this.btnCollapseAllAndSyncToCategory.Location = new System.Drawing.Point(42, 0);
            this.btnCollapseAllAndSyncToCategory.Name = "btnCollapseAllAndSyncToCategory";
            this.btnCollapseAllAndSyncToCategory.Size = new System.Drawing.Size(21, 21);
            this.btnCollapseAllAndSyncToCategory.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnCollapseAllAndSyncToCategory, "Collapse and sync with active item");
            this.btnCollapseAllAndSyncToCategory.UseVisualStyleBackColor = false;
            this.btnCollapseAllAndSyncToCategory.Click += new System.EventHandler(this.CollapseAllAndSyncToCategory);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCollapseAll.Image = global::Dravidor.Windows.Csla.Properties.Resources.TreeCollapseAll16;
            this.btnCollapseAll.IsLightweight = true;
            this.btnCollapseAll.Location = new System.Drawing.Point(21, 0);
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Size = new System.Drawing.Size(21, 21);
            this.btnCollapseAll.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnCollapseAll, "Collapse all folders");
            this.btnCollapseAll.UseVisualStyleBackColor = false;
            this.btnCollapseAll.Click += new System.EventHandler(this.CollapseAllAndExpandRoot);
            // 
            // btnSyncToCategory
            // 
            this.btnSyncToCategory.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSyncToCategory.Image = global::Dravidor.Windows.Csla.Properties.Resources.Sync16;
            this.btnSyncToCategory.IsLightweight = true;
            this.btnSyncToCategory.Location = new System.Drawing.Point(0, 0);
            this.btnSyncToCategory.Name = "btnSyncToCategory";
            this.btnSyncToCategory.Size = new System.Drawing.Size(21, 21);
            this.btnSyncToCategory.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnSyncToCategory, "Sync folder with active item");
            this.btnSyncToCategory.UseVisualStyleBackColor = false;
            this.btnSyncToCategory.Click += new System.EventHandler(this.SyncToCategory);
            // 
            // menu
            // 
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(61, 4);
            // 
            // CtlCategoryTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBorder);
            this.Name = "CtlCategoryTree";
            this.Size = new System.Drawing.Size(200, 300);
            this.pnlBorder.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        private Panel pnlBorder;
        public TreeView tree;
        public Panel pnlTop;
        private Panel pnlButtons;
        private BtnButton btnSyncToCategory;
        private BtnButton btnCollapseAllAndSyncToCategory;
        private BtnButton btnCollapseAll;
        private ToolTip toolTip;
        private LblLine lblLine;
        public ContextMenuStrip menu;
        private ImageList imageList;
    }
}
