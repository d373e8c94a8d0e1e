/*
 * Keeps each grid's auto-filter selections in a settings data set and restores them when the grid
 * is loaded. Instances are registered in a static dictionary by product name, and the static Try
 * methods find the instance for a grid's top-level product. LoadSettings applies the stored
 * selections and hooks the grid's closing event, whose handler calls SaveSettings to rebuild the
 * grid's rows from its filtered columns. Every save ends by saving all registered instances.
 */
using Dravidor.Business;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public class SettingsAutoFilterColumn : SettingsBase<DsSettingsAutoFilterColumn>
	{
		/// <summary>
		/// One entry per product name; registering the same name again replaces the earlier
		/// instance.
		/// </summary>
		private static Dictionary<string, SettingsAutoFilterColumn> s_dictionary = new Dictionary<string, SettingsAutoFilterColumn>();

		//================================================================================
		// STATIC
		//================================================================================

		public static void RegisterInstance(string productName, SettingsAutoFilterColumn instance)
		{
			s_dictionary[productName] = instance;
		}

		public static SettingsAutoFilterColumn GetInstance(string productName)
		{
			SettingsAutoFilterColumn instance;
			s_dictionary.TryGetValue(productName, out instance);

			return instance;
		}

		/// <summary>
		/// Returns false when no instance is registered for the grid's product; otherwise returns
		/// the instance's LoadSettings result.
		/// </summary>
		public static bool TryLoadSettings(Grid grid)
		{
			string productName = grid.GetTopLevelProductName();
			SettingsAutoFilterColumn settings = GetInstance(productName);

			if (settings == null)
				return false;

			return settings.LoadSettings(grid);
		}

		public static void TrySaveSettings(Grid grid)
		{
			string productName = grid.GetTopLevelProductName();
			SettingsAutoFilterColumn settings = GetInstance(productName);

			if (settings == null)
				return;

			settings.SaveSettings(grid);
		}

		/// <summary>
		/// Saves every registered instance, not only the caller's; a failure is dumped and the loop
		/// moves on to the next instance.
		/// </summary>
		private static void TrySaveInstances()
		{
			foreach (KeyValuePair<string, SettingsAutoFilterColumn> pair in s_dictionary)
			{
				try
				{
					pair.Value.Save();
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
			}
		}

		public static void ResetAllDataSets()
		{
			foreach (KeyValuePair<string, SettingsAutoFilterColumn> pair in s_dictionary)
				pair.Value.ResetDataSet();
		}

		//================================================================================
		// CTOR
		//================================================================================

		public SettingsAutoFilterColumn(string companyName, string productName, string name, string extension) :
			base(companyName, productName, name, extension)
		{
		}

		//================================================================================
		// GRID
		//================================================================================

		public DsSettingsAutoFilterColumn.GridSettingRow GetOrCreateGridRow(string gridId)
		{
			DsSettingsAutoFilterColumn.GridSettingDataTable gridSetting = m_dataSet.GridSetting;
			DsSettingsAutoFilterColumn.GridSettingRow gridSettingRow = gridSetting.FindById(gridId);

			if (gridSettingRow == null)
			{
				gridSettingRow = gridSetting.NewGridSettingRow();
				gridSettingRow.Id = gridId;
				gridSetting.AddGridSettingRow(gridSettingRow);
			}

			return gridSettingRow;
		}

		public DsSettingsAutoFilterColumn.ColumnSettingRow[] GetColumnSettings(string gridId)
		{
			DsSettingsAutoFilterColumn.GridSettingDataTable gridSetting = m_dataSet.GridSetting;
			DsSettingsAutoFilterColumn.GridSettingRow gridSettingRow = gridSetting.FindById(gridId);

			// Null means the grid has no row, which LoadSettings treats as a reason to try the
			// parent Id; an empty array means a row exists but has no columns.
			if (gridSettingRow == null)
				return null;

			return gridSettingRow.GetColumnSettingRows();
		}

		//================================================================================
		// LOAD
		//================================================================================

		public bool LoadSettings(Grid grid)
		{
			string gridId = GetGridId(grid);
			if (string.IsNullOrEmpty(gridId)) return false;

			DataGridViewColumnCollection columns = grid.Columns;
			bool saveFilter = false;
			// If no column can save its filter, nothing is loaded and no closing handler is
			// attached.
			foreach (DataGridViewColumn column in columns)
			{
				IDataGridViewAutoFilterColumn autoFilterColumn = column as IDataGridViewAutoFilterColumn;
				if (autoFilterColumn == null) continue;

				if (autoFilterColumn.CanSaveFilter)
				{
					saveFilter = true;
					break;
				}
			}
			if (!saveFilter) return false;

			grid.SubscribeFormClosing();
			// Removing before adding keeps a repeated load from attaching the handler twice.
			grid.GridClosing -= OnGridClosing;
			grid.GridClosing += OnGridClosing;

			// Find closest match
			string searchGridId = gridId;
			DsSettingsAutoFilterColumn.ColumnSettingRow[] columnSettings = null;

			// Walks up the Id one backslash segment at a time until a grid row exists: "A\B\Grid",
			// then "A\B", then "A", then it gives up. Ids built by GetGridId contain no backslash,
			// so for those only the exact Id is tried.
			while (true)
			{
				columnSettings = GetColumnSettings(searchGridId);
				if (columnSettings != null) break;

				searchGridId = GetParentFolderId(searchGridId);
				if (searchGridId == null) return false;
			}

			// An empty match ends the search instead of going on to a parent, and returns false
			// even though the closing handler is already attached.
			if (columnSettings.Length == 0) return false;

			foreach (DsSettingsAutoFilterColumn.ColumnSettingRow columnSetting in columnSettings)
			{
				DataGridViewColumn column = columns[columnSetting.Name];
				if (column == null) continue;

				IDataGridViewAutoFilterColumn autoFilterColumn = column as IDataGridViewAutoFilterColumn;
				if (autoFilterColumn == null) continue;

				if (!autoFilterColumn.CanSaveFilter) continue;

				saveFilter = true;
				autoFilterColumn.LoadSelectableValues();
				IEnumerable enumerable = autoFilterColumn.SelectableValues;

				DsSettingsAutoFilterColumn.FilterSettingRow[] filterSettings = columnSetting.GetFilterSettingRows();
				// Saved values are keyed by their text; for a duplicate, the last row wins.
				Dictionary<string, DsSettingsAutoFilterColumn.FilterSettingRow> dictionary = new Dictionary<string, DsSettingsAutoFilterColumn.FilterSettingRow>();
				foreach (DsSettingsAutoFilterColumn.FilterSettingRow filterSetting in filterSettings)
					dictionary[filterSetting.Value] = filterSetting;

				bool checkedValues = false;
				// Each selectable value is selected exactly when its Value text was saved, so
				// values that were not saved end up unselected.
				foreach (ISelectableValue selectableValue in enumerable)
				{
					string value = selectableValue.Value.ToString();
					selectableValue.Selected = dictionary.ContainsKey(value);
					if (selectableValue.Selected) checkedValues = true;
				}

				// The filter is applied and marked for saving only if at least one saved value is
				// still among the column's selectable values.
				if (checkedValues)
				{
					autoFilterColumn.ApplyFilter(enumerable);
					autoFilterColumn.SaveFilter = true;
				}
			}

			return saveFilter;
		}

		private void OnGridClosing(object sender, EventArgs e)
		{
			Grid grid = sender as Grid;
			if (grid == null) return;
			// The handler detaches itself before saving, so a single load leads to a single save.
			grid.GridClosing -= OnGridClosing;

			TrySaveSettings(grid);
		}

		private string GetParentFolderId(string gridId)
		{
			int index = gridId.LastIndexOf('\\');
			if (index < 0) return null;

			string parentGridId = gridId.Substring(0, index);
			return parentGridId;
		}

		public void SaveSettings(Grid grid)
		{
			try
			{
				string gridId = GetGridId(grid);
				if (string.IsNullOrEmpty(gridId)) return;

				// When no column has a filter worth keeping, the grid's stored row is deleted
				// rather than kept empty.
				if (!IsWorthSavingSettings(grid))
				{
					DsSettingsAutoFilterColumn.GridSettingDataTable dtGridSetting = m_dataSet.GridSetting;
					DsSettingsAutoFilterColumn.GridSettingRow gridExisting = dtGridSetting.FindById(gridId);
					if (gridExisting != null) gridExisting.Delete();

					return;
				}

				DsSettingsAutoFilterColumn.GridSettingRow gridRow = GetOrCreateGridRow(gridId);
				DsSettingsAutoFilterColumn.ColumnSettingDataTable dtColumnSetting = m_dataSet.ColumnSetting;
				DsSettingsAutoFilterColumn.FilterSettingDataTable dtFilterSetting = m_dataSet.FilterSetting;

				// Old column rows are deleted and rebuilt from the current columns, so a column
				// whose filter was cleared drops out.
				DsSettingsAutoFilterColumn.ColumnSettingRow[] existingColumnSettings = gridRow.GetColumnSettingRows();
				foreach (DsSettingsAutoFilterColumn.ColumnSettingRow existingColumnSetting in existingColumnSettings)
					existingColumnSetting.Delete();

				foreach (DataGridViewColumn column in grid.Columns)
				{
					if (string.IsNullOrEmpty(column.Name)) continue;

					IDataGridViewAutoFilterColumn autoFilterColumn = column as IDataGridViewAutoFilterColumn;
					if (autoFilterColumn == null) continue;

					if (!autoFilterColumn.IsFiltered) continue;
					if (!autoFilterColumn.CanSaveFilter) continue;
					if (!autoFilterColumn.SaveFilter) continue;

					IEnumerable enumerable = autoFilterColumn.SelectableValues;
					if (enumerable == null) continue;

					DsSettingsAutoFilterColumn.ColumnSettingRow columnRow = dtColumnSetting.AddColumnSettingRow(gridRow, column.Name);

					foreach (ISelectableValue selectableValue in enumerable)
						if (selectableValue.Selected)
							dtFilterSetting.AddFilterSettingRow(gridId, column.Name, selectableValue.ToString());
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			finally
			{
				// Runs after an early return or a dumped exception too, so deletions are saved
				// along with additions.
				TrySaveInstances();
			}
		}

		//================================================================================
		// UTILITY
		//================================================================================

		private static string GetGridId(Grid grid)
		{
			// An Id already on the grid wins. Otherwise the Id joins with dots the owner type
			// name, the parent user control's name when that name is non-empty and differs from
			// the owner type name ignoring case, and the grid name: OrderForm, ucLines and
			// grdItems give OrderForm.ucLines.grdItems. The result is stored back on the grid;
			// without an owner type name it is null, and nothing is loaded or saved.
			if (grid == null) return null;

			if (!string.IsNullOrEmpty(grid.Id))
				return grid.Id;

			string gridName = grid.Name;
			string ownerTypeName = ControlOwnerHelper.GetOwnerTypeName(grid);
			if (string.IsNullOrEmpty(ownerTypeName)) return null;

			UserControl parentUserControl = grid.GetParentUserControl();
			if (parentUserControl != null)
			{
				string parentName = parentUserControl.Name;
				if (parentName != string.Empty)
				{
					if (!parentName.Equals(ownerTypeName, StringComparison.CurrentCultureIgnoreCase))
						gridName = parentName + '.' + gridName;
				}
			}

			string gridId = ownerTypeName + '.' + gridName;
			grid.Id = gridId;

			return gridId;
		}

		/// <summary>
		/// True as soon as one column is filtered, can save its filter and is marked to save it;
		/// these are the same checks SaveSettings applies to each column.
		/// </summary>
		private static bool IsWorthSavingSettings(Grid grid)
		{
			foreach (DataGridViewColumn column in grid.Columns)
			{
				IDataGridViewAutoFilterColumn autoFilterColumn = column as IDataGridViewAutoFilterColumn;
				if (autoFilterColumn == null) continue;

				if (!autoFilterColumn.IsFiltered) continue;
				if (!autoFilterColumn.CanSaveFilter) continue;
				if (!autoFilterColumn.SaveFilter) continue;

				return true;
			}

			return false;
		}
	}
}
