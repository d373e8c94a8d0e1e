/*
 * Keeps a named set of coded values, optionally a flags set, as a CSLA editable root with a child
 * list of value objects, and loads and saves it through Entity Framework. The root fetches its own
 * row and its value rows in code order. On insert or update it writes its own row first, then
 * hands its id and the same EfDbContext to the child list, whose items insert, update or delete
 * their own rows. Names and values are trimmed as they are written, and deleting removes the value
 * rows before the type row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The values a categorical property chooses from, each with its code (for a flags type,
    /// several may be chosen: the codes are bits).
    /// </summary>
    [Serializable]
    public class CategoricalDataType : IdLastChangedBusinessBase<CategoricalDataType>
    {
        #region Properties

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        private string m_name = string.Empty;
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<bool> IsFlagsProperty = RP<bool>(p => p.IsFlags, StringsBiz.Flags);
        private bool m_isFlags;
        public bool IsFlags
        {
            get { return GetProperty(IsFlagsProperty, m_isFlags); }
            set { SetProperty(IsFlagsProperty, ref m_isFlags, value); }
        }

        public static readonly PropertyInfo<CategoricalDataTypeValues> ValuesProperty =
            RegisterProperty<CategoricalDataTypeValues>(p => p.Values, StringsScb.Values);
        public CategoricalDataTypeValues Values
        {
            get { return GetProperty(ValuesProperty); }
        }

        public DisplayValueItems GetDisplayValueItems()
        {
            var items = new DisplayValueItems();
            // Ordered by code, so lists show the values in code order whatever order they were
            // added in.
            foreach (var value in Values.OrderBy(v => v.Code))
                items.Add(value.Value, value.Code);
            return items;
        }

        /// <summary>
        /// The value of the code; for a flags type those of its bits, comma separated. Empty for
        /// an unknown code.
        /// </summary>
        public string ToValue(long code)
        {
            var values = Values.OrderBy(v => v.Code);
            // For a flags type, a value is included when all of its code bits are set in code;
            // code 0 is skipped because it would match every input. With A=1, B=2 and C=4, code 5
            // gives "A, C", while code 0 or 8 gives an empty string.
            if (m_isFlags)
                return string.Join(", ", values.Where(v => v.Code != 0 && (code & v.Code) == v.Code).Select(v => v.Value));
            // For a plain type, the first value with exactly that code is returned, or an empty
            // string when no value has it.
            return values.Where(v => v.Code == code).Select(v => v.Value).FirstOrDefault() ?? string.Empty;
        }

        public override string ToString()
        {
            return m_name;
        }

        #endregion

        #region Factory Methods

        public static CategoricalDataType NewCategoricalDataType()
        {
            return DataPortal.Create<CategoricalDataType>();
        }

        public static CategoricalDataType GetCategoricalDataType(Guid id)
        {
            return DataPortal.Fetch<CategoricalDataType>(id);
        }

        public static async Task<CategoricalDataType> GetCategoricalDataTypeAsync(Guid id)
        {
            return await DataPortal.FetchAsync<CategoricalDataType>(id);
        }

        /// <summary>
        /// Deletes the type with its values; refused while a property type uses it.
        /// </summary>
        public static async Task DeleteCategoricalDataTypeAsync(Guid id)
        {
            await DataPortal.DeleteAsync<CategoricalDataType>(id);
        }

        public CategoricalDataType()
        {
        }

        #endregion

        #region Data Access

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The id is made here, so it is known before the first save, and NewData sends it with
            // the row.
            m_id = Guid.NewGuid();
            // Starts with an empty value list, so Values is never null on a new type.
            LoadProperty(ValuesProperty, DataPortal.CreateChild<CategoricalDataTypeValues>());
            BusinessRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                var data = context.CategoricalDataTypes.FirstOrDefault(c => c.Id == id);
                // A missing id throws instead of returning an empty object.
                if (data == null)
                    throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.CategoricalDataType, id));
                m_id = data.Id;
                m_name = data.Name;
                m_isFlags = data.IsFlags;
                m_lastChanged = data.LastChanged;
                var values = context.CategoricalDataTypeValues.Where(v => v.CategoricalDataTypeId == id).OrderBy(v => v.Code).ToArray();
                // Wrapping the array in object[] passes it to Child_Fetch as one argument; passed
                // bare, the array would be taken as the params list itself and spread into
                // separate arguments.
                LoadProperty(ValuesProperty, DataPortal.FetchChild<CategoricalDataTypeValues>(new object[] { values }));
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                var data = NewData();
                context.CategoricalDataTypes.Add(data);
                // The type row is saved before the children, so it exists when their rows, which
                // carry its id, are added; the saved entity's LastChanged is then copied back.
                context.SaveChanges();
                m_lastChanged = data.LastChanged;
                DataPortal.UpdateChild(ReadProperty(ValuesProperty), m_id, context);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // The own row is only written when its own fields changed. The value list is saved
                // either way, and UpdateChild passes m_id and the shared context to each child's
                // Child_Insert, Child_Update or Child_DeleteSelf.
                if (IsSelfDirty)
                {
                    var data = NewData();
                    // The LastChanged loaded earlier goes with the attached row; after
                    // SaveChanges, the value on the entity is copied back for the next save.
                    data.LastChanged = m_lastChanged;
                    context.AttachAsModified(data);
                    context.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                DataPortal.UpdateChild(ReadProperty(ValuesProperty), m_id, context);
            }
        }

        private Dravidor.Cooperative.DalEf.CategoricalDataType NewData()
        {
            // Trims m_name on the object too, so the object matches the saved row; for example, "
            // Colour " is both saved and kept as "Colour".
            return new Dravidor.Cooperative.DalEf.CategoricalDataType { Id = m_id, Name = m_name = m_name.Trim(), IsFlags = m_isFlags };
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a loaded object goes through the same path as deleting by id.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // Value rows are deleted one by one by key before the type row, so no value row is
                // left holding the id of a removed type.
                foreach (var valueId in context.CategoricalDataTypeValues.Where(v => v.CategoricalDataTypeId == id).Select(v => v.Id).ToArray())
                    context.DeleteByPK<Dravidor.Cooperative.DalEf.CategoricalDataTypeValue>(valueId);
                context.DeleteByPK<Dravidor.Cooperative.DalEf.CategoricalDataType>(id);
            }
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.CategoricalDataType; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.CategoricalDataTypes; }
        }
    }

    /// <summary>
    /// The coded values of a categorical data type.
    /// </summary>
    [Serializable]
    public class CategoricalDataTypeValues : CoreBusinessListBase<CategoricalDataTypeValues, CategoricalDataTypeValue>
    {
        public CategoricalDataTypeValues()
        {
        }

        private void Child_Fetch(Dravidor.Cooperative.DalEf.CategoricalDataTypeValue[] data)
        {
            // List events are off while the fetched items are added and turned back on afterwards,
            // so a bound view gets no event for each item.
            RaiseListChangedEvents = false;
            foreach (var value in data)
                Add(DataPortal.FetchChild<CategoricalDataTypeValue>(value));
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A value of a categorical data type and its code.
    /// </summary>
    [Serializable]
    public class CategoricalDataTypeValue : IdLastChangedBusinessBase<CategoricalDataTypeValue>
    {
        public static readonly PropertyInfo<long> CodeProperty = RP<long>(p => p.Code, StringsBiz.Code);
        private long m_code;
        public long Code
        {
            get { return GetProperty(CodeProperty, m_code); }
            set { SetProperty(CodeProperty, ref m_code, value); }
        }

        public static readonly PropertyInfo<string> ValueProperty = RP<string>(p => p.Value, StringsBiz.Value);
        private string m_value = string.Empty;
        [Required]
        [StringLength(50)]
        public string Value
        {
            get { return GetProperty(ValueProperty, m_value); }
            set { SetProperty(ValueProperty, ref m_value, value); }
        }

        public override string ToString()
        {
            return m_value;
        }

        public CategoricalDataTypeValue()
        {
        }

        private void Child_Fetch(Dravidor.Cooperative.DalEf.CategoricalDataTypeValue data)
        {
            m_id = data.Id;
            m_code = data.Code;
            m_value = data.Value;
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Called by the parent's UpdateChild with the parent id and the shared context; the row is
        /// saved at once and its LastChanged copied back.
        /// </summary>
        private void Child_Insert(Guid categoricalDataTypeId, EfDbContext context)
        {
            var data = NewData(categoricalDataTypeId);
            context.CategoricalDataTypeValues.Add(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void Child_Update(Guid categoricalDataTypeId, EfDbContext context)
        {
            var data = NewData(categoricalDataTypeId);
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Removes the row by its own id; the parent id is passed in by UpdateChild but is not used
        /// here.
        /// </summary>
        private void Child_DeleteSelf(Guid categoricalDataTypeId, EfDbContext context)
        {
            context.DeleteByPK<Dravidor.Cooperative.DalEf.CategoricalDataTypeValue>(m_id);
        }

        private Dravidor.Cooperative.DalEf.CategoricalDataTypeValue NewData(Guid categoricalDataTypeId)
        {
            // Trims m_value on the object as well, as the parent's NewData does for the name.
            return new Dravidor.Cooperative.DalEf.CategoricalDataTypeValue
            {
                Id = m_id,
                CategoricalDataTypeId = categoricalDataTypeId,
                Code = m_code,
                Value = m_value = m_value.Trim(),
            };
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Value; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Values; }
        }
    }
}
