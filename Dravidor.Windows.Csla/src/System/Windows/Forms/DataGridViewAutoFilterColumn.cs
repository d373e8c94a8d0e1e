/*
 * Generic base for filterable text columns, where T picks the
 * DataGridViewAutoFilterColumnHeaderCell<T> that the constructor installs. Because of this, each
 * closed subclass, such as the double, string or DateTime columns, needs only an empty
 * constructor. Sorting is forced to Programmatic, and Automatic is refused. Every filter member
 * forwards to DataGridViewAutoFilterColumnHelper, which acts on the header cell; the column keeps
 * no filter state of its own.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Windows;

namespace System.Windows.Forms
{
    public class DataGridViewAutoFilterColumn<T> : DataGridViewTextBoxColumn, IDataGridViewAutoFilterColumn
    {
        public DataGridViewAutoFilterColumn()
            : base()
        {
            // Gan header cell type.
            base.DefaultHeaderCellType = typeof(DataGridViewAutoFilterColumnHeaderCell<T>);
            // Mono makes the header cell in the base constructor, before the type above is set.
            base.HeaderCell = new DataGridViewAutoFilterColumnHeaderCell<T>();

            // Gan sort mode.
            base.SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        #region IDataGridViewAutoFilterColumn Members

        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Type DefaultHeaderCellType
        {
            get
            {
                return typeof(DataGridViewAutoFilterColumnHeaderCell<T>);
            }
        }

        /// <summary>
        /// Because this is a new member, not an override, base code and callers holding a
        /// DataGridViewColumn reference can still set Automatic without hitting the check.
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
        /// Both read the live header cell on each call, so they reflect a HeaderCell replaced after
        /// construction.
        /// </summary>
        public IEnumerable SelectableValues => DataGridViewAutoFilterColumnHelper.SelectableValues(this);

        public bool IsFiltered => DataGridViewAutoFilterColumnHelper.IsFiltered(this);

        /// <summary>
        /// Setting either flag is silently dropped when the header cell is not an auto-filter cell,
        /// and reading it then gives false.
        /// </summary>
        public bool CanSaveFilter
        {
            get => DataGridViewAutoFilterColumnHelper.GetCanSaveFilter(this);
            set => DataGridViewAutoFilterColumnHelper.SetCanSaveFilter(this, value);
        }

        public bool SaveFilter
        {
            get => DataGridViewAutoFilterColumnHelper.GetSaveFilter(this);
            set => DataGridViewAutoFilterColumnHelper.SetSaveFilter(this, value);
        }

        /// <summary>
        /// No-op unless the header cell is an auto-filter cell; that cell decides where the values
        /// come from.
        /// </summary>
        public void LoadSelectableValues()
        {
            DataGridViewAutoFilterColumnHelper.LoadSelectableValues(this);
        }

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
