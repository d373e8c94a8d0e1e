/*
 * Provides a check-box grid column whose values can be filtered from its header, using a header
 * cell typed for bool values. The constructor installs a
 * DataGridViewAutoFilterColumnHeaderCell<bool> and forces programmatic sorting. Every filter
 * member then forwards to DataGridViewAutoFilterColumnHelper, which reaches the header cell and
 * does the work there. The column itself holds no filter state, so replacing HeaderCell with a
 * cell that lacks the filter interface turns those members into defaults or no-ops.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Windows;

namespace System.Windows.Forms
{
    public class DataGridViewAutoFilterCheckBoxColumn : DataGridViewCheckBoxColumn, IDataGridViewAutoFilterColumn
    {
        public DataGridViewAutoFilterCheckBoxColumn()
            : base()
        {
            // Gan header cell type.
            base.DefaultHeaderCellType = typeof(DataGridViewAutoFilterColumnHeaderCell<bool>);
            // Mono makes the header cell in the base constructor, before the type above is set.
            base.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell<bool>();

            // Gan sort mode.
            base.SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        #region IDataGridViewAutoFilterColumn Members

        /// <summary>
        /// Get-only and fixed to the bool header cell type, independent of the base property set in
        /// the constructor; hidden from the designer and never serialized.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Type DefaultHeaderCellType
        {
            get
            {
                return typeof(DataGridViewAutoFilterColumnHeaderCell<bool>);
            }
        }

        /// <summary>
        /// Hides the base property with new, so the Automatic check runs only when the column is
        /// reached through this type; a DataGridViewColumn reference goes straight to the base
        /// setter.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Advanced),
        DefaultValue(DataGridViewColumnSortMode.Programmatic)
        ]
        public new DataGridViewColumnSortMode SortMode
        {
            get => base.SortMode;
            set
            {
                if (value == DataGridViewColumnSortMode.Automatic)
                    throw new InvalidOperationException(StringsWin.SortModeAutomaticExceptionText);

                base.SortMode = value;
            }
        }

        /// <summary>
        /// Null when the header cell is not an auto-filter cell; otherwise whatever the cell
        /// currently holds.
        /// </summary>
        public IEnumerable SelectableValues
        {
            get
            {
                return DataGridViewAutoFilterColumnHelper.SelectableValues(this);
            }
        }

        public bool IsFiltered
        {
            get
            {
                return DataGridViewAutoFilterColumnHelper.IsFiltered(this);
            }
        }

        public bool CanSaveFilter
        {
            get
            {
                return DataGridViewAutoFilterColumnHelper.GetCanSaveFilter(this);
            }
            set
            {
                DataGridViewAutoFilterColumnHelper.SetCanSaveFilter(this, value);
            }
        }

        public bool SaveFilter
        {
            get
            {
                return DataGridViewAutoFilterColumnHelper.GetSaveFilter(this);
            }
            set
            {
                DataGridViewAutoFilterColumnHelper.SetSaveFilter(this, value);
            }
        }

        public void LoadSelectableValues()
        {
            DataGridViewAutoFilterColumnHelper.LoadSelectableValues(this);
        }

        /// <summary>
        /// Passes the chosen values straight to the header cell; nothing is validated here.
        /// </summary>
        public void ApplyFilter(IEnumerable selectableValues)
        {
            DataGridViewAutoFilterColumnHelper.ApplyFilter(this, selectableValues);
        }

        public void RemoveFilter()
        {
            DataGridViewAutoFilterColumnHelper.RemoveFilter(this);
        }

        #endregion
    }
}
