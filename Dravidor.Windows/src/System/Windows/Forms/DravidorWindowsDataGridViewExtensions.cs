/*
 * Extension methods for building and maintaining Windows Forms grids: helpers add preconfigured
 * columns, and the bound ones among them go through AddColumn<T>; others query or clear
 * auto-filter columns, check column moves and freezing, scroll and select rows by bound item or
 * Guid id, apply Consolas cell styles, size columns to their content plus a fixed margin, manage a
 * named blank fill column, and read the selected bound items. Two columns are found by identity.
 * The blank fill column is found by the COL_BLANK_FILL name, and the check-box column by the
 * DataPropertyName "Selected". The sizing pass skips both, then widens the check-box column to
 * COL_SELECTED_WIDTH. The selection readers prefer the ISelectable.Selected flags of a
 * GridSelectableBase grid and fall back to the grid's own selected rows.
 */
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public static class DravidorWindowsDataGridViewExtensions
    {
        #region Constants
        /// <summary>
        /// Font family that every Format* method applies at 9 points.
        /// </summary>
        private const string CONSOLAS = "Consolas";

        /// <summary>
        /// Pixels added after an auto-resize: a column measured at 74 becomes 80.
        /// </summary>
        public const int COLUMN_WIDTH_EXTRA_MARGIN = 6;
        /// <summary>
        /// Width given by AddSelectedColumn, and the floor that SetColSelectedWidthIfTooNarrow
        /// enforces after sizing.
        /// </summary>
        public const int COL_SELECTED_WIDTH = 40;

        /// <summary>
        /// Name of the blank fill column. The name-based lookups and the sizing skip only find
        /// columns that AddBlankFillColumn created under this name.
        /// </summary>
        private const string COL_BLANK_FILL = "colBlankFill";
        #endregion Constants

        #region AddDataGridViewImageColumn methods
        /// <summary>
        /// Adds an unbound, read-only image column with a 20 pixel minimum width at the end of the
        /// grid and returns it for further setup.
        /// </summary>
        public static DataGridViewImageColumn AddImageColumn(this DataGridView grid)
        {
            DataGridViewImageColumn col = new DataGridViewImageColumn();
            col.ReadOnly = true;
            col.MinimumWidth = 20;
            grid.Columns.Add(col);
            return col;
        }

        public static DataGridViewImageFileTypeColumn AddImageFileTypeColumn(this DataGridView grid, string propertyName)
        {
            // Read-only and bound to propertyName, so each cell formats that property's value or,
            // failing that, the row item's file extension into an icon.
            DataGridViewImageFileTypeColumn col = grid.AddColumn<DataGridViewImageFileTypeColumn>(propertyName, true);
            col.HeaderText = string.Empty;
            col.ToolTipText = StringsWin.FileTypeIcon;
            col.MinimumWidth = 20;

            return col;
        }

        /// <summary>
        /// Adds an editable, bound check-box column so the boxes can be toggled, and registers it
        /// with the grid through SetSelectedColumn. The default name "Selected" is also what
        /// GetColSelected and the sizing code look for; with any other name, those methods do not
        /// treat this column specially.
        /// </summary>
        public static DataGridViewCheckBoxColumn AddSelectedColumn(this Dravidor.Windows.GridSelectableBase grid, string propertyName = "Selected")
        {
            DataGridViewCheckBoxColumn col = grid.AddColumn<DataGridViewCheckBoxColumn>(propertyName, false);
            col.HeaderText = string.Empty;
            col.Width = COL_SELECTED_WIDTH;
            grid.SetSelectedColumn(col);
            return col;
        }
        #endregion AddDataGridViewImageColumn methods

        #region AddDataGridViewButtonColumn methods
        /// <summary>
        /// Adds an unbound, read-only button column at the end of the grid and returns it.
        /// </summary>
        public static DataGridViewButtonColumn AddButtonColumn(this DataGridView grid)
        {
            DataGridViewButtonColumn col = new DataGridViewButtonColumn();
            col.ReadOnly = true;
            grid.Columns.Add(col);
            return col;
        }

        /// <summary>
        /// Adds a specialized DataGridViewImageButtonColumn instance to the DataGridView control and returns the instance.
        /// </summary>
        /// <param name="grid">the DataGridView to which the column will be added</param>
        /// <param name="image">the image for the button</param>
        public static DataGridViewImageButtonColumn AddImageButtonColumn(this DataGridView grid, System.Drawing.Image image)
        {
            DataGridViewImageButtonColumn col = new DataGridViewImageButtonColumn();
            // The cells read this image through IDataGridViewImageColumn each time they paint, so
            // setting it later changes later paints.
            col.Image = image;
            col.ReadOnly = true;
            grid.Columns.Add(col);
            return col;
        }
        #endregion AddDataGridViewButtonColumn methods

        #region AddDataGridViewTextBoxColumn methods
        public static DataGridViewTextBoxColumn AddTextBoxColumn(this DataGridView grid, string propertyName)
        {
            return grid.AddColumn<DataGridViewTextBoxColumn>(propertyName);
        }

        /// <summary>
        /// Creates and adds a bound column. For property "Amount" the column is named "colAmount",
        /// with DataPropertyName and header text "Amount". The T : new() constraint lets any column
        /// type with a parameterless constructor be created. readOnly defaults to true.
        /// </summary>
        public static T AddColumn<T>(this DataGridView grid, string propertyName, bool readOnly = true) where T : DataGridViewColumn, new()
        {
            T col = new T();

            col.Name = "col" + propertyName;
            col.DataPropertyName = propertyName;
            col.HeaderText = propertyName;
            col.ReadOnly = readOnly;

            grid.Columns.Add(col);

            return col;
        }
        #endregion AddDataGridViewTextBoxColumn methods

        /// <summary>
        /// True as soon as one column implements IDataGridViewAutoFilterColumn; false for a grid
        /// with no such column or no columns.
        /// </summary>
        public static bool HasAutoFilterColumn(this DataGridView grid)
        {
            foreach (DataGridViewColumn col in grid.Columns)
                if (col is IDataGridViewAutoFilterColumn)
                    return true;

            return false;
        }

        /// <summary>
        /// Ignores columns that are not auto-filter columns and returns true on the first one that
        /// reports IsFiltered.
        /// </summary>
        public static bool IsFiltered(this DataGridView grid)
        {
            foreach (DataGridViewColumn col in grid.Columns)
            {
                IDataGridViewAutoFilterColumn filterColumn = col as IDataGridViewAutoFilterColumn;
                if (filterColumn == null)
                    continue;

                if (filterColumn.IsFiltered)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Asks each auto-filter column to remove its filter; other columns are left untouched.
        /// </summary>
        public static void RemoveAllFilters(this DataGridView grid)
        {
            foreach (DataGridViewColumn col in grid.Columns)
            {
                IDataGridViewAutoFilterColumn filterColumn = col as IDataGridViewAutoFilterColumn;
                if (filterColumn != null)
                    filterColumn.RemoveFilter();
            }
        }

        #region Editing
        /// <summary>
        /// Begins an edit on the selected cell and moves focus to the editing control.
        /// </summary>
        /// <param name="selectAll">
        /// If true, the contents of the editing control are selected after it is displayed.
        /// Has no effect if the selected cell has a type other that System.String or its Value property is not a String.
        /// </param>
        public static void BeginEditAndFocusEditingControl(this DataGridView grid, bool selectAll = true)
        {
            // BeginEdit alone can leave keyboard focus on the grid; focus is moved only when an
            // editing control was actually created. Mono's grid gives the first row added to an empty
            // list no current cell (Windows' makes the list position's row current): it is given here.
            DataGridViewColumn? first = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            // A current cell is given only if none exists, a visible column exists (first by
            // display order), and the BindingSource position is a real row: a Position of -1 on an
            // empty list skips this step.
            if (grid.CurrentCell == null && first != null && grid.DataSource is BindingSource source && source.Position >= 0 && source.Position < grid.RowCount)
                grid.CurrentCell = grid[first.Index, source.Position];
            // BeginEdit can fail, for example on a read-only cell, and then no editing control
            // exists, hence the null check below.
            grid.BeginEdit(selectAll);

            if (grid.EditingControl != null)
                grid.EditingControl.Focus();
        }
        #endregion Editing

        #region Column Display Index
        /// <summary>
        /// A column can move one place right only if it belongs to a grid and is not already at
        /// display index ColumnCount - 1. A frozen column may move right only onto another frozen
        /// column, so it never crosses the frozen/unfrozen boundary. The last-index check keeps
        /// GetNextColumn from being asked past the end.
        /// </summary>
        public static bool CanIncrementDisplayIndex(this DataGridViewColumn column)
        {
            DataGridView grid = column.DataGridView;
            if (grid == null)
                return false;

            int lastDisplayIndex = grid.ColumnCount - 1;
            if (column.DisplayIndex >= lastDisplayIndex)
                return false;

            if (column.Frozen)
            {
                DataGridViewColumn nextColumn = grid.Columns.GetNextColumn(column, DataGridViewElementStates.None, DataGridViewElementStates.None);
                return nextColumn.Frozen;
            }

            return true;
        }

        /// <summary>
        /// Mirror of CanIncrementDisplayIndex: display index 0 cannot move left, and an unfrozen
        /// column may move left only onto another unfrozen column. A frozen column may always move
        /// left within the frozen block.
        /// </summary>
        public static bool CanDecrementDisplayIndex(this DataGridViewColumn column)
        {
            DataGridView grid = column.DataGridView;
            if (grid == null)
                return false;

            if (column.DisplayIndex == 0)
                return false;

            if (!column.Frozen)
            {
                DataGridViewColumn nextColumn = grid.Columns.GetPreviousColumn(column, DataGridViewElementStates.None, DataGridViewElementStates.None);
                return !nextColumn.Frozen;
            }

            return true;
        }
        #endregion Column Display Index

        #region Column Frozen
        /// <summary>
        /// Returns true when the column ends up frozen or already was; returns false if the grid
        /// refuses the change by throwing, and the exception is discarded.
        /// </summary>
        public static bool TryFreeze(this DataGridViewColumn column)
        {
            try
            {
                if (!column.Frozen)
                    column.Frozen = true;
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion Column Frozen

        #region Sorting
        /// <summary>
        /// Makes every column NotSortable, so header clicks no longer sort.
        /// </summary>
        public static void DisableColumnSorting(this DataGridView grid)
        {
            foreach (DataGridViewColumn col in grid.Columns)
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Only Automatic and Programmatic count: a grid whose columns are all NotSortable, or one
        /// with no columns, gives false.
        /// </summary>
        public static bool HasAnySortableColumns(this DataGridView grid)
        {
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (col.SortMode == DataGridViewColumnSortMode.Automatic || col.SortMode == DataGridViewColumnSortMode.Programmatic)
                    return true;
            }

            return false;
        }
        #endregion Sorting

        #region DataGridViewRow
        /// <summary>
        /// Scrolls by the smallest step that brings the row into view, using only fully displayed
        /// rows. Example: rows 10 to 14 shown and row 20 wanted gives a first row of 20 - 5 + 1 =
        /// 16, so 16 to 20 show. A row above the window becomes the top row. Indexes outside 0 to
        /// RowCount - 1 (a detached row has -1) do nothing.
        /// </summary>
        public static void EnsureRowDisplayed(this DataGridViewRow row)
        {
            DataGridView grid = row.DataGridView;
            int rowIndex = row.Index;

            if (rowIndex < 0 || rowIndex >= grid.RowCount)
                return;

            int displayedRowCount = grid.DisplayedRowCount(false);
            int firstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;

            if (rowIndex < firstDisplayedScrollingRowIndex)
                grid.FirstDisplayedScrollingRowIndex = rowIndex;
            else if (rowIndex >= firstDisplayedScrollingRowIndex + displayedRowCount)
                grid.FirstDisplayedScrollingRowIndex = rowIndex - displayedRowCount + 1;
        }
        #endregion DataGridViewRow

        #region DataGridViewCellStyle Formatting
        public static void FormatConsolasColumn(this DataGridViewTextBoxColumn column)
        {
            // Each Format* method assigns a new Font object to the column's default style.
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        public static void FormatConsolasBoldColumn(this DataGridViewTextBoxColumn column)
        {
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// "C2" is the current culture's currency format with two decimals, right-aligned so the
        /// digits line up.
        /// </summary>
        public static void FormatCurrencyColumn(this DataGridViewTextBoxColumn column, string format = "C2")
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        /// <summary>
        /// "ddd dd/MM/yyyy" puts the abbreviated day name before a day/month/year date whatever the
        /// culture's own date order, e.g. "Mon 03/02/2025" for 3 February 2025.
        /// </summary>
        public static void FormatDayDateColumn(this DataGridViewTextBoxColumn column, string format = "ddd dd/MM/yyyy")
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        public static void FormatDateColumn(this DataGridViewTextBoxColumn column, string format = "dd/MM/yyyy")
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        /// <summary>
        /// "hh" is the 12-hour clock and "tt" the AM/PM designator, so 14:05 shows as "02:05 PM" in
        /// an English culture.
        /// </summary>
        public static void FormatDateTimeColumn(this DataGridViewTextBoxColumn column, string format = "dd/MM/yyyy hh:mm tt")
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        /// <summary>
        /// No Format is set, so values use their default string form; only alignment and font
        /// change.
        /// </summary>
        public static void FormatNumberColumn(this DataGridViewTextBoxColumn column)
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        public static void FormatNumberCentredColumn(this DataGridViewTextBoxColumn column)
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        /// <summary>
        /// The "%" in the format multiplies by 100: a value of 0.125 shows as "12.5%".
        /// </summary>
        public static void FormatPercent(this DataGridViewTextBoxColumn column, string format = "0.0%")
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }

        public static void FormatTimeColumn(this DataGridViewTextBoxColumn column, string format = "hh:mm tt")
        {
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.DefaultCellStyle.Format = format;
            column.DefaultCellStyle.Font = new System.Drawing.Font(CONSOLAS, 9);
        }
        #endregion DataGridViewCellStyle Formatting

        #region DataSource == null
        /// <summary>
        /// Walks the data source chain until it finds an ISortable. It checks the DataSource
        /// itself, then a BindingSource's own DataSource, then through each IFilterable's
        /// SourceList in turn. It returns null for a null DataSource or when the chain ends without
        /// one.
        /// </summary>
        public static ISortable GetISortable(this DataGridView grid)
        {
            object dataSource = grid.DataSource;

            ISortable iSortable = dataSource as ISortable;
            if (iSortable != null)
                return iSortable;

            BindingSource bindingSource = dataSource as BindingSource;
            if (bindingSource != null)
                return GetISortable(bindingSource);

            IFilterable iFilterable = grid.DataSource as IFilterable;
            if (iFilterable != null)
                return GetISortable(iFilterable);

            return null;
        }

        private static ISortable GetISortable(BindingSource bindingSource)
        {
            object dataSource = bindingSource.DataSource;

            ISortable iSortable = dataSource as ISortable;
            if (iSortable != null)
                return iSortable;

            IFilterable iFilterable = dataSource as IFilterable;
            if (iFilterable != null)
                return GetISortable(iFilterable);

            return null;
        }

        /// <summary>
        /// Recurses once per nested IFilterable, so the depth equals how many filter layers wrap
        /// the sortable list.
        /// </summary>
        private static ISortable GetISortable(IFilterable iFilterable)
        {
            ISortable iSortable = iFilterable.SourceList as ISortable;
            if (iSortable != null)
                return iSortable;

            IFilterable childFilterable = iFilterable.SourceList as IFilterable;
            if (childFilterable != null)
                return GetISortable(childFilterable);

            return null;
        }

        /// <summary>
        /// Only an IBindingList data source counts. BindingSource implements IBindingList, so it
        /// reports its own SupportsSorting; any other source, including null, gives false.
        /// </summary>
        public static bool GetSupportsSorting(this DataGridView grid)
        {
            IBindingList bindingList = grid.DataSource as IBindingList;
            if (bindingList == null)
                return false;

            return bindingList.SupportsSorting;
        }
        #endregion DataSource == null

        #region AutoSizeMode == NotSet
        /// <summary>
        /// AutoSize mode default is AllCells. Margin added (constant)
        /// </summary>
        public static void SetAutoSizeModeNotSetAndWidthPlusMargin(this DataGridViewColumn column, DataGridViewAutoSizeColumnMode mode = DataGridViewAutoSizeColumnMode.AllCells, DataGridViewAutoSizeOption option = DataGridViewAutoSizeOption.Default)
        {
            // this code un-needed/counter-productive on filltext columns
            if (column.Name == COL_BLANK_FILL) return;

            // this code incorrect on check-selection column
            if (column.DataPropertyName == "Selected") return;

            // The blank fill column, the "Selected" column and Fill columns are left as they are.
            // Fill columns take their width from the space left over, so a measured width would
            // not hold.
            if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) return;

            // NotSet makes the column follow the grid-level AutoSizeColumnsMode; the width
            // computed below is a one-off measurement.
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;

            int initialWidth = column.Width;

            DataGridView grid = column.DataGridView;
            if (grid != null)
                grid.AutoResizeColumn(column.Index, mode); // <<== COLUMN WIDTH IS CHANGED HERE

            // Example: a column that measures 70 is set to 76. Without a grid no measuring
            // happens, so each call adds 6 to the current width. The result is capped at 65535.
            int newWidth = column.Width + COLUMN_WIDTH_EXTRA_MARGIN;
            if (newWidth > ushort.MaxValue) newWidth = ushort.MaxValue;
            column.Width = newWidth;

            // IncreaseWidthOnly keeps the wider of old and new: a 120-wide column measuring 76
            // goes back to 120.
            if (option == DataGridViewAutoSizeOption.IncreaseWidthOnly)
            {
                if (column.Width < initialWidth)
                    column.Width = initialWidth;
            }
        }

        /// <summary>
        /// The four overloads below only pick DisplayedCells or AllCells, and Default or
        /// IncreaseWidthOnly, for the grid-wide pass.
        /// </summary>
        public static void SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells(this DataGridView grid, DataGridViewAutoSizeOption option = DataGridViewAutoSizeOption.Default)
        {
            grid.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnsMode.DisplayedCells, option);
        }

        public static void SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(this DataGridView grid, DataGridViewAutoSizeOption option = DataGridViewAutoSizeOption.Default)
        {
            grid.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnsMode.AllCells, option);
        }

        public static void SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly(this DataGridView grid)
        {
            grid.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnsMode.DisplayedCells, DataGridViewAutoSizeOption.IncreaseWidthOnly);
        }

        public static void SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly(this DataGridView grid)
        {
            grid.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnsMode.AllCells, DataGridViewAutoSizeOption.IncreaseWidthOnly);
        }

        /// <summary>
        /// Each time focus leaves one of the edit controls, the grid's columns widen to fit what
        /// was typed (they never narrow).
        /// </summary>
        public static void SetAutoSizeModeNotSetAndWidthPlusMarginIncreaseOnlyOnLeave(this DataGridView grid, params Control[] controls)
        {
            // Each call adds another Leave handler, so repeated calls for the same control resize
            // again for each one. The handler sizes to displayed cells and only widens.
            foreach (Control control in controls)
                control.Leave += (sender, e) => grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCellsIncreaseOnly();
        }

        /// <summary>
        /// Hidden columns are skipped. The cast works because the column-level and grid-level
        /// auto-size enums share the same values for the same names, e.g. DisplayedCells is 10 in
        /// both.
        /// </summary>
        public static void SetAutoSizeModeNotSetAndWidthPlusMargin(this DataGridView grid, DataGridViewAutoSizeColumnsMode mode, DataGridViewAutoSizeOption option = DataGridViewAutoSizeOption.Default)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible)
                    column.SetAutoSizeModeNotSetAndWidthPlusMargin((DataGridViewAutoSizeColumnMode)mode, option);

            // The per-column pass skips the "Selected" column, so it is raised to its minimum
            // width here instead.
            grid.SetColSelectedWidthIfTooNarrow();
        }

        /// <summary>
        /// If settings from a GridSettings.xml file have been loaded, does nothing, otherwise derives column widths.
        /// If the grid is not a Grid, the method goes ahead.
        /// </summary>
        public static void SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded(this DataGridView dataGridView)
        {
            Grid dravidorGrid = dataGridView as Grid;
            if (dravidorGrid != null)
            {
                if (dravidorGrid.IsSettingsLoaded)
                    return;
            }

            // Sizing uses displayed cells only, so rows scrolled out of view are not measured.
            dataGridView.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
        }

        /// <summary>
        /// Only widens: a 25-pixel "Selected" column becomes 40, while a 60-pixel one stays at 60.
        /// Does nothing if no column is bound to "Selected".
        /// </summary>
        public static void SetColSelectedWidthIfTooNarrow(this DataGridView dataGridView)
        {
            DataGridViewColumn colSelected = dataGridView.GetColSelected();
            if (colSelected == null)
                return;

            if (colSelected.Width < COL_SELECTED_WIDTH)
                colSelected.Width = COL_SELECTED_WIDTH;
        }

        /// <summary>
        /// Only visible columns count; a hidden AllCells column does not make this true.
        /// </summary>
        public static bool HasAnyAutoSizeModeAllCellsOrAllCellExceptHeader(this DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible)
                    if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells || column.AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCellsExceptHeader)
                        return true;

            return false;
        }
        #endregion AutoSizeMode == NotSet

        #region private DoubleBuffered property is private of course
        public static void SetDoubleBuffered(this DataGridView dataGridView, bool value)
        {
            Type dgvType = dataGridView.GetType();
            // DoubleBuffered is a protected instance property of Control, so it is reached through
            // reflection with NonPublic binding flags.
            System.Reflection.PropertyInfo doubleBufferedPropertyInfo = dgvType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            doubleBufferedPropertyInfo.SetValue(dataGridView, value, null);
        }
        #endregion private DoubleBuffered property is private of course

        #region Selection
        /// <summary>
        /// Replaces the selection. Every row is visited, rows whose bound item is in the list are
        /// selected and all others are deselected. A null or empty list returns first and leaves
        /// the current selection as it is. Matching uses the items' Equals and GetHashCode, and
        /// duplicates in the list collapse into one key.
        /// </summary>
        public static void SetRowsSelected(this DataGridView grid, object[] dataBoundItems, bool ensureRowsDisplayed = true)
        {
            if (dataBoundItems == null || dataBoundItems.Length == 0)
                return;

            // For a Dictionary fast check if the GridRow.DataBoundItem is one of the passed dataBoundItems
            System.Collections.Generic.Dictionary<object, object> boundItemDictionary = new System.Collections.Generic.Dictionary<object, object>();
            foreach (object dataBoundItem in dataBoundItems)
                boundItemDictionary[dataBoundItem] = dataBoundItem;

            foreach (DataGridViewRow gridRow in grid.Rows)
            {
                object dataBoundItem = gridRow.DataBoundItem;
                // Rows with no bound item give a null key, and ContainsKey throws on null, so an
                // unbound row is treated as not matching.
                bool contains = dataBoundItem != null && boundItemDictionary.ContainsKey(dataBoundItem);
                gridRow.Selected = contains;

                // Each match is scrolled into view in turn, so with several matches the last one
                // in row order ends up visible.
                if (contains)
                    if (ensureRowsDisplayed)
                        gridRow.EnsureRowDisplayed();
            }
        }

        /// <summary>
        /// Same replace-the-selection behaviour as the object overload, matched on IHasId.Id. Guids
        /// compare by value, so a different instance with the same id matches. Rows whose item
        /// lacks IHasId are deselected.
        /// </summary>
        public static void SetRowsSelected(this DataGridView grid, Guid[] ids, bool ensureRowsDisplayed = true)
        {
            if (ids == null || ids.Length == 0)
                return;

            // For a Dictionary fast check if the GridRow.DataBoundItem is one of the passed ids
            System.Collections.Generic.Dictionary<object, object> idDictionary = new System.Collections.Generic.Dictionary<object, object>();
            foreach (Guid id in ids)
                idDictionary[id] = id;

            foreach (DataGridViewRow gridRow in grid.Rows)
            {
                bool contains = false;
                IHasId hasId = gridRow.DataBoundItem as IHasId;
                if (hasId != null)
                    contains = idDictionary.ContainsKey(hasId.Id);

                gridRow.Selected = contains;

                if (contains)
                    if (ensureRowsDisplayed)
                        gridRow.EnsureRowDisplayed();
            }
        }
        #endregion Selection

        #region ScrollToRow
        /// <summary>
        /// Finds the first row whose bound item is the same reference, not merely an equal one, and
        /// scrolls only if it lies below the window. Example: first row 0 with 10 displayed makes
        /// row 9 the last; row 15 sets the first row to 15 - 10 + 1 = 6. A row above the window is
        /// returned without scrolling. Returns null when there is no match.
        /// </summary>
        public static DataGridViewRow ScrollToRowIfNotDisplayed(this DataGridView grid, object dataBoundItem)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.DataBoundItem == dataBoundItem)
                {
                    int firstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                    int drc = grid.DisplayedRowCount(false);
                    int lastDisplayedScrollingRowIndex = (firstDisplayedScrollingRowIndex + drc - 1);
                    if (row.Index > lastDisplayedScrollingRowIndex)
                        grid.FirstDisplayedScrollingRowIndex = row.Index - drc + 1;

                    return row;
                }
            }

            return null;
        }

        public static DataGridViewRow ScrollToRowIfNotDisplayedAndSelect(this DataGridView grid, object dataBoundItem)
        {
            DataGridViewRow row = grid.ScrollToRowIfNotDisplayed(dataBoundItem);
            if (row != null)
                grid.CurrentCell = row.Cells[0];

            return row;
        }
        #endregion ScrollToRow

        #region Blank Fill Column methods
        /// <summary>
        /// Counts any column whose AutoSizeMode is Fill, including the blank fill column.
        /// </summary>
        public static bool HasAnyFillColumn(this DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                    return true;

            return false;
        }

        public static void AddBlankFillColumn(this DataGridView grid)
        {
            // Columns.Add(name, header) creates a text-box column named COL_BLANK_FILL with an
            // empty header; calling this twice adds a second column under the same name.
            int index = grid.Columns.Add(COL_BLANK_FILL, String.Empty);
            DataGridViewColumn column = grid.Columns[index];
            // Fill takes up the width left after the other columns, and the 2-pixel minimum lets
            // it shrink almost away.
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            column.MinimumWidth = 2;
            column.ReadOnly = true;

            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Gives the header cell its own empty menu in place of one inherited from the column
            // or grid.
            column.HeaderCell.ContextMenuStrip = new ContextMenuStrip();
        }

        public static void RemoveBlankFillColumn(this DataGridView grid)
        {
            DataGridViewColumnCollection columns = grid.Columns;

            // Scans from the end and removes only the first match found, so with duplicates the
            // one with the highest index goes. The loop returns at once after RemoveAt.
            for (int i = columns.Count - 1; i >= 0; i--)
            {
                DataGridViewColumn column = columns[i];
                if (column.Name == COL_BLANK_FILL)
                {
                    columns.RemoveAt(i);
                    return;
                }
            }
        }

        public static DataGridViewColumn GetBlankFillColumn(this DataGridView grid)
        {
            // The name indexer returns null when no column has that name; HasBlankFillColumn
            // relies on this.
            return grid.Columns[COL_BLANK_FILL];
        }

        public static bool HasBlankFillColumn(this DataGridView grid)
        {
            return grid.Columns[COL_BLANK_FILL] != null;
        }

        public static bool IsBlankFillColumn(this DataGridViewColumn column)
        {
            return column.Name == COL_BLANK_FILL;
        }
        #endregion Blank Fill Column methods

        /// <summary>
        /// Returns the first column whose DataPropertyName is an exact, case-sensitive match, or
        /// null. Unbound columns have an empty DataPropertyName.
        /// </summary>
        public static DataGridViewColumn GetColumn(this DataGridView grid, string propertyName)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.DataPropertyName == propertyName)
                    return column;

            return null;
        }

        public static DataGridViewColumn GetColumn(this DataGridView grid, PropertyDescriptor property)
        {
            return grid.GetColumn(property.Name);
        }

        /// <summary>
        /// Uses the same "Selected" literal as AddSelectedColumn's default and the sizing skip; the
        /// three must agree.
        /// </summary>
        private static DataGridViewColumn GetColSelected(this DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.DataPropertyName == "Selected")
                    return column;

            return null;
        }

        public static DataGridViewColumn[] GetFrozenColumns(this DataGridViewColumnCollection columns)
        {
            System.Collections.Generic.List<DataGridViewColumn> frozenColumns = new System.Collections.Generic.List<DataGridViewColumn>();

            foreach (DataGridViewColumn column in columns)
            {
                if (column.Frozen)
                    frozenColumns.Add(column);
            }

            // The collection is in Index order, so frozen columns are sorted by DisplayIndex to
            // match their on-screen, left-to-right order.
            DataGridViewColumn[] arr = frozenColumns.OrderBy(c => c.DisplayIndex).ToArray();

            return arr;
        }

        public static bool HasFrozenColumns(this DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Frozen)
                    return true;

            return false;
        }

        /// <summary>
        /// Contains and Add or Remove act on this collection only. These three helpers make adding
        /// or removing idempotent, so a repeated toggle with the same flag changes nothing.
        /// </summary>
        public static void AddIfNotContains(this DataGridViewColumnCollection columns, DataGridViewColumn column)
        {
            if (!columns.Contains(column))
                columns.Add(column);
        }

        public static void RemoveIfContains(this DataGridViewColumnCollection columns, DataGridViewColumn column)
        {
            if (columns.Contains(column))
                columns.Remove(column);
        }

        public static void AddOrRemove(this DataGridViewColumnCollection columns, DataGridViewColumn column, bool shouldContainColumn)
        {
            if (shouldContainColumn)
                columns.AddIfNotContains(column);
            else
                columns.RemoveIfContains(column);
        }

        /// <summary>
        /// Short form with no Edit or Reload entries.
        /// </summary>
        public static ContextMenuStrip SetUpContextMenu(this DataGridView grid, ToolTip toolTip, Button btnNew, EventHandler newClick, Button btnDelete, EventHandler deleteClick)
        {
            ContextMenuStrip contextMenu = grid.SetUpContextMenu(toolTip, btnNew, newClick, null, null, btnDelete, deleteClick, null, null);
            return contextMenu;
        }

        /// <summary>
        /// Builds a new menu in the fixed order New, Edit, Delete, separator, Reload, skipping any
        /// entry whose button is null. The separator appears only when Reload does. The menu
        /// replaces the grid's current ContextMenuStrip and is returned.
        /// </summary>
        public static ContextMenuStrip SetUpContextMenu(this DataGridView grid, ToolTip toolTip, Button btnNew, EventHandler newClick, Button btnEdit, EventHandler editClick, Button btnDelete, EventHandler deleteClick, Button btnReload, EventHandler reloadClick)
        {
            ContextMenuStrip contextMenu = new ContextMenuStrip();
            ToolStripItemCollection contextMenuItems = contextMenu.Items;
            if (btnNew != null)
                contextMenuItems.Add(btnNew, toolTip, newClick);
            if (btnEdit != null)
                contextMenuItems.Add(btnEdit, toolTip, editClick);
            if (btnDelete != null)
                contextMenuItems.Add(btnDelete, toolTip, deleteClick);
            if (btnReload != null)
            {
                // Adding the text "-" to a ToolStrip item collection creates a separator rather
                // than a menu item.
                contextMenuItems.Add("-");
                contextMenuItems.Add(btnReload, toolTip, reloadClick);
            }

            grid.ContextMenuStrip = contextMenu;
            return contextMenu;
        }

        /// <summary>
        /// Only flags each selected row's IErasable item as erased; rows stay in the grid, and
        /// items without IErasable are skipped.
        /// </summary>
        public static void EraseSelectedDataBoundItems<T>(this DataGridView grid)
        {
            DataGridViewSelectedRowCollection rows = grid.SelectedRows;
            foreach (DataGridViewRow r in rows)
            {
                IErasable erasable = r.DataBoundItem as IErasable;
                if (erasable == null)
                    continue;

                erasable.IsErased = true;
            }
        }

        /// <summary>
        /// For a GridSelectableBase grid, returns the items whose ISelectable.Selected is true, in
        /// row order. If none are checked, or useISelectable is false, it returns the bound items
        /// of the grid's selected rows in the collection's own order. Unbound rows give null
        /// entries.
        /// </summary>
        public static object[] GetSelectedDataBoundItems(this DataGridView grid, bool useISelectable = true)
        {
            if (useISelectable)
            {
                if (grid is GridSelectableBase)
                {
                    System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();

                    foreach (DataGridViewRow gridRow in grid.Rows)
                    {
                        ISelectable selectable = gridRow.DataBoundItem as ISelectable;
                        if (selectable == null)
                            continue;

                        if (selectable.Selected)
                            list.Add(selectable);
                    }

                    if (list.Count > 0)
                        return list.ToArray();
                }
            }
            
            DataGridViewSelectedRowCollection rows = grid.SelectedRows;
            object[] arr = new object[rows.Count];

            for (int i = 0; i < rows.Count; i++)
                arr[i] = rows[i].DataBoundItem;

            return arr;
        }

        /// <summary>
        /// Same rules as the object overload, but the fallback sorts by row index: rows 5, 2 and 9
        /// selected give the items of rows 2, 5 and 9. The (T) cast throws InvalidCastException for
        /// an item of another type.
        /// </summary>
        public static T[] GetSelectedDataBoundItems<T>(this DataGridView grid, bool useISelectable = true)
        {
            if (useISelectable)
            {
                if (grid is GridSelectableBase)
                {
                    System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();

                    foreach (DataGridViewRow gridRow in grid.Rows)
                    {
                        ISelectable selectable = gridRow.DataBoundItem as ISelectable;
                        if (selectable == null)
                            continue;

                        if (selectable.Selected)
                            list.Add((T)gridRow.DataBoundItem);
                    }

                    if (list.Count > 0)
                        return list.ToArray();
                }
            }

            SortedDictionary<int, T> dictionary = new SortedDictionary<int, T>();
            foreach (DataGridViewRow r in grid.SelectedRows)
                dictionary[r.Index] = (T)r.DataBoundItem;

            return dictionary.Values.ToArray<T>();
        }

        /// <summary>
        /// For a GridSelectableBase grid, returns the ids of checked items that implement IHasId.
        /// If none are found, it falls back to the selected rows, and again keeps only items with
        /// IHasId. The result is an empty array rather than null when nothing qualifies.
        /// </summary>
        public static Guid[] GetSelectedIds(this DataGridView grid)
        {
            if (grid is GridSelectableBase)
            {
                System.Collections.Generic.List<Guid> list = new System.Collections.Generic.List<Guid>();

                foreach (DataGridViewRow gridRow in grid.Rows)
                {
                    ISelectable selectable = gridRow.DataBoundItem as ISelectable;
                    if (selectable == null)
                        continue;

                    if (selectable.Selected)
                    {
                        IHasId hasId = gridRow.DataBoundItem as IHasId;
                        if (hasId != null)
                            list.Add(hasId.Id);
                    }
                }

                if (list.Count > 0)
                    return list.ToArray();
            }

            // With its default arguments this scans the checked items again, finds none, and so
            // returns the grid's selected rows.
            object[] dataBoundItems = grid.GetSelectedDataBoundItems();

            System.Collections.Generic.List<Guid> list1 = new System.Collections.Generic.List<Guid>();
            foreach (object dataBoundItem in dataBoundItems)
            {
                IHasId hasId = dataBoundItem as IHasId;
                if (hasId != null)
                    list1.Add(hasId.Id);
            }

            return list1.ToArray();
        }
    }
}
