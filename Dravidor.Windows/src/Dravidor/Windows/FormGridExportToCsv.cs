/*
 * Lets the user choose which columns of another DataGridView go into a CSV export, in what order,
 * and whether all rows or only selected rows are exported. BindUI reads the source grid's columns
 * into a SelectableValues list of ColumnSortOrder items, marks the preselected columns and moves
 * them to the front, then binds the list to this dialog's own grid through a filter sorted by Tag.
 * The move buttons swap SortOrder values between neighbours and then rebind. The search box
 * filters the list, and the move buttons are disabled while it holds text. Callers read the result
 * from SelectedColumns or SelectedColumnIndexes, both ordered by SortOrder, and from ExportAllRows
 * or ExportSelectedRowsOnly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Base;
using Dravidor.Windows.Properties;

namespace Dravidor.Windows
{
    /// <summary>
    /// Dialog to export grid contents to CSV.
    /// </summary>
    public class FormGridExportToCsv : FormBaseDialog
    {
        /// <summary>
        /// One entry per exportable source column: Selected means the column is included, Display
        /// is the text shown, and Value.SortOrder is its position in the export.
        /// </summary>
        private SelectableValues<ColumnSortOrder> m_selectableValues;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colDisplay;
        private System.Windows.Forms.BindingSource bindList;
        private ToolTip toolTip;
        private Panel pnlGrid;
        private GridSelectableBase grid;
        private Panel pnlGridButtons;
        private BtnButton btnMoveUp;
        private BtnButton btnMoveDown;
        private ChkCheckBox chkSelectAll;
        private Panel pnlTop;
        private SearchBox searchBox;
        /// <summary>
        /// DataPropertyNames to preselect, in the order they should appear; BindUI fills it from
        /// the visible columns when the caller passes null or an empty array.
        /// </summary>
        private string[] m_propertyNamesToSelect = null;
        private CtlRadioButton ctlExportSelectedRowsOnly;
        private CtlRadioButton ctlExportAllRows;
        private LblHeadingMed lblRows;
        private Panel pnlColumns;
        private LblHeadingMed lblColumns;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default constructor for designer.
        /// </summary>
        protected FormGridExportToCsv()
        {
            // SetUpGridColumns needs grid and bindList, which InitializeComponent creates, so it
            // must run after it.
            InitializeComponent();

            grid.menu = null;
            SetUpGridColumns();
            grid.SetChkSelectAll(chkSelectAll);

            // Events
            searchBox.TextChanged += OnSearchBoxTextChanged;
        }

        public FormGridExportToCsv(DataGridView gridToExport, string[] propertyNamesToSelect) : this()
        {
            m_propertyNamesToSelect = propertyNamesToSelect;
            // Builds the column list right away, so the dialog is ready once constructed.
            BindUI(gridToExport);
        }

        protected override void SetIcon()
        {
            SetIcon(Resources.Csv16 );
        }

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }

        /// <summary>
        /// True if we're exporting all rows.
        /// </summary>
        public bool ExportAllRows
        {
            // The designer checks this option by default.
            get { return ctlExportAllRows.Checked; }
        }

        /// <summary>
        /// True if we're exporting selected rows only.
        /// </summary>
        public bool ExportSelectedRowsOnly
        {
            get { return ctlExportSelectedRowsOnly.Checked; }
        }

        public void BindUI(DataGridView gridToEdit)
        {
            // The blank fill column is taken off the dialog's grid while rebinding and added back
            // at the end of this method.
            grid.RemoveBlankFillColumn();

            m_selectableValues = new SelectableValues<ColumnSortOrder>();
            var selectableGrid = gridToEdit as GridSelectableBase;
            var propertyNamesToSelect = new List<string>();

            foreach (DataGridViewColumn column in gridToEdit.Columns )
            {
                // Columns are skipped if they are blank fill columns, have neither header nor
                // tooltip text, or are the selection checkbox column of a GridSelectableBase, so
                // none of these can be exported.
                if ( column.IsBlankFillColumn())
                {
                    continue;
                }

                var text = GetColumnText(column);

                if (text == string.Empty)
                {
                    continue;
                }

                if (selectableGrid != null)
                {
                    if (selectableGrid.IsSelectedColumn(column))
                    {
                        continue;
                    }
                }

                // The source column's DisplayIndex is passed in so that unselected columns keep
                // their on-screen order when sorted.
                var item = new ColumnSortOrder( column, column.DisplayIndex );
                var selectable = m_selectableValues.Add(item, null);
                selectable.Selected = false;
                selectable.Display = text;

                // Set initial selected columns
                if (m_propertyNamesToSelect == null || m_propertyNamesToSelect.Length == 0)
                {
                    if ( column.Visible ) propertyNamesToSelect.Add(column.DataPropertyName);
                }
            }

            // A caller-supplied list is kept, because propertyNamesToSelect stays empty whenever
            // one was given.
            if (propertyNamesToSelect.Count > 0) m_propertyNamesToSelect = propertyNamesToSelect.ToArray();
            SelectPropertyNamesAndMoveToTop();           

            BindUI();

            grid.AddBlankFillColumn();
        }

        private void BindUI()
        {
            searchBox.ClearSearchOptions();
            searchBox.AddSearchOption(StringsBiz.Column, "Value", true, grid);
            SetSelectableValueTags();

            // The filter sorts by Tag, so SetSelectableValueTags must copy the current SortOrder
            // into each Tag first, or the grid would show a stale order.
            var filter = FilterFactory.GetSortedFilter(m_selectableValues, "Tag");
            searchBox.Filter = filter;
            bindList.DataSource = filter;

            // The new filter object replaces the old one, so an active search must be applied
            // again.
            if (searchBox.Text != string.Empty) searchBox.ApplyFilter();
        }

        private void SelectPropertyNamesAndMoveToTop()
        {
            if (m_propertyNamesToSelect != null)
            {
                for (int i = 0; i < m_propertyNamesToSelect.Length; i++)
                {
                    var propertyName = m_propertyNamesToSelect[i];

                    foreach (var x in m_selectableValues)
                    {
                        if (x.Value.Column.DataPropertyName == propertyName)
                        {
                            x.Selected = true;
                            // Gives the chosen columns negative orders from -Length to -1, which
                            // places them ahead of every other item. For example, with three names
                            // they get -3, -2 and -1. A duplicate name finds the same item again
                            // and overwrites its order with the later index. Names that match no
                            // column are ignored.
                            x.Value.SortOrder = i - m_propertyNamesToSelect.Length;
                            break;
                        }
                    }
                }

                // Normalise sortorder
                NormaliseSortOrder();
            }
        }

        /// <summary>
        /// Renumbers every item from 0 to Count-1 in the current order, so each item has a unique
        /// order with no gaps. GetItemBySortOrder and the bounds in MoveUp and MoveDown rely on
        /// this. OrderBy is stable, so ties keep their list order.
        /// </summary>
        private void NormaliseSortOrder()
        {
            var items = GetSortedItems();
            var i = 0;

            foreach (var x in items) x.Value.SortOrder = i++;
        }

        private SelectableValue<ColumnSortOrder>[] GetSortedItems()
        {
            return m_selectableValues.OrderBy( x => x.Value.SortOrder ).ToArray();
        }

        private void SetSelectableValueTags()
        {
            foreach (var x in m_selectableValues) x.Tag = x.Value.SortOrder;
        }

        /// <summary>
        /// Returns selected columns.
        /// </summary>
        public DataGridViewColumn[] SelectedColumns
        {
            get
            {
                var columns = (m_selectableValues
                    .Where(x => x.Selected)
                    .OrderBy(x => x.Value.SortOrder))
                    .Select(x => x.Value.Column)
                    .ToArray();

                return columns;
            }
        }

        /// <summary>
        /// These are indexes into the source grid's Columns collection, not display positions.
        /// </summary>
        public int[] SelectedColumnIndexes
        {
            get
            {
                var indexes = (
                    m_selectableValues
                    .Where(x => x.Selected)
                    .OrderBy(x => x.Value.SortOrder))
                    .Select(x => x.Value.Column.Index)
                    .ToArray();

                return indexes;
            }
        }

        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            // Moves swap with the neighbour by SortOrder across the full list, which may be hidden
            // by the filter, so moving is only allowed while the search text is empty.
            var enabled = searchBox.Text == string.Empty;
            btnMoveUp.Enabled = enabled;
            btnMoveDown.Enabled = enabled;
        }

        private static string GetColumnText( DataGridViewColumn column)
        {
            if (column.HeaderText != string.Empty) return column.HeaderText;

            // Used when the header is empty; BindUI skips the column if this is empty too.
            return column.ToolTipText;
        }

        /// <summary>
        /// Linear scan; returns null when no item has that order.
        /// </summary>
        private ColumnSortOrder GetItemBySortOrder(int sortOrder)
        {
            foreach (var item in m_selectableValues)
            {
                if (item.Value.SortOrder == sortOrder)
                    return item.Value;
            }

            return null;
        }

        private void MoveUp(object sender, EventArgs e)
        {
            var items = grid.GetSelectedDataBoundItems<SelectableValue<ColumnSortOrder>>(false);
            if (items.Length == 0) return;

            var current = bindList.Current as SelectableValue<ColumnSortOrder>;

            // Items are handled top first, so a block of selected rows moves together. For
            // example, with selected orders 2 and 3, the item at 2 swaps with 1, and the item at 3
            // then swaps with the displaced item now at 2. The result is 1 and 2 selected, with
            // the displaced item at 3.
            var selector = (items.OrderBy(s => s.Value.SortOrder)).ToArray();

            for (int i = 0; i < selector.Length; i++)
            {
                var item = selector[i].Value;

                // Can't move past top
                if (item.SortOrder <= i) continue;

                // Can't move any higher
                if (item.SortOrder <= 0) continue;

                // Move up
                var previousSortOrder = item.SortOrder - 1;
                var itemPrevious = GetItemBySortOrder(previousSortOrder);

                // Swapping with the neighbour keeps the orders unique and gap-free.
                if (itemPrevious != null) ++itemPrevious.SortOrder;

                item.SortOrder = previousSortOrder;
            }

            // Sort and reposition
            SortAndReposition(current);
            // Rebinding clears the grid selection, so the moved rows are selected again.
            grid.SetRowsSelected(items, true);
        }

        private void MoveDown(object sender, EventArgs e)
        {
            var items = grid.GetSelectedDataBoundItems<SelectableValue<ColumnSortOrder>>(false);
            if (items.Length == 0) return;

            var current = bindList.Current as SelectableValue<ColumnSortOrder>;

            // Bottom first, mirroring MoveUp: the i selected rows after this one may fill the last
            // i orders, so an item at Count-1-i or higher stays put.
            var selector = (items.OrderByDescending(s => s.Value.SortOrder)).ToArray();

            for (int i = 0; i < selector.Length; i++)
            {
                var item = selector[i].Value;

                // Can't move past bottom
                var top = m_selectableValues.Count - 1;
                if (item.SortOrder >= top) continue;
                if (item.SortOrder >= m_selectableValues.Count - 1 - i) continue;

                // Move down
                var nextSortOrder = item.SortOrder + 1;
                var itemNext = GetItemBySortOrder(nextSortOrder);

                // Swapping with the neighbour keeps the orders unique and gap-free.
                if (itemNext != null) --itemNext.SortOrder;

                item.SortOrder = item.SortOrder + 1;
            }

            // Sort and reposition
            SortAndReposition(current);
            grid.SetRowsSelected(items, true);
        }

        private void SortAndReposition(SelectableValue<ColumnSortOrder> current)
        {
            // The scroll position and current row are saved before BindUI replaces the data
            // source, then restored, so the list does not jump.
            int FirstDisplayedRowIndex = grid.FirstDisplayedScrollingRowIndex;
            BindUI();

            if (current != null) bindList.SetPosition(current);
            grid.FirstDisplayedScrollingRowIndex = FirstDisplayedRowIndex;
        }

        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colSelected = grid.AddSelectedColumn("Selected");
            colDisplay = grid.AddTextBoxColumn("Display");
            colDisplay.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // This is turned off before the data source is set, so only the Selected and Display
            // columns added here are shown.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            grid.EndInit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnMoveUp = new System.Windows.Forms.BtnButton();
            this.btnMoveDown = new System.Windows.Forms.BtnButton();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectableBase();
            this.pnlGridButtons = new System.Windows.Forms.Panel();
            this.chkSelectAll = new System.Windows.Forms.ChkCheckBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlExportSelectedRowsOnly = new System.Windows.Forms.CtlRadioButton();
            this.ctlExportAllRows = new System.Windows.Forms.CtlRadioButton();
            this.lblRows = new System.Windows.Forms.LblHeadingMed();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlColumns = new System.Windows.Forms.Panel();
            this.lblColumns = new System.Windows.Forms.LblHeadingMed();
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlGridButtons.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlGridButtons);
            this.pnlMain.Controls.Add(this.pnlColumns);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(464, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(464, 35);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMoveUp.Image = global::Dravidor.Windows.Properties.Resources.Collapse16;
            this.btnMoveUp.IsLightweight = true;
            this.btnMoveUp.Location = new System.Drawing.Point(406, 0);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
            this.btnMoveUp.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnMoveUp, "Move up");
            this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMoveDown.Image = global::Dravidor.Windows.Properties.Resources.Expand16;
            this.btnMoveDown.IsLightweight = true;
            this.btnMoveDown.Location = new System.Drawing.Point(429, 0);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
            this.btnMoveDown.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnMoveDown, "Move down");
            this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 135);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlGrid.Size = new System.Drawing.Size(464, 391);
            this.pnlGrid.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.AllowUserToOrderColumns = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.ColumnHeadersVisible = false;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.DoNotLoadSettings = true;
            this.grid.DoNotShowMenuColumns = true;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(440, 385);
            this.grid.TabIndex = 0;
            // 
            // pnlGridButtons
            // 
            this.pnlGridButtons.Controls.Add(this.btnMoveUp);
            this.pnlGridButtons.Controls.Add(this.btnMoveDown);
            this.pnlGridButtons.Controls.Add(this.chkSelectAll);
            this.pnlGridButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGridButtons.Location = new System.Drawing.Point(0, 109);
            this.pnlGridButtons.Name = "pnlGridButtons";
            this.pnlGridButtons.Padding = new System.Windows.Forms.Padding(0, 0, 12, 3);
            this.pnlGridButtons.Size = new System.Drawing.Size(464, 26);
            this.pnlGridButtons.TabIndex = 2;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(12, 4);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(80, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "(Select all)";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlExportSelectedRowsOnly);
            this.pnlTop.Controls.Add(this.ctlExportAllRows);
            this.pnlTop.Controls.Add(this.lblRows);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(464, 80);
            this.pnlTop.TabIndex = 0;
            // 
            // ctlExportSelectedRowsOnly
            // 
            this.ctlExportSelectedRowsOnly.AutoSize = true;
            this.ctlExportSelectedRowsOnly.Location = new System.Drawing.Point(12, 58);
            this.ctlExportSelectedRowsOnly.Name = "ctlExportSelectedRowsOnly";
            this.ctlExportSelectedRowsOnly.Size = new System.Drawing.Size(123, 19);
            this.ctlExportSelectedRowsOnly.TabIndex = 5;
            this.ctlExportSelectedRowsOnly.Text = "Selected rows only";
            this.ctlExportSelectedRowsOnly.UseVisualStyleBackColor = true;
            // 
            // ctlExportAllRows
            // 
            this.ctlExportAllRows.AutoSize = true;
            this.ctlExportAllRows.Checked = true;
            this.ctlExportAllRows.Location = new System.Drawing.Point(12, 33);
            this.ctlExportAllRows.Name = "ctlExportAllRows";
            this.ctlExportAllRows.Size = new System.Drawing.Size(124, 19);
            this.ctlExportAllRows.TabIndex = 4;
            this.ctlExportAllRows.TabStop = true;
            this.ctlExportAllRows.Text = "All rows in the grid";
            this.ctlExportAllRows.UseVisualStyleBackColor = true;
            // 
            // lblRows
            // 
            this.lblRows.AutoSize = true;
            this.lblRows.Location = new System.Drawing.Point(8, 9);
            this.lblRows.Name = "lblRows";
            this.lblRows.Size = new System.Drawing.Size(114, 21);
            this.lblRows.TabIndex = 3;
            this.lblRows.Text = "Rows to export";
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Location = new System.Drawing.Point(222, 3);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.ShowPropertyNameInCueSearch = false;
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 1;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.ISelectableValue);
            // 
            // pnlColumns
            // 
            this.pnlColumns.Controls.Add(this.lblColumns);
            this.pnlColumns.Controls.Add(this.searchBox);
            this.pnlColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlColumns.Location = new System.Drawing.Point(0, 80);
            this.pnlColumns.Name = "pnlColumns";
            this.pnlColumns.Padding = new System.Windows.Forms.Padding(0, 3, 12, 3);
            this.pnlColumns.Size = new System.Drawing.Size(464, 29);
            this.pnlColumns.TabIndex = 1;
            // 
            // lblColumns
            // 
            this.lblColumns.AutoSize = true;
            this.lblColumns.Location = new System.Drawing.Point(8, 3);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(144, 21);
            this.lblColumns.TabIndex = 0;
            this.lblColumns.Text = "Columns to include";
            // 
            // FormGridExportToCsv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 561);
            this.MinimumSize = new System.Drawing.Size(480, 480);
            this.Name = "FormGridExportToCsv";
            this.Text = "Export to CSV";
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlGridButtons.ResumeLayout(false);
            this.pnlGridButtons.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlColumns.ResumeLayout(false);
            this.pnlColumns.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
