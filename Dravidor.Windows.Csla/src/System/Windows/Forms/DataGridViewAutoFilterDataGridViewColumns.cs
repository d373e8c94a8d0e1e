/*
 * Declares closed auto-filter text columns for DateTime, nullable DateTime, MultiValueSortItem,
 * SortValueItem and TagsValueItem, each choosing only the header cell type T.
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Business;

namespace System.Windows.Forms
{
    public class DataGridViewAutoFilterDateTimeColumn : DataGridViewAutoFilterColumn<DateTime>
    {
        public DataGridViewAutoFilterDateTimeColumn()
            : base()
        { }

        /// <summary>
        /// Creates a DataGridViewDateTimeCellFormatter for this column and keeps no reference, so
        /// its effect must come from its constructor; the column constructor does not call this, so
        /// callers invoke it after creating the column.
        /// </summary>
        public void SetUpCellFormatter()
        {
            new DataGridViewDateTimeCellFormatter(this);
        }
    }

    public class DataGridViewAutoFilterNullableDateTimeColumn : DataGridViewAutoFilterColumn<Nullable<DateTime>>
    {
        public DataGridViewAutoFilterNullableDateTimeColumn()
            : base()
        { }

        public void SetUpCellFormatter()
        {
            new DataGridViewDateTimeCellFormatter(this);
        }
    }

    public class DataGridViewAutoFilterMultiValueSortItemColumn : DataGridViewAutoFilterColumn<MultiValueSortItem>
    {
        public DataGridViewAutoFilterMultiValueSortItemColumn()
            : base()
        { }
    }

    public class DataGridViewAutoFilterSortValueItemColumn : DataGridViewAutoFilterColumn<SortValueItem>
    {
        public DataGridViewAutoFilterSortValueItemColumn()
            : base()
        { }
    }

    public class DataGridViewAutoFilterTagsValueItemColumn : DataGridViewAutoFilterColumn<TagsValueItem>
    {
        public DataGridViewAutoFilterTagsValueItemColumn()
            : base()
        { }
    }
}
