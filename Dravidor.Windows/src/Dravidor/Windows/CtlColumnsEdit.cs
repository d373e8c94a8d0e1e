/*
 * Provides a popup editor in which the user picks which columns of another DataGridView are shown
 * and changes their order. BindUI(gridToEdit) copies each titled column into a SelectableValues
 * list, with Selected taken from the column's visibility and Tag from its DisplayIndex. It then
 * binds a Tag-sorted, searchable view of that list to the inner grid through bindList and the
 * search box. Moving rows up or down changes the edited columns' DisplayIndex at once and rebinds.
 * Ticking rows only changes the list until OK copies each Selected back to Visible. OK and Cancel
 * both close the drop-down given to the public constructor. The select-all checkbox is kept in
 * step with the list through a delayed timer and a guard flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Dravidor.Business;

namespace Dravidor.Windows
{
	public class CtlColumnsEdit : Dravidor.Windows.Base.UserControlBase
	{
        private ToolStripDropDown menu;
        /// <summary>
        /// One entry per editable column of the grid being edited; the list is replaced on every
        /// public BindUI call.
        /// </summary>
        private SelectableValues<DataGridViewColumn> m_selectableValues;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colDisplay;
        private DataGridViewImageColumn colFrozen;
        /// <summary>
        /// Shared empty 16x16 image given to unfrozen rows, so the frozen cell always has an image
        /// value.
        /// </summary>
        private static Bitmap s_blankImage = new Bitmap(16, 16);
        protected System.Windows.Forms.Panel pnlBottomBaseDialog;
        private System.Windows.Forms.Panel pnlOKCancel;
        private System.Windows.Forms.BtnButton btnOK;
        private System.Windows.Forms.LblLabel lblSpacerOK;
        private System.Windows.Forms.BtnButton btnCancel;
        private System.Windows.Forms.Panel pnlGrid;
        private GridSelectableBase grid;
        private System.Windows.Forms.BindingSource bindList;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlGridButtons;
        private System.Windows.Forms.ChkCheckBox chkSelectAll;
        private System.Windows.Forms.BtnButton btnMoveDown;
        private System.Windows.Forms.BtnButton btnMoveUp;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlSearch;
        /// <summary>
        /// Delays select-all recalculation until ListChanged events have stopped arriving.
        /// </summary>
        private Timer m_timerListChanged = new Timer();
        private SearchBox searchBox;
        /// <summary>
        /// Set while code itself is changing chkSelectAll or the Selected flags, so
        /// OnSelectAllCheckStateChanged does not react to those changes.
        /// </summary>
        private bool m_isChangingSelectAll = false;

        /// <summary>
        /// Builds the layout and adds the grid columns; the drop-down to close is supplied only by
        /// the public constructor.
        /// </summary>
        protected CtlColumnsEdit()
        {
            InitializeComponent();

            grid.menu = null;

            SetUpGridColumns();

            // Reordering is allowed only while no search text is entered.
            searchBox.TextChanged += OnSearchBoxTextChanged;
        } // CtlColumnsEdit

        /// <summary>
        /// The drop-down stored here is closed by both OK and Cancel.
        /// </summary>
        public CtlColumnsEdit(ToolStripDropDown owner)
            : this()
        {
            this.menu = owner;
        } // PopupColumnsEdit

        public void BindUI(DataGridView gridToEdit)
        {
            grid.RemoveBlankFillColumn();  // need to remove this. Otherwise the grid.Columns.Insert will produce an exception "Index 14 out of range in GetColumnValue".

            // Detach from the previous list so its changes no longer drive the select-all
            // checkbox.
            if (m_selectableValues != null)
                m_selectableValues.ListChanged -= OnSelectableValuesListChanged;

            m_selectableValues = new SelectableValues<DataGridViewColumn>();
            GridSelectableBase gridSelectable = gridToEdit as GridSelectableBase;

            foreach (DataGridViewColumn column in gridToEdit.Columns)
            {
                string columnText = GetColumnText(column);

                // Columns with neither header text nor tooltip text have nothing to show, so they
                // are left out.
                if (columnText == string.Empty)
                    continue;

                if (gridSelectable != null)
                    if (gridSelectable.IsSelectedColumn(column))
                        continue;

                SelectableValue<DataGridViewColumn> selectableValue = m_selectableValues.Add(column, null);
                // Rows start ticked exactly when the column is already visible, so pressing OK
                // without edits keeps visibility the same.
                selectableValue.Selected = column.Visible;
                selectableValue.Display = columnText;
                selectableValue.Tag = column.DisplayIndex;
            }

            // The snowflake column and its formatting handler are used only when the edited grid
            // has frozen columns.
            if (gridToEdit.HasFrozenColumns())
            {
                colFrozen.Visible = true;
            
                grid.CellFormatting += OnGridCellFormatting;
            }
            else
            {
                colFrozen.Visible = false;

                grid.CellFormatting -= OnGridCellFormatting;
            }

            BindUI();

            // Subscribed after binding, so the rebinding itself does not start the timer; the
            // check state is set directly on the next line instead.
            m_selectableValues.ListChanged += OnSelectableValuesListChanged;

            SetSelectAllCheckState();

            // reset the blankFill column, as it would have been removed at the start of this routine
            grid.AddBlankFillColumn();
        } // BindUI

        /// <summary>
        /// Rebuilds the search option and the sorted view; called by the public BindUI and again
        /// after every move.
        /// </summary>
        private void BindUI()
        {
            searchBox.ClearSearchOptions();
            searchBox.AddSearchOption(StringsBiz.Column, "Value", true, grid);

            // Tags are refreshed from the live DisplayIndex because the moves change DisplayIndex,
            // and the view below sorts by Tag.
            SetSelectableValueTags();
            FilterableBindingList<SelectableValue<DataGridViewColumn>> filtered = FilterFactory.GetSortedFilter(m_selectableValues, "Tag");
            searchBox.Filter = filtered;
            bindList.DataSource = filtered;

            // The new filter starts unfiltered, so existing search text has to be applied again.
            if (searchBox.Text != string.Empty)
                searchBox.ApplyFilter();
        } // BindUI

        private void SetSelectableValueTags()
        {
            foreach (SelectableValue<DataGridViewColumn> selectableValue in m_selectableValues)
                selectableValue.Tag = selectableValue.Value.DisplayIndex;
        } // SetSelectableValueTags

        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            bool enabled = (searchBox.Text == string.Empty);
            btnMoveUp.Enabled = enabled;
            btnMoveDown.Enabled = enabled;
        } // OnSearchBoxTextChanged

        /// <summary>
        /// Falls back to the tooltip text for columns with an empty header; an empty result makes
        /// BindUI skip the column.
        /// </summary>
        private static string GetColumnText(DataGridViewColumn column)
        {
            if (column.HeaderText != string.Empty)
                return column.HeaderText;
            else
                return column.ToolTipText;
        } // GetColumnText

        private void OK(object sender, EventArgs e)
        {
            OK();
        } // OK

        /// <summary>
        /// Applies Selected to Visible for every entry, including rows hidden by the current
        /// search.
        /// </summary>
        private void OK()
        {
            menu.Close();

            foreach (SelectableValue<DataGridViewColumn> selectableValue in m_selectableValues)
            {
                DataGridViewColumn column = selectableValue.Value;
                
                column.Visible = selectableValue.Selected;
            }
        } // OK

        private void Cancel(object sender, EventArgs e)
        {
            Cancel();
        } // Cancel

        /// <summary>
        /// Leaves visibility untouched; moves already made stay in place because they changed
        /// DisplayIndex directly.
        /// </summary>
        private void Cancel()
        {
            menu.Close();
        } // Cancel

        /// <summary>
        /// Handles both this control's and the inner grid's KeyDown, so Enter and Escape work
        /// wherever the focus is.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                OK();
            }
            else
                if (e.KeyData == Keys.Escape)
                    Cancel();
        } // OnKeyDown

        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != colFrozen.Index)
                return;

            FormatCellImage(grid, e);
        } // OnGridCellFormatting

        private void FormatCellImage(DataGridView grid, DataGridViewCellFormattingEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // A negative row index is the header row, which has no bound item.
            if (rowIndex < 0)
                return;

            DataGridViewRow row = grid.Rows[rowIndex];
            SelectableValue<DataGridViewColumn> selectableValue = row.DataBoundItem as SelectableValue<DataGridViewColumn>;
            if (selectableValue == null)
                return;

            DataGridViewColumn column = selectableValue.Value;

            if (column.Frozen)
            {
                // A white icon is used on a highlighted row and a blue one otherwise.
                if (row.Selected)
                    e.Value = Properties.Resources.SnowflakeWhite16;
                else
                    e.Value = Properties.Resources.SnowflakeBlue16;
            }
            else
                e.Value = s_blankImage;
        } // FormatCellImage

        /// <summary>
        /// This event occurs a lot when the grid columns are eing sorted/filtered. To avoid unnecessary recalcultations, then
        /// only actually handle this once after no changes have been made for 200 milliseconds.
        /// </summary>
        private void OnSelectableValuesListChanged(object sender, ListChangedEventArgs e)
        {
            m_timerListChanged.Stop();
            m_timerListChanged.Interval = 200;
            m_timerListChanged.Tick += OnDelayedSelectableValuesListChanged;
            m_timerListChanged.Start();
        } // OnSelectableValuesListChanged

        private void OnDelayedSelectableValuesListChanged(object sender, EventArgs e)
        {
            // Stopping here makes the recalculation run once per burst of changes, not again every
            // 200 ms.
            m_timerListChanged.Stop();
            m_timerListChanged.Tick -= OnDelayedSelectableValuesListChanged;

            SetSelectAllCheckState();
        } // OnDelayedSelectableValuesListChanged

        /// <summary>
        /// Scans the list and stops early once both a ticked and an unticked entry are seen. For
        /// example, with entries ticked, unticked, ticked, the loop stops at the second entry and
        /// the box becomes Indeterminate. An empty list leaves both flags false, which gives
        /// Unchecked.
        /// </summary>
        private void SetSelectAllCheckState()
        {
            bool anyChecked = false;
            bool anyUnchecked = false;
            foreach (SelectableValue<DataGridViewColumn> selectableValue in m_selectableValues)
            {
                if (selectableValue.Selected)
                    anyChecked = true;
                else
                    anyUnchecked = true;

                if (anyChecked && anyUnchecked)
                    break;
            }

            m_isChangingSelectAll = true;
            try
            {
                if (anyChecked && anyUnchecked)
                    chkSelectAll.CheckState = CheckState.Indeterminate;
                else
                    if (anyChecked)
                        chkSelectAll.CheckState = CheckState.Checked;
                    else
                        chkSelectAll.CheckState = CheckState.Unchecked;
            }
            finally
            {
                m_isChangingSelectAll = false;
            }
        } // SetSelectAllCheckState

        private void OnSelectAllCheckStateChanged(object sender, EventArgs e)
        {
            // Indeterminate is ignored because it does not say whether to tick or untick the rows.
            if (chkSelectAll.CheckState == CheckState.Indeterminate)
                return;

            if (m_isChangingSelectAll)
                return;

            m_isChangingSelectAll = true;
            try
            {
                bool newSelectedValue = chkSelectAll.Checked;
                // Each of these assignments raises ListChanged, which runs SetSelectAllCheckState
                // again once the timer fires.
                foreach (SelectableValue<DataGridViewColumn> selectableValue in m_selectableValues)
                    selectableValue.Selected = newSelectedValue;
            }
            finally
            {
                m_isChangingSelectAll = false;
            }
        } // OnSelectAllCheckStateChanged

        private void MoveUp(object sender, EventArgs e)
        {
            // Acts on the highlighted rows of the inner grid, not on the ticked ones.
            SelectableValue<DataGridViewColumn>[] selectableValues = grid.GetSelectedDataBoundItems<SelectableValue<DataGridViewColumn>>(false);
            if (selectableValues.Length == 0)
                return;

            // Captured before rebinding so the same item can be made current again afterwards.
            SelectableValue<DataGridViewColumn> current = bindList.Current as SelectableValue<DataGridViewColumn>;

            // Ascending order lets each higher item move into the slot just above it. The i-th
            // item stays put when its index is i or less, so a block already at the top does not
            // move. For example, selected indexes 0 and 3: the item at 0 is skipped (0 <= 0) and
            // the item at 3 moves to 2.
            SelectableValue<DataGridViewColumn>[] selectableValuesSortedByIncreasingDisplayIndex = selectableValues.OrderBy(s => s.Value.DisplayIndex).ToArray();
            for (int i = 0; i < selectableValuesSortedByIncreasingDisplayIndex.Length; i++)
            {
                SelectableValue<DataGridViewColumn> selectableValue = selectableValuesSortedByIncreasingDisplayIndex[i];
                DataGridViewColumn column = selectableValue.Value;
                if (column.DisplayIndex <= i)
                    continue;
                if (column.CanDecrementDisplayIndex())
                    column.DisplayIndex--;
            }

            SortAndReposition(current);
            grid.SetRowsSelected(selectableValues, true);
        } // MoveUp

        private void MoveDown(object sender, EventArgs e)
        {
            SelectableValue<DataGridViewColumn>[] selectableValues = grid.GetSelectedDataBoundItems<SelectableValue<DataGridViewColumn>>(false);
            if (selectableValues.Length == 0)
                return;

            SelectableValue<DataGridViewColumn> current = bindList.Current as SelectableValue<DataGridViewColumn>;

            // Descending order mirrors MoveUp, handling the lowest item first.
            SelectableValue<DataGridViewColumn>[] selectableValuesSortedByDecreasingDisplayIndex = selectableValues.OrderByDescending(s => s.Value.DisplayIndex).ToArray();
            for (int i = 0; i < selectableValuesSortedByDecreasingDisplayIndex.Length; i++)
            {
                SelectableValue<DataGridViewColumn> selectableValue = selectableValuesSortedByDecreasingDisplayIndex[i];
                DataGridViewColumn column = selectableValue.Value;
                // The last position is ColumnCount - 1, or one less when a blank fill column sits
                // at the end. For example, six columns with blank fill last gives 4.
                int lastAllowableDisplayIndex = column.DataGridView.ColumnCount - 1;
                if (IsLastColumnBlankFill(column.DataGridView))
                    lastAllowableDisplayIndex--;
                if (column.DisplayIndex >= lastAllowableDisplayIndex)
                    continue;
                // Keeps already-packed items at the bottom in place. For example, with 5 entries
                // and selected indexes 4 and 2: for i = 0, 4 >= 4 is skipped; for i = 1, 2 >= 3
                // fails, so index 2 moves to 3.
                if (column.DisplayIndex >= m_selectableValues.Count - 1 - i)
                    continue;
                if (column.CanIncrementDisplayIndex())
                    column.DisplayIndex++;
            }

            // Rebinding re-sorts rows by the new DisplayIndex; the moved rows are then highlighted
            // again.
            SortAndReposition(current);
            grid.SetRowsSelected(selectableValues, true);
        } // MoveDown

        private void SortAndReposition(SelectableValue<DataGridViewColumn> current)  // note, the current argument should be the value before any change in the SelectableValue.Tag property
        {
            // The scroll position is saved and restored so the list does not jump after rebinding.
            int firstDisplayedRowIndex = grid.FirstDisplayedScrollingRowIndex;

            BindUI();
            
            if (current != null)
                bindList.SetPosition(current);
            
            grid.FirstDisplayedScrollingRowIndex = firstDisplayedRowIndex;
        } // SortAndReposition

        private bool IsLastColumnBlankFill(DataGridView grid)
        {
            // True only when a blank fill column exists and it is displayed last.
            DataGridViewColumn blankFillColumn = grid.GetBlankFillColumn();
            if (blankFillColumn == null)
                return false;
            else
                return (blankFillColumn.DisplayIndex == grid.ColumnCount - 1);
        } // IsLastColumnBlankFill

        private void SetUpGridColumns()
        {
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();

            // The checkbox column is bound to Selected and the text column to Display, matching
            // the SelectableValue properties.
            colSelected = grid.AddSelectedColumn("Selected");
            colFrozen = grid.AddImageColumn();  // note, this will add it as the last column, in this case that doesn't apply, as this is an empty grid at the moment
            colDisplay = grid.AddTextBoxColumn("Display");
            colDisplay.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colFrozen.ToolTipText = StringsWin.Frozen;
            colFrozen.Width = 20;
            colFrozen.Visible = false;
            // Turning off auto-generation keeps only the columns added above when bindList becomes
            // the source.
            this.grid.AutoGenerateColumns = false;
            this.grid.DataSource = this.bindList;

            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        } // SetUpGridColumns

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added fill panel first, so the last-added panels dock first: search at the
        /// top, move buttons below it, OK and Cancel at the bottom, and the grid filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottomBaseDialog = new System.Windows.Forms.Panel();
            this.pnlOKCancel = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.BtnButton();
            this.lblSpacerOK = new System.Windows.Forms.LblLabel();
            this.btnCancel = new System.Windows.Forms.BtnButton();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectableBase();
            this.pnlGridButtons = new System.Windows.Forms.Panel();
            this.btnMoveUp = new System.Windows.Forms.BtnButton();
            this.btnMoveDown = new System.Windows.Forms.BtnButton();
            this.chkSelectAll = new System.Windows.Forms.ChkCheckBox();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new SearchBox();
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlOKCancel.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlGridButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.pnlOKCancel);
            this.pnlBottomBaseDialog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(1, 210);
            this.pnlBottomBaseDialog.Name = "pnlBottomBaseDialog";
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(238, 29);
            this.pnlBottomBaseDialog.TabIndex = 100;
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.Controls.Add(this.btnOK);
            this.pnlOKCancel.Controls.Add(this.lblSpacerOK);
            this.pnlOKCancel.Controls.Add(this.btnCancel);
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOKCancel.Location = new System.Drawing.Point(78, 0);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.pnlOKCancel.Size = new System.Drawing.Size(160, 29);
            this.pnlOKCancel.TabIndex = 100;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(4, 6);
            this.btnOK.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.OK);
            // 
            // lblSpacerOK
            // 
            this.lblSpacerOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSpacerOK.Location = new System.Drawing.Point(79, 6);
            this.lblSpacerOK.MaximumSize = new System.Drawing.Size(6, 0);
            this.lblSpacerOK.Name = "lblSpacerOK";
            this.lblSpacerOK.Size = new System.Drawing.Size(6, 23);
            this.lblSpacerOK.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(85, 6);
            this.btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.Cancel);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(1, 56);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(238, 154);
            this.pnlGrid.TabIndex = 2;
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
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(238, 154);
            this.grid.TabIndex = 0;
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // pnlGridButtons
            // 
            this.pnlGridButtons.Controls.Add(this.btnMoveUp);
            this.pnlGridButtons.Controls.Add(this.btnMoveDown);
            this.pnlGridButtons.Controls.Add(this.chkSelectAll);
            this.pnlGridButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGridButtons.Location = new System.Drawing.Point(1, 30);
            this.pnlGridButtons.Name = "pnlGridButtons";
            this.pnlGridButtons.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlGridButtons.Size = new System.Drawing.Size(238, 26);
            this.pnlGridButtons.TabIndex = 1;
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMoveUp.Image = global::Dravidor.Windows.Properties.Resources.Collapse16;
            this.btnMoveUp.IsLightweight = true;
            this.btnMoveUp.Location = new System.Drawing.Point(192, 0);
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
            this.btnMoveDown.Location = new System.Drawing.Point(215, 0);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
            this.btnMoveDown.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnMoveDown, "Move down");
            this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(0, 4);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(80, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "(Select all)";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckStateChanged += new System.EventHandler(this.OnSelectAllCheckStateChanged);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.ISelectableValue);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(238, 29);
            this.pnlSearch.TabIndex = 0;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 3);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.ShowPropertyNameInCueSearch = false;
            this.searchBox.Size = new System.Drawing.Size(238, 23);
            this.searchBox.TabIndex = 0;
            // 
            // CtlColumnsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlGridButtons);
            this.Controls.Add(this.pnlBottomBaseDialog);
            this.Controls.Add(this.pnlSearch);
            this.Name = "CtlColumnsEdit";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(240, 240);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlOKCancel.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlGridButtons.ResumeLayout(false);
            this.pnlGridButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

	} // CtlColumnsEdit
} // Dravidor.Windows
