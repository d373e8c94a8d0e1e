/*
 * Shows one project's document revisions in a grid and lets the user tick several or pick one. The
 * public constructors store the project id and the mode. OnLoad fetches the list once and binds it
 * to the grid through a category filter, a category sort and the search box, all joined in the
 * binding source. The two selection properties read the state OnLoad sets up: one reads the
 * binding source's current row, the other reads the loaded list's Selected flags. In single-select
 * mode a double click on a data row accepts the dialog.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>Form to allow user to select a document revision</summary>
    public class FormDocumentRevisionsSelect : FormBaseDialog
    {
        #region Instance Variables

        /// <summary>
        /// Project whose revisions OnLoad loads; only the public constructors set it.
        /// </summary>
        private Guid m_projectId;
        /// <summary>
        /// When true, the user ticks several revisions and reads SelectedDocumentRevisions. When
        /// false, one row is chosen and read through SelectedDocumentRevision.
        /// </summary>
        private bool m_allowMultiSelect = true;

        /// <summary>
        /// Stays null until OnLoad loads it, so SelectedDocumentRevisions must not be read before a
        /// successful load, because the foreach would throw on null.
        /// </summary>
        private DocumentRevisionList m_documentRevisionList;

        // -------- Designer generated starts here ---------
        private BindingSource bindList;
        private Panel pnlTop;
        private Panel pnlSearchBox;
        private SearchBox searchBox;
        private Panel pnlGrid;
        private GridSelectable grid;
        private CtlFilterString ctlFilterCategory;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colCategory;
        private DataGridViewTextBoxColumn colSubcategory;
        private DataGridViewTextBoxColumn colArea;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colRevisionCode;
        private DataGridViewTextBoxColumn colAlternativeNumber;
        private DataGridViewTextBoxColumn colTitle1;
        private DataGridViewTextBoxColumn colTitle2;
        private DataGridViewTextBoxColumn colTitle3;
        private DataGridViewTextBoxColumn colTitle4;
        private DataGridViewTextBoxColumn colRevisionDescription;
        private DataGridViewTextBoxColumn colRevisionDate;
        private DataGridViewTextBoxColumn colRevisionStatus;
        private DataGridViewTextBoxColumn colRevisionFileName;
        // -------- Designer generated code ends here ------

        #endregion

        #region Constructors, Dispose, Load
        protected FormDocumentRevisionsSelect()
        {
            InitializeComponent();
            // InitializeComponent must run first, because grid is created there and would still be
            // null when passed to SetGrid.
            SetGrid(grid);
        }

        /// <summary>
        /// Form to search and select a document revision
        /// </summary>
        public FormDocumentRevisionsSelect(Guid projectId, bool allowMultiSelect) : this()
        {
            m_projectId = projectId;

            // In single-select mode a double click on a row accepts the dialog straight away.
            if (!allowMultiSelect)
            {
                grid.DisableMultiSelect();
                grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
            }

            m_allowMultiSelect = allowMultiSelect;
        }

        /// <summary>
        /// Form to search and select a document revision
        /// </summary>
        public FormDocumentRevisionsSelect(Guid projectId) : this(projectId, true)
        {
        }

        /// <summary>
        /// Loads the project's document revisions and binds them to the grid
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // If the list cannot be loaded, the error is shown and the dialog closes before
                // any binding happens, so the binding code never sees a null list.
                m_documentRevisionList = DocumentRevisionList.GetList(m_projectId);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                Close();
                return;
            }

            // The category filter takes its values from the loaded list. The grid filter wraps it,
            // and the binding source sorts by category and applies the search box.
            var filterCategory = ctlFilterCategory.BindUI(m_documentRevisionList, DocumentRevisionInfo.CategoryOrNoneProperty.Name, DocumentRevisionInfo.CategoryOrNoneProperty.FriendlyName);
            var gridFilter = grid.CreateFilter<DocumentRevisionInfo>(filterCategory);
            // The order matters: the category filter needs the loaded list, and the grid filter
            // wraps that category filter. The binding source gets the wrapped filter, so the
            // category choice and the search text narrow the same view.
            bindList.BindUI(gridFilter, DocumentRevisionInfo.CategorySortProperty, grid, searchBox);
        } 
        #endregion

        #region Properties

        /// <summary>
        /// The selected DocumentRevision, null if none selected
        /// </summary>
        public DocumentRevisionInfo SelectedDocumentRevision
        {
            // This returns the row under the cursor in the binding source, not the ticked rows. It
            // is null when the grid has no current row.
            get { return bindList.Current as DocumentRevisionInfo; }
        }

        /// <summary>
        /// Builds a new list on each read, in the loaded list's order. Adding to or removing from
        /// the returned list does not change the dialog.
        /// </summary>
        public List<DocumentRevisionInfo> SelectedDocumentRevisions
        {
            get
            {
                var list = new List<DocumentRevisionInfo>();

                // This reads the full list rather than the filtered view, so revisions ticked and
                // then hidden by the category filter or the search are still returned. If nothing
                // is ticked, the list is empty.
                foreach (var revision in m_documentRevisionList)
                {
                    // The column colSelected and the grid's DataPropertyName both name Selected,
                    // so this flag is the value the grid's tick column shows.
                    if (revision.Selected)
                        list.Add(revision);
                }

                return list;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Attached only by the constructor in single-select mode, so multi-select dialogs never
        /// accept on a double click.
        /// </summary>
        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double clicks on the header row (index -1) and with buttons other than the left one
            // are ignored.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;

            // The task from OKAsync is discarded rather than awaited, so this handler returns
            // before the accept finishes.
            _ = OKAsync();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // bindList was created with components as its container, so disposing components also
            // releases the binding source. The form's controls are disposed by the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlTop docks at the top and holds the category filter and the right-docked search panel.
        /// pnlGrid fills the rest of pnlMain. AutoGenerateColumns is false, so only the fifteen
        /// declared columns appear. Each column is read-only and bound by DataPropertyName to a
        /// DocumentRevisionInfo property.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlFilterCategory = new Dravidor.Windows.CtlFilterString();
            this.pnlSearchBox = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubcategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevisionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlternativeNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevisionDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevisionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevisionStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRevisionFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlSearchBox.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlFilterCategory);
            this.pnlTop.Controls.Add(this.pnlSearchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 38);
            this.pnlTop.TabIndex = 3;
            // 
            // ctlFilterCategory
            // 
            this.ctlFilterCategory.AlignRight = false;
            this.ctlFilterCategory.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlFilterCategory.Location = new System.Drawing.Point(12, 12);
            this.ctlFilterCategory.Name = "ctlFilterCategory";
            this.ctlFilterCategory.Size = new System.Drawing.Size(95, 23);
            this.ctlFilterCategory.TabIndex = 2;
            // 
            // pnlSearchBox
            // 
            this.pnlSearchBox.Controls.Add(this.searchBox);
            this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchBox.Location = new System.Drawing.Point(722, 0);
            this.pnlSearchBox.Name = "pnlSearchBox";
            this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
            this.pnlSearchBox.TabIndex = 0;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 38);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlGrid.Size = new System.Drawing.Size(964, 608);
            this.pnlGrid.TabIndex = 4;
            // 
            // grid
            // 
            this.grid.AutoGenerateColumns = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colCategory,
            this.colSubcategory,
            this.colArea,
            this.colNumber,
            this.colRevisionCode,
            this.colAlternativeNumber,
            this.colTitle1,
            this.colTitle2,
            this.colTitle3,
            this.colTitle4,
            this.colRevisionDescription,
            this.colRevisionDate,
            this.colRevisionStatus,
            this.colRevisionFileName});
            this.grid.DataPropertyName = "Selected";
            this.grid.DataSource = this.bindList;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 602);
            this.grid.TabIndex = 0;
            // 
            // colSelected
            // 
            this.colSelected.DataPropertyName = "Selected";
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.ReadOnly = true;
            this.colSelected.ToolTipText = "Click for more options";
            this.colSelected.Width = 40;
            // 
            // colCategory
            // 
            this.colCategory.DataPropertyName = "Category";
            this.colCategory.HeaderText = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.ReadOnly = true;
            // 
            // colSubcategory
            // 
            this.colSubcategory.DataPropertyName = "Subcategory";
            this.colSubcategory.HeaderText = "Subcategory";
            this.colSubcategory.Name = "colSubcategory";
            this.colSubcategory.ReadOnly = true;
            // 
            // colArea
            // 
            this.colArea.DataPropertyName = "Area";
            this.colArea.HeaderText = "Area";
            this.colArea.Name = "colArea";
            this.colArea.ReadOnly = true;
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "Number";
            this.colNumber.HeaderText = "Number";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.Width = 76;
            // 
            // colRevisionCode
            // 
            this.colRevisionCode.DataPropertyName = "RevisionCode";
            this.colRevisionCode.HeaderText = "Rev";
            this.colRevisionCode.Name = "colRevisionCode";
            this.colRevisionCode.ReadOnly = true;
            this.colRevisionCode.ToolTipText = "Revision code";
            // 
            // colAlternativeNumber
            // 
            this.colAlternativeNumber.DataPropertyName = "AlternativeNumber";
            this.colAlternativeNumber.HeaderText = "Alt #";
            this.colAlternativeNumber.Name = "colAlternativeNumber";
            this.colAlternativeNumber.ReadOnly = true;
            this.colAlternativeNumber.Width = 73;
            // 
            // colTitle1
            // 
            this.colTitle1.DataPropertyName = "Title1";
            this.colTitle1.HeaderText = "Title 1";
            this.colTitle1.Name = "colTitle1";
            this.colTitle1.ReadOnly = true;
            this.colTitle1.Width = 64;
            // 
            // colTitle2
            // 
            this.colTitle2.DataPropertyName = "Title2";
            this.colTitle2.HeaderText = "Title 2";
            this.colTitle2.Name = "colTitle2";
            this.colTitle2.ReadOnly = true;
            this.colTitle2.Width = 64;
            // 
            // colTitle3
            // 
            this.colTitle3.DataPropertyName = "Title3";
            this.colTitle3.HeaderText = "Title 3";
            this.colTitle3.Name = "colTitle3";
            this.colTitle3.ReadOnly = true;
            this.colTitle3.Width = 64;
            // 
            // colTitle4
            // 
            this.colTitle4.DataPropertyName = "Title4";
            this.colTitle4.HeaderText = "Title 4";
            this.colTitle4.Name = "colTitle4";
            this.colTitle4.ReadOnly = true;
            this.colTitle4.Width = 64;
            // 
            // colRevisionDescription
            // 
            this.colRevisionDescription.DataPropertyName = "RevisionDescription";
            this.colRevisionDescription.HeaderText = "Description";
            this.colRevisionDescription.Name = "colRevisionDescription";
            this.colRevisionDescription.ReadOnly = true;
            // 
            // colRevisionDate
            // 
            this.colRevisionDate.DataPropertyName = "RevisionDate";
            this.colRevisionDate.HeaderText = "Date";
            this.colRevisionDate.Name = "colRevisionDate";
            this.colRevisionDate.ReadOnly = true;
            // 
            // colRevisionStatus
            // 
            this.colRevisionStatus.DataPropertyName = "RevisionStatus";
            this.colRevisionStatus.HeaderText = "Status";
            this.colRevisionStatus.Name = "colRevisionStatus";
            this.colRevisionStatus.ReadOnly = true;
            // 
            // colRevisionFileName
            // 
            this.colRevisionFileName.DataPropertyName = "RevisionFileName";
            this.colRevisionFileName.HeaderText = "File name";
            this.colRevisionFileName.Name = "colRevisionFileName";
            this.colRevisionFileName.ReadOnly = true;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentRevisionInfo);
            // 
            // FormDocumentRevisionsSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentRevisionsSelect";
            this.Text = "Select Document Revisions";
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlSearchBox.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
