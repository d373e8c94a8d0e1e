using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class DataGridViewExtensionsTests
    {
        public class Row
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// Rows are selected by their items on a grid that shows the row for a new item, which has
        /// none: the items' rows are selected and the new row is not.
        /// </summary>
        [Fact]
        public void SetRowsSelectedSkipsTheNewRow()
        {
            using (var form = new Form())
            {
                var rows = new BindingList<Row> { new Row { Name = "a" }, new Row { Name = "b" } };
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                form.Controls.Add(grid);
                grid.DataSource = new BindingSource { DataSource = rows };
                form.Show();

                grid.SetRowsSelected(new object[] { rows[1] });

                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new[] { 1 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            }
        }
    }
}
