/*
 * Loads, edits and saves the ordered list of values for one CommonStringType through the CSLA data
 * portal and Entity Framework Core. A fetch reads the rows of the requested type, builds a
 * CommonString child from each row and keeps the type on the list, so that ToString and every
 * later save know which type they belong to. New items are created as children at the end of the
 * sort order. Saving runs inside a transaction scope and hands the shared DbContext and the type
 * to the base class's Child_Update; the child's insert, update and delete methods take that same
 * context and type pair.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The values offered for one kind of text (address types, drawing tags, issue subjects, ...),
    /// in the order they are offered, edited together.
    /// </summary>
    [Serializable]
    public class CommonStrings : SortOrderListBase<CommonStrings, CommonString>
    {
        /// <summary>
        /// Set only by DataPortal_Fetch. It is not read back from each row but written into every
        /// row by NewData when the list saves, so a list always saves all its values under one
        /// type.
        /// </summary>
        public CommonStringType Type { get; private set; }

        public static CommonStrings GetCommonStrings(CommonStringType type)
        {
            return DataPortal.Fetch<CommonStrings>(type);
        }

        public static async Task<CommonStrings> GetCommonStringsAsync(CommonStringType type)
        {
            return await DataPortal.FetchAsync<CommonStrings>(type);
        }

        /// <summary>The values of the type, in their order.</summary>
        public static string[] GetValues(CommonStringType type)
        {
            // Each call runs a fresh data-portal fetch and keeps nothing between calls, so two
            // calls in a row read the table twice.
            return GetCommonStrings(type).GetSortedItems().Select(s => s.Value).ToArray();
        }

        public static async Task<string[]> GetValuesAsync(CommonStringType type)
        {
            var commonStrings = await GetCommonStringsAsync(type);
            return commonStrings.GetSortedItems().Select(s => s.Value).ToArray();
        }

        protected override object AddNewCore()
        {
            var item = DataPortal.CreateChild<CommonString>();
            // New values go to the end of the order.
            item.SortOrder = NextSortOrder;
            Add(item);
            return item;
        }

        public override string ToString()
        {
            return Type.GetFriendlyNamePlural();
        }

        private void DataPortal_Fetch(CommonStringType type)
        {
            // List-changed events are off while the children are added, so bound views get no
            // notification for each row. They are turned back on once the order has been
            // normalised.
            RaiseListChangedEvents = false;
            Type = type;
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // The enum is cast once outside the query, so the filter compares the stored
                // integer column with a plain int.
                int value = (int)type;
                // Rows with equal SortOrder come out alphabetically by value, which gives ties a
                // fixed order before any renumbering. ToArray ends the query before any child
                // object is built.
                foreach (var data in manager.DbContext.CommonStrings.Where(s => s.Type == value).OrderBy(s => s.SortOrder).ThenBy(s => s.Value).ToArray())
                    Add(DataPortal.FetchChild<CommonString>(data));
            }
            NormaliseSortOrderIfAnyLessThan0();
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The order is made 0, 1, 2, ... before the values are written.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                Child_Update(manager.DbContext, Type);
        }
    }

    /// <summary>
    /// One value of a CommonStrings list.
    /// </summary>
    [Serializable]
    public class CommonString : SortOrderBusinessBase<CommonString>, IHasId
    {
        private Guid m_id;
        private string m_value = string.Empty;
        private DateTime m_lastChanged;

        public Guid Id
        {
            get { return m_id; }
        }

        public static readonly PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsBiz.Value);
        [Required]
        [StringLength(255)]
        public string Value
        {
            get { return GetProperty(ValueProperty, m_value); }
            set { SetProperty(ValueProperty, ref m_value, value); }
        }

        public override string ToString()
        {
            return m_value;
        }

        protected override string FriendlyNameSingular => StringsBiz.Value;
        protected override string FriendlyNamePlural => StringsBiz.Values;

        #region Data Access

        protected override void Child_Create()
        {
            // The id is made on the client when the child is created, so NewData can write it on
            // insert and no key has to come back from the database.
            m_id = Guid.NewGuid();
            base.Child_Create();
        }

        /// <summary>
        /// Writes the fields directly, so loading runs no rules and leaves the child unchanged.
        /// LastChanged is kept so the next update can send it back.
        /// </summary>
        private void Child_Fetch(Dravidor.Cooperative.DalEf.CommonString data)
        {
            m_id = data.Id;
            m_value = data.Value;
            m_sortOrder = data.SortOrder;
            m_lastChanged = data.LastChanged;
        }

        private void Child_Insert(EfDbContext context, CommonStringType type)
        {
            var data = NewData(type);
            context.CommonStrings.Add(data);
            context.SaveChanges();
            // The LastChanged on the entity after SaveChanges is kept so the next update of this
            // child sends that value.
            m_lastChanged = data.LastChanged;
        }

        private void Child_Update(EfDbContext context, CommonStringType type)
        {
            var data = NewData(type);
            // The row is rebuilt from the fields and only LastChanged comes from the fetch, so
            // every column is written, not just the edited one.
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void Child_DeleteSelf(EfDbContext context, CommonStringType type)
        {
            context.DeleteByPK<Dravidor.Cooperative.DalEf.CommonString>(m_id);
        }

        private Dravidor.Cooperative.DalEf.CommonString NewData(CommonStringType type)
        {
            return new Dravidor.Cooperative.DalEf.CommonString
            {
                Id = m_id,
                Type = (int)type,
                Value = m_value = m_value.Trim(),
                SortOrder = m_sortOrder,
            };
        }

        #endregion
    }
}
