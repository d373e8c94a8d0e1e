/*
 * Shows the columns of another grid as a checklist so the user can tick the columns to sort by,
 * put them in order and pick one direction. BindUI wraps each eligible column in a ColumnSortOrder
 * whose rank starts at its display index. It ticks columns by the '|' names passed in, or else by
 * their sort glyphs, and then binds a filtered list ordered by that rank. The move buttons change
 * ranks across the whole list and rebind it. The caller then reads PropertyNames and
 * SortDirection. Every move depends on ranks staying contiguous from 0 to Count-1.
 */
namespace Dravidor.Windows {
	using Dravidor.Business;
	using Dravidor.Windows.Base;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	public class FormSortMultipleColumns : FormBaseDialog {

		#region Constructors and destructor

		/// <summary>
		/// Builds only the dialog's own grid, its two bound columns and the search hook. The data
		/// comes later from BindUI, so this constructor alone leaves the list null.
		/// </summary>
		protected FormSortMultipleColumns() {
			InitializeComponent();
			grid.menu = null;
			SetUpGridColumns();
			grid.SetChkSelectAll(chkSelectAll);
			searchBox.TextChanged += OnSearchBoxTextChanged;
		}

		/// <summary>
		/// The direction radio is set before BindUI runs, so a sort glyph found during binding can
		/// still change it.
		/// </summary>
		public FormSortMultipleColumns(DataGridView gridToEdit, string propertyNamesToSelect, ListSortDirection sortDirection)
			: this() {
			// The names are separated by '|'. A null or empty value leaves the array null, so the
			// existing sort glyphs decide the selection.
			if (!string.IsNullOrEmpty(propertyNamesToSelect)) m_propertyNamesToSelect = propertyNamesToSelect.Split( '|' );
			switch (sortDirection) {
				case ListSortDirection.Ascending :
					ctlSortAscending.Checked = true;
					break;
				case ListSortDirection.Descending :
					ctlSortDescending.Checked = true;
					break;
			}
			BindUI( gridToEdit );
		}
		
		#endregion

		#region Properties
		
		public override bool UseFormTextSuffix { get { return false; } }

		#endregion

		#region Public

		/// <summary>
		/// Each call builds a new list, so earlier ticks and ranks are dropped. The grid's blank
		/// fill column is taken off before binding and put back after it.
		/// </summary>
		public void BindUI(DataGridView gridToEdit) {
			grid.RemoveBlankFillColumn();
			m_selectableValues = new SelectableValues<ColumnSortOrder>();
			GridSelectableBase selectableGrid = gridToEdit as GridSelectableBase;
			foreach (DataGridViewColumn column in gridToEdit.Columns) {
				if (column.IsBlankFillColumn()) continue;
				string text = GetColumnText(column);
				// Columns with neither a header nor a tooltip are left out.
				if (text == string.Empty) continue;
				if (selectableGrid != null) {
					// Columns for which the source grid's IsSelectedColumn returns true are not
					// offered.
					if (selectableGrid.IsSelectedColumn(column)) continue;
				}
				// The column's display index is its starting rank, so unnamed columns keep the
				// source grid's visible order.
				ColumnSortOrder columnSortOrder = new ColumnSortOrder( column, column.DisplayIndex );
				SelectableValue<ColumnSortOrder> selectableValue = m_selectableValues.Add( columnSortOrder );
				selectableValue.Selected = false;
				selectableValue.Display = text;
				// With no names passed, columns showing a sort glyph are ticked. The last glyph
				// found sets the direction and overrides the direction argument.
				if (m_propertyNamesToSelect == null) {
					switch (column.HeaderCell.SortGlyphDirection) {
						case SortOrder.Ascending :
							ctlSortAscending.Checked = true;
							selectableValue.Selected = true;
							break;
						case SortOrder.Descending :
							ctlSortDescending.Checked = true;
							selectableValue.Selected = true;
							break;
					}
				}
			}
			// Names are matched only after the loop, once every eligible column has an item to
			// match against.
			SelectPropertyNamesAndMoveToTop();
			BindUI();
			grid.AddBlankFillColumn();
		}

		private void BindUI() {
			searchBox.ClearSearchOptions();
			// The search matches the "Value" property of the bound items.
			searchBox.AddSearchOption( StringsBiz.Column, "Value", true, grid );
			// Tags must hold the current ranks before GetSortedFilter orders the list by "Tag".
			SetSelectableValueTags();
			FilterableBindingList<SelectableValue<ColumnSortOrder>> filterableSelectableValues = FilterFactory.GetSortedFilter( m_selectableValues, "Tag" );
			searchBox.Filter = filterableSelectableValues;

			bindList.DataSource = filterableSelectableValues;
			// The filtered list is newly built, so a search already typed must be applied again.
			if (searchBox.Text != string.Empty) searchBox.ApplyFilter();
		}

		private void SelectPropertyNamesAndMoveToTop() {
			if (m_propertyNamesToSelect != null) {
				for (int i = 0; i < m_propertyNamesToSelect.Length; i++) {
					string dataPropertyName = m_propertyNamesToSelect[i];
					foreach (SelectableValue<ColumnSortOrder> selectableValue in m_selectableValues) {
						// A name with no matching DataPropertyName is skipped. A name given twice
						// leaves its column at the later rank.
						if (selectableValue.Value.Column.DataPropertyName == dataPropertyName) {
							selectableValue.Selected = true;
							// Negative ranks put the named columns ahead of all others, whose
							// ranks start from display indexes (never negative), and keep the
							// order of the list. For example, three names get -3, -2 and -1.
							selectableValue.Value.SortOrder = i - m_propertyNamesToSelect.Length;
							break;
						}
					}
				}
			}
			// Renumbers the ranks 0..Count-1 with no gaps. MoveUp and MoveDown expect a
			// neighbour at rank ±1 and treat 0 and Count-1 as the ends.
			NormaliseSortOrder();
		}

		private void NormaliseSortOrder() {
			// OrderBy is stable, so equal ranks keep list order. For example, columns A, B and C
			// have display indexes 0, 1 and 2, and the name "C" sets C to -1. The sorted order is
			// C, A, B, which is renumbered 0, 1, 2.
			SelectableValue<ColumnSortOrder>[] items = GetSortedItems();
			int i = 0;
			foreach (SelectableValue<ColumnSortOrder> sortOrder in items) sortOrder.Value.SortOrder = i++;			
		}

		private SelectableValue<ColumnSortOrder>[] GetSortedItems() { return m_selectableValues.OrderBy( x => x.Value.SortOrder ).ToArray(); }

		/// <summary>
		/// Tag holds a copy of the rank, and the list is sorted by it. This is why every move
		/// rebinds through SortAndReposition.
		/// </summary>
		private void SetSelectableValueTags() { foreach (SelectableValue<ColumnSortOrder> selectableValue in m_selectableValues) selectableValue.Tag = selectableValue.Value.SortOrder; }

		/// <summary>
		/// Gives ticked columns in rank order, in the same '|' format the constructor takes. It is
		/// empty when nothing is ticked.
		/// </summary>
		public string PropertyNames {
			get {
				string result = string.Empty;
				// Ordering by rank makes the output follow the list the user arranged, not the
				// source grid's column order.
				foreach (SelectableValue<ColumnSortOrder> selectableValue in m_selectableValues.OrderBy( x => x.Value.SortOrder )) {
					if (selectableValue.Selected) {
						if (result != string.Empty) result += '|';
						result += selectableValue.Value.Column.DataPropertyName;
					}
				}
				return result;
			}
		}

		public ListSortDirection SortDirection {
			get {
				// Descending is the result whenever the ascending button is not checked.
				if (ctlSortAscending.Checked) return ListSortDirection.Ascending;
				return ListSortDirection.Descending;
			}
		}

		private void OnSearchBoxTextChanged(object sender, EventArgs e) {
			// Ranks run over every column, not just the filtered rows. Moving while a filter is on
			// could swap a visible row with a hidden one.
			bool b = searchBox.Text == string.Empty;
			btnMoveUp.Enabled = b;
			btnMoveDown.Enabled = b;
		}

		private static string GetColumnText(DataGridViewColumn column) {
			if (column.HeaderText != string.Empty) return column.HeaderText;
			return column.ToolTipText;
		}

		/// <summary>
		/// Does a linear scan. Ranks are unique after normalising, so at most one item matches.
		/// </summary>
		private ColumnSortOrder GetItemBySortOrder(int sortOrder) {
			foreach (SelectableValue<ColumnSortOrder> item in m_selectableValues) {
				if (item.Value.SortOrder == sortOrder) return item.Value;
			}
			// A null result makes a move change only the moving item.
			return null;
		}

		/// <summary>
		/// Handles the selected rows in ascending rank, so a slot freed by one move can be taken by
		/// the next selected item.
		/// </summary>
		private void MoveUp(object sender, EventArgs e) {
			SelectableValue<ColumnSortOrder>[] selectedItems = grid.GetSelectedDataBoundItems<SelectableValue<ColumnSortOrder>>( false );
			if (selectedItems.Length == 0) return;

			SelectableValue<ColumnSortOrder> current = bindList.Current as SelectableValue<ColumnSortOrder>;
			SelectableValue<ColumnSortOrder>[] sortedItems = selectedItems.OrderBy( s => s.Value.SortOrder ).ToArray();
			for (int i = 0; i < sortedItems.Length; i++) {
				SelectableValue<ColumnSortOrder> selectableValue = sortedItems[i];
				ColumnSortOrder columnSortOrder = selectableValue.Value;
				// Skips selected items already packed at the top. For example, with selected ranks
				// 0, 1 and 4, only 4 moves, to 3, and the item at 3 drops to 4.
				if (columnSortOrder.SortOrder <= i) continue;
				if (columnSortOrder.SortOrder > 0) {
					int notSortOrder = columnSortOrder.SortOrder - 1;
					// Swaps with the item one rank above: that item goes down by one and this one
					// goes up by one, so the ranks stay contiguous.
					ColumnSortOrder notColumnSortOrder = GetItemBySortOrder( notSortOrder );
					if (notColumnSortOrder != null) notColumnSortOrder.SortOrder = notColumnSortOrder.SortOrder + 1;
					columnSortOrder.SortOrder = notSortOrder;
				}
			}
			// Rebinding re-sorts the rows by their new ranks. The moved items are then selected
			// again, so the user can keep pressing the button.
			SortAndReposition( current );
			grid.SetRowsSelected( selectedItems, true );
		}

		/// <summary>
		/// Works from the highest rank down so the items nearest the bottom are placed first.
		/// </summary>
		private void MoveDown(object sender, EventArgs e) {
			SelectableValue<ColumnSortOrder>[] selectedItems = grid.GetSelectedDataBoundItems<SelectableValue<ColumnSortOrder>>( false );
			if (selectedItems.Length == 0) return;

			SelectableValue<ColumnSortOrder> current = bindList.Current as SelectableValue<ColumnSortOrder>;
			SelectableValue<ColumnSortOrder>[] sortedItems = selectedItems.OrderByDescending( s => s.Value.SortOrder ).ToArray();
			for (int i = 0; i < sortedItems.Length; i++) {
				SelectableValue<ColumnSortOrder> selectableValue = sortedItems[i];
				ColumnSortOrder columnSortOrder = selectableValue.Value;
				// An item already at the last rank has no neighbour below it.
				if (columnSortOrder.SortOrder >= m_selectableValues.Count - 1) continue;
				// Mirrors MoveUp's rule for the bottom end. With 5 items and selected ranks 4, 3
				// and 1, the 4 and 3 stay put and the 1 moves to 2.
				if (columnSortOrder.SortOrder < m_selectableValues.Count - 1 - i) {
					int notSortOrder = columnSortOrder.SortOrder + 1;
					// Swaps with the item one rank below, mirroring MoveUp.
					ColumnSortOrder notColumnSortOrder = GetItemBySortOrder( notSortOrder );
					if (notColumnSortOrder != null) notColumnSortOrder.SortOrder = notColumnSortOrder.SortOrder - 1;
					columnSortOrder.SortOrder = notSortOrder;
				}
			}
			SortAndReposition( current );
			grid.SetRowsSelected( selectedItems, true );
		}

		/// <summary>
		/// Rebinding resets the scroll and the current row, so both are saved first and restored
		/// after.
		/// </summary>
		private void SortAndReposition(SelectableValue<ColumnSortOrder> current) {
			// The scroll offset is saved before BindUI replaces the data source.
			int firstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
			BindUI();
			// The current item is found again by reference, because its row index changes after
			// the re-sort. The scroll offset is set after this so that moving the position cannot
			// leave the view scrolled elsewhere.
			if (current != null) bindList.SetPosition( current );
			grid.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
		}

		#endregion
		
		#region Private

		/// <summary>
		/// Automatic column generation is off, so only the tick box and the "Display" text are
		/// shown, bound by those property names.
		/// </summary>
		private void SetUpGridColumns() {
			grid.BeginInit();
			colSelected = grid.AddSelectedColumn( "Selected" );
			colDisplay = grid.AddTextBoxColumn( "Display" );
			colDisplay.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			// This is set before the data source is assigned, so the grid never adds columns for
			// the bound item type's other properties.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}

		#endregion

		#region Fields

		/// <summary>
		/// Holds the one list whose ranks the moves, the tags and PropertyNames all read. It is
		/// replaced on each public BindUI call.
		/// </summary>
		private SelectableValues<ColumnSortOrder> m_selectableValues;
		private DataGridViewCheckBoxColumn colSelected;
		private DataGridViewTextBoxColumn colDisplay;
		private BindingSource bindList;
		private ToolTip toolTip;
		private Panel pnlGrid;
		private GridSelectableBase grid;
		private Panel pnlGridButtons;
		private BtnButton btnMoveUp;
		private BtnButton btnMoveDown;
		private ChkCheckBox chkSelectAll;
		private Panel pnlTop;
		private CtlRadioButtonLightweight ctlSortDescending;
		private CtlRadioButtonLightweight ctlSortAscending;
		private SearchBox searchBox;
		/// <summary>
		/// Null means no names were passed, so BindUI ticks columns by their sort glyphs.
		/// </summary>
		private string[] m_propertyNamesToSelect = null;

		#endregion

		#region Generated code
		
		/// <summary>
		/// The container disposes the tooltip and the binding source, which were both created with
		/// it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Lays out the top panel with the two direction radios and the search box, the button row,
		/// and the grid filling the rest. It also wires the move buttons to MoveUp and MoveDown.
		/// Until BindUI runs, the binding source's data source is the ISelectableValue type.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.ctlSortDescending = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.ctlSortAscending = new System.Windows.Forms.CtlRadioButtonLightweight();
			this.btnMoveUp = new System.Windows.Forms.BtnButton();
			this.btnMoveDown = new System.Windows.Forms.BtnButton();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.grid = new Dravidor.Windows.GridSelectableBase();
			this.pnlGridButtons = new System.Windows.Forms.Panel();
			this.chkSelectAll = new System.Windows.Forms.ChkCheckBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.bindList = new System.Windows.Forms.BindingSource( this.components );
			this.pnlMain.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlGridButtons.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add( this.pnlGrid );
			this.pnlMain.Controls.Add( this.pnlGridButtons );
			this.pnlMain.Controls.Add( this.pnlTop );
			this.pnlMain.Size = new System.Drawing.Size( 464, 526 );
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point( 0, 526 );
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size( 464, 35 );
			// 
			// ctlSortDescending
			// 
			this.ctlSortDescending.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlSortDescending.Image = ((System.Drawing.Image)(Dravidor.Windows.Properties.Resources.SortDescending16));
			this.ctlSortDescending.Location = new System.Drawing.Point( 35, 12 );
			this.ctlSortDescending.Margin = new System.Windows.Forms.Padding( 0, 3, 3, 3 );
			this.ctlSortDescending.Name = "ctlSortDescending";
			this.ctlSortDescending.Size = new System.Drawing.Size( 23, 23 );
			this.ctlSortDescending.TabIndex = 1;
			this.ctlSortDescending.TabStop = true;
			this.toolTip.SetToolTip( this.ctlSortDescending, "Sort descending" );
			this.ctlSortDescending.UseVisualStyleBackColor = true;
			// 
			// ctlSortAscending
			// 
			this.ctlSortAscending.Appearance = System.Windows.Forms.Appearance.Button;
			this.ctlSortAscending.Image = ((System.Drawing.Image)(Dravidor.Windows.Properties.Resources.SortAscending16));
			this.ctlSortAscending.Location = new System.Drawing.Point( 12, 12 );
			this.ctlSortAscending.Margin = new System.Windows.Forms.Padding( 3, 3, 0, 3 );
			this.ctlSortAscending.Name = "ctlSortAscending";
			this.ctlSortAscending.Size = new System.Drawing.Size( 23, 23 );
			this.ctlSortAscending.TabIndex = 0;
			this.ctlSortAscending.TabStop = true;
			this.toolTip.SetToolTip( this.ctlSortAscending, "Sort ascending" );
			this.ctlSortAscending.UseVisualStyleBackColor = true;
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnMoveUp.Image = ((System.Drawing.Image)(Dravidor.Windows.Properties.Resources.Collapse16));
			this.btnMoveUp.IsLightweight = true;
			this.btnMoveUp.Location = new System.Drawing.Point( 406, 0 );
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size( 23, 23 );
			this.btnMoveUp.TabIndex = 1;
			this.toolTip.SetToolTip( this.btnMoveUp, "Move up" );
			this.btnMoveUp.Click += new System.EventHandler( this.MoveUp );
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnMoveDown.Image = ((System.Drawing.Image)(Dravidor.Windows.Properties.Resources.Expand16));
			this.btnMoveDown.IsLightweight = true;
			this.btnMoveDown.Location = new System.Drawing.Point( 429, 0 );
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size( 23, 23 );
			this.btnMoveDown.TabIndex = 2;
			this.toolTip.SetToolTip( this.btnMoveDown, "Move down" );
			this.btnMoveDown.Click += new System.EventHandler( this.MoveDown );
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add( this.grid );
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point( 0, 64 );
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding( 12, 0, 12, 6 );
			this.pnlGrid.Size = new System.Drawing.Size( 464, 462 );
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
			this.grid.Location = new System.Drawing.Point( 12, 0 );
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size( 440, 456 );
			this.grid.TabIndex = 0;
			// 
			// pnlGridButtons
			// 
			this.pnlGridButtons.Controls.Add( this.btnMoveUp );
			this.pnlGridButtons.Controls.Add( this.btnMoveDown );
			this.pnlGridButtons.Controls.Add( this.chkSelectAll );
			this.pnlGridButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlGridButtons.Location = new System.Drawing.Point( 0, 38 );
			this.pnlGridButtons.Name = "pnlGridButtons";
			this.pnlGridButtons.Padding = new System.Windows.Forms.Padding( 0, 0, 12, 3 );
			this.pnlGridButtons.Size = new System.Drawing.Size( 464, 26 );
			this.pnlGridButtons.TabIndex = 1;
			// 
			// chkSelectAll
			// 
			this.chkSelectAll.AutoSize = true;
			this.chkSelectAll.Location = new System.Drawing.Point( 12, 4 );
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size( 80, 19 );
			this.chkSelectAll.TabIndex = 0;
			this.chkSelectAll.Text = "(Select all)";
			this.chkSelectAll.UseVisualStyleBackColor = true;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add( this.ctlSortDescending );
			this.pnlTop.Controls.Add( this.ctlSortAscending );
			this.pnlTop.Controls.Add( this.searchBox );
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point( 0, 0 );
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding( 12, 12, 12, 3 );
			this.pnlTop.Size = new System.Drawing.Size( 464, 38 );
			this.pnlTop.TabIndex = 0;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Location = new System.Drawing.Point( 222, 12 );
			this.searchBox.MinimumSize = new System.Drawing.Size( 100, 23 );
			this.searchBox.Name = "searchBox";
			this.searchBox.ShowPropertyNameInCueSearch = false;
			this.searchBox.Size = new System.Drawing.Size( 230, 23 );
			this.searchBox.TabIndex = 2;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof( Dravidor.Business.ISelectableValue );
			// 
			// FormSortMultipleColumns
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 464, 561 );
			this.MinimumSize = new System.Drawing.Size( 480, 480 );
			this.Name = "FormSortMultipleColumns";
			this.ShowIcon = false;
			this.Text = "Sort Multiple Columns";
			this.pnlMain.ResumeLayout( false );
			this.pnlGrid.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlGridButtons.ResumeLayout( false );
			this.pnlGridButtons.PerformLayout();
			this.pnlTop.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout( false );

		}
		
		#endregion
		
	}

}
