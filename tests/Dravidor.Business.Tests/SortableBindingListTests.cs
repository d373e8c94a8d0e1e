using System.Collections.Generic;
using System.ComponentModel;
using Xunit;
using Row = Dravidor.Business.Tests.FilterableBindingListTests.Row;

namespace Dravidor.Business.Tests
{
    public class SortableBindingListTests
    {
        [Fact]
        public void CancellingANewRowRemovesItAndKeepsTheOthers()
        {
            // As a sorted grid does when the user leaves a new row with Esc.
            var rows = new BindingList<Row> { new Row { Number = "D-2" }, new Row { Number = "D-1" } };
            var list = new SortableBindingList<Row>(rows);
            list.ApplySort("Number", ListSortDirection.Ascending);

            var added = (Row)list.AddNew();
            ((ICancelAddNew)list).CancelNew(list.IndexOf(added));
            Assert.DoesNotContain(added, rows);
            Assert.Equal(2, list.Count);

            // A source that cannot cancel keeps its rows.
            var plain = new SortableBindingList<Row>(new List<Row> { new Row { Number = "D-3" } });
            ((ICancelAddNew)plain).CancelNew(0);
            Assert.Equal(1, plain.Count);
        }
    }
}
