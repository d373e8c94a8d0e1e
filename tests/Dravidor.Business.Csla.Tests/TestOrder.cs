/*
 * Business objects on BusinessBaseMgd for the validation tests. TestOrder is checked by data
 * annotations and writes its insert and update calls to PortalLog, and TestCode is checked by an
 * async rule. Tests create these objects through the data portal and then read their validity, and
 * PortalLog is emptied before every test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Csla;
using Csla.Rules;

namespace Dravidor.Business.Csla.Tests
{
    /// <summary>What the data portal methods of the test objects were called with, in order.</summary>
    public static class PortalLog
    {
        /// <summary>
        /// Shared by every test object and never emptied in this class, so each test has to clear
        /// it before use.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
    }

    /// <summary>A root object on Dravidor.Business.Csla's BusinessBaseMgd.</summary>
    [Serializable]
    public class TestOrder : BusinessBaseMgd<TestOrder>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            // LoadProperty sets the value without running rules or marking the object changed, so
            // assigning Id does not alter validity.
            private set { LoadProperty(IdProperty, value); }
        }

        /// <summary>
        /// "Order name" is the friendly name that appears in the broken rule text.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RegisterPropertyString(p => p.Name, "Order name");
        [Required]
        [StringLength(10)]
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        /// <summary>Kept in a field of the class, as AddressBase keeps its values.</summary>
        public static readonly PropertyInfo<DateTime> DeliveredProperty = RegisterProperty<DateTime>(p => p.Delivered);
        /// <summary>
        /// Starts at today so a new order's date already passes RangeDate; GetProperty and
        /// SetProperty read and write this field instead of a managed value.
        /// </summary>
        private DateTime m_delivered = DateTime.Today;
        [RangeDate]
        public DateTime Delivered
        {
            get { return GetProperty(DeliveredProperty, m_delivered); }
            set { SetProperty(DeliveredProperty, ref m_delivered, value); }
        }

        protected override string FriendlyNameSingular => "Order";
        protected override string FriendlyNamePlural => "Orders";

        public static TestOrder NewOrder() => DataPortal.Create<TestOrder>();

        protected override void DataPortal_Create()
        {
            // Each new order gets a fresh Guid, loaded before the base create runs.
            Id = Guid.NewGuid();
            base.DataPortal_Create();
        }

        protected override void DataPortal_Insert()
        {
            // Insert and Update only record the call with the current name, so a test can tell
            // whether a save reached the portal.
            PortalLog.Calls.Add("Insert " + Name);
        }

        protected override void DataPortal_Update()
        {
            PortalLog.Calls.Add("Update " + Name);
        }
    }

    /// <summary>A code checked by an async rule (as a look-up in the database would be).</summary>
    [Serializable]
    public class TestCode : BusinessBaseMgd<TestCode>
    {
        public static readonly PropertyInfo<string> CodeProperty = RegisterPropertyString(p => p.Code, "Code");
        public string Code
        {
            get { return GetProperty(CodeProperty); }
            set { SetProperty(CodeProperty, value); }
        }

        protected override string FriendlyNameSingular => "Code";
        protected override string FriendlyNamePlural => "Codes";

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            BusinessRules.AddRule(new CodeIsFreeRule(CodeProperty));
        }

        private class CodeIsFreeRule : BusinessRule
        {
            public CodeIsFreeRule(global::Csla.Core.IPropertyInfo primaryProperty)
                : base(primaryProperty)
            {
                // The primary property is added as an input so that Execute can read its value
                // from the context.
                InputProperties.Add(primaryProperty);
                IsAsync = true;
            }

            /// <summary>
            /// The rule ends on a later thread after the delay, and the object reports itself busy
            /// until Complete is called.
            /// </summary>
            protected override async void Execute(IRuleContext context)
            {
                string code = context.GetInputValue<string>(PrimaryProperty);
                await Task.Delay(50);
                // Only the exact text "taken" counts as a duplicate, so any other code passes,
                // including null or empty.
                if (code == "taken") context.AddErrorResultIsNotUnique(PrimaryProperty);
                // Complete is reached on both paths; the error, when added, is recorded before
                // completion.
                context.Complete();
            }
        }
    }
}
