/*
 * Sets up a DataGridView to show DrawingRevisionRelatedFileInfo rows. AddColumnsAndSetDataSource
 * turns off column auto-generation, adds a fixed sequence of columns and then attaches the binding
 * source. Most columns are auto-filter string columns. BindAutoFilterColumns passes the eight
 * filterable properties to a grid extension method, in the same order those columns are added, and
 * returns the resulting list together with the filter lists. A selection check-box is added only
 * for GridSelectable grids, and it is registered with that grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI {

	public static class GridDrawingRevisionRelatedFile {

		/// <summary>
		/// These names are shared by the column builders below and by any code that finds these
		/// columns by name, so a rename only needs to happen here.
		/// </summary>
		public const string COL_CATEGORY = "colCategory";
		public const string COL_NUMBER = "colNumber";
		public const string COL_REV = "colRev";

		public static void AddColumnsAndSetDataSource(DataGridView grid,
		BindingSource bindList) {
			// The columns must exist before DataSource is set. With AutoGenerateColumns already
			// false, binding then fills these columns instead of creating one column per bindable
			// property.
			AddColumns(grid);
			grid.DataSource = bindList;
		}

		/// <summary>
		/// Discards the filter lists and keeps only the returned list.
		/// </summary>
		static IList<T> BindAutoFilterColumns<T>(DataGridView grid,
		IList<T> list) {
			FilterableBindingList<T>[] filters;

			return BindAutoFilterColumns(grid, out filters, list);
		}

		/// <summary>
		/// Selected and IsRedundant are left out of this call. The remaining properties follow the
		/// order of the columns added in AddColumns.
		/// </summary>
		public static IList<T> BindAutoFilterColumns<T>(DataGridView grid,
		out FilterableBindingList<T>[] filters, IList<T> list) {
			return grid.BindAutoFilterColumns(list, out filters,
				DrawingRevisionRelatedFileInfo.JobNumberProperty,
				DrawingRevisionRelatedFileInfo.CategoryProperty,
				DrawingRevisionRelatedFileInfo.DrawingNumberProperty,
				DrawingRevisionRelatedFileInfo.RevisionCodeProperty,
				DrawingRevisionRelatedFileInfo.AlternativeNumberProperty,
				DrawingRevisionRelatedFileInfo.RevisionAlternativeCodeProperty,
				DrawingRevisionRelatedFileInfo.CodeProperty,
				DrawingRevisionRelatedFileInfo.FileNameProperty);
		}

		static void AddColumns(DataGridView grid) {
			// This is set before any column is added, so the later data binding cannot append
			// generated columns.
			grid.AutoGenerateColumns = false;

			// The selection column goes first, so it ends up leftmost.
			if (grid is GridSelectable) AddColSelected(grid);

			AddColJobNumber(grid);
			AddColCategory(grid);
			AddColDrawingNumber(grid);
			AddColRev(grid);
			AddColAlternativeNumber(grid);
			AddColRevisionAlternativeCode(grid);
			AddColCode(grid);
			AddColFileName(grid);
			AddColIsRedundant(grid);
		}

		/// <summary>
		/// Unlike every other column here, this one is not set read-only, so the user can tick it.
		/// It has a fixed width of 40 and an empty header.
		/// </summary>
		public static DataGridViewCheckBoxColumn AddColSelected(DataGridView grid) {
			var c = new DataGridViewCheckBoxColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.
				SelectedProperty.Name;
			c.HeaderText = string.Empty;
			c.Name = "colSelected";
			c.Width = 40;

			grid.Columns.Add(c);

			var gridS = grid as GridSelectable;

			// The as-cast returns null for an ordinary grid. The method can therefore be called on
			// any DataGridView, and the column is registered only when the grid supports
			// selection.
			if (gridS != null) gridS.SetSelectedColumn(c);

			return c;
		}

		/// <summary>
		/// Shows a short header and puts the full FriendlyName in the tooltip. AddColRev,
		/// AddColAlternativeNumber and AddColRevisionAlternativeCode follow the same pattern.
		/// </summary>
		public static DataGridViewAutoFilterStringColumn AddColJobNumber(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.JobNumberProperty.
				Name;
			c.HeaderText = StringsScb.Job;
			c.Name = "colJobNumber";
			c.ReadOnly = true;
			c.ToolTipText = DrawingRevisionRelatedFileInfo.JobNumberProperty.
				FriendlyName;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn AddColCategory(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.CategoryProperty.
				Name;
			c.HeaderText = DrawingRevisionRelatedFileInfo.CategoryProperty.
				FriendlyName;
			c.Name = COL_CATEGORY;
			c.ReadOnly = true;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn AddColDrawingNumber(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.
				DrawingNumberProperty.Name;
			c.HeaderText = DrawingRevisionRelatedFileInfo.
				DrawingNumberProperty.FriendlyName;
			c.Name = COL_NUMBER;
			c.ReadOnly = true;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn AddColRev(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.RevisionCodeProperty.
				Name;
			// Uses the same StringsCtb.Rev header as GridDrawingRevision.AddColCode.
			c.HeaderText = StringsCtb.Rev;
			c.Name = COL_REV;
			c.ReadOnly = true;
			c.ToolTipText = DrawingRevisionRelatedFileInfo.RevisionCodeProperty.
				FriendlyName;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn AddColAlternativeNumber(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.
				AlternativeNumberProperty.Name;
			c.HeaderText = StringsCtb.AltNo;
			c.Name = "colAlternativeNumber";
			c.ReadOnly = true;
			c.ToolTipText = DrawingRevisionRelatedFileInfo.
				AlternativeNumberProperty.FriendlyName;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn
		AddColRevisionAlternativeCode(DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.
				RevisionAlternativeCodeProperty.Name;
			// Shares the StringsCtb.AltRev header with GridDrawingRevision.AddColAlternativeCode.
			c.HeaderText = StringsCtb.AltRev;
			c.Name = "colRevisionAlternativeCode";
			c.ReadOnly = true;
			c.ToolTipText = DrawingRevisionRelatedFileInfo.
				RevisionAlternativeCodeProperty.FriendlyName;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn AddColCode(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.CodeProperty.Name;
			c.HeaderText = DrawingRevisionRelatedFileInfo.CodeProperty.FriendlyName;
			c.Name = "colCode";
			c.ReadOnly = true;

			grid.Columns.Add(c);

			return c;
		}

		public static DataGridViewAutoFilterStringColumn AddColFileName(
		DataGridView grid) {
			var c = new DataGridViewAutoFilterStringColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.FileNameProperty.
				Name;
			c.HeaderText = DrawingRevisionRelatedFileInfo.FileNameProperty.
				FriendlyName;
			c.Name = "colFileName";
			c.ReadOnly = true;

			grid.Columns.Add(c);

			return c;
		}

		/// <summary>
		/// Built like GridDrawingRevision.AddCheckBoxColumn but without AllCells auto-sizing. It is
		/// the only column here other than the selection column that is not an auto-filter column.
		/// </summary>
		public static DataGridViewCheckBoxDisabledColumn AddColIsRedundant(
		DataGridView grid) {
			var c = new DataGridViewCheckBoxDisabledColumn();

			c.DataPropertyName = DrawingRevisionRelatedFileInfo.
				IsRedundantProperty.Name;
			c.HeaderText = DrawingRevisionRelatedFileInfo.
				IsRedundantProperty.FriendlyName;
			c.Name = "colIsRedundant";
			c.ReadOnly = true;
			// This sort mode is set explicitly so the disabled check-box column can still be
			// sorted by clicking its header.
			c.SortMode = DataGridViewColumnSortMode.Automatic;

			grid.Columns.Add(c);

			return c;
		}

	}
}
