namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDrawingEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctlDrawingEdit = new CtlDrawingEdit();
            this.pnlMain2 = new System.Windows.Forms.Panel();
            this.split = new System.Windows.Forms.SpltContainer();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlPreviewHandlerMenu = new Dravidor.Windows.CtlPreviewHandlerMenu();
            this.ctlPreviewHandler = new Dravidor.Windows.CtlPreviewHandler();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlMain2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Drawing);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMain2);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // ctlDrawingEdit
            // 
            this.ctlDrawingEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingEdit.Location = new System.Drawing.Point(0, 26);
            this.ctlDrawingEdit.Name = "ctlDrawingEdit";
            this.ctlDrawingEdit.Size = new System.Drawing.Size(630, 603);
            this.ctlDrawingEdit.TabIndex = 0;
            this.ctlDrawingEdit.ViewOutIssueEnabled = true;
            // 
            // pnlMain2
            // 
            this.pnlMain2.Controls.Add(this.split);
            this.pnlMain2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain2.Location = new System.Drawing.Point(0, 0);
            this.pnlMain2.Name = "pnlMain2";
            this.pnlMain2.Padding = new System.Windows.Forms.Padding(12, 12, 10, 5);
            this.pnlMain2.Size = new System.Drawing.Size(964, 646);
            this.pnlMain2.TabIndex = 0;
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split.Location = new System.Drawing.Point(12, 12);
            this.split.Name = "split";
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.ctlDrawingEdit);
            this.split.Panel1.Controls.Add(this.pnlTop);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.ctlPreviewHandler);
            this.split.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.split.Size = new System.Drawing.Size(942, 629);
            this.split.SplitterDistance = 630;
            this.split.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlPreviewHandlerMenu);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(630, 26);
            this.pnlTop.TabIndex = 6;
            // 
            // ctlPreviewHandlerMenu
            // 
            this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
            this.ctlPreviewHandlerMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlPreviewHandlerMenu.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            this.ctlPreviewHandlerMenu.Size = new System.Drawing.Size(23, 23);
            this.ctlPreviewHandlerMenu.SplitContainer = this.split;
            this.ctlPreviewHandlerMenu.TabIndex = 5;
            // 
            // ctlPreviewHandler
            // 
            this.ctlPreviewHandler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPreviewHandler.Location = new System.Drawing.Point(0, 0);
            this.ctlPreviewHandler.Name = "ctlPreviewHandler";
            this.ctlPreviewHandler.Size = new System.Drawing.Size(306, 629);
            this.ctlPreviewHandler.TabIndex = 1;
            // 
            // FormDrawingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.Name = "FormDrawingEdit";
            this.Text = "Edit Drawing";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain2.ResumeLayout(false);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip;
        private CtlDrawingEdit ctlDrawingEdit;
        private System.Windows.Forms.Panel pnlMain2;
        private System.Windows.Forms.SpltContainer split;
        private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandler;
        private System.Windows.Forms.Panel pnlTop;
    }
}
