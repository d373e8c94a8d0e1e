/*
 * Holds a generic object of a generic class, with one value for each property of that class that
 * is not deprecated, and reads and writes them with Entity Framework as Csla children. The owner
 * creates an object with NewGenericObject, or loads one with GetGenericObject on a context it
 * shares. Saving runs Child_Insert or Child_Update with that context, which writes the object row
 * and then each value. Each value takes its name, data type and unit from its class property and
 * keeps its value in the single column of its data type. Deleting goes through a command that
 * calls GenericObjectDelete for the id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// An object of a generic class: its name and a value for each property of the class. Kept
    /// by its owner (GenericObjectBase), which writes it with UpdateGenericObject.
    /// </summary>
    [Serializable]
    public class GenericObject : CoreBusinessBase<GenericObject>, IHasId
    {
        #region Properties

        /// <summary>
        /// No setter: the id comes from the caller on create or from the row on fetch.
        /// </summary>
        private Guid m_id;
        public Guid Id
        {
            get { return m_id; }
        }

        private Guid m_genericClassId;
        public Guid GenericClassId
        {
            get { return m_genericClassId; }
        }

        /// <summary>
        /// Null when the object has no parent. A Guid.Empty given to NewGenericObject is stored as
        /// null.
        /// </summary>
        private Guid? m_parentGenericObjectId;
        public Guid? ParentGenericObjectId
        {
            get { return m_parentGenericObjectId; }
        }

        /// <summary>
        /// Kept and written as given; nothing here reads a meaning into it.
        /// </summary>
        private int m_type;
        public int Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// Read from the row and sent back with the next update of the object row.
        /// </summary>
        private DateTime m_lastChanged;

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        /// <summary>
        /// Starts empty, so NewData can trim the name of an object that has no name set.
        /// </summary>
        private string m_name = string.Empty;
        [Required]
        [StringLength(255)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<GenericObjectProperties> PropertiesProperty =
            RegisterProperty<GenericObjectProperties>(p => p.Properties, StringsScb.Values);
        /// <summary>
        /// The values of the properties of the class.
        /// </summary>
        public GenericObjectProperties Properties
        {
            get { return GetProperty(PropertiesProperty); }
        }

        public override string ToString()
        {
            return m_name;
        }

        #endregion

        #region Factory Methods

        internal static GenericObject NewGenericObject(Guid id, GenericClass genericClass, int type, Guid parentGenericObjectId)
        {
            // The class must already be loaded with its properties, because a value is built from
            // each one. Passing Guid.Empty as parentGenericObjectId means no parent.
            return DataPortal.CreateChild<GenericObject>(id, genericClass, type, parentGenericObjectId);
        }

        internal static GenericObject GetGenericObject(EfDbContext context, Guid id)
        {
            // Reads on the given context; a missing row throws InvalidOperationException.
            return DataPortal.FetchChild<GenericObject>(context, id);
        }

        /// <summary>
        /// Deletes the object with its values and the objects below it (dbo.GenericObjectDelete).
        /// </summary>
        public static void DeleteGenericObject(Guid id)
        {
            // Runs the command's DataPortal_Execute through the data portal, inside a
            // TransactionScope.
            DataPortal.Execute(new CommandDeleteGenericObject(id));
        }

        public GenericObject()
        {
        }

        #endregion

        #region Data Access

        private void Child_Create(Guid id, GenericClass genericClass, int type, Guid parentGenericObjectId)
        {
            // The caller supplies the id, so it is known before the object is saved.
            m_id = id;
            m_genericClassId = genericClass.Id;
            m_type = type;
            m_parentGenericObjectId = parentGenericObjectId == Guid.Empty ? (Guid?)null : parentGenericObjectId;
            // A new object starts with its class's name until it is renamed.
            m_name = genericClass.Name;
            // Deprecated properties of the class get no value.
            LoadProperty(PropertiesProperty, GenericObjectProperties.NewGenericObjectProperties(genericClass.Properties));
            // If the class name is empty, the object's Required name rule shows as broken right
            // away.
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(EfDbContext context, Guid id)
        {
            // The object row is read first. No row throws before the class or any value is read.
            var data = context.GenericObjects.FirstOrDefault(o => o.Id == id);
            if (data == null)
                throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.GenericObject, id));
            m_id = data.Id;
            m_genericClassId = data.GenericClassId;
            m_parentGenericObjectId = data.ParentGenericObjectId;
            m_type = data.Type;
            m_name = data.Name;
            m_lastChanged = data.LastChanged;
            // The class is loaded again through GenericClass.GetGenericClass to learn which
            // properties exist and in what order. A missing class throws there, except the
            // extended data class, which then has no properties and so gives the object no values.
            var genericClass = GenericClass.GetGenericClass(m_genericClassId);
            // All value rows of the object are read at once, and
            // GenericObjectProperties.Child_Fetch matches them to the class properties by id.
            var values = context.GenericObjectProperties.Where(p => p.GenericObjectId == id).ToArray();
            LoadProperty(PropertiesProperty, GenericObjectProperties.GetGenericObjectProperties(genericClass.Properties, values));
        }

        private void Child_Insert(EfDbContext context)
        {
            // Runs before the object row is added, so an object of the extended data class can be
            // inserted even when that class has never been saved.
            GenericClass.EnsureExists(context, m_genericClassId);
            var data = NewData();
            context.GenericObjects.Add(data);
            // The object row is saved before the values, so it exists before the value rows that
            // carry its id.
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
            // Every value is still new here, so each one is inserted with this object's id.
            DataPortal.UpdateChild(ReadProperty(PropertiesProperty), m_id, context);
        }

        private void Child_Update(EfDbContext context)
        {
            // Only a change to the object itself writes its row, with the LastChanged read
            // earlier. Changes to values alone leave the row as it is.
            if (IsSelfDirty)
            {
                var data = NewData();
                data.LastChanged = m_lastChanged;
                context.AttachAsModified(data);
                context.SaveChanges();
                m_lastChanged = data.LastChanged;
            }
            // The values always go to Csla, which passes on only the ones that changed or are new.
            DataPortal.UpdateChild(ReadProperty(PropertiesProperty), m_id, context);
        }

        private Dravidor.Cooperative.DalEf.GenericObject NewData()
        {
            // The trimmed name goes into the row and back into m_name. A null parent is stored as
            // no parent.
            return new Dravidor.Cooperative.DalEf.GenericObject
            {
                Id = m_id,
                GenericClassId = m_genericClassId,
                ParentGenericObjectId = m_parentGenericObjectId,
                Type = m_type,
                Name = m_name = m_name.Trim(),
            };
        }

        /// <summary>
        /// Serializable so it can be sent across the data portal; its Id is the only data it
        /// carries.
        /// </summary>
        [Serializable]
        private class CommandDeleteGenericObject : CslaCommandBase<CommandDeleteGenericObject>
        {
            public Guid Id { get; private set; }

            public CommandDeleteGenericObject(Guid id) { Id = id; }
            public CommandDeleteGenericObject() { }

            /// <summary>
            /// The database deletion runs inside a TransactionScope.
            /// </summary>
            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
                using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                    manager.DbContext.GenericObjectDelete(Id);
            }
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.GenericObject; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.GenericObjects; }
        }
    }

    /// <summary>
    /// The values of a generic object, one for each property of its class, in their order.
    /// </summary>
    [Serializable]
    public class GenericObjectProperties : CoreBusinessListBase<GenericObjectProperties, GenericObjectPropertyValue>
    {
        /// <summary>
        /// Returns null when there is no value for that class property, as is always the case for a
        /// deprecated one.
        /// </summary>
        public GenericObjectPropertyValue GetProperty(Guid genericClassPropertyId)
        {
            return this.FirstOrDefault(v => v.GenericClassPropertyId == genericClassPropertyId);
        }

        /// <summary>
        /// Compares names ignoring case under the current culture. The first match wins, and null
        /// is returned when there is none.
        /// </summary>
        public GenericObjectPropertyValue GetProperty(string propertyTypeName)
        {
            return this.FirstOrDefault(v => string.Equals(v.PropertyTypeName, propertyTypeName, StringComparison.CurrentCultureIgnoreCase));
        }

        internal static GenericObjectProperties NewGenericObjectProperties(GenericClassProperties properties)
        {
            return DataPortal.CreateChild<GenericObjectProperties>(properties);
        }

        internal static GenericObjectProperties GetGenericObjectProperties(GenericClassProperties properties, Dravidor.Cooperative.DalEf.GenericObjectProperty[] data)
        {
            return DataPortal.FetchChild<GenericObjectProperties>(properties, data);
        }

        public GenericObjectProperties()
        {
            // Values are neither added nor removed through the list: its set is fixed by the class
            // properties and is filled only by Child_Create or Child_Fetch.
            AllowNew = false;
            AllowRemove = false;
        }

        /// <summary>
        /// A deprecated property of the class has no value here.
        /// </summary>
        private void Child_Create(GenericClassProperties properties)
        {
            // For example, with class properties A, B (deprecated) and C, the object gets values
            // for A and C.
            foreach (var property in properties.Where(p => !p.IsDeprecated))
                Add(GenericObjectPropertyValue.NewGenericObjectPropertyValue(property));
        }

        private void Child_Fetch(GenericClassProperties properties, Dravidor.Cooperative.DalEf.GenericObjectProperty[] data)
        {
            RaiseListChangedEvents = false;
            // Follows the order of the class properties, not the order of the rows.
            foreach (var property in properties.Where(p => !p.IsDeprecated))
            {
                // A property added to the class after the object was saved has no row, so it gets
                // a new value that is inserted on the next save. Rows of deprecated properties are
                // read but not shown, and they stay in the database.
                var row = data.FirstOrDefault(d => d.GenericClassPropertyId == property.Id);
                Add(row == null
                    ? GenericObjectPropertyValue.NewGenericObjectPropertyValue(property)
                    : GenericObjectPropertyValue.GetGenericObjectPropertyValue(property, row));
            }
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// The value of one property of a generic object, kept in the column of its data type.
    /// </summary>
    [Serializable]
    public class GenericObjectPropertyValue : CoreBusinessBase<GenericObjectPropertyValue>
    {
        #region Properties

        /// <summary>
        /// The fields down to UnitSymbol are copied from the class property in Child_Create. They
        /// are never saved with the value.
        /// </summary>
        private Guid m_genericClassPropertyId;
        public Guid GenericClassPropertyId
        {
            get { return m_genericClassPropertyId; }
        }

        private string m_propertyTypeName = string.Empty;
        public string PropertyTypeName
        {
            get { return m_propertyTypeName; }
        }

        private DataTypeEnum m_propertyTypeDataType;
        public DataTypeEnum PropertyTypeDataType
        {
            get { return m_propertyTypeDataType; }
        }

        private Guid m_categoricalDataTypeId;
        /// <summary>
        /// The categorical data type whose codes a categorical property's IntegerValue holds.
        /// </summary>
        public Guid CategoricalDataTypeId
        {
            get { return m_categoricalDataTypeId; }
        }

        private string m_unitSymbol = string.Empty;
        public string UnitSymbol
        {
            get { return m_unitSymbol; }
        }

        private DateTime m_lastChanged;
        /// <summary>
        /// False until a row exists for this value. Save uses it to choose between adding the row
        /// and attaching it as modified, and sets it once the value is saved.
        /// </summary>
        private bool m_isStored;

        public static readonly PropertyInfo<bool?> BoolValueProperty = RP<bool?>(p => p.BoolValue, StringsScb.Value);
        private bool? m_boolValue;
        public bool? BoolValue
        {
            get { return GetProperty(BoolValueProperty, m_boolValue); }
            set { SetProperty(BoolValueProperty, ref m_boolValue, value); }
        }

        /// <summary>
        /// Yes/No, On/Off or True/False after the data type; empty when not set.
        /// </summary>
        public string BoolValueDisplay
        {
            get
            {
                if (!m_boolValue.HasValue) return string.Empty;
                bool value = m_boolValue.Value;
                // The default branch covers plain Bool and any other data type.
                switch (m_propertyTypeDataType)
                {
                    case DataTypeEnum.BoolYesNo: return value ? StringsBiz.Yes : StringsBiz.No;
                    case DataTypeEnum.BoolOnOff: return value ? StringsScb.On : StringsScb.Off;
                    default: return value ? StringsScb.True : StringsScb.False;
                }
            }
        }

        public static readonly PropertyInfo<long> IntegerValueProperty = RP<long>(p => p.IntegerValue, StringsScb.Value);
        private long m_integerValue;
        public long IntegerValue
        {
            get { return GetProperty(IntegerValueProperty, m_integerValue); }
            set { SetProperty(IntegerValueProperty, ref m_integerValue, value); }
        }

        public static readonly PropertyInfo<double> DecimalValueProperty = RP<double>(p => p.DecimalValue, StringsScb.Value);
        private double m_decimalValue;
        public double DecimalValue
        {
            get { return GetProperty(DecimalValueProperty, m_decimalValue); }
            set { SetProperty(DecimalValueProperty, ref m_decimalValue, value); }
        }

        public static readonly PropertyInfo<string> StringValueProperty = RP<string>(p => p.StringValue, StringsScb.Value);
        private string m_stringValue = string.Empty;
        public string StringValue
        {
            get { return GetProperty(StringValueProperty, m_stringValue); }
            // A null is stored as empty, so StringValue never returns null.
            set { SetProperty(StringValueProperty, ref m_stringValue, value ?? string.Empty); }
        }

        public static readonly PropertyInfo<DateTime> DateTimeValueProperty = RP<DateTime>(p => p.DateTimeValue, StringsScb.Value);
        /// <summary>
        /// Today is used both when no value was set and when the stored column is null.
        /// </summary>
        private DateTime m_dateTimeValue = DateTime.Today;
        public DateTime DateTimeValue
        {
            get { return GetProperty(DateTimeValueProperty, m_dateTimeValue); }
            set { SetProperty(DateTimeValueProperty, ref m_dateTimeValue, value); }
        }

        public static readonly PropertyInfo<Guid> GuidValueProperty = RP<Guid>(p => p.GuidValue, StringsScb.Value);
        private Guid m_guidValue;
        public Guid GuidValue
        {
            get { return GetProperty(GuidValueProperty, m_guidValue); }
            set { SetProperty(GuidValueProperty, ref m_guidValue, value); }
        }

        public override string ToString()
        {
            return m_propertyTypeName;
        }

        #endregion

        #region Data Access

        internal static GenericObjectPropertyValue NewGenericObjectPropertyValue(GenericClassProperty property)
        {
            return DataPortal.CreateChild<GenericObjectPropertyValue>(property);
        }

        internal static GenericObjectPropertyValue GetGenericObjectPropertyValue(GenericClassProperty property, Dravidor.Cooperative.DalEf.GenericObjectProperty data)
        {
            return DataPortal.FetchChild<GenericObjectPropertyValue>(property, data);
        }

        public GenericObjectPropertyValue()
        {
        }

        private void Child_Create(GenericClassProperty property)
        {
            // Only the description of the property is copied. The values keep their defaults (null
            // bool, 0, empty, today, Guid.Empty), and m_isStored stays false so the first save
            // inserts a row.
            m_genericClassPropertyId = property.Id;
            m_propertyTypeName = property.PropertyTypeName;
            m_propertyTypeDataType = property.DataType;
            m_categoricalDataTypeId = property.CategoricalDataTypeId;
            m_unitSymbol = property.UnitSymbol;
        }

        private void Child_Fetch(GenericClassProperty property, Dravidor.Cooperative.DalEf.GenericObjectProperty data)
        {
            // Reuses Child_Create for the description, then reads the stored values. A null column
            // falls back to the same defaults as a new value, so a missing IntegerValue reads as
            // 0.
            Child_Create(property);
            m_isStored = true;
            m_lastChanged = data.LastChanged;
            m_boolValue = data.BoolValue;
            m_integerValue = data.IntegerValue ?? 0;
            m_decimalValue = data.DecimalValue ?? 0;
            m_stringValue = data.StringValue ?? string.Empty;
            m_dateTimeValue = data.DateTimeValue ?? DateTime.Today;
            m_guidValue = data.GuidValue ?? Guid.Empty;
        }

        private void Child_Insert(Guid genericObjectId, EfDbContext context)
        {
            // Insert and update both go to Save. Save decides from m_isStored, not from which of
            // the two Csla called.
            Save(genericObjectId, context);
        }

        private void Child_Update(Guid genericObjectId, EfDbContext context)
        {
            Save(genericObjectId, context);
        }

        /// <summary>
        /// A value is stored in the one column of its data type.
        /// </summary>
        private void Save(Guid genericObjectId, EfDbContext context)
        {
            // The entity holds the two keys and one value column; every other value column is left
            // unset. For example, a Categorical value of 3 sets only IntegerValue to 3.
            var data = new Dravidor.Cooperative.DalEf.GenericObjectProperty { GenericObjectId = genericObjectId, GenericClassPropertyId = m_genericClassPropertyId };
            switch (m_propertyTypeDataType)
            {
                case DataTypeEnum.Bool:
                case DataTypeEnum.BoolYesNo:
                case DataTypeEnum.BoolOnOff:
                    data.BoolValue = m_boolValue;
                    break;
                case DataTypeEnum.Integer:
                case DataTypeEnum.Categorical:
                    data.IntegerValue = m_integerValue;
                    break;
                case DataTypeEnum.Decimal:
                    data.DecimalValue = m_decimalValue;
                    break;
                case DataTypeEnum.Date:
                    data.DateTimeValue = m_dateTimeValue;
                    break;
                case DataTypeEnum.Guid:
                    data.GuidValue = m_guidValue;
                    break;
                // Any data type not listed above is stored in StringValue.
                default:
                    data.StringValue = m_stringValue;
                    break;
            }
            // A stored value is attached as modified with the LastChanged read earlier; a new one
            // is added.
            if (m_isStored)
            {
                data.LastChanged = m_lastChanged;
                context.AttachAsModified(data);
            }
            else
                context.GenericObjectProperties.Add(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
            // After the first save, later saves of this value update its row instead of inserting
            // another.
            m_isStored = true;
        }

        #endregion

        protected override string FriendlyNameSingular
        {
            // The property type's name serves as the friendly name of a single value.
            get { return m_propertyTypeName; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Values; }
        }
    }
}
