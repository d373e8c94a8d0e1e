/*
 * A Windows Forms editor for the rows of a GenericTable: a multi-select grid in the top split
 * panel, a row editor control below it, a search box, and buttons that duplicate rows or copy
 * cells between them. BindUI stacks two tag filters and the search-box filter over the table rows
 * and binds the result through bindObject to the grid and the row editor. Each filter's changing
 * events end the pending edit first. The row editor reports value changes back through
 * IGenericTableEdit. When several rows are selected, a timer delays copying the changed column
 * from the current row to the other selected rows. RebindUIAsync applies or cancels the table's
 * edit with list-changed events switched off, then binds again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows.Base;

namespace Dravidor.Windows.Csla
{
	public class FormGenericTableEdit : FormBaseEditCollection, IGenericTableEdit
	{
		/// <summary>
		/// Both delays are restarted on every change, so a burst of edits triggers one action 475
		/// ms after the last one.
		/// </summary>
		private const int SelectRowWhenCellValueChangedDelayMilliseconds = 475;
		private const int CopyValueDelayMilliseconds = 475;

		protected GenericTable m_genericTable;
		private DataGridViewTextBoxColumn colTag;
		private Grid grid;
		private CtlGenericRowEdit ctlGenericRowEdit;
		private Panel pnlSearchBox;
		private SearchBox searchBox;
		private SpltContainer splitContainer;
		private Panel pnlDuplicateCopy;
		private BtnButton btnNewDuplicate;
		private BtnButton btnCopyAllCells;
		protected Panel pnlButtons2;
		/// <summary>
		/// The filters form a chain: m_filterDoesNotHaveTag wraps the table rows, m_filterHasTag
		/// wraps that, and the search-box filter wraps m_filterHasTag.
		/// </summary>
		protected IFilterable m_filterSearchBox = null;
		private FilterableBindingList<GenericRow> m_filterDoesNotHaveTag = null;
		private FilterableBindingList<GenericRow> m_filterHasTag = null;
		private Timer m_timerCopyValue = new Timer();
		private Timer m_timerResetBindings = new Timer();
		/// <summary>
		/// Read when the copy timer fires; cleared whenever a new value change or an explicit copy
		/// arrives.
		/// </summary>
		private string m_columnNameToCopy = null;
		private IContainer components = null;

		protected FormGenericTableEdit()
		{
			InitializeComponent();
			ApplyVisible = false;
			ShowSortOrderControls = false;
			// Done once here, before any BindUI, so the row editor shares bindObject and the error
			// provider for every later rebind.
			ctlGenericRowEdit.SetUpBindings(bindObject, ewiProvider, true);
			grid.SetDoubleBuffered(true);
		}

		public FormGenericTableEdit( GenericTable genericTable ) : this()
		{
			m_genericTable = genericTable;
			Collection = genericTable.Rows;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// BindUI dereferences m_genericTable, so binding is skipped in the designer.
			if ( DesignMode ) return;
			BindUI();
		}

		public IEditableCollection GenericObjects => Collection;

		protected override void BindUI()
		{
			var genericRows = m_genericTable.Rows;
			// Old filter lists are unhooked first, so a rebind does not leave handlers on lists
			// that are being discarded.
			if (m_filterDoesNotHaveTag != null)
			{
				m_filterDoesNotHaveTag.FilterChanging -= OnFilterOrSortChanging;
				m_filterDoesNotHaveTag.SortChanging -= OnFilterOrSortChanging;
			}
			if (m_filterHasTag != null)
			{
				m_filterHasTag.FilterChanging -= OnFilterOrSortChanging;
				m_filterHasTag.SortChanging -= OnFilterOrSortChanging;
			}
			if (m_filterSearchBox != null)
			{
				m_filterSearchBox.FilterChanging -= OnFilterOrSortChanging;
				((ISortable)m_filterSearchBox).SortChanging -= OnFilterOrSortChanging;
			}
			Collection = genericRows;
			// Each bind opens an edit level; RebindUIAsync closes it with ApplyEdit or CancelEdit
			// before the next BindUI opens another.
			m_genericTable.BeginEdit();
			// An empty table still needs a row to read the column layout from, so a new row is
			// made here and used only for SetUpGridColumns.
			var row = genericRows.Count > 0 ? genericRows[0] : GenericRow.NewGenericRow(m_genericTable.GenericColumns);
			// SetUpGridColumns returns at once if the grid already has columns, so only the first
			// bind builds them.
			SetUpGridColumns(row);
			SetGrid(grid);
			RemoveMenuItemsSortOrder();
			m_filterDoesNotHaveTag = new FilterableBindingList<GenericRow>(genericRows);
			m_filterHasTag = new FilterableBindingList<GenericRow>(m_filterDoesNotHaveTag);
			m_filterSearchBox = bindObject.BindUI(m_filterHasTag, DefaultSortProperty, grid, searchBox, null, null, null);
			ctlGenericRowEdit.BindUI(bindObject, OnCurrentItemChanged);
			AutoSizeSplitterDistance();
			// Removing before adding keeps exactly one subscription across repeated binds.
			bindObject.CurrentChanged -= OnCurrentChanged;
			bindObject.CurrentChanged += OnCurrentChanged;
			m_filterDoesNotHaveTag.FilterChanging += OnFilterOrSortChanging;
			m_filterDoesNotHaveTag.SortChanging += OnFilterOrSortChanging;
			m_filterHasTag.FilterChanging += OnFilterOrSortChanging;
			m_filterHasTag.SortChanging += OnFilterOrSortChanging;
			m_filterSearchBox.FilterChanging += OnFilterOrSortChanging;
			((ISortable)m_filterSearchBox).SortChanging += OnFilterOrSortChanging;
		}

		/// <summary>
		/// Gives the row editor the full height of its controls and leaves the rest to the grid,
		/// but never less than Panel1MinSize. For example, a height of 608, a splitter of 4, Panel2
		/// padding 0+6, no editor padding and 200 of controls gives 608-4-6-200 = 398.
		/// </summary>
		private void AutoSizeSplitterDistance()
		{
			var heightControls = ctlGenericRowEdit.GetTotalHeightOfControls();
			var desiredAvailableHeight =
				splitContainer.Height - splitContainer.SplitterWidth -
				splitContainer.Panel2.Padding.Top - splitContainer.Panel2.Padding.Bottom -
				ctlGenericRowEdit.Padding.Top - ctlGenericRowEdit.Padding.Bottom - heightControls;
			if ( desiredAvailableHeight < splitContainer.Panel1MinSize )
				desiredAvailableHeight = splitContainer.Panel1MinSize;
			splitContainer.SplitterDistance = desiredAvailableHeight;
		}

		protected virtual IPropertyInfo DefaultSortProperty
		{
			get
			{
				// The table's auto-integer column sorts rows when it has one; otherwise the first
				// cell property is used.
				if ( m_genericTable != null )
				{
					PropertyInfo<object> propertyInfo = m_genericTable.GetGenericRowAutoIntegerProperty();
					if ( propertyInfo != null ) return propertyInfo;
				}
				return GenericRow.Cell00Property;
			}
		}

		private void OnCurrentChanged(object sender, EventArgs e)
		{
			OnCurrentChanged();
		}

		private void OnCurrentChanged()
		{
			// A pending delayed copy is dropped, because after this point it would copy from the
			// new current row.
			m_timerCopyValue.Stop();
			ctlGenericRowEdit.OnCurrentChanged();
			SetCopyButtonsEnabled();
		}

		protected void ApplyFilterDoesNotHaveTag(bool showRowsWithNoTag)
		{
			if ( m_filterDoesNotHaveTag == null ) return;
			// Showing rows removes the filter; hiding them keeps only rows whose DoesNotHaveTag
			// value is false.
			if ( showRowsWithNoTag ) m_filterDoesNotHaveTag.RemoveFilter();
			else m_filterDoesNotHaveTag.ApplyFilter(GenericRow.DoesNotHaveTagProperty.Name, false);
		}

		protected void ApplyFilterHasTag(bool showRowsWithTag)
		{
			if ( m_filterHasTag == null ) return;
			if ( showRowsWithTag ) m_filterHasTag.RemoveFilter();
			else m_filterHasTag.ApplyFilter(GenericRow.HasTagProperty.Name, false);
		}

		protected override void New()
		{
			base.New();
			// A count of one means the table was empty, so the splitter is sized now that the
			// editor has a row to show.
			if ( m_genericTable.Rows.Count == 1 ) AutoSizeSplitterDistance();
		}

		private void OnGridRowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			if ( !e.StateChanged.IsFlagged(DataGridViewElementStates.Selected) ) return;
			SetCopyButtonsEnabled();
		}

		private void SetCopyButtonsEnabled()
		{
			// The per-column copy buttons are useful only when there are other selected rows to
			// copy into.
			ctlGenericRowEdit.SetCopyButtonsEnabled(grid.SelectedRows.Count > 1);
		}

		private void OnFilterOrSortChanging(object sender, EventArgs e)
		{
			// Commits the pending edit before the list is refiltered or resorted, then refreshes
			// the editor and button state.
			bindObject.EndEdit();
			OnCurrentChanged();
		}

		private GenericRow Current => bindObject.Current as GenericRow;

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			bool rebound = false;
			// List-changed events stay off while bindings are undone and the edit is applied or
			// cancelled, so the grid does not react to each intermediate change.
			SetRaiseListChangedEvents(false);
			try
			{
				UnbindBindingSources(saveObject);
				if ( saveObject )
				{
					m_genericTable.ApplyEdit();
					rebound = true;
				}
				else
				{
					m_genericTable.CancelEdit();
					rebound = true;
				}
			}
			finally
			{
				// The finally block turns events back on even when ApplyEdit or CancelEdit throws.
				// In that case rebound is still false, so no rebind happens. BindUI runs before
				// events resume and the binding reset runs after.
				if ( rebind && rebound ) BindUI();
				SetRaiseListChangedEvents(true);
				if ( rebind && rebound ) ResetBindingSources();
			}
			return (rebound);
		}

		private void SetRaiseListChangedEvents(bool value)
		{
			ctlGenericRowEdit.SetRaiseListChangedEvents(value);
			bindObject.RaiseListChangedEvents = value;
		}

		private void UnbindBindingSources(bool apply)
		{
			ctlGenericRowEdit.UnbindBindingSources(apply);
			bindObject.Unbind(apply);
		}

		private void ResetBindingSources()
		{
			ctlGenericRowEdit.ResetBindingSources();
			bindObject.ResetBindings(false);
		}

		private void NewDuplicate(object sender, EventArgs e)
		{
			// Each New() call adds a row and makes it current. That row takes the selected row's
			// values, and the new rows are then selected in the grid.
			var genericRows = grid.GetSelectedDataBoundItems<GenericRow>(false);
			if ( genericRows == null || genericRows.Length == 0 ) return;
			var newRows = new List<GenericRow>();
			foreach ( var genericRow in genericRows )
			{
				New();
				var current = Current;
				if ( current == null ) continue;
				current.CopyFrom(genericRow);
				newRows.Add(current);
			}
			grid.SetRowsSelected(newRows.ToArray(), true);
		}

		private void CopyAllCells(object sender, EventArgs e)
		{
			// Copies every cell of the current row into each other selected row. The GenericRowId
			// cell and Tag-type cells are skipped, and so is any column the target row lacks.
			var genericRows = grid.GetSelectedDataBoundItems<GenericRow>(false);
			if ( genericRows == null || genericRows.Length == 0 ) return;
			var current = Current;
			var genericCells = current.Cells;
			foreach ( var genericRow in genericRows )
			{
				if ( genericRow == current ) continue;
				var genericCellsRow = genericRow.Cells;
				foreach ( var genericCell in genericCells )
				{
					var genericCellRow = genericCellsRow.GetGenericCell(genericCell.ColumnName, true);
					if ( genericCellRow == null ) continue;
					if ( genericCellRow.ColumnName == "GenericRowId" ) continue;
					if ( genericCellRow.DataType == GenericColumnDataType.Tag ) continue;
					genericCellRow.CopyFrom(genericCell);
				}
			}
			grid.Refresh();
		}

		/// <summary>
		/// An explicit copy cancels any pending delayed copy and copies at once, but only when more
		/// than one row is selected.
		/// </summary>
		void IGenericTableEdit.CopyValue(string columnName)
		{
			m_columnNameToCopy = null;
			m_timerCopyValue.Stop();
			if ( grid.SelectedRows.Count <= 1 ) return;
			CopyValueToSelectedItemsNow(columnName);
		}

		void IGenericTableEdit.OnCellValueChanged(string columnName)
		{
			m_columnNameToCopy = null;
			m_timerCopyValue.Stop();
			m_timerResetBindings.Stop();
			if ( grid.SelectedRows.Count == 0 ) return;
			// With a single selection, only a delayed grid refresh is scheduled. With several rows
			// selected, the changed column is copied after the delay.
			if ( grid.SelectedRows.Count == 1 )
			{
				if ( Current != null )
				{
					m_timerResetBindings.Tick -= OnDelayedResetBindingsAndSetRowsSelected;
					m_timerResetBindings.Tick += OnDelayedResetBindingsAndSetRowsSelected;
					m_timerResetBindings.Interval = SelectRowWhenCellValueChangedDelayMilliseconds;
					m_timerResetBindings.Start();
				}
			}
			else StartCopyValueTimer(columnName);
		}

		private void StartCopyValueTimer(string columnName)
		{
			m_columnNameToCopy = columnName;
			// Removing before adding keeps one Tick handler, and Stop/Start behaviour means a new
			// call restarts the 475 ms wait.
			m_timerCopyValue.Tick -= OnDelayedCopyValueToSelectedItems;
			m_timerCopyValue.Tick += OnDelayedCopyValueToSelectedItems;
			m_timerCopyValue.Interval = CopyValueDelayMilliseconds;
			m_timerCopyValue.Start();
		}

		private void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
		{
			// Stopped first so the repeating Windows Forms timer fires once per scheduled copy.
			m_timerCopyValue.Stop();
			CopyValueToSelectedItemsNow();
		}

		private void CopyValueToSelectedItemsNow(string columnName)
		{
			m_columnNameToCopy = columnName;
			CopyValueToSelectedItemsNow();
		}

		private void CopyValueToSelectedItemsNow()
		{
			var genericRows = grid.GetSelectedDataBoundItems<GenericRow>(false);
			if ( genericRows == null || genericRows.Length == 0 ) return;
			var current = Current;
			foreach ( var genericRow in genericRows )
			{
				// The current row is the source and is not copied onto itself.
				if ( genericRow == current ) continue;
				CopyValue(current, genericRow);
			}
			grid.Refresh();
		}

		private void CopyValue(GenericRow from, GenericRow to)
		{
			var fromCell = from.Cells.GetGenericCell(m_columnNameToCopy, true);
			var toCell = to.Cells.GetGenericCell(m_columnNameToCopy, true);
			// If either row has no cell for the column, nothing is copied.
			if ( fromCell == null ) return;
			if ( toCell == null ) return;
			toCell.CopyFrom(fromCell);
		}

		private void OnDelayedResetBindingsAndSetRowsSelected(object sender, EventArgs e)
		{
			m_timerResetBindings.Stop();
			var current = Current;
			// Repaints the grid so it shows the value edited in the row editor for the single
			// selected row.
			if ( current != null ) grid.Refresh();
		}

		private void SetUpGridColumns(GenericRow genericRow)
		{
			// Columns come from the row's numbered properties, followed by the tag column, which
			// derived forms can show and rename through the two virtual properties below.
			if ( grid.ColumnCount > 0 ) return;
			((ISupportInitialize)grid).BeginInit();
			var genericCellPropertyInfos = genericRow.GetNumberedProperties();
			foreach ( var genericCellPropertyInfo in genericCellPropertyInfos )
			{
				var column = grid.AddTextBoxColumn(genericCellPropertyInfo.PropertyInfo, true, null, null);
				column.HeaderText = genericCellPropertyInfo.FriendlyName;
			}
			colTag = grid.AddTextBoxColumn(GenericRow.TagProperty, true, null, null);
			colTag.Visible = ShowTagColumn;
			if ( TagColumnHeaderText != null ) colTag.HeaderText = TagColumnHeaderText;
			// Automatic column generation is turned off before DataSource is set, so only the
			// columns added above appear.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindObject;
			((ISupportInitialize)grid).EndInit();
		}

		protected virtual bool ShowTagColumn => false;

		protected virtual string TagColumnHeaderText => null;

		protected override void SetUpContextMenu()
		{
			base.SetUpContextMenu();
			// Adds a separator and the duplicate and copy actions to the grid's context menu,
			// reusing each button's tooltip and handler.
			var contextMenuStrip = m_grid.ContextMenuStrip;
			var items = contextMenuStrip.Items;
			items.Add("-");
			items.Add(btnNewDuplicate, toolTip, NewDuplicate);
			items.Add(btnCopyAllCells, toolTip, CopyAllCells);
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the search box and duplicate/copy buttons in pnlButtons1, pnlButtons2
		/// free for derived forms, and the grid above the row editor in a horizontal split with
		/// Panel2 fixed.
		/// </summary>
		private void InitializeComponent()
		{
			grid = new Grid();
			pnlSearchBox = new Panel();
			searchBox = new SearchBox();
			ctlGenericRowEdit = new CtlGenericRowEdit();
			splitContainer = new SpltContainer();
			pnlDuplicateCopy = new Panel();
			btnCopyAllCells = new BtnButton();
			btnNewDuplicate = new BtnButton();
			pnlButtons2 = new Panel();
			((ISupportInitialize)bindObject).BeginInit();
			((ISupportInitialize)ewiProvider).BeginInit();
			pnlButtons1.SuspendLayout();
			pnlButtons0.SuspendLayout();
			pnlMain.SuspendLayout();
			((ISupportInitialize)grid).BeginInit();
			pnlSearchBox.SuspendLayout();
			((ISupportInitialize)splitContainer).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			pnlDuplicateCopy.SuspendLayout();
			SuspendLayout();
			//
			// pnlButtons1
			//
			pnlButtons1.Controls.Add(pnlButtons2);
			pnlButtons1.Controls.Add(pnlDuplicateCopy);
			pnlButtons1.Controls.Add(pnlSearchBox);
			pnlButtons1.Size = new Size(802, 38);
			//
			// pnlButtons0
			//
			pnlButtons0.Size = new Size(964, 38);
			//
			// pnlMain
			//
			pnlMain.Controls.Add(splitContainer);
			pnlMain.Size = new Size(964, 646);
			pnlMain.Controls.SetChildIndex(pnlButtons0, 0);
			pnlMain.Controls.SetChildIndex(splitContainer, 0);
			//
			// pnlBottomBaseDialog
			//
			pnlBottomBaseDialog.Location = new Point(0, 646);
			pnlBottomBaseDialog.Size = new Size(964, 35);
			//
			// grid
			//
			grid.Dock = DockStyle.Fill;
			grid.DoNotLoadSettings = true;
			grid.Location = new Point(12, 3);
			grid.MultiSelect = true;
			grid.Name = "grid";
			grid.Size = new Size(940, 299);
			grid.TabIndex = 1;
			grid.RowStateChanged += OnGridRowStateChanged;
			//
			// pnlSearchBox
			//
			pnlSearchBox.Controls.Add(searchBox);
			pnlSearchBox.Dock = DockStyle.Right;
			pnlSearchBox.Location = new Point(560, 0);
			pnlSearchBox.Name = "pnlSearchBox";
			pnlSearchBox.Size = new Size(242, 38);
			pnlSearchBox.TabIndex = 100;
			//
			// searchBox
			//
			searchBox.BackColor = Color.Transparent;
			searchBox.Font = new Font("Segoe UI", 9F);
			searchBox.Location = new Point(0, 12);
			searchBox.MinimumSize = new Size(230, 23);
			searchBox.Name = "searchBox";
			searchBox.Size = new Size(230, 23);
			searchBox.TabIndex = 0;
			//
			// ctlGenericRowEdit
			//
			ctlGenericRowEdit.AutoScroll = true;
			ctlGenericRowEdit.Dock = DockStyle.Fill;
			ctlGenericRowEdit.Font = new Font("Segoe UI", 9F);
			ctlGenericRowEdit.Location = new Point(6, 0);
			ctlGenericRowEdit.Name = "ctlGenericRowEdit";
			ctlGenericRowEdit.Size = new Size(946, 296);
			ctlGenericRowEdit.TabIndex = 2;
			//
			// splitContainer
			//
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.FixedPanel = FixedPanel.Panel2;
			splitContainer.Location = new Point(0, 38);
			splitContainer.Name = "splitContainer";
			splitContainer.Orientation = Orientation.Horizontal;
			splitContainer.Panel1.Controls.Add(grid);
			splitContainer.Panel1.Padding = new Padding(12, 3, 12, 0);
			splitContainer.Panel2.Controls.Add(ctlGenericRowEdit);
			splitContainer.Panel2.Padding = new Padding(6, 0, 12, 6);
			splitContainer.Size = new Size(964, 608);
			splitContainer.SplitterDistance = 302;
			splitContainer.TabIndex = 1;
			//
			// pnlDuplicateCopy
			//
			pnlDuplicateCopy.Controls.Add(btnCopyAllCells);
			pnlDuplicateCopy.Controls.Add(btnNewDuplicate);
			pnlDuplicateCopy.Dock = DockStyle.Left;
			pnlDuplicateCopy.Location = new Point(0, 0);
			pnlDuplicateCopy.Name = "pnlDuplicateCopy";
			pnlDuplicateCopy.Size = new Size(52, 38);
			pnlDuplicateCopy.TabIndex = 1;
			//
			// btnCopyAllCells
			//
			btnCopyAllCells.Image = Properties.Resources.Copy16;
			btnCopyAllCells.IsLightweight = true;
			btnCopyAllCells.Location = new Point(29, 12);
			btnCopyAllCells.Margin = new Padding(0, 3, 3, 3);
			btnCopyAllCells.Name = "btnCopyAllCells";
			btnCopyAllCells.Size = new Size(23, 23);
			btnCopyAllCells.TabIndex = 1;
			toolTip.SetToolTip(btnCopyAllCells, "Copy all cells");
			btnCopyAllCells.UseVisualStyleBackColor = true;
			btnCopyAllCells.Click += CopyAllCells;
			//
			// btnNewDuplicate
			//
			btnNewDuplicate.Image = Properties.Resources.Duplicate16;
			btnNewDuplicate.IsLightweight = true;
			btnNewDuplicate.Location = new Point(6, 12);
			btnNewDuplicate.Margin = new Padding(3, 3, 0, 3);
			btnNewDuplicate.Name = "btnNewDuplicate";
			btnNewDuplicate.Size = new Size(23, 23);
			btnNewDuplicate.TabIndex = 0;
			toolTip.SetToolTip(btnNewDuplicate, "New duplicate");
			btnNewDuplicate.UseVisualStyleBackColor = true;
			btnNewDuplicate.Click += NewDuplicate;
			//
			// pnlButtons2
			//
			pnlButtons2.Dock = DockStyle.Fill;
			pnlButtons2.Location = new Point(52, 0);
			pnlButtons2.Name = "pnlButtons2";
			pnlButtons2.Size = new Size(508, 38);
			pnlButtons2.TabIndex = 1;
			//
			// FormGenericTableEdit
			//
			AcceptButton = null;
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = null;
			ClientSize = new Size(964, 681);
			Name = "FormGenericTableEdit";
			Text = "Table Editor";
			((ISupportInitialize)bindObject).EndInit();
			((ISupportInitialize)ewiProvider).EndInit();
			pnlButtons1.ResumeLayout(false);
			pnlButtons0.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			((ISupportInitialize)grid).EndInit();
			pnlSearchBox.ResumeLayout(false);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer).EndInit();
			splitContainer.ResumeLayout(false);
			pnlDuplicateCopy.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
