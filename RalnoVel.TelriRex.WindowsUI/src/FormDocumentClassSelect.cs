/*
 * Shows a dialog in which the user can only pick document classes from a list. The hosted list
 * control has its editing and reload buttons hidden. The constructors set single- or multi-select
 * mode and what to preselect. OnLoad adds a singular or plural noun to the title. OnShown binds
 * the list asynchronously with the stored ids and then sizes and focuses the grid. Callers read
 * the choice through Selected or DocumentClassList.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.CslaExtensions;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentClassSelect : FormBaseDialog
    {
        private CtlDocumentClassList ctlDocumentClassList;

        bool m_allowMultiSelect = true;

        Guid[] m_idsToSelect = null;

        Guid? m_documentCollectionTypeId = null;
        Guid? m_idToSelect = null;

        private IContainer components = null;

        /// <summary>
        /// Detaches the list's own grid double-click handling, so the single-select constructor can
        /// attach a handler that confirms the dialog instead.
        /// </summary>
        protected FormDocumentClassSelect()
        {
            InitializeComponent();

            ctlDocumentClassList.btnNew.Visible = false;
            ctlDocumentClassList.btnEdit.Visible = false;
            ctlDocumentClassList.btnDelete.Visible = false;
            ctlDocumentClassList.btnReload.Visible = false;
            ctlDocumentClassList.UnsubscribeGridCellMouseDoubleClick();
        }

        public FormDocumentClassSelect(bool allowMultiSelect, Guid[] idsToSelect = null) 
            : this()
        {
            m_allowMultiSelect = allowMultiSelect;
            // In single-select mode, grid multi-select is turned off and a double-click confirms
            // the dialog.
            if (!allowMultiSelect)
            {
                ctlDocumentClassList.grid.DisableMultiSelect();
                ctlDocumentClassList.grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
            }

            m_idsToSelect = idsToSelect;
        }

        /// <summary>
        /// Chains to single-select mode. The collection type and optional id go to BindUIAsync,
        /// while the id array stays null.
        /// </summary>
        public FormDocumentClassSelect(Guid documentCollectionTypeId, Guid? idToSelect)
            : this(false)
        {
            m_documentCollectionTypeId = documentCollectionTypeId;
            m_idToSelect = idToSelect;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (m_allowMultiSelect)
                Text += " " + StringsCtb.DocumentClasses.ToTitleCase();
            else
                Text += " " + StringsCtb.DocumentClass.ToTitleCase();
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            await this.EnsureTopMostAsync(100);
            this.BeforeLoading(true);
            // Column sizing and focus run only after this bind completes, so column widths fit the
            // loaded rows.
            await ctlDocumentClassList.BindUIAsync(m_idsToSelect, m_documentCollectionTypeId, m_idToSelect); 
            this.AfterLoading(true);
            ctlDocumentClassList.OnShown();
            ctlDocumentClassList.grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells();
            ctlDocumentClassList.grid.Focus();
        }

        public DocumentClassList DocumentClassList
        {
            get { return ctlDocumentClassList.DocumentClassList; }
        }

        public DocumentClassInfo Selected
        {
            // The as cast yields null when no row is current or the current item is not a
            // DocumentClassInfo.
            get { return ctlDocumentClassList.bindList.Current as DocumentClassInfo; }
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A RowIndex of -1 is the column header row. Double-clicks with other mouse buttons
            // are ignored.
            if (e.RowIndex == -1 || !(e.Button == MouseButtons.Left))
                return;
            OKAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The list fills pnlMain, whose padding leaves a margin at the top and sides. OnLoad
        /// appends to the base title "Select".
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlDocumentClassList = new RalnoVel.TelriRex.WindowsUI.CtlDocumentClassList();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDocumentClassList);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(6, 12, 6, 0);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // ctlDocumentClassList
            // 
            this.ctlDocumentClassList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentClassList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentClassList.Location = new System.Drawing.Point(6, 12);
            this.ctlDocumentClassList.Name = "ctlDocumentClassList";
            this.ctlDocumentClassList.Size = new System.Drawing.Size(772, 514);
            this.ctlDocumentClassList.TabIndex = 0;
            // 
            // FormDocumentClassSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormDocumentClassSelect";
            this.ShowIcon = false;
            this.Text = "Select";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
