/*
 * Stores and restores each grid's column layout (name, display position, width, visibility) in a
 * settings dataset, keyed by an id that GetGridId derives. Loading tries that id and then its
 * backslash-separated ancestors. It places frozen columns first, applies the saved columns in
 * display order and keeps the blank fill column last. Saving deletes the grid's row when there are
 * too few columns; otherwise it replaces all of the row's column settings with the grid's current
 * ones.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
    public class SettingsGrid : SettingsBase<DsSettingsGrid>, IGridManager
    {
        public SettingsGrid(string companyName, string productName, string name, string extension) : base(companyName, productName, name, extension) { }

        #region Accesseur

        /// <summary>
        /// Returns the existing row, or adds a new one so that column rows can be attached to it.
        /// </summary>
        public DsSettingsGrid.GridSettingRow GetOrCreateGridRow(string gridId)
        {
            DsSettingsGrid.GridSettingDataTable gridSettingTable = m_dataSet.GridSetting;
            DsSettingsGrid.GridSettingRow gridRow = gridSettingTable.FindById(gridId);
            if (gridRow == null)
            {
                gridRow = gridSettingTable.NewGridSettingRow();
                gridRow.Id = gridId;
                gridSettingTable.AddGridSettingRow(gridRow);
            }
            return gridRow;
        }

        public DsSettingsGrid.ColumnSettingRow[] GetColumnSettings(string gridId)
        {
            DsSettingsGrid.GridSettingDataTable gridSettingTable = m_dataSet.GridSetting;
            DsSettingsGrid.GridSettingRow gridRow = gridSettingTable.FindById(gridId);
            // Null means the id has no row at all, unlike an empty array; LoadSettings climbs to a
            // parent id only on null.
            if (gridRow == null) return null;
            return gridRow.GetColumnSettingRows();
        }

        #endregion

        #region IGridManager

        bool IGridManager.LoadSettings(Grid grid)
        {
            string gridId = GetGridId(grid);
            if (string.IsNullOrEmpty(gridId)) return false;
            string s = gridId;
            // Vérifier id grid ou ses parents
            DsSettingsGrid.ColumnSettingRow[] columnSettings = null;
            // For A\B\C with no row, A\B and then A are tried; once no backslash remains, loading
            // fails.
            while (true)
            {
                columnSettings = GetColumnSettings(s);
                if (columnSettings != null) break;
                s = GetParentFolderId(s);
                if (s == null) return false;
            }

            if (columnSettings.Length == 0)
                return false;
            var gridColumns = grid.Columns;
            var blankColumn = grid.GetBlankFillColumn();
            // The blank fill column is moved to the end and hidden while the others are placed,
            // then shown again at the end.
            if (blankColumn != null)
            {
                blankColumn.DisplayIndex = grid.Columns.Count - 1;
                blankColumn.Visible = false;
            }
            var frozenColumns = gridColumns.GetFrozenColumns();

            // Frozen columns take the first display slots, so saved positions are adjusted around
            // them below.
            for (int displayedIndex = 0; displayedIndex < frozenColumns.Length; displayedIndex++)
            {
                DataGridViewColumn c = frozenColumns[displayedIndex];
                c.DisplayIndex = displayedIndex;
            }

            foreach (DsSettingsGrid.ColumnSettingRow sett in columnSettings.OrderBy(row => row.DisplayIndex))
            {
                DataGridViewColumn c = gridColumns[sett.Name];
                if (c == null) continue;
                if (c == blankColumn) continue;
                // A saved position beyond the grid's column count is ignored, but width and
                // visibility are still applied.
                if (sett.DisplayIndex < gridColumns.Count)
                {
                    int iIndex = sett.DisplayIndex;
                    if (iIndex >= 0)
                    {
                        // Positions are clamped to the frozen block: with two frozen columns, a
                        // frozen one saved at 5 goes to 1, and an unfrozen one saved at 0 goes to
                        // 2.
                        if (c.Frozen)
                        {
                            if (iIndex >= frozenColumns.Length)
                            {
                                iIndex = frozenColumns.Length - 1;
                                if (iIndex < 0) iIndex = 0;
                            }
                        }
                        else
                        {
                            if (iIndex < frozenColumns.Length) iIndex = frozenColumns.Length;
                        }
                        
                        try
                        {
                            c.DisplayIndex = iIndex;
                        }
                        catch (Exception ex)
                        {
                            // A rejected display index is dumped, and this column still gets its
                            // width and visibility.
                            ex.Dump();
                        }
                    }
                }
                
                c.Width = sett.Width;
                c.Visible = sett.Visible;
            }
            grid.SetColSelectedWidthIfTooNarrow();
            if (blankColumn != null)
            {
                blankColumn.DisplayIndex = grid.Columns.Count - 1;
                blankColumn.Visible = true;
            }
            return true;
        }
        
        private string GetParentFolderId(string gridId)
        {
            // Drops the last backslash segment: A\B becomes A, and A becomes null, which ends the
            // search.
            int i = gridId.LastIndexOf('\\');
            if (i < 0) return null;
            return gridId.Substring(0, i);
        }
        
        void IGridManager.SaveSettings(Grid grid)
        {
            try
            {
                string gridId = GetGridId(grid);
                if (string.IsNullOrEmpty(gridId)) return;
                // Deleting the grid row when the grid is not worth saving keeps an older layout
                // from being loaded later.
                if (!IsWorthSavingSettings(grid))
                {
                    DsSettingsGrid.GridSettingDataTable gridSettingTable = m_dataSet.GridSetting;
                    DsSettingsGrid.GridSettingRow gridRow = gridSettingTable.FindById(gridId);
                    if (gridRow != null) gridRow.Delete();
                    return;
                }

                DsSettingsGrid.GridSettingRow gridSettingRow = GetOrCreateGridRow(gridId);
                DsSettingsGrid.ColumnSettingDataTable columnSettingTable = m_dataSet.ColumnSetting;

                // Existing column rows are deleted before the current columns are added, so each
                // save replaces the layout instead of adding duplicates.
                DsSettingsGrid.ColumnSettingRow[] settingRows = gridSettingRow.GetColumnSettingRows();
                foreach (var setting in settingRows)
                    setting.Delete(); 

                foreach (DataGridViewColumn col in grid.Columns)
                {
                    if (String.IsNullOrEmpty(col.Name))
                        continue;
                    columnSettingTable.AddColumnSettingRow(gridSettingRow, col.Name, col.DisplayIndex, col.Width, col.Visible);
                }
            }
            catch (Exception ex)
            {
                // Any failure while saving is dumped and not rethrown.
                ex.Dump();
            }
        }
        #endregion
        #region Helpers

        static private string GetGridId(Grid grid)
        {
            if (grid == null) return null;
            // An explicit Id wins; otherwise the owner type, parent user control and control names
            // are joined, as in OrderForm.Lines.grid1, and the result is cached in grid.Id for
            // later calls.
            if (!String.IsNullOrEmpty(grid.Id)) return grid.Id;
            string controlName = grid.Name;
            string ownerName = ControlOwnerHelper.GetOwnerTypeName(grid);
            if (String.IsNullOrEmpty(ownerName)) return null;

            UserControl parentUC = grid.GetParentUserControl();
            if (parentUC != null)
            {
                // Scénario de grille utilisé sur un form. Dans ce cas, l'id doit être tenu en compte afin d'éviter la redondance.
                string ucParent = parentUC.Name;
                if (ucParent != String.Empty && !ucParent.Equals(ownerName, StringComparison.CurrentCultureIgnoreCase))
                    controlName = ucParent + "." + controlName;
            }

            string gridId = ownerName + "." + controlName;
            grid.Id = gridId;
            return gridId;
        }

        static private bool IsWorthSavingSettings(Grid grid)
        {
            // Sauver les settings s'il y a plus de 2 colonnes. Sinon, c'est qu'il y a seulement la colonne "blank".
            DataGridViewColumnCollection cols = grid.Columns;
            // Two columns count only when neither is the blank fill column, and zero or one column
            // is never saved.
            if (cols.Count > 2) return true;
            if (cols.Count == 2) return !grid.HasBlankFillColumn();  // Une fausse colonne.
            return false;
        }
        #endregion
    }
}
