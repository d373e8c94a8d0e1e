/*
 * Binds the generic auto-filter text column to CategorySort, giving it a CategorySort-typed filter
 * header.
 */
using Dravidor.Business;
using Dravidor.Windows;

namespace System.Windows.Forms
{
    public class DataGridViewAutoFilterCategorySortColumn : DataGridViewAutoFilterColumn<CategorySort>
    {
        public DataGridViewAutoFilterCategorySortColumn()
            : base()
        { }
    }
}
