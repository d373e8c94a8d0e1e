using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class FormSortMultipleColumnsTests
    {
        /// <summary>
        /// Opened with no names, the dialog ticks the sorted columns A and C; the column between
        /// them has no header and is left out. Moving C up puts it ahead of A.
        /// </summary>
        [Fact]
        public void MoveUpPassesTheRowAboveWhenAColumnIsLeftOut()
        {
            using (var source = new DataGridView())
            {
                source.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "A", HeaderText = "A" });
                source.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "B", HeaderText = "" });
                source.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "C", HeaderText = "C" });
                source.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                source.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                using (var form = new FormSortMultipleColumns(source, null, ListSortDirection.Ascending))
                {
                    form.Show();
                    var grid = (DataGridView)typeof(FormSortMultipleColumns).GetField("grid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;

                    typeof(FormSortMultipleColumns).GetMethod("MoveUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });

                    Assert.Equal("C|A", form.PropertyNames);
                }
            }
        }
    }
}
