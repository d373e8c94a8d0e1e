/*
 * Turns a grid supplied by a derived dialog into a checkable batch list. It tracks which rows are
 * checked by the id in one column, not by row position. The grid runs in virtual mode, so the
 * check-box column keeps no values of its own. CellValueNeeded reads each check state from
 * m_selectedIds, and the push and change handlers write it back. Mouse, Space key and context-menu
 * actions all change the state by writing to the check-box cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormBaseDialogBatch : FormBaseDialog
	{
		/// <summary>
		/// Both indexes stay -1 until SetGrid runs, so SetGrid must be called before the grid
		/// raises any of these events.
		/// </summary>
		private int colIdIndex = -1;
		private int colCheckBoxIndex = -1;
		
		/// <summary>
		/// Maps a row's id to whether it is checked. An id mapped to false and an id that is absent
		/// both show as unchecked.
		/// </summary>
		private Dictionary<Guid, bool> m_selectedIds = new Dictionary<Guid, bool>();

		public FormBaseDialogBatch()
		{
			InitializeComponent(); 
		}

		/// <summary>
		/// Read-only mode stops the user from editing cells directly, so the handlers wired up
		/// below are the only way a check state changes.
		/// </summary>
		protected void SetGrid(DataGridView grid, int columnIdIndex, int columnCheckBoxIndex)
		{
			this.grid = grid;
			colIdIndex = columnIdIndex;
			colCheckBoxIndex = columnCheckBoxIndex;

			grid.VirtualMode = true;
			grid.ReadOnly = true;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			grid.ContextMenuStrip = menuGrid;

			grid.KeyUp += grid_KeyUp;
			grid.CellMouseClick += grid_CellMouseClick;
			grid.CellMouseDoubleClick += grid_CellMouseDoubleClick;
			grid.CellValueChanged += grid_CellValueChanged;
			grid.CellValueNeeded += grid_CellValueNeeded;
			grid.CellValuePushed += grid_CellValuePushed;
		}

		/// <summary>
		/// Hands derived forms the live dictionary itself, not a copy. Unchecked rows can stay in
		/// it with the value false.
		/// </summary>
		protected Dictionary<Guid, bool> SelectedIds => m_selectedIds;

		#region Grid Controlling

		private void SetRowValue(DataGridViewRow row, bool value)
		{
			row.Cells[colCheckBoxIndex].Value = value;
		}

		private void SetAllRowValues(bool value)
		{
			int index = colCheckBoxIndex;

			foreach (DataGridViewRow row in grid.Rows)
				row.Cells[index].Value = value;
		}

		private void SetSelectedRowValues(bool value)
		{
			foreach (DataGridViewRow row in grid.SelectedRows)
				SetRowValue(row, value);
		}

		/// <summary>
		/// Does nothing unless exactly one row is selected.
		/// </summary>
		private void ToggleCurrentRow()
		{
			DataGridViewSelectedRowCollection rows = grid.SelectedRows;
			if (rows.Count != 1)
				return;

			bool isChecked = (bool)rows[0].Cells[colCheckBoxIndex].Value;
			SetRowValue(rows[0], !isChecked);
		}

		#endregion

		#region Grid Events

		private void grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Row index -1 is the column header. A single left click toggles the row only when it
			// lands in the check-box column.
			if (e.RowIndex == -1 || e.ColumnIndex != colCheckBoxIndex)
				return;

			if (e.Button != MouseButtons.Left)
				return;

			ToggleCurrentRow();
		}

		/// <summary>
		/// A left double-click anywhere in a data row toggles it.
		/// </summary>
		private void grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex == -1)
				return;

			if (e.Button != MouseButtons.Left)
				return;

			ToggleCurrentRow();
		}
		
		private void grid_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Space)
				return;

			DataGridViewSelectedRowCollection rows = grid.SelectedRows;
			if (rows.Count == 0)
				return;

			if (rows.Count == 1)
			{
				ToggleCurrentRow();
			}
			else
			{
				// decide if all items should be checked or unchecked, based on majority vote
				int counter = 0;
				foreach (DataGridViewRow row in rows)
					if (row.Cells[colCheckBoxIndex].Value.Equals(true))
						counter++;

				// Integer division. With 4 selected rows and 1 checked, 1 < 2 gives true and all
				// become checked. With 2 or 3 checked, the result is false and all become
				// unchecked.
				bool value = (counter < (rows.Count / 2));

				foreach (DataGridViewRow row in rows)
					SetRowValue(row, value);
			}
		}

		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != colCheckBoxIndex || e.RowIndex == -1)
				return;

			Guid id = (Guid)grid[colIdIndex, e.RowIndex].Value;
			m_selectedIds[id] = (bool)grid.Rows[e.RowIndex].Cells[colCheckBoxIndex].Value;
		}
		
		private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.ColumnIndex != colCheckBoxIndex)
				return;

			// Rows with no id value get no check value supplied.
			object value = grid[colIdIndex, e.RowIndex].Value;
			if (value == null)
				return;

			Guid id = (Guid)value;
			if (m_selectedIds.ContainsKey(id))
				e.Value = m_selectedIds[id];
			else
				e.Value = false;
		}

		private void grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.ColumnIndex != colCheckBoxIndex)
				return;

			Guid id = (Guid)grid[colIdIndex, e.RowIndex].Value;
			// Records the value the grid pushes for the check-box cell, adding the id if it is
			// new.
			if (!m_selectedIds.ContainsKey(id))
				m_selectedIds.Add(id, (bool)e.Value);
			else
				m_selectedIds[id] = (bool)e.Value;
		}
		#endregion
		
		#region Menu Item Events

		private void CheckSelected(object sender, EventArgs e)
		{
			SetSelectedRowValues(true);
		}

		private void UncheckSelected(object sender, EventArgs e)
		{
			SetSelectedRowValues(false);
		}
		
		private void CheckAll(object sender, EventArgs e)
		{
			SetAllRowValues(true);
		}

		private void UncheckAll(object sender, EventArgs e)
		{
			SetAllRowValues(false);
		}
		#endregion
	}
}
