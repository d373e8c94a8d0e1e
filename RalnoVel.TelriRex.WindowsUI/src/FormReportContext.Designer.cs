using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormReportContext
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridFilters = new Dravidor.Windows.Grid();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindReportContexts = new System.Windows.Forms.BindingSource(this.components);
            this.bindItems = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSelectables = new System.Windows.Forms.Panel();
            this.chkCreateSeparateReports = new System.Windows.Forms.ChkCheckBox();
            this.pnlSelectContext = new System.Windows.Forms.Panel();
            this.lblSelectContext = new System.Windows.Forms.LblHeadingMed();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlCreateSeparateReports = new System.Windows.Forms.Panel();
            this.pnlSelectablesPlaceholder = new System.Windows.Forms.Panel();
            this.pnlSelectablesBorder = new System.Windows.Forms.Panel();
            this.pnlSelectablesMessage = new System.Windows.Forms.Panel();
            this.lblLabel1 = new System.Windows.Forms.LblLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindReportContexts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindItems)).BeginInit();
            this.pnlSelectables.SuspendLayout();
            this.pnlSelectContext.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlCreateSeparateReports.SuspendLayout();
            this.pnlSelectablesPlaceholder.SuspendLayout();
            this.pnlSelectablesBorder.SuspendLayout();
            this.pnlSelectablesMessage.SuspendLayout();
            this.SuspendLayout();

            //
            // pnlMain
            //
            this.pnlMain.Controls.Add(this.pnlSelectables);
            this.pnlMain.Controls.Add(this.pnlCreateSeparateReports);
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlSelectContext);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            //
            // pnlBottomBaseDialog
            //
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            //
            // gridFilters
            //
            this.gridFilters.AutoGenerateColumns = false;
            this.gridFilters.ColumnHeadersVisible = false;
            this.gridFilters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName});
            this.gridFilters.DataSource = this.bindReportContexts;
            this.gridFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFilters.Location = new System.Drawing.Point(12, 0);
            this.gridFilters.Name = "gridFilters";
            this.gridFilters.Size = new System.Drawing.Size(940, 100);
            this.gridFilters.TabIndex = 0;
            //
            // colName
            //
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            //
            // bindReportContexts
            //
            this.bindReportContexts.DataSource = typeof(Dravidor.Cooperative.Business.ReportContext);
            this.bindReportContexts.CurrentChanged += new System.EventHandler(this.OnBindReportContextsCurrentChanged);
            //
            // bindItems
            //
            this.bindItems.DataMember = "SelectableItems";
            this.bindItems.DataSource = this.bindReportContexts;
            //
            // pnlSelectables
            //
            this.pnlSelectables.Controls.Add(this.pnlSelectablesPlaceholder);
            this.pnlSelectables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectables.Location = new System.Drawing.Point(0, 133);
            this.pnlSelectables.Name = "pnlSelectables";
            this.pnlSelectables.Padding = new System.Windows.Forms.Padding(6);
            this.pnlSelectables.Size = new System.Drawing.Size(964, 485);
            this.pnlSelectables.TabIndex = 2;
            //
            // chkCreateSeparateReports
            //
            this.chkCreateSeparateReports.AutoSize = true;
            this.chkCreateSeparateReports.Location = new System.Drawing.Point(12, 3);
            this.chkCreateSeparateReports.Name = "chkCreateSeparateReports";
            this.chkCreateSeparateReports.Size = new System.Drawing.Size(270, 19);
            this.chkCreateSeparateReports.TabIndex = 0;
            this.chkCreateSeparateReports.Text = "Create a separate report for each item selected";
            this.chkCreateSeparateReports.UseVisualStyleBackColor = true;
            //
            // pnlSelectContext
            //
            this.pnlSelectContext.Controls.Add(this.lblSelectContext);
            this.pnlSelectContext.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelectContext.Location = new System.Drawing.Point(0, 0);
            this.pnlSelectContext.Name = "pnlSelectContext";
            this.pnlSelectContext.Size = new System.Drawing.Size(964, 33);
            this.pnlSelectContext.TabIndex = 0;
            //
            // lblSelectContext
            //
            this.lblSelectContext.AutoSize = true;
            this.lblSelectContext.Location = new System.Drawing.Point(8, 9);
            this.lblSelectContext.MaximumSize = new System.Drawing.Size(611, 0);
            this.lblSelectContext.Name = "lblSelectContext";
            this.lblSelectContext.Size = new System.Drawing.Size(180, 21);
            this.lblSelectContext.TabIndex = 0;
            this.lblSelectContext.Text = "Select a report data filter";
            //
            // pnlGrid
            //
            this.pnlGrid.Controls.Add(this.gridFilters);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGrid.Location = new System.Drawing.Point(0, 33);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.pnlGrid.Size = new System.Drawing.Size(964, 100);
            this.pnlGrid.TabIndex = 1;
            //
            // pnlCreateSeparateReports
            //
            this.pnlCreateSeparateReports.Controls.Add(this.chkCreateSeparateReports);
            this.pnlCreateSeparateReports.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCreateSeparateReports.Location = new System.Drawing.Point(0, 618);
            this.pnlCreateSeparateReports.Name = "pnlCreateSeparateReports";
            this.pnlCreateSeparateReports.Size = new System.Drawing.Size(964, 28);
            this.pnlCreateSeparateReports.TabIndex = 3;
            //
            // pnlSelectablesPlaceholder
            //
            this.pnlSelectablesPlaceholder.Controls.Add(this.pnlSelectablesBorder);
            this.pnlSelectablesPlaceholder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectablesPlaceholder.Location = new System.Drawing.Point(6, 6);
            this.pnlSelectablesPlaceholder.Name = "pnlSelectablesPlaceholder";
            this.pnlSelectablesPlaceholder.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlSelectablesPlaceholder.Size = new System.Drawing.Size(952, 473);
            this.pnlSelectablesPlaceholder.TabIndex = 0;
            //
            // pnlSelectablesBorder
            //
            this.pnlSelectablesBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlSelectablesBorder.Controls.Add(this.pnlSelectablesMessage);
            this.pnlSelectablesBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectablesBorder.Location = new System.Drawing.Point(6, 0);
            this.pnlSelectablesBorder.Name = "pnlSelectablesBorder";
            this.pnlSelectablesBorder.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSelectablesBorder.Size = new System.Drawing.Size(940, 473);
            this.pnlSelectablesBorder.TabIndex = 0;
            //
            // pnlSelectablesMessage
            //
            this.pnlSelectablesMessage.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSelectablesMessage.Controls.Add(this.lblLabel1);
            this.pnlSelectablesMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectablesMessage.Location = new System.Drawing.Point(1, 1);
            this.pnlSelectablesMessage.Name = "pnlSelectablesMessage";
            this.pnlSelectablesMessage.Size = new System.Drawing.Size(938, 471);
            this.pnlSelectablesMessage.TabIndex = 0;
            //
            // lblLabel1
            //
            this.lblLabel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLabel1.AutoSize = true;
            this.lblLabel1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLabel1.Location = new System.Drawing.Point(433, 229);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(74, 15);
            this.lblLabel1.TabIndex = 0;
            this.lblLabel1.Text = "(No options)";
            //
            // FormReportContext
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.Name = "FormReportContext";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Data Filter";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindReportContexts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindItems)).EndInit();
            this.pnlSelectables.ResumeLayout(false);
            this.pnlSelectContext.ResumeLayout(false);
            this.pnlSelectContext.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.pnlCreateSeparateReports.ResumeLayout(false);
            this.pnlCreateSeparateReports.PerformLayout();
            this.pnlSelectablesPlaceholder.ResumeLayout(false);
            this.pnlSelectablesBorder.ResumeLayout(false);
            this.pnlSelectablesMessage.ResumeLayout(false);
            this.pnlSelectablesMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Dravidor.Cooperative.Business.ReportContexts m_reportContexts;
        private Dravidor.Windows.Grid gridFilters;
        private System.Windows.Forms.BindingSource bindReportContexts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.BindingSource bindItems;
        private System.Windows.Forms.Panel pnlSelectables;
        private System.Windows.Forms.ChkCheckBox chkCreateSeparateReports;
        private System.Windows.Forms.Panel pnlCreateSeparateReports;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlSelectContext;
        private System.Windows.Forms.LblHeadingMed lblSelectContext;
        private System.Windows.Forms.Panel pnlSelectablesPlaceholder;
        private System.Windows.Forms.Panel pnlSelectablesBorder;
        private System.Windows.Forms.Panel pnlSelectablesMessage;
        private System.Windows.Forms.LblLabel lblLabel1;
        private System.Collections.Generic.Dictionary<object, CtlReportContextSelectables> m_contextControls =
            new System.Collections.Generic.Dictionary<object, CtlReportContextSelectables>();
    }
}
