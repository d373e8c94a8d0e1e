/*
 * Defines a generic class and its ordered properties, loads and saves them with Entity Framework
 * through the Csla data portal, and deletes a class together with its objects. Fetching projects
 * each property row, with its property type's name, data type and unit, into a
 * GenericClassPropertyData, and each of these builds one GenericClassProperty child. Saving writes
 * the class row, renumbers the properties by list position, and then lets Csla insert, update or
 * delete each child with the same context in one transaction. The projects' extended data class
 * may have no row yet: fetching it yields a new empty class, and EnsureExists adds its row on
 * demand.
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
    /// A class of generic objects: the properties (each of a property type) its objects have
    /// values for, in their order. A deprecated property keeps its stored values but its objects
    /// no longer show it.
    /// </summary>
    [Serializable]
    public class GenericClass : IdLastChangedBusinessBase<GenericClass>
    {
        /// <summary>
        /// The class whose properties the projects' extended data (and the borders' extended
        /// data) have.
        /// </summary>
        public static readonly Guid PROJECT_EXTENDED_DATA_ID = new Guid("00000000-0000-0000-0000-000000000100");

        #region Properties

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// Starts empty, so a class that has just been created and has no name set still has a
        /// non-null name to trim and show.
        /// </summary>
        private string m_name = string.Empty;
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        /// <summary>
        /// Registered without a backing field, so Csla holds the child list itself and counts its
        /// changes as changes of the class. There is no setter: the list is loaded once with
        /// LoadProperty, on create or fetch, and is only changed in place after that.
        /// </summary>
        public static readonly PropertyInfo<GenericClassProperties> PropertiesProperty =
            RegisterProperty<GenericClassProperties>(p => p.Properties, StringsBiz.Properties);
        public GenericClassProperties Properties
        {
            get { return GetProperty(PropertiesProperty); }
        }

        public override string ToString()
        {
            return m_name;
        }

        #endregion

        #region Factory Methods

        public static GenericClass NewGenericClass()
        {
            // Runs DataPortal_Create locally (RunLocal), so a new class with a fresh id and an
            // empty property list is made without reaching the database.
            return DataPortal.Create<GenericClass>();
        }

        /// <summary>
        /// A new class with the name and the properties of copyFrom.
        /// </summary>
        public static GenericClass NewGenericClass(GenericClass copyFrom)
        {
            // Csla passes copyFrom to the matching DataPortal_Create overload. The copy and each
            // of its properties get new ids, so saving the copy inserts new rows and leaves those
            // of copyFrom untouched.
            return DataPortal.Create<GenericClass>(copyFrom);
        }

        public static GenericClass GetGenericClass(Guid id)
        {
            // Runs DataPortal_Fetch. An id with no row throws InvalidOperationException, except
            // for the projects' extended data id.
            return DataPortal.Fetch<GenericClass>(id);
        }

        public static async Task<GenericClass> GetGenericClassAsync(Guid id)
        {
            // The asynchronous form of GetGenericClass, with the same DataPortal_Fetch and the
            // same handling of a missing row.
            return await DataPortal.FetchAsync<GenericClass>(id);
        }

        /// <summary>
        /// The class of the projects' extended data; with no properties while none are set up.
        /// </summary>
        public static GenericClass GetProjectExtendedDataGenericClass()
        {
            // Never fails for a missing row. In that case the class comes back new (IsNew), named
            // by StringsScb.ExtendedData, and saving it inserts it.
            return GetGenericClass(PROJECT_EXTENDED_DATA_ID);
        }

        /// <summary>
        /// Deletes the class with its objects (and the objects below them) and its properties.
        /// </summary>
        public static async Task DeleteGenericClassAsync(Guid id)
        {
            // Csla runs DataPortal_Delete with the id, so the class does not have to be fetched
            // before it is deleted.
            await DataPortal.DeleteAsync<GenericClass>(id);
        }

        public GenericClass()
        {
        }

        #endregion

        #region Data Access

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The id is made here rather than by the database, so it is known before the insert,
            // and NewData writes it as the row's key.
            m_id = Guid.NewGuid();
            LoadProperty(PropertiesProperty, GenericClassProperties.NewGenericClassProperties());
            // Checking the rules at once means a new class with an empty name already shows the
            // Required rule as broken, before anyone edits it.
            BusinessRules.CheckRules();
        }

        [RunLocal]
        private void DataPortal_Create(GenericClass copyFrom)
        {
            m_id = Guid.NewGuid();
            // Only the name and the properties are copied. m_lastChanged keeps its default, as for
            // any new class.
            m_name = copyFrom.Name;
            LoadProperty(PropertiesProperty, GenericClassProperties.NewGenericClassProperties(copyFrom.Properties));
            BusinessRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid id)
        {
            // Set before the lookup, so even the extended data class that has no row yet carries
            // the requested id.
            m_id = id;
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                var data = context.GenericClasses.FirstOrDefault(c => c.Id == id);
                if (data == null)
                {
                    // Only the extended data id may be missing. With PROJECT_EXTENDED_DATA_ID and
                    // no row, the result is a new empty class; any other missing id throws, with
                    // the class's friendly name and the id in the message.
                    if (id != PROJECT_EXTENDED_DATA_ID)
                        throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.GenericClass, id));
                    // Not stored yet: saving it inserts it.
                    m_name = StringsScb.ExtendedData;
                    LoadProperty(PropertiesProperty, GenericClassProperties.NewGenericClassProperties());
                    // MarkNew makes the next save run DataPortal_Insert. DataPortal_Update would
                    // instead try to attach a row that does not exist.
                    MarkNew();
                    return;
                }
                m_name = data.Name;
                // Kept so that the next update can send back the LastChanged that was read here.
                m_lastChanged = data.LastChanged;
                // Properties are read in SortOrder, so list position equals stored order. The
                // projection follows the property type and its unit type inside the query, so each
                // row already holds the name, data type, categorical type and unit symbol, and no
                // query is needed per property.
                var properties = context.GenericClassProperties
                    .Where(p => p.GenericClassId == id)
                    .OrderBy(p => p.SortOrder)
                    .Select(p => new GenericClassPropertyData
                    {
                        Id = p.Id,
                        LastChanged = p.LastChanged,
                        PropertyTypeId = p.PropertyTypeId,
                        PropertyTypeName = p.PropertyType.Name,
                        DataType = p.PropertyType.DataType,
                        CategoricalDataTypeId = p.PropertyType.CategoricalDataTypeId,
                        UnitSymbol = p.PropertyType.UnitType.Symbol,
                        MinIntegerValue = p.MinIntegerValue,
                        MaxIntegerValue = p.MaxIntegerValue,
                        MinDecimalValue = p.MinDecimalValue,
                        MaxDecimalValue = p.MaxDecimalValue,
                        MinStringLength = p.MinStringLength,
                        MaxStringLength = p.MaxStringLength,
                        IsDeprecated = p.IsDeprecated,
                        SortOrder = p.SortOrder,
                    })
                    .ToArray();
                // Hands the ready rows to the list, which makes one GenericClassProperty from
                // each, in the order read.
                LoadProperty(PropertiesProperty, GenericClassProperties.GetGenericClassProperties(properties));
            }
        }

        /// <summary>
        /// The TransactionScope makes the class row and all property rows commit or roll back
        /// together. If writing a property fails, the class row just inserted does not remain.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                var data = NewData();
                context.GenericClasses.Add(data);
                // Saving before UpdateProperties makes the class row exist before the property
                // rows that carry its id are added.
                context.SaveChanges();
                // Keeps the LastChanged that the entity holds after saving, for the next update.
                m_lastChanged = data.LastChanged;
                UpdateProperties(context);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // Only a change to the class itself, which here is its name, writes the class row.
                // When only the properties changed, the class row and its LastChanged stay as they
                // are.
                if (IsSelfDirty)
                {
                    var data = NewData();
                    // The attached entity carries the LastChanged read earlier. The value it holds
                    // after SaveChanges is kept for the next save.
                    data.LastChanged = m_lastChanged;
                    context.AttachAsModified(data);
                    context.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }
                UpdateProperties(context);
            }
        }

        /// <summary>
        /// The properties keep the order of the list.
        /// </summary>
        private void UpdateProperties(EfDbContext context)
        {
            var properties = ReadProperty(PropertiesProperty);
            // Renumbers by position so the stored order follows the list. For example, with [A(0),
            // B(1), C(2)] and B removed, C gets 1 and is written again; A keeps 0 and, through the
            // SortOrder setter, stays clean.
            for (int i = 0; i < properties.Count; i++)
                properties[i].SortOrder = i;
            // Csla calls each child's Child_Insert, Child_Update or Child_DeleteSelf with these
            // two arguments (the class id and the context), so those methods must keep this
            // parameter list. Removed properties reach Child_DeleteSelf.
            DataPortal.UpdateChild(properties, m_id, context);
        }

        private Dravidor.Cooperative.DalEf.GenericClass NewData()
        {
            // The trimmed name goes into the row and back into m_name, so the object shows what
            // was stored. For example, "  Soil " is saved and kept as "Soil".
            return new Dravidor.Cooperative.DalEf.GenericClass { Id = m_id, Name = m_name = m_name.Trim() };
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a class that has been marked deleted and then saved uses the same path as
            // deleting by id, with its own id.
            DataPortal_Delete(m_id);
        }

        /// <summary>
        /// The objects go first (dbo.GenericObjectDelete, with the objects below them); the
        /// properties and their values go with the class.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var context = manager.DbContext;
                // The object ids are read into an array first, so that query has finished before
                // GenericObjectDelete runs on the same context for each id.
                foreach (var objectId in context.GenericObjects.Where(o => o.GenericClassId == id).Select(o => o.Id).ToArray())
                    context.GenericObjectDelete(objectId);
                // Deletes by key without loading the class row first.
                context.DeleteByPK<Dravidor.Cooperative.DalEf.GenericClass>(id);
            }
        }

        /// <summary>
        /// Adds the row of the projects' extended data class when the database has none yet, so
        /// that objects of it can be saved.
        /// </summary>
        internal static void EnsureExists(EfDbContext context, Guid genericClassId)
        {
            // Only the extended data class is ever added here; for any other id the method does
            // nothing.
            if (genericClassId != PROJECT_EXTENDED_DATA_ID) return;
            // If the row already exists nothing happens, so repeated calls, one for each object
            // inserted, add nothing more.
            if (context.GenericClasses.Any(c => c.Id == genericClassId)) return;
            // Uses the same name as the fallback in DataPortal_Fetch, so the stored row matches
            // what was shown before it existed. The class starts with no properties.
            context.GenericClasses.Add(new Dravidor.Cooperative.DalEf.GenericClass { Id = genericClassId, Name = StringsScb.ExtendedData });
            // Saved at once, so the object row inserted right after in GenericObject.Child_Insert
            // can refer to this class.
            context.SaveChanges();
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.GenericClass; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.GenericClasses; }
        }
    }

    /// <summary>
    /// A flat row filled by the fetch projection and read once by GenericClassProperty.Child_Fetch.
    /// DataType stays a byte until the child casts it to DataTypeEnum. A null CategoricalDataTypeId
    /// or UnitSymbol becomes Guid.Empty or empty there.
    /// </summary>
    [Serializable]
    internal class GenericClassPropertyData
    {
        public Guid Id { get; set; }
        public DateTime LastChanged { get; set; }
        public Guid PropertyTypeId { get; set; }
        public string PropertyTypeName { get; set; }
        public byte DataType { get; set; }
        public Guid? CategoricalDataTypeId { get; set; }
        public string UnitSymbol { get; set; }
        public long MinIntegerValue { get; set; }
        public long MaxIntegerValue { get; set; }
        public double MinDecimalValue { get; set; }
        public double MaxDecimalValue { get; set; }
        public int MinStringLength { get; set; }
        public int MaxStringLength { get; set; }
        public bool IsDeprecated { get; set; }
        public int SortOrder { get; set; }
    }

    /// <summary>
    /// A property of a generic class: its property type (whose name, data type and unit it shows)
    /// and the bounds of its values.
    /// </summary>
    [Serializable]
    public class GenericClassProperty : IdLastChangedBusinessBase<GenericClassProperty>
    {
        #region Properties

        public static readonly PropertyInfo<Guid> PropertyTypeIdProperty = RP<Guid>(p => p.PropertyTypeId, StringsScb.PropertyType);
        /// <summary>
        /// Required by the GuidRequiredRule added in AddBusinessRules, which is checked when a
        /// property is created as a copy.
        /// </summary>
        private Guid m_propertyTypeId;
        public Guid PropertyTypeId
        {
            get { return GetProperty(PropertyTypeIdProperty, m_propertyTypeId); }
            set { SetProperty(PropertyTypeIdProperty, ref m_propertyTypeId, value); }
        }

        /// <summary>
        /// PropertyTypeName, DataType, CategoricalDataTypeId and UnitSymbol are plain fields, not
        /// Csla properties. They are set only by Child_Fetch or by copying in Child_Create, Csla
        /// does not track their changes, and NewData does not write them. Changing PropertyTypeId
        /// leaves them as they were until the class is fetched again.
        /// </summary>
        private string m_propertyTypeName = string.Empty;
        /// <summary>
        /// The name of the property (that of its property type, as read).
        /// </summary>
        public string PropertyTypeName
        {
            get { return m_propertyTypeName; }
        }

        private DataTypeEnum m_dataType;
        public DataTypeEnum DataType
        {
            get { return m_dataType; }
        }

        /// <summary>
        /// Guid.Empty when the property type has no categorical data type.
        /// </summary>
        private Guid m_categoricalDataTypeId;
        public Guid CategoricalDataTypeId
        {
            get { return m_categoricalDataTypeId; }
        }

        private string m_unitSymbol = string.Empty;
        public string UnitSymbol
        {
            get { return m_unitSymbol; }
        }

        public static readonly PropertyInfo<long> MinIntegerValueProperty = RP<long>(p => p.MinIntegerValue, StringsScb.MinIntegerValue);
        private long m_minIntegerValue;
        public long MinIntegerValue
        {
            get { return GetProperty(MinIntegerValueProperty, m_minIntegerValue); }
            set { SetProperty(MinIntegerValueProperty, ref m_minIntegerValue, value); }
        }

        public static readonly PropertyInfo<long> MaxIntegerValueProperty = RP<long>(p => p.MaxIntegerValue, StringsScb.MaxIntegerValue);
        private long m_maxIntegerValue;
        public long MaxIntegerValue
        {
            get { return GetProperty(MaxIntegerValueProperty, m_maxIntegerValue); }
            set { SetProperty(MaxIntegerValueProperty, ref m_maxIntegerValue, value); }
        }

        public static readonly PropertyInfo<double> MinDecimalValueProperty = RP<double>(p => p.MinDecimalValue, StringsScb.MinDecimalValue);
        private double m_minDecimalValue;
        public double MinDecimalValue
        {
            get { return GetProperty(MinDecimalValueProperty, m_minDecimalValue); }
            set { SetProperty(MinDecimalValueProperty, ref m_minDecimalValue, value); }
        }

        public static readonly PropertyInfo<double> MaxDecimalValueProperty = RP<double>(p => p.MaxDecimalValue, StringsScb.MaxDecimalValue);
        private double m_maxDecimalValue;
        public double MaxDecimalValue
        {
            get { return GetProperty(MaxDecimalValueProperty, m_maxDecimalValue); }
            set { SetProperty(MaxDecimalValueProperty, ref m_maxDecimalValue, value); }
        }

        public static readonly PropertyInfo<int> MinStringLengthProperty = RP<int>(p => p.MinStringLength, StringsScb.MinStringLength);
        private int m_minStringLength;
        public int MinStringLength
        {
            get { return GetProperty(MinStringLengthProperty, m_minStringLength); }
            set { SetProperty(MinStringLengthProperty, ref m_minStringLength, value); }
        }

        public static readonly PropertyInfo<int> MaxStringLengthProperty = RP<int>(p => p.MaxStringLength, StringsScb.MaxStringLength);
        private int m_maxStringLength;
        public int MaxStringLength
        {
            get { return GetProperty(MaxStringLengthProperty, m_maxStringLength); }
            set { SetProperty(MaxStringLengthProperty, ref m_maxStringLength, value); }
        }

        public static readonly PropertyInfo<bool> IsDeprecatedProperty = RP<bool>(p => p.IsDeprecated, StringsScb.Deprecated);
        private bool m_isDeprecated;
        public bool IsDeprecated
        {
            get { return GetProperty(IsDeprecatedProperty, m_isDeprecated); }
            set { SetProperty(IsDeprecatedProperty, ref m_isDeprecated, value); }
        }

        private int m_sortOrder;
        public int SortOrder
        {
            get { return m_sortOrder; }
            // Only this assembly sets the order, and in practice UpdateProperties does so just
            // before saving.
            internal set
            {
                // An unchanged order returns early so that it does not mark the property dirty.
                // Only properties whose position changed are written again.
                if (m_sortOrder == value) return;
                m_sortOrder = value;
                // MarkDirty is called by hand because the field is assigned directly rather than
                // through SetProperty.
                MarkDirty();
            }
        }

        public override string ToString()
        {
            return m_propertyTypeName;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Added after the base rules, so the base class's rules still apply.
            BusinessRules.AddRule(new GuidRequiredRule(PropertyTypeIdProperty));
        }

        #endregion

        #region Data Access

        internal static GenericClassProperty NewGenericClassProperty(GenericClassProperty copyFrom)
        {
            // Used when a whole class is copied, through GenericClassProperties.Child_Create.
            return DataPortal.CreateChild<GenericClassProperty>(copyFrom);
        }

        internal static GenericClassProperty GetGenericClassProperty(GenericClassPropertyData data)
        {
            return DataPortal.FetchChild<GenericClassProperty>(data);
        }

        public GenericClassProperty()
        {
        }

        private void Child_Create(GenericClassProperty copyFrom)
        {
            // A new id makes the copy a row of its own when saved. m_lastChanged is not copied, as
            // for any new property.
            m_id = Guid.NewGuid();
            m_propertyTypeId = copyFrom.m_propertyTypeId;
            m_propertyTypeName = copyFrom.m_propertyTypeName;
            m_dataType = copyFrom.m_dataType;
            m_categoricalDataTypeId = copyFrom.m_categoricalDataTypeId;
            m_unitSymbol = copyFrom.m_unitSymbol;
            m_minIntegerValue = copyFrom.m_minIntegerValue;
            m_maxIntegerValue = copyFrom.m_maxIntegerValue;
            m_minDecimalValue = copyFrom.m_minDecimalValue;
            m_maxDecimalValue = copyFrom.m_maxDecimalValue;
            m_minStringLength = copyFrom.m_minStringLength;
            m_maxStringLength = copyFrom.m_maxStringLength;
            m_isDeprecated = copyFrom.m_isDeprecated;
            // The copied order is only provisional: UpdateProperties renumbers by list position
            // when the new class is saved.
            m_sortOrder = copyFrom.m_sortOrder;
            // A copy of a property that has no property type is shown as broken right away.
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(GenericClassPropertyData data)
        {
            m_id = data.Id;
            m_lastChanged = data.LastChanged;
            m_propertyTypeId = data.PropertyTypeId;
            m_propertyTypeName = data.PropertyTypeName ?? string.Empty;
            // The stored byte is cast straight to DataTypeEnum, with no range check here.
            m_dataType = (DataTypeEnum)data.DataType;
            // A property type with no categorical data type gives Guid.Empty, the value that
            // GenericObjectPropertyValue then copies.
            m_categoricalDataTypeId = data.CategoricalDataTypeId ?? Guid.Empty;
            m_unitSymbol = data.UnitSymbol ?? string.Empty;
            m_minIntegerValue = data.MinIntegerValue;
            m_maxIntegerValue = data.MaxIntegerValue;
            m_minDecimalValue = data.MinDecimalValue;
            m_maxDecimalValue = data.MaxDecimalValue;
            m_minStringLength = data.MinStringLength;
            m_maxStringLength = data.MaxStringLength;
            m_isDeprecated = data.IsDeprecated;
            m_sortOrder = data.SortOrder;
        }

        private void Child_Insert(Guid genericClassId, EfDbContext context)
        {
            // Called by Csla for a property that is new in the list. Each property is saved with
            // its own SaveChanges on the context that the class passes in.
            var data = NewData(genericClassId);
            context.GenericClassProperties.Add(data);
            // Called after the class row has been inserted or updated, because UpdateProperties
            // runs only after that.
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void Child_Update(Guid genericClassId, EfDbContext context)
        {
            var data = NewData(genericClassId);
            // Sends the LastChanged read earlier and keeps the value the entity holds after
            // saving.
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// The stored values of the property go with it.
        /// </summary>
        private void Child_DeleteSelf(Guid genericClassId, EfDbContext context)
        {
            // Removes the row by key when a property taken out of the list is saved with its
            // class.
            context.DeleteByPK<Dravidor.Cooperative.DalEf.GenericClassProperty>(m_id);
        }

        private Dravidor.Cooperative.DalEf.GenericClassProperty NewData(Guid genericClassId)
        {
            // Writes only the columns the class property owns. The name, data type and unit belong
            // to the property type row and are left out.
            return new Dravidor.Cooperative.DalEf.GenericClassProperty
            {
                Id = m_id,
                GenericClassId = genericClassId,
                PropertyTypeId = m_propertyTypeId,
                MinIntegerValue = m_minIntegerValue,
                MaxIntegerValue = m_maxIntegerValue,
                MinDecimalValue = m_minDecimalValue,
                MaxDecimalValue = m_maxDecimalValue,
                MinStringLength = m_minStringLength,
                MaxStringLength = m_maxStringLength,
                IsDeprecated = m_isDeprecated,
                SortOrder = m_sortOrder,
            };
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Property; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Properties; }
        }
    }

    /// <summary>
    /// The properties of a generic class, in their order.
    /// </summary>
    [Serializable]
    public class GenericClassProperties : CoreBusinessListBase<GenericClassProperties, GenericClassProperty>
    {
        public GenericClassProperty GetProperty(Guid id)
        {
            // Returns null when no property of the list has that id.
            return this.FirstOrDefault(p => p.Id == id);
        }

        internal static GenericClassProperties NewGenericClassProperties()
        {
            // An empty list for a new class.
            return DataPortal.CreateChild<GenericClassProperties>();
        }

        /// <summary>
        /// New properties with the values of those of another class.
        /// </summary>
        internal static GenericClassProperties NewGenericClassProperties(GenericClassProperties copyFrom)
        {
            // Copies in copyFrom's order, giving each property a new id.
            return DataPortal.CreateChild<GenericClassProperties>(copyFrom);
        }

        internal static GenericClassProperties GetGenericClassProperties(GenericClassPropertyData[] data)
        {
            // The array is wrapped because FetchChild takes params object[]. Array covariance
            // would otherwise let a GenericClassPropertyData[] stand in as that array, and each
            // row would become a separate argument.
            return DataPortal.FetchChild<GenericClassProperties>(new object[] { data });
        }

        public GenericClassProperties()
        {
        }

        private void Child_Create(GenericClassProperties copyFrom)
        {
            // Change events stay off while the copies are added, and are turned back on at the
            // end.
            RaiseListChangedEvents = false;
            foreach (var property in copyFrom)
                Add(GenericClassProperty.NewGenericClassProperty(property));
            RaiseListChangedEvents = true;
        }

        private void Child_Fetch(GenericClassPropertyData[] data)
        {
            RaiseListChangedEvents = false;
            // The rows arrive in SortOrder, so the list keeps the stored order.
            foreach (var property in data)
                Add(GenericClassProperty.GetGenericClassProperty(property));
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// What a set of stored values needs of a class property: its id, name and order.
    /// </summary>
    [Serializable]
    public class GenericClassPropertyTinyData
    {
        public Guid Id { get; set; }
        public string PropertyTypeName { get; set; }
        public int SortOrder { get; set; }
    }
}
