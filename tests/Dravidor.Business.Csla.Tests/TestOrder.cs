using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using Csla;
using Csla.Rules;

namespace Dravidor.Business.Csla.Tests
{
    /// <summary>What the data portal methods of the test objects were called with, in order.</summary>
    public static class PortalLog
    {
        public static readonly List<string> Calls = new List<string>();

        /// <summary>Rows "in the database": order id to name and line texts.</summary>
        public static readonly Dictionary<Guid, Tuple<string, string[]>> Orders = new Dictionary<Guid, Tuple<string, string[]>>();

        public static string InTransaction => Transaction.Current != null ? " (in transaction)" : string.Empty;
    }

    /// <summary>A root object on 020's BusinessBaseMgd with a child list and a MobileObject value.</summary>
    [Serializable]
    public class TestOrder : BusinessBaseMgd<TestOrder>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            private set { LoadProperty(IdProperty, value); }
        }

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
        private DateTime m_delivered = DateTime.Today;
        [RangeDate]
        public DateTime Delivered
        {
            get { return GetProperty(DeliveredProperty, m_delivered); }
            set { SetProperty(DeliveredProperty, ref m_delivered, value); }
        }

        public static readonly PropertyInfo<PersonName> ContactProperty = RegisterProperty<PersonName>(p => p.Contact);
        public PersonName Contact
        {
            get { return GetProperty(ContactProperty); }
            set { SetProperty(ContactProperty, value); }
        }

        public static readonly PropertyInfo<TestLines> LinesProperty = RegisterProperty<TestLines>(p => p.Lines, "Lines", RelationshipTypes.Child);
        public TestLines Lines
        {
            get { return GetProperty(LinesProperty); }
        }

        protected override string FriendlyNameSingular => "Order";
        protected override string FriendlyNamePlural => "Orders";

        public static TestOrder NewOrder() => DataPortal.Create<TestOrder>();

        public static TestOrder GetOrder(Guid id) => DataPortal.Fetch<TestOrder>(id);

        protected override void DataPortal_Create()
        {
            Id = Guid.NewGuid();
            LoadProperty(LinesProperty, DataPortal.CreateChild<TestLines>());
            base.DataPortal_Create();
        }

        private void DataPortal_Fetch(Guid id)
        {
            var row = PortalLog.Orders[id];
            using (BypassPropertyChecks)
            {
                Id = id;
                Name = row.Item1;
            }
            LoadProperty(LinesProperty, DataPortal.FetchChild<TestLines>(row.Item2.ToList()));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            PortalLog.Calls.Add("Insert " + Name + PortalLog.InTransaction);
            DataPortal.UpdateChild(ReadProperty(LinesProperty), this);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            PortalLog.Calls.Add("Update " + Name + PortalLog.InTransaction);
            DataPortal.UpdateChild(ReadProperty(LinesProperty), this);
            if (Name == "fail") throw new InvalidOperationException("database refused");
        }
    }

    [Serializable]
    public class TestLines : CoreBusinessListBase<TestLines, TestLine>
    {
        private void Child_Fetch(List<string> texts)
        {
            RaiseListChangedEvents = false;
            foreach (var text in texts) Add(DataPortal.FetchChild<TestLine>(text));
            RaiseListChangedEvents = true;
        }
    }

    [Serializable]
    public class TestLine : BusinessBaseMgd<TestLine>
    {
        public static readonly PropertyInfo<string> TextProperty = RegisterPropertyString(p => p.Text, "Text");
        public string Text
        {
            get { return GetProperty(TextProperty); }
            set { SetProperty(TextProperty, value); }
        }

        protected override string FriendlyNameSingular => "Line";
        protected override string FriendlyNamePlural => "Lines";

        public static TestLine NewLine(string text)
        {
            var line = DataPortal.CreateChild<TestLine>();
            line.Text = text;
            return line;
        }

        private void Child_Fetch(string text)
        {
            LoadProperty(TextProperty, text);
        }

        private void Child_Insert(TestOrder order) => PortalLog.Calls.Add("Insert line " + Text + " of " + order.Name);

        private void Child_Update(TestOrder order) => PortalLog.Calls.Add("Update line " + Text + " of " + order.Name);

        private void Child_DeleteSelf(TestOrder order) => PortalLog.Calls.Add("Delete line " + Text + " of " + order.Name);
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
                InputProperties.Add(primaryProperty);
                IsAsync = true;
            }

            protected override async void Execute(IRuleContext context)
            {
                string code = context.GetInputValue<string>(PrimaryProperty);
                await Task.Delay(50);
                if (code == "taken") context.AddErrorResultIsNotUnique(PrimaryProperty);
                context.Complete();
            }
        }
    }
}
