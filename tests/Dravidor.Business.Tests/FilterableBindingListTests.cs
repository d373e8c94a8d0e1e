/*
 * Checks a view list that wraps a source list, filtering and sorting what it shows while positions
 * and edits pass through to the source, together with the value lists that feed its filters. Each
 * test builds its own rows from NewRows, so views, event counts and ticks never carry over between
 * tests. A view can wrap another view, so filters stack layer by layer. Setting FilterMethod to a
 * static matcher changes how a layer compares values, and the ticked-value lists supply the sets
 * that those matchers compare against.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace Dravidor.Business.Tests
{
    public class FilterableBindingListTests
    {
        /// <summary>
        /// Implements IHasCategory, and its three category members are recomputed from Category on
        /// every read, so category filters always see the current Category.
        /// </summary>
        public class Row : IHasCategory
        {
            public string Number { get; set; }
            public string Name { get; set; }
            public bool IsArchived { get; set; }
            public DateTime? Issued { get; set; }
            public string Category { get; set; }
            public string CategoryOrNone => CategoryHelper.GetCategoryOrNone(Category);
            public string CategoryPath => CategoryHelper.GetCategoryPath(Category);
            public CategorySort CategorySort => new CategorySort(Category);
            public override string ToString() => Number;
        }

        /// <summary>
        /// The four rows cover the edge cases used below. D-2 and D-1 share a day but not a time,
        /// D-10 is archived and has no Issued date, and D-3 has a null date and an empty category.
        /// Compared as text, "D-10" sorts between "D-2" and "D-1".
        /// </summary>
        static BindingList<Row> NewRows() => new BindingList<Row>
        {
            new Row { Number = "D-2", Name = "Roof plan", Issued = new DateTime(2024, 3, 5, 10, 0, 0), Category = "Steel\\Beams" },
            new Row { Number = "D-10", Name = "Floor plan", IsArchived = true, Category = "Steelwork" },
            new Row { Number = "D-1", Name = "Site", Issued = new DateTime(2024, 3, 5, 16, 30, 0), Category = "Steel" },
            new Row { Number = "D-3", Name = "Roof detail", Issued = null, Category = "" },
        };

        /// <summary>
        /// Enumerates the view, not the source, so the array is in the view's current filtered and
        /// sorted order.
        /// </summary>
        static string[] Numbers(FilterableBindingList<Row> list) => list.Select(r => r.Number).ToArray();

        [Fact]
        public void SearchSortAndEditsFollowTheSource()
        {
            var rows = NewRows();
            // The view is sorted descending by Number as text before the handlers are attached, so
            // the counts below see only the filter. Text comparison goes character by character,
            // so "D-3" precedes "D-2" and, later, "D-10" falls between "D-2" and "D-1".
            var list = FilterFactory.GetSortedFilter(rows, "Number", ListSortDirection.Descending);
            int changing = 0, resets = 0;
            list.FilterChanging += (s, e) => changing++;
            list.ListChanged += (s, e) => { if (e.ListChangedType == ListChangedType.Reset) resets++; };

            // The search box: text in any of the named properties, whatever the case.
            list.ApplyFilter("Number|Name", "ROOF");
            Assert.True(list.IsFiltered);
            Assert.Equal("Number|Name", list.FilterProperties);
            Assert.Equal(new[] { "D-3", "D-2" }, Numbers(list));
            // One ApplyFilter raises FilterChanging once and a single Reset, not one event per
            // hidden row.
            Assert.Equal(1, changing);
            Assert.Equal(1, resets);

            // Positions are view positions; edits go to the source.
            Assert.Same(rows[0], list[1]);
            Assert.Equal(1, list.IndexOf(rows[0]));
            // Removing view position 0 deletes D-3 from the source itself, so the source drops
            // from four rows to three.
            list.RemoveAt(0);
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "D-2" }, Numbers(list));

            // A row added to the source shows at the end until the next filter or sort.
            rows.Add(new Row { Number = "D-0", Name = "New" });
            // D-0 matches neither "Roof" nor the sort order, yet it is appended after the rows
            // already in the view.
            Assert.Equal(new[] { "D-2", "D-0" }, Numbers(list));
            // Re-running the sort also re-applies the filter, which is what drops D-0 here.
            list.RefreshSort();
            Assert.Equal(new[] { "D-2" }, Numbers(list));

            list.RemoveFilter();
            Assert.False(list.IsFiltered);
            // With the filter gone, the descending text sort still holds over all four source
            // rows.
            Assert.Equal(new[] { "D-2", "D-10", "D-1", "D-0" }, Numbers(list));

            list.RemoveSort();
            // Compares against the source itself, which now reads D-2, D-10, D-1, D-0, the same as
            // the sorted order above.
            Assert.Equal(rows.Select(r => r.Number), Numbers(list));
        }

        [Fact]
        public void SortPutsNullsLastAndKeepsTiesInSourceOrder()
        {
            var rows = NewRows();
            var list = new FilterableBindingList<Row>(rows);
            list.ApplySort("Issued", ListSortDirection.Ascending);
            // Ascending by Issued gives D-2 at 10:00 before D-1 at 16:30. The two null dates, D-10
            // and D-3, come after them, not first, and stay in their source order.
            Assert.Equal(new[] { "D-2", "D-1", "D-10", "D-3" }, Numbers(list));
            Assert.Equal("Issued", list.SortProperty.Name);

            // A "|" list sorts by IsArchived first, false before true, then by Number as text:
            // D-1, D-2 and D-3, then the archived D-10.
            list.ApplySort("IsArchived|Number", ListSortDirection.Ascending);
            Assert.Equal(new[] { "D-1", "D-2", "D-3", "D-10" }, Numbers(list));
        }

        [Fact]
        public void ChainedFiltersCombine()
        {
            // As the project list does: each layer wraps the one before and filters on its own.
            var rows = NewRows();
            var notArchived = new FilterableBindingList<Row>(rows);
            // The outer layer reads the inner layer's output and matches by prefix instead of
            // equality.
            var category = new FilterableBindingList<Row>(notArchived) { FilterMethod = StartsWithFilter.Filter };

            notArchived.ApplyFilter("IsArchived", false);
            category.ApplyFilter("CategoryPath", CategoryHelper.GetCategoryPath("steel"));
            Assert.Equal(new[] { "D-2", "D-1" }, Numbers(category));

            // Clearing only the inner layer lets the archived D-10 reach the outer layer. Its
            // "Steelwork" path starts with "Steelwork\", while the paths of the "Steel" rows do
            // not.
            notArchived.RemoveFilter();
            category.ApplyFilter("CategoryPath", "Steelwork\\");
            Assert.Equal(new[] { "D-10" }, Numbers(category));
        }

        [Fact]
        public void AutoFilterShowsTheTickedValues()
        {
            var rows = NewRows();

            // Text column: every distinct text starts ticked; unticking one hides its rows.
            var names = SelectableStrings.NewSelectableStrings(rows, "Name", null);
            // Distinct names come back sorted as text, whatever the row order.
            Assert.Equal(new[] { "Floor plan", "Roof detail", "Roof plan", "Site" }, names.Select(v => v.Value));
            names.GetSelectableValue("Site").Selected = false;
            var byName = new FilterableBindingList<Row>(rows) { FilterMethod = StringFilter.FilterString };
            // GetSelectedValues returns the still-ticked names, and StringFilter keeps rows whose
            // Name is among them, so D-1 ("Site") is hidden.
            byName.ApplyFilter("Name", names.GetSelectedValues());
            Assert.Equal(new[] { "D-2", "D-10", "D-3" }, Numbers(byName));

            // Date column: values are counted by row and matched by day.
            var dates = SelectableValues<DateTime?>.NewSelectableValues(rows, "Issued", "d");
            // There are three entries, two distinct times plus null: values stay distinct per full
            // DateTime even though both dates fall on one day.
            Assert.Equal(3, dates.Count);
            // The null entry counts both undated rows, D-10 and D-3.
            Assert.Equal(2, dates.Single(v => v.Value == null).Count);
            var byDate = new FilterableBindingList<Row>(rows) { FilterMethod = NullableDateTimeFilter.FilterNullableDate };
            // A midnight value matches both rows issued that day, so the time of day is ignored.
            byDate.ApplyFilter("Issued", new DateTime?[] { new DateTime(2024, 3, 5) });
            Assert.Equal(new[] { "D-2", "D-1" }, Numbers(byDate));
            // A null in the set selects the rows with no Issued date.
            byDate.ApplyFilter("Issued", new DateTime?[] { null });
            Assert.Equal(new[] { "D-10", "D-3" }, Numbers(byDate));
        }

        [Fact]
        public void SelectedOnlyFilterAndCopiedTicks()
        {
            var values = new SelectableValues<string>();
            values.AddRange(new[] { "a", "b", "c" });
            // Only "b" is ticked here. The filter result below shows that values added through
            // AddRange start unticked, unlike those from NewSelectableStrings.
            values.GetSelectableValue("b").Selected = true;

            var selectedOnly = new FilterableBindingList<SelectableValue<string>>(values) { FilterMethod = SelectableFilter.FilterSelected };
            // The property name is empty because FilterSelected tests each item's own tick, and
            // the value true keeps ticked items.
            selectedOnly.ApplyFilter(string.Empty, true);
            Assert.Equal(new[] { "b" }, selectedOnly.Select(v => v.Value));

            // Ticks are copied by value onto a rebuilt list; values it lacks keep their own tick.
            var rebuilt = new SelectableValues<string>();
            rebuilt.AddRange(new[] { "b", "c", "d" });
            rebuilt.GetSelectableValue("d").Selected = true;
            // b takes values' tick (on) and c takes values' tick (off). d is absent from values,
            // so it keeps its own tick, leaving b and d in list order.
            rebuilt.SetSelectedFrom(values);
            Assert.Equal(new[] { "b", "d" }, rebuilt.GetSelectedValues());
        }
    }
}
