using System.Collections.Generic;
using System.Windows.Forms;
using Dravidor.Business;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class SearchBoxTests
    {
        public class Row
        {
            public string Value { get; set; }
        }

        /// <summary>
        /// The search of a column chooser (sort, export, columns edit), whose one option shows as
        /// "Column" and searches the Value property, finds the columns whose name holds the text.
        /// </summary>
        [Fact]
        public void SearchWithOneOptionFindsTheMatchingRows()
        {
            using (var form = new Form())
            {
                var grid = new Grid { AutoGenerateColumns = false };
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Value" });
                var searchBox = new SearchBox();
                var bindList = new BindingSource();
                form.Controls.AddRange(new Control[] { grid, searchBox });
                grid.DataSource = bindList;
                form.Show();
                searchBox.AddSearchOption("Column", "Value", true, grid);
                var filter = FilterFactory.GetSortedFilter(new List<Row> { new Row { Value = "Length" }, new Row { Value = "Width" } });
                searchBox.Filter = filter;
                bindList.DataSource = filter;

                searchBox.Text = "wid";
                searchBox.ApplyFilter();

                Assert.Single(filter);
                Assert.Equal("Width", filter[0].Value);
            }
        }
    }
}
