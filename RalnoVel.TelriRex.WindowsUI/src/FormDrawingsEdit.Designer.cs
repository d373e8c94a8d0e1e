namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDrawingsEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblViewIcon = new System.Windows.Forms.LblLabel();
            this.lblCount = new System.Windows.Forms.LblLabel();
            this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
            this.splitPreview = new System.Windows.Forms.SpltContainer();
            this.ctlDrawingEdit = new CtlDrawingEdit();
            this.btnCreatePdfBinder = new System.Windows.Forms.BtnLightweight();
            this.btnOpen = new System.Windows.Forms.BtnDropDown();
            this.menuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuOpenDwg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenDwgInNewAutoCADInstance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpenDwf = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrint = new System.Windows.Forms.BtnDropDown();
            this.menuPrint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPrintDwg = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrintDwf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCreatePdfBinderAndPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenFileLocation = new System.Windows.Forms.BtnLightweight();
            this.btnCreateReport = new System.Windows.Forms.BtnDropDown();
            this.btnMoveNext = new System.Windows.Forms.BtnLightweight();
            this.btnMovePrevious = new System.Windows.Forms.BtnLightweight();
            this.pnlSearchBox = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.grid = new Dravidor.Windows.Grid();
            this.split = new System.Windows.Forms.SpltContainer();
            this.pnlCount = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlButtons0.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).BeginInit();
            this.splitPreview.Panel1.SuspendLayout();
            this.splitPreview.Panel2.SuspendLayout();
            this.splitPreview.SuspendLayout();
            this.menuOpen.SuspendLayout();
            this.menuPrint.SuspendLayout();
            this.pnlSearchBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Drawing);
            // 
            // ewiProvider
            // 
            this.ewiProvider.DataSource = null;
            // 
            // pnlButtons1
            // 
            this.pnlButtons1.Size = new System.Drawing.Size(802, 0);
            // 
            // pnlButtons0
            // 
            this.pnlButtons0.Size = new System.Drawing.Size(964, 0);
            this.pnlButtons0.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.split);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            this.pnlMain.Controls.SetChildIndex(this.pnlButtons0, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlTop, 0);
            this.pnlMain.Controls.SetChildIndex(this.split, 0);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.pnlCount);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            this.pnlBottomBaseDialog.Controls.SetChildIndex(this.pnlCount, 0);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblViewIcon);
            this.pnlTop.Controls.Add(this.lblCount);
            this.pnlTop.Controls.Add(this.ctlPreviewHandlerMenu);
            this.pnlTop.Controls.Add(this.btnCreatePdfBinder);
            this.pnlTop.Controls.Add(this.btnOpen);
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Controls.Add(this.btnOpenFileLocation);
            this.pnlTop.Controls.Add(this.btnCreateReport);
            this.pnlTop.Controls.Add(this.btnMoveNext);
            this.pnlTop.Controls.Add(this.btnMovePrevious);
            this.pnlTop.Controls.Add(this.pnlSearchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.pnlTop.Size = new System.Drawing.Size(964, 38);
            this.pnlTop.TabIndex = 99;
            // 
            // lblViewIcon
            // 
            this.lblViewIcon.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblViewIcon.Enabled = false;
            this.lblViewIcon.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblViewIcon.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.View16;
            this.lblViewIcon.Location = new System.Drawing.Point(631, 12);
            this.lblViewIcon.Name = "lblViewIcon";
            this.lblViewIcon.Size = new System.Drawing.Size(16, 23);
            this.lblViewIcon.TabIndex = 0;
            this.lblViewIcon.Visible = false;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCount.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCount.Location = new System.Drawing.Point(647, 12);
            this.lblCount.MinimumSize = new System.Drawing.Size(0, 23);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(52, 23);
            this.lblCount.TabIndex = 1;
            this.lblCount.Text = "{0} of {1}";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCount.Visible = false;
            // 
            // ctlPreviewHandlerMenu
            // 
            this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
            this.ctlPreviewHandlerMenu.Dock = System.Windows.Forms.DockStyle.Right;
            this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(699, 12);
            this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
            this.ctlPreviewHandlerMenu.SplitContainer = this.splitPreview;
            this.ctlPreviewHandlerMenu.TabIndex = 4;
            // 
            // ctlPreviewHandler
            // 
            this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandler.Name = "ctlPreviewHandler";
            this.ctlPreviewHandler.Size = new System.Drawing.Size(289, 342);
            this.ctlPreviewHandler.TabIndex = 0;
            // 
            // splitPreview
            // 
            this.splitPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPreview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitPreview.Location = new System.Drawing.Point(0, 0);
            this.splitPreview.Name = "splitPreview";
            // 
            // splitPreview.Panel1
            // 
            this.splitPreview.Panel1.Controls.Add(this.ctlDrawingEdit);
            this.splitPreview.Panel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.splitPreview.Panel1.ClientSizeChanged += new System.EventHandler(this.OnSplitPreviewPanel1ClientSizeChanged);
            // 
            // splitPreview.Panel2
            // 
            this.splitPreview.Panel2.Controls.Add(this.ctlPreviewHandler);
            this.splitPreview.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 12, 1);
            this.splitPreview.Size = new System.Drawing.Size(964, 343);
            this.splitPreview.SplitterDistance = 659;
            this.splitPreview.TabIndex = 1;
            // 
            // ctlDrawingEdit
            // 
            this.ctlDrawingEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingEdit.Location = new System.Drawing.Point(12, 0);
            this.ctlDrawingEdit.Name = "ctlDrawingEdit";
            this.ctlDrawingEdit.Size = new System.Drawing.Size(647, 343);
            this.ctlDrawingEdit.TabIndex = 0;
            this.ctlDrawingEdit.ViewOutIssueEnabled = true;
            // 
            // btnCreatePdfBinder
            // 
            this.btnCreatePdfBinder.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
            this.btnCreatePdfBinder.IsLightweight = true;
            this.btnCreatePdfBinder.Location = new System.Drawing.Point(168, 12);
            this.btnCreatePdfBinder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnCreatePdfBinder.Name = "btnCreatePdfBinder";
            this.btnCreatePdfBinder.Size = new System.Drawing.Size(23, 23);
            this.btnCreatePdfBinder.TabIndex = 8;
            this.toolTip.SetToolTip(this.btnCreatePdfBinder, "Create PDF binder...");
            this.btnCreatePdfBinder.Click += new System.EventHandler(this.CreatePdfBinder);
            // 
            // btnOpen
            // 
            this.btnOpen.DropDownMenu = this.menuOpen;
            this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
            this.btnOpen.IsLightweight = true;
            this.btnOpen.Location = new System.Drawing.Point(93, 12);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 23);
            this.btnOpen.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnOpen, "Open...");
            // 
            // menuOpen
            // 
            this.menuOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpenDwg,
            this.menuOpenDwgInNewAutoCADInstance,
            this.menuOpenPdf,
            this.menuOpenDwf});
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Size = new System.Drawing.Size(315, 92);
            // 
            // menuOpenDwg
            // 
            this.menuOpenDwg.Name = "menuOpenDwg";
            this.menuOpenDwg.Size = new System.Drawing.Size(314, 22);
            this.menuOpenDwg.Text = "DWG";
            this.menuOpenDwg.Click += new System.EventHandler(this.OpenDwg);
            // 
            // menuOpenDwgInNewAutoCADInstance
            // 
            this.menuOpenDwgInNewAutoCADInstance.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.AutoCAD16;
            this.menuOpenDwgInNewAutoCADInstance.Name = "menuOpenDwgInNewAutoCADInstance";
            this.menuOpenDwgInNewAutoCADInstance.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.O;
            this.menuOpenDwgInNewAutoCADInstance.Size = new System.Drawing.Size(314, 22);
            this.menuOpenDwgInNewAutoCADInstance.Text = "DWG in new AutoCAD instance";
            this.menuOpenDwgInNewAutoCADInstance.Click += new System.EventHandler(this.OpenDwgInNewAutoCADInstance);
            // 
            // menuOpenPdf
            // 
            this.menuOpenPdf.Name = "menuOpenPdf";
            this.menuOpenPdf.Size = new System.Drawing.Size(314, 22);
            this.menuOpenPdf.Text = "PDF";
            this.menuOpenPdf.Click += new System.EventHandler(this.OpenPdf);
            // 
            // menuOpenDwf
            // 
            this.menuOpenDwf.Name = "menuOpenDwf";
            this.menuOpenDwf.Size = new System.Drawing.Size(314, 22);
            this.menuOpenDwf.Text = "DWF";
            this.menuOpenDwf.Click += new System.EventHandler(this.OpenDwf);
            // 
            // btnPrint
            // 
            this.btnPrint.DropDownMenu = this.menuPrint;
            this.btnPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
            this.btnPrint.IsLightweight = true;
            this.btnPrint.Location = new System.Drawing.Point(116, 12);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 23);
            this.btnPrint.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnPrint, "Print...");
            // 
            // menuPrint
            // 
            this.menuPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPrintDwg,
            this.menuPrintPdf,
            this.menuPrintDwf,
            this.toolStripSeparator1,
            this.menuCreatePdfBinderAndPrint});
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Size = new System.Drawing.Size(221, 98);
            // 
            // menuPrintDwg
            // 
            this.menuPrintDwg.Name = "menuPrintDwg";
            this.menuPrintDwg.Size = new System.Drawing.Size(220, 22);
            this.menuPrintDwg.Text = "DWG";
            this.menuPrintDwg.Click += new System.EventHandler(this.PrintDwg);
            // 
            // menuPrintPdf
            // 
            this.menuPrintPdf.Name = "menuPrintPdf";
            this.menuPrintPdf.Size = new System.Drawing.Size(220, 22);
            this.menuPrintPdf.Text = "PDF";
            this.menuPrintPdf.Click += new System.EventHandler(this.PrintPdf);
            // 
            // menuPrintDwf
            // 
            this.menuPrintDwf.Name = "menuPrintDwf";
            this.menuPrintDwf.Size = new System.Drawing.Size(220, 22);
            this.menuPrintDwf.Text = "DWF";
            this.menuPrintDwf.Click += new System.EventHandler(this.PrintDwf);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // menuCreatePdfBinderAndPrint
            // 
            this.menuCreatePdfBinderAndPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
            this.menuCreatePdfBinderAndPrint.Name = "menuCreatePdfBinderAndPrint";
            this.menuCreatePdfBinderAndPrint.Size = new System.Drawing.Size(220, 22);
            this.menuCreatePdfBinderAndPrint.Text = "Create PDF binder and print";
            this.menuCreatePdfBinderAndPrint.Click += new System.EventHandler(this.CreatePdfBinderAndPrint);
            // 
            // btnOpenFileLocation
            // 
            this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
            this.btnOpenFileLocation.IsLightweight = true;
            this.btnOpenFileLocation.Location = new System.Drawing.Point(139, 12);
            this.btnOpenFileLocation.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.btnOpenFileLocation.Name = "btnOpenFileLocation";
            this.btnOpenFileLocation.Size = new System.Drawing.Size(23, 23);
            this.btnOpenFileLocation.TabIndex = 7;
            this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
            this.btnOpenFileLocation.Click += new System.EventHandler(this.OpenFileLocation);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Report16;
            this.btnCreateReport.IsLightweight = true;
            this.btnCreateReport.Location = new System.Drawing.Point(64, 12);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(23, 23);
            this.btnCreateReport.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnCreateReport, "Create report");
            // 
            // btnMoveNext
            // 
            this.btnMoveNext.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
            this.btnMoveNext.IsLightweight = true;
            this.btnMoveNext.Location = new System.Drawing.Point(35, 12);
            this.btnMoveNext.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnMoveNext.Name = "btnMoveNext";
            this.btnMoveNext.Size = new System.Drawing.Size(23, 23);
            this.btnMoveNext.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnMoveNext, "Move next (Alt+Down)");
            this.btnMoveNext.Click += new System.EventHandler(this.MoveNext);
            // 
            // btnMovePrevious
            // 
            this.btnMovePrevious.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
            this.btnMovePrevious.IsLightweight = true;
            this.btnMovePrevious.Location = new System.Drawing.Point(12, 12);
            this.btnMovePrevious.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnMovePrevious.Name = "btnMovePrevious";
            this.btnMovePrevious.Size = new System.Drawing.Size(23, 23);
            this.btnMovePrevious.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnMovePrevious, "Move previous (Alt+Up)");
            this.btnMovePrevious.Click += new System.EventHandler(this.MovePrevious);
            // 
            // pnlSearchBox
            // 
            this.pnlSearchBox.Controls.Add(this.searchBox);
            this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchBox.Location = new System.Drawing.Point(722, 12);
            this.pnlSearchBox.Name = "pnlSearchBox";
            this.pnlSearchBox.Size = new System.Drawing.Size(242, 23);
            this.pnlSearchBox.TabIndex = 100;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 0);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 256);
            this.grid.TabIndex = 0;
            this.grid.SelectionChanged += new System.EventHandler(this.OnGridSelectionChanged);
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Enabled = false;
            this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.split.IsSplitterFixed = true;
            this.split.Location = new System.Drawing.Point(0, 38);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.grid);
            this.split.Panel1.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.splitPreview);
            this.split.Size = new System.Drawing.Size(964, 603);
            this.split.SplitterDistance = 256;
            this.split.TabIndex = 1;
            this.split.UseSettingsSplitContainer = true;
            // 
            // pnlCount
            // 
            this.pnlCount.AutoSize = true;
            this.pnlCount.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCount.Location = new System.Drawing.Point(715, 0);
            this.pnlCount.Name = "pnlCount";
            this.pnlCount.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.pnlCount.Size = new System.Drawing.Size(0, 35);
            this.pnlCount.TabIndex = 99;
            // 
            // FormDrawingsEdit
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDrawingsEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple Drawings Editor";
            this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlButtons0.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlBottomBaseDialog.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.splitPreview.Panel1.ResumeLayout(false);
            this.splitPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPreview)).EndInit();
            this.splitPreview.ResumeLayout(false);
            this.menuOpen.ResumeLayout(false);
            this.menuPrint.ResumeLayout(false);
            this.pnlSearchBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlSearchBox;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.LblLabel lblCount;
        private System.Windows.Forms.BtnLightweight btnMoveNext;
        private System.Windows.Forms.BtnLightweight btnMovePrevious;
        private System.Windows.Forms.SpltContainer splitPreview;
        private System.Windows.Forms.SpltContainer split;
        private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler;
        private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private CtlDrawingEdit ctlDrawingEdit;
        private System.Windows.Forms.BtnDropDown btnCreateReport;
        private System.Windows.Forms.BtnDropDown btnOpen;
        private System.Windows.Forms.BtnDropDown btnPrint;
        private System.Windows.Forms.BtnLightweight btnOpenFileLocation;
        private System.Windows.Forms.BtnLightweight btnCreatePdfBinder;
        private System.Windows.Forms.ContextMenuStrip menuPrint;
        private System.Windows.Forms.ToolStripMenuItem menuPrintDwg;
        private System.Windows.Forms.ToolStripMenuItem menuPrintPdf;
        private System.Windows.Forms.ToolStripMenuItem menuPrintDwf;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuCreatePdfBinderAndPrint;
        private System.Windows.Forms.ContextMenuStrip menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuOpenDwg;
        private System.Windows.Forms.ToolStripMenuItem menuOpenPdf;
        private System.Windows.Forms.ToolStripMenuItem menuOpenDwf;
        private System.Windows.Forms.ToolStripMenuItem menuOpenDwgInNewAutoCADInstance;
        private System.Windows.Forms.Panel pnlCount;
        private System.Windows.Forms.LblLabel lblViewIcon;

    }
}
