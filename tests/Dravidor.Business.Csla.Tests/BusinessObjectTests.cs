/*
 * Checks validation on the CSLA test objects: data annotation rules, maximum lengths, an async
 * rule and a uniqueness rule across a list. PortalLog is static, so parallel tests are turned off
 * for the assembly, and the constructor, which xUnit runs before every test, empties the log.
 */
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
        }

        [Fact]
        public void DataAnnotationBreachesMakeObjectInvalidAndNotSavable()
        {
            var order = TestOrder.NewOrder();
            // [Required]: checked when the new object is created.
            Assert.False(order.IsValid);
            // The broken rule text uses the friendly name registered for Name, not the property
            // name.
            Assert.Contains("Order name", order.BrokenRulesCollection.ToString());

            order.Name = "Washers";
            Assert.True(order.IsSavable);

            // [StringLength(10)]
            order.Name = "Spring washers";
            // "Spring washers" is 14 characters, over the limit of 10, and it is the only broken
            // rule.
            Assert.False(order.IsValid);
            Assert.False(order.IsSavable);
            Assert.Single(order.BrokenRulesCollection);
            // Saving an invalid object throws before any data portal method runs, so nothing is
            // logged.
            Assert.Throws<InvalidOperationException>(() => order.Save());
            Assert.Empty(PortalLog.Calls);

            order.Name = "Washers";
            Assert.True(order.IsValid);
            Assert.Empty(order.BrokenRulesCollection);

            // The project's own ValidationAttribute, on a value kept in a field of the class.
            order.Delivered = new DateTime(1700, 1, 1);
            // A date in 1700 is rejected by RangeDate, and today's date passes.
            Assert.False(order.IsValid);
            order.Delivered = DateTime.Today;
            Assert.True(order.IsValid);
        }

        [Fact]
        public void StringValueChecksRequiredAndItsOwnMaximumLength()
        {
            var value = StringValue.NewStringValue(string.Empty, 5);
            Assert.False(value.IsValid);

            // Eight characters is over the limit of 5. "  abc  " passes although it is seven
            // characters long, so the surrounding spaces do not count against the limit.
            value.Value = "abcdefgh";
            Assert.False(value.IsValid);

            value.Value = "  abc  ";
            Assert.True(value.IsValid);
        }

        [Fact]
        public void FileNameEditChecksItsOwnMaximumLength()
        {
            // "drawing.dwg" has 11 characters, over the limit of 8. "plan.dwg" has exactly 8 and
            // is valid, so the limit is inclusive.
            var edit = FileNameEdit.NewFileNameEdit("drawing.dwg", 8);
            Assert.False(edit.IsValid);

            edit.FileName = "plan.dwg";
            Assert.True(edit.IsValid);
        }

        [Fact]
        public async Task AsyncRuleKeepsObjectBusyUntilItCompletes()
        {
            var code = new TestCode();
            code.Code = "taken";
            // Setting Code starts the async rule, and the object stays busy, and so cannot be
            // saved, until the rule completes.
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

            // Giving the second item the first item's value breaks the rule on that item and makes
            // the whole list invalid.
            values[1].Value = 1;
            Assert.False(values[1].IsValid);
            Assert.False(values.IsValid);

            values[1].Value = 3;
            Assert.True(values.IsValid);
        }
    }
}
