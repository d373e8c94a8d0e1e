using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Csla;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dravidor.Business.Csla.Tests
{
    public class BusinessObjectTests
    {
        public BusinessObjectTests()
        {
            PortalLog.Calls.Clear();
            PortalLog.Orders.Clear();
        }

        private static TestOrder FetchStoredOrder(string name, params string[] lines)
        {
            var id = Guid.NewGuid();
            PortalLog.Orders[id] = Tuple.Create(name, lines);
            return TestOrder.GetOrder(id);
        }

        [Fact]
        public void PropertyChangeMakesFetchedObjectDirtyAndRaisesPropertyChanged()
        {
            var order = FetchStoredOrder("Bolts", "M12");
            Assert.False(order.IsNew);
            Assert.False(order.IsDirty);
            var changed = new List<string>();
            ((INotifyPropertyChanged)order).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            order.Name = "Nuts";

            Assert.True(order.IsSelfDirty);
            Assert.True(order.IsSavable);
            Assert.Contains("Name", changed);

            // A child's change makes the root dirty too.
            order = FetchStoredOrder("Bolts", "M12");
            order.Lines[0].Text = "M16";
            Assert.False(order.IsSelfDirty);
            Assert.True(order.IsDirty);
        }

        [Fact]
        public void DataAnnotationBreachesMakeObjectInvalidAndNotSavable()
        {
            var order = TestOrder.NewOrder();
            // [Required]: checked when the new object is created.
            Assert.False(order.IsValid);
            Assert.Contains("Order name", order.BrokenRulesCollection.ToString());

            order.Name = "Washers";
            Assert.True(order.IsSavable);

            // [StringLength(10)]
            order.Name = "Spring washers";
            Assert.False(order.IsValid);
            Assert.False(order.IsSavable);
            Assert.Single(order.BrokenRulesCollection);
            Assert.Throws<InvalidOperationException>(() => order.Save());
            Assert.Empty(PortalLog.Calls);

            order.Name = "Washers";
            Assert.True(order.IsValid);
            Assert.Empty(order.BrokenRulesCollection);

            // The project's own ValidationAttribute, on a value kept in a field of the class.
            order.Delivered = new DateTime(1700, 1, 1);
            Assert.False(order.IsValid);
            order.Delivered = DateTime.Today;
            Assert.True(order.IsValid);
        }

        [Fact]
        public void StringValueChecksRequiredAndItsOwnMaximumLength()
        {
            var value = StringValue.NewStringValue(string.Empty, 5);
            Assert.False(value.IsValid);

            value.Value = "abcdefgh";
            Assert.False(value.IsValid);

            value.Value = "  abc  ";
            Assert.True(value.IsValid);
        }

        [Fact]
        public void SaveInsertsNewObjectAndUpdatesFetchedOneWithTheirChildren()
        {
            var order = TestOrder.NewOrder();
            order.Name = "Bolts";
            order.Contact = new PersonName { FirstName = "Ada", Surname = "Lovelace" };
            order.Lines.Add(TestLine.NewLine("M12"));

            var saved = order.Save();

            Assert.Equal(new[] { "Insert Bolts (in transaction)", "Insert line M12 of Bolts" }, PortalLog.Calls);
            Assert.False(saved.IsNew);
            Assert.False(saved.IsDirty);
            Assert.True(order.IsNew);
            // The saved copy carries the state its MobileObject value wrote in OnGetState.
            Assert.Equal("Lovelace", saved.Contact.Surname);
            Assert.NotSame(order.Contact, saved.Contact);

            PortalLog.Calls.Clear();
            var fetched = FetchStoredOrder("Nuts", "M12", "M16", "M20");
            fetched.Lines[0].Text = "M10";
            fetched.Lines.RemoveAt(1);
            fetched.Lines.Add(TestLine.NewLine("M24"));
            fetched = fetched.Save();

            Assert.Equal(new[]
            {
                "Update Nuts (in transaction)",
                "Delete line M16 of Nuts",
                "Update line M10 of Nuts",
                "Insert line M24 of Nuts"
            }, PortalLog.Calls);
            Assert.False(fetched.IsDirty);
            Assert.All(fetched.Lines, l => Assert.False(l.IsNew));
        }

        [Fact]
        public void FailedSaveLeavesTheObjectAsItWas()
        {
            var order = FetchStoredOrder("Bolts", "M12");
            order.Name = "fail";
            order.Lines[0].Text = "M16";

            var ex = Assert.Throws<DataPortalException>(() => order.Save());

            Assert.IsType<InvalidOperationException>(ex.InnerException);
            Assert.True(order.IsDirty);
            Assert.True(order.Lines[0].IsDirty);
        }

        [Fact]
        public async Task AsyncRuleKeepsObjectBusyUntilItCompletes()
        {
            var code = new TestCode();
            code.Code = "taken";
            Assert.True(code.IsBusy);
            Assert.False(code.IsSavable);

            await code.CheckAllRulesAndWaitForAllRulesToComplete();

            Assert.False(code.IsBusy);
            Assert.False(code.IsValid);

            code.Code = "free";
            await code.CheckAllRulesAndWaitForAllRulesToComplete();
            Assert.True(code.IsValid);
        }

        [Fact]
        public void UniqueValueRuleRejectsADuplicateInTheList()
        {
            var values = IntValueBizs.GetIntValueBizs(new List<int> { 1, 2 });
            Assert.True(values.IsValid);

            values[1].Value = 1;
            Assert.False(values[1].IsValid);
            Assert.False(values.IsValid);

            values[1].Value = 3;
            Assert.True(values.IsValid);
        }
    }
}
