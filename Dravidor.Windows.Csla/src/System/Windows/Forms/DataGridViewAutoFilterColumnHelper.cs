/*
 * Routes column-level filter calls to the column's header cell. Each method tests whether
 * column.HeaderCell implements IDataGridViewAutoFilterColumnHeaderCell; if it does, the call is
 * cast and forwarded. If not, readers return null or false, and writers and actions return without
 * effect. No state is kept here, so any DataGridViewColumn can be passed, including plain ones,
 * and the result follows whatever header cell it has at that moment.
 */
using System.Collections;
using System.Windows.Forms;
using Dravidor.Windows;

namespace System.Windows.Forms
{
    public static class DataGridViewAutoFilterColumnHelper
    {
        /// <summary>
        /// column must not be null: column.HeaderCell is read before any check and would throw
        /// NullReferenceException.
        /// </summary>
        public static IEnumerable SelectableValues(DataGridViewColumn column)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return null;
            return ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).SelectableValues;
        }

        /// <summary>
        /// false here means either no active filter or no filter-capable header cell; callers
        /// cannot tell the two apart.
        /// </summary>
        public static bool IsFiltered(DataGridViewColumn column)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return false;
            return ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).IsFiltered;
        }

        public static bool GetCanSaveFilter(DataGridViewColumn column)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return false;
            return ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).CanSaveFilter;
        }

        /// <summary>
        /// A missing filter cell makes this a silent no-op, so a later GetCanSaveFilter returns
        /// false rather than value.
        /// </summary>
        public static void SetCanSaveFilter(DataGridViewColumn column, bool value)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return;
            ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).CanSaveFilter = value;
        }

        public static bool GetSaveFilter(DataGridViewColumn column)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return false;
            return ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).SaveFilter;
        }

        public static void SetSaveFilter(DataGridViewColumn column, bool value)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return;
            ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).SaveFilter = value;
        }

        public static void LoadSelectableValues(DataGridViewColumn column)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return;
            ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).LoadSelectableValues();
        }

        /// <summary>
        /// selectableValues is passed on unchecked, null included; what an empty or null set means
        /// is decided by the header cell.
        /// </summary>
        public static void ApplyFilter(DataGridViewColumn column, IEnumerable selectableValues)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return;
            ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).ApplyFilter(selectableValues);
        }

        public static void RemoveFilter(DataGridViewColumn column)
        {
            if (!(column.HeaderCell is IDataGridViewAutoFilterColumnHeaderCell))
                return;
            ((IDataGridViewAutoFilterColumnHeaderCell)column.HeaderCell).RemoveFilter();
        }
    }
}
