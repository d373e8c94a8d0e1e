using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// A grid column with its place in a multiple-column sort (0 = sorted first).
    /// </summary>
    public class ColumnSortOrder
    {
        public ColumnSortOrder(DataGridViewColumn column, int sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public DataGridViewColumn Column { get; }

        public int SortOrder { get; set; }

        public override string ToString() => Column.HeaderText;
    }
}
