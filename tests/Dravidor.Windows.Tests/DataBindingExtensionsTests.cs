using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class DataBindingExtensionsTests
    {
        public class Row
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// A list bound again through BindUI with fewer rows than the grid's current row (a list
        /// reloaded after its rows were moved or deleted) is shown without an error.
        /// </summary>
        [Fact]
        public void BindUIShowsAShorterListThanTheCurrentRow()
        {
            using (var form = new Form())
            {
                var grid = new Grid { Dock = DockStyle.Fill, AutoGenerateColumns = false };
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name" });
                var bindList = new BindingSource();
                form.Controls.Add(grid);
                grid.DataSource = bindList;
                form.Show();
                bindList.BindUI(new List<Row> { new Row { Name = "a" }, new Row { Name = "b" }, new Row { Name = "c" } }, grid);
                bindList.Position = 2;
                Assert.Equal(2, grid.CurrentCell.RowIndex);

                bindList.BindUI(new List<Row> { new Row { Name = "a" } }, grid);
                Assert.Equal(0, grid.CurrentCell.RowIndex);
            }
        }
    }
}
