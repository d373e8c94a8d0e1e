/*
 * Exports a DataGridView's rows to a CsvWriter. It first collects either every row or only the
 * selected rows, then decides which columns to write and in what order. It writes their header
 * texts as one header row, then each row's formatted cell values, quoted and comma-separated, one
 * line per row.
 */
using Dravidor.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public static class CsvWriterExtensions
    {
        /// <summary>
        /// Without an include list, visible columns not in the exclude list are ordered by
        /// DisplayIndex. For example, Index 0 at DisplayIndex 2 and Index 1 at DisplayIndex 0 give
        /// [1, 0]. With an include list, its order is kept as given, and only indexes at or beyond
        /// Columns.Count are dropped; visibility and exclusions are not checked.
        /// </summary>
        public static void WriteDataGridView(this CsvWriter writer, DataGridView grid, int[] columnIndexesToExclude = null, int[] columnIndexesToInclude = null, bool selectedRowsOnly = false)
        {
            var columns = grid.Columns;

            var rows = new List<DataGridViewRow>();

            if (selectedRowsOnly == true)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                    rows.Add(row);
            }
            else
            {
                foreach (DataGridViewRow row in grid.Rows)
                    rows.Add(row);
            }

            
            var columnIndexes = new List<int>();

            if(columnIndexesToInclude == null)
            {
                // DisplayIndex values are unique per grid, so the Add cannot collide, and
                // iterating the sorted values yields on-screen order.
                var dict = new SortedDictionary<int, int>(); // key is column.DisplayIndex, value is column.Index
                foreach (DataGridViewColumn column in columns)
                {
                    if (column.Visible == false) continue;

                    int i = column.Index;
                    if ((columnIndexesToExclude != null) && columnIndexesToExclude.Contains(i)) continue;
                    if ((columnIndexesToInclude == null) || columnIndexesToInclude.Contains(i)) dict.Add(column.DisplayIndex, i);
                }
                columnIndexes.AddRange(dict.Values);
            }
            else
            {
                foreach (var columnIndex in columnIndexesToInclude)
                {
                    if (columnIndex < columns.Count)
                        columnIndexes.Add(columnIndex);
                }
            }


            var headers = new List<string>();
            foreach (var columnIndex in columnIndexes)
                headers.Add(columns[columnIndex].HeaderText);


            writer.WriteColumnHeaders(headers.ToArray());

            foreach (DataGridViewRow row in rows)
            {
                var cells = row.Cells;

                // li is the last position, so a comma follows every cell but the last. For
                // columnIndexes [2, 0, 3], li is 2 and commas are written after positions 0 and 1.
                for(int i = 0, li = columnIndexes.Count - 1; i <= li; i++)
                {
                    var index = columnIndexes[i];
                    var cell = cells[index];
                    writer.WriteDoubleQuoteValueDoubleQuote(cell.FormattedValue);
                    if (i < li)
                        writer.WriteComma();
                }
                writer.WriteLine();
            }            
        }
    }
}
