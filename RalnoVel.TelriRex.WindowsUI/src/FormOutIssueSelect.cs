/*
 * A dialog that lists the out issues of one project and lets the user pick one. The constructor
 * builds the controls and grid columns. OnLoad and OnShown each fetch the project's list with the
 * stored project id. OnShown routes the list through the category tree, then the grid's
 * auto-filter columns, then the search box, and can preselect a category. A left double-click on a
 * data row or the Enter key confirms, and the caller then reads Selected, which reflects the
 * binding source's current row.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormOutIssueSelect : Dravidor.Windows.Base.FormBaseDialog
    {
        /// <summary>
        /// Holds the filterable list that LoadTree returns. OnShown passes it to
        /// BindAutoFilterColumns, so tree, column and search filtering all act on the same list.
        /// </summary>
        private FilterableBindingList<OutIssueInfo> m_filterTree;
        private Guid m_projectId = Guid.Empty;
        /// <summary>
        /// A null or empty value leaves the tree's default selection alone. Any other value is read
        /// as a backslash path below the root node.
        /// </summary>
        private string m_categoryToSelect = null;
        /// <summary>
        /// Stays null until the async load in OnShown completes, and stays null if that load
        /// throws.
        /// </summary>
        public OutIssueList OutIssueList { get; private set; }
        private DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private DataGridViewAutoFilterSortValueItemColumn colNumber;
        private DataGridViewAutoFilterDateTimeColumn colDate;
        private DataGridViewAutoFilterStringColumn colSubject;
        private DataGridViewAutoFilterStringColumn colAdviceMemo;
        private DataGridViewAutoFilterCheckBoxColumn colIsCancelled;
        private BindingSource bindList;
        private System.Windows.Forms.Panel pnlSplit;
        private System.Windows.Forms.Panel panel1;
        private Dravidor.Windows.SearchBox searchBox;
        private System.Windows.Forms.SpltContainer splitTree;
        public Dravidor.Windows.Csla.CtlCategoryTree ctlCategoryTree;
        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.ChkLightweight chkShowTree;
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        /// <summary>
        /// The parameterless form only builds the controls. The project id stays Guid.Empty until
        /// the public constructor sets it.
        /// </summary>
        protected FormOutIssueSelect()
		{
            InitializeComponent();
            // Must follow InitializeComponent, because it uses grid and bindList, which are
            // created there.
            SetUpGridColumns();
            SetGrid(grid);
            
        }



        /// <summary>
        /// Chains to the protected constructor so the controls exist before the id and category are
        /// stored. Both loads read m_projectId, so the id must be set before the form is shown.
        /// </summary>
        public FormOutIssueSelect(System.Guid projectId, string categoryToSelect = null): this()
        {
            m_projectId = projectId;
            m_categoryToSelect = categoryToSelect;
        }
        #endregion


        /// <summary>
        /// The whole body is guarded because an exception escaping an async void handler would not
        /// reach any caller. Design mode skips loading entirely.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;
            // BeforeLoading is paired with AfterLoading in the finally block, so the loading state
            // ends even when the load fails and the form closes.
            this.BeforeLoading(true);
            try
            {
                OutIssueList = await Business.OutIssueList.GetListAsync(m_projectId);
                // LoadTree must run before BindAutoFilterColumns, because the filterable list it
                // returns is the source that the column filters and the search box act on.
                m_filterTree = ctlCategoryTree.LoadTree<OutIssueInfo>(bindList, OutIssueList);
                if (!string.IsNullOrEmpty(m_categoryToSelect))
                {
                    //select category if required
                    var fullPath = CtlCategoryTree.ROOT_NODE_TEXT + @"\" + m_categoryToSelect;
                    ctlCategoryTree.SelectNodeOrRoot(fullPath);
                }
                // The property list matches the columns built in SetUpGridColumns, including the
                // hidden category sort column.
                var filterAuto = this.grid.BindAutoFilterColumns(m_filterTree, CategoryReadOnlyBase<OutIssueInfo>.CategorySortProperty, OutIssueInfo.NumberProperty, OutIssueInfo.DateProperty, OutIssueInfo.SubjectProperty, OutIssueInfo.AdviceMemoProperty, OutIssueInfo.IsCancelledProperty);
                bindList.BindUI<OutIssueInfo>(filterAuto, OutIssueInfo.NumberProperty, grid, searchBox);
                this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                this.Close();
            }
            finally
            {
                this.AfterLoading(true);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // This synchronous fetch runs before the form appears. A failure shows the error
                // and closes the form from inside OnLoad.
                OutIssueList list = Business.OutIssueList.GetList(m_projectId);
                bindList.DataSource = list;
                // The guard avoids setting a position of -1 on an empty list. Otherwise the last
                // row is both shown and current.
                if(list.Count > 0)
                    grid.FirstDisplayedScrollingRowIndex = bindList.Position = list.Count - 1;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                this.Close();
            }
        }

        /// <summary>
        /// Read by the caller after the dialog closes. It returns whichever row the binding source
        /// holds as current, even though the grid allows multiple selection.
        /// </summary>
        public OutIssueInfo Selected
        {
            get
            {
                // Current is null when the list is empty or everything is filtered out. The as
                // cast also returns null for any item that is not an OutIssueInfo.
                if (bindList.Current == null) return null;
                OutIssueInfo retVal = bindList.Current as OutIssueInfo;
                return retVal;
            }
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column header row, so double-clicking it must not confirm a
            // selection.
            if (e.RowIndex == -1) return;

            if (e.Button == MouseButtons.Left)
            {
                // A left double-click on any data row confirms, the same as the OK action. Right
                // and middle double-clicks are ignored.
                OKAsync();
            }
        }

        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            // Unchecking collapses the tree panel, and the grid then fills the whole width.
            splitTree.Panel1Collapsed = chkShowTree.Checked == false;
        }


        private void SetUpGridColumns()
        {
            grid.BeginInit();

            // Columns appear in the order they are added here: category sort, number, date,
            // subject, advice memo, cancelled flag, then the blank fill column. The date column
            // uses the "d" standard format, so it shows a short date.
            colCategorySort = grid.AddAutoFilterCategorySortColumn(CategoryReadOnlyBase<OutIssueInfo>.CategorySortProperty, true);
            colNumber = grid.AddAutoFilterSortValueItemColumn(OutIssueInfo.NumberProperty, true);
            colDate = grid.AddAutoFilterDateTimeColumn(OutIssueInfo.DateProperty, true, true, "d");
            colSubject = grid.AddAutoFilterStringColumn(OutIssueInfo.SubjectProperty, true, true);
            colAdviceMemo = grid.AddAutoFilterStringColumn(OutIssueInfo.AdviceMemoProperty, true, true);
            colIsCancelled = grid.AddAutoFilterCheckBoxColumn(OutIssueInfo.IsCancelledProperty, true, true);

            // The category sort column stays bound while hidden, so tree filtering and sorting can
            // still use its values.
            colCategorySort.Visible = false;
            grid.AddBlankFillColumn();

            // This is set before DataSource so that only the columns added above appear, not
            // generated ones.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            grid.EndInit();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// bindList was created with the components container, so disposing the container also
        /// disposes the binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout puts the search box and tree toggle in a top strip. Below it, a split
        /// container holds the category tree in a fixed 230-pixel left panel and the grid on the
        /// right. OKOnEnterKeyUp lets Enter confirm the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkShowTree = new System.Windows.Forms.ChkLightweight();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlSplit = new System.Windows.Forms.Panel();
            this.splitTree = new System.Windows.Forms.SpltContainer();
            this.ctlCategoryTree = new Dravidor.Windows.Csla.CtlCategoryTree();
            this.grid = new Dravidor.Windows.Grid();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).BeginInit();
            this.splitTree.Panel1.SuspendLayout();
            this.splitTree.Panel2.SuspendLayout();
            this.splitTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlSplit);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkShowTree);
            this.panel1.Controls.Add(this.searchBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 12, 12, 3);
            this.panel1.Size = new System.Drawing.Size(784, 38);
            this.panel1.TabIndex = 1;
            // 
            // chkShowTree
            // 
            this.chkShowTree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowTree.Checked = true;
            this.chkShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTree.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
            this.chkShowTree.Location = new System.Drawing.Point(519, 12);
            this.chkShowTree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkShowTree.Name = "chkShowTree";
            this.chkShowTree.Size = new System.Drawing.Size(23, 23);
            this.chkShowTree.TabIndex = 1;
            this.chkShowTree.CheckedChanged += new System.EventHandler(this.OnShowTreeCheckedChanged);
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(542, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // pnlSplit
            // 
            this.pnlSplit.Controls.Add(this.splitTree);
            this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit.Location = new System.Drawing.Point(0, 38);
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlSplit.Size = new System.Drawing.Size(784, 488);
            this.pnlSplit.TabIndex = 1;
            // 
            // splitTree
            // 
            this.splitTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTree.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTree.Location = new System.Drawing.Point(12, 0);
            this.splitTree.Name = "splitTree";
            // 
            // splitTree.Panel1
            // 
            this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
            // 
            // splitTree.Panel2
            // 
            this.splitTree.Panel2.Controls.Add(this.grid);
            this.splitTree.Size = new System.Drawing.Size(760, 482);
            this.splitTree.SplitterDistance = 230;
            this.splitTree.TabIndex = 0;
            this.splitTree.UseSettingsSplitContainer = true;
            // 
            // ctlCategoryTree
            // 
            this.ctlCategoryTree.CtlBreadcrumb = null;
            this.ctlCategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlCategoryTree.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlCategoryTree.Location = new System.Drawing.Point(0, 0);
            this.ctlCategoryTree.Name = "ctlCategoryTree";
            this.ctlCategoryTree.Size = new System.Drawing.Size(230, 482);
            this.ctlCategoryTree.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(526, 482);
            this.grid.TabIndex = 0;
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueInfo);
            // 
            // FormOutIssueSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormOutIssueSelect";
            this.OKOnEnterKeyUp = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Issue";
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlSplit.ResumeLayout(false);
            this.splitTree.Panel1.ResumeLayout(false);
            this.splitTree.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTree)).EndInit();
            this.splitTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
