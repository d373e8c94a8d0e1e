/*
 * Shows a selection dialog for a job's drawings in a checkable, filterable grid. The constructor
 * borrows the embedded control's search box and grid, adds drawing columns bound to the inherited
 * binding source, and hands the job id and list to that control. OnLoad then builds auto-filter
 * columns from the same list and binds the filtered view, with search, to the grid. No data is
 * fetched here; the list comes from the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows.Base;
using Csla;
using Dravidor.Windows.Csla;
using Dravidor.Windows;
using Dravidor.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingLitesSelect : FormBaseDialogSelect
    {
        Guid m_jobId;
        DrawingLiteList m_drawingLiteList;
        private SearchBox searchBox;
        private GridSelectable grid;
        private CtlDrawingsGridSelectable ctlDrawingsGridSelectable;
        private IContainer components = null;

        /// <summary>
        /// The search box and grid belong to the embedded control; they are aliased here so the
        /// columns and binding attach to that control's grid.
        /// </summary>
        protected FormDrawingLitesSelect()
            : base()
        {
            InitializeComponent();

            searchBox = ctlDrawingsGridSelectable.searchBox;
            grid = ctlDrawingsGridSelectable.grid;

            GridDrawing.AddColumnsAndSetDataSource(grid, bindList);
            this.SetGrid(grid);
        }

        /// <summary>
        /// The job id and list go to the embedded control before OnLoad binds the same list to the
        /// grid.
        /// </summary>
        public FormDrawingLitesSelect(Guid jobId, DrawingLiteList drawingLiteList)
            : this()
        {
            m_jobId = jobId;
            m_drawingLiteList = drawingLiteList;

            ctlDrawingsGridSelectable.SetJobId(m_jobId);
            ctlDrawingsGridSelectable.SetDrawingLiteList(m_drawingLiteList);
        }

        /// <summary>
        /// OnLoad is synchronous, so the grid is filled before the form first appears.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Auto-filter columns are set up first. The filtered view is then built from the items
            // that call returns, not from m_drawingLiteList directly.
            IList<DrawingLite> items = GridDrawing.BindAutoFilterColumns(this.grid, m_drawingLiteList);
            FilterableBindingList<DrawingLite> list = grid.CreateFilter(items);
            // The binding source, grid and search box are wired to the filtered list in one call,
            // so searching narrows that view.
            CtUIHelper.BindDrawings(list, bindList, grid, searchBox);
        }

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
            this.ctlDrawingsGridSelectable = new CtlDrawingsGridSelectable();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingLite);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDrawingsGridSelectable);
            this.pnlMain.Size = new Size(972, 655);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new Point(0, 655);
            this.pnlBottomBaseDialog.Size = new Size(972, 35);
            // 
            // ctlDrawingsGridSelectable
            // 
            this.ctlDrawingsGridSelectable.Dock = DockStyle.Fill;
            this.ctlDrawingsGridSelectable.Font = new Font("Segoe UI", 9F);
            this.ctlDrawingsGridSelectable.Location = new Point(0, 0);
            this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
            this.ctlDrawingsGridSelectable.Padding = new Padding(12, 12, 12, 6);
            this.ctlDrawingsGridSelectable.Size = new Size(972, 655);
            this.ctlDrawingsGridSelectable.TabIndex = 0;
            // 
            // FormDrawingLitesSelect
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(972, 690);
            this.Name = "FormDrawingLitesSelect";
            this.Text = "Select Drawings";
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
