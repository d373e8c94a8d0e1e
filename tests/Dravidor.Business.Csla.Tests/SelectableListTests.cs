using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Xunit;

namespace Dravidor.Business.Csla.Tests
{
    /// <summary>A read-only item of a selectable list, as RalnoVel.TelriRex.Business's *Info classes are.</summary>
    [Serializable]
    public class TestPick : SelectableReadOnlyBase<TestPick>
    {
        public string Name { get; private set; }

        public static TestPick Of(Guid id, string name) => new TestPick { Id = id, Name = name };

        public override string ToString() => Name;

        protected override string FriendlyNameSingular => "Pick";

        protected override string FriendlyNamePlural => "Picks";
    }

    /// <summary>A selectable read-only list fetched through the data portal, as RalnoVel.TelriRex.Business's lists are.</summary>
    [Serializable]
    public class TestPicks : SelectableReadOnlyListBase<TestPicks, TestPick>
    {
        public static TestPicks GetList(params KeyValuePair<Guid, string>[] rows) => DataPortal.Fetch<TestPicks>(rows);

        private void DataPortal_Fetch(KeyValuePair<Guid, string>[] rows)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            foreach (var row in rows) Add(TestPick.Of(row.Key, row.Value));
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }

    public class SelectableListTests
    {
        private static KeyValuePair<Guid, string> Row(string name) => new KeyValuePair<Guid, string>(Guid.NewGuid(), name);

        /// <summary>
        /// A reloaded document or drawing list keeps the user's ticks by id (items gone or new
        /// are left out), and ticking by ids ticks exactly those.
        /// </summary>
        [Fact]
        public void SelectItemsTicksExactlyTheGivenIdsAndCarriesTicksOverToAReloadedList()
        {
            KeyValuePair<Guid, string> a = Row("A"), b = Row("B"), c = Row("C"), d = Row("D");
            var old = TestPicks.GetList(a, b, c);
            old.GetItem(a.Key).Selected = true;
            old.GetItem(c.Key).Selected = true;

            var reloaded = TestPicks.GetList(d, c, b);
            reloaded.SelectItems(old);
            Assert.Equal(new[] { c.Key }, reloaded.GetSelectedIds());

            reloaded.SelectItems((TestPicks) null);
            Assert.Equal(new[] { c.Key }, reloaded.GetSelectedIds());

            reloaded.SelectItems(new[] { d.Key, b.Key });
            Assert.Equal(new[] { d.Key, b.Key }, reloaded.GetSelectedIds());
        }
    }
}
