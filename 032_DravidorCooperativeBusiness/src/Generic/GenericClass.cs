using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A class of generic objects: the properties (each of a property type) its objects have
    /// values for, in their order.
    /// </summary>
    [Serializable]
    public class GenericClass : ReadOnlyBaseHasId<GenericClass>
    {
        /// <summary>
        /// The class whose properties the projects' extended data (and the borders' extended
        /// data) have.
        /// </summary>
        public static readonly Guid PROJECT_EXTENDED_DATA_ID = new Guid("00000000-0000-0000-0000-000000000100");

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name { get; private set; }

        public GenericClassProperties Properties { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        public static GenericClass GetGenericClass(Guid id)
        {
            return DataPortal.Fetch<GenericClass>(id);
        }

        /// <summary>
        /// The class of the projects' extended data; with no properties while none are set up.
        /// </summary>
        public static GenericClass GetProjectExtendedDataGenericClass()
        {
            return GetGenericClass(PROJECT_EXTENDED_DATA_ID);
        }

        public GenericClass()
        {
            Name = string.Empty;
            Properties = new GenericClassProperties();
        }

        private void DataPortal_Fetch(Guid id)
        {
            Id = id;
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var data = context.GenericClasses.FirstOrDefault(c => c.Id == id);
                if (data == null)
                {
                    if (id != PROJECT_EXTENDED_DATA_ID)
                        throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.GenericClass, id));
                    Name = StringsScb.ExtendedData;
                    return;
                }
                Name = data.Name;
                var properties = context.GenericClassProperties
                    .Where(p => p.GenericClassId == id && !p.IsDeprecated)
                    .OrderBy(p => p.SortOrder)
                    .Select(p => new GenericClassPropertyData
                    {
                        Id = p.Id,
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
                        SortOrder = p.SortOrder,
                    })
                    .ToArray();
                foreach (var property in properties)
                    Properties.Add(new GenericClassProperty(property));
            }
        }

        /// <summary>
        /// Adds the row of the projects' extended data class when the database has none yet, so
        /// that objects of it can be saved.
        /// </summary>
        internal static void EnsureExists(EfDbContext context, Guid genericClassId)
        {
            if (genericClassId != PROJECT_EXTENDED_DATA_ID) return;
            if (context.GenericClasses.Any(c => c.Id == genericClassId)) return;
            context.GenericClasses.Add(new Dravidor.Cooperative.DalEf.GenericClass { Id = genericClassId, Name = StringsScb.ExtendedData });
            context.SaveChanges();
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.GenericClass; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.GenericClasses; }
        }
    }

    [Serializable]
    internal class GenericClassPropertyData
    {
        public Guid Id { get; set; }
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
        public int SortOrder { get; set; }
    }

    /// <summary>
    /// A property of a generic class.
    /// </summary>
    [Serializable]
    public class GenericClassProperty
    {
        internal GenericClassProperty(GenericClassPropertyData data)
        {
            Id = data.Id;
            PropertyTypeId = data.PropertyTypeId;
            PropertyTypeName = data.PropertyTypeName ?? string.Empty;
            DataType = (DataTypeEnum)data.DataType;
            CategoricalDataTypeId = data.CategoricalDataTypeId ?? Guid.Empty;
            UnitSymbol = data.UnitSymbol ?? string.Empty;
            MinIntegerValue = data.MinIntegerValue;
            MaxIntegerValue = data.MaxIntegerValue;
            MinDecimalValue = data.MinDecimalValue;
            MaxDecimalValue = data.MaxDecimalValue;
            MinStringLength = data.MinStringLength;
            MaxStringLength = data.MaxStringLength;
            SortOrder = data.SortOrder;
        }

        public Guid Id { get; private set; }
        public Guid PropertyTypeId { get; private set; }
        /// <summary>
        /// The name of the property (that of its property type).
        /// </summary>
        public string PropertyTypeName { get; private set; }
        public DataTypeEnum DataType { get; private set; }
        public Guid CategoricalDataTypeId { get; private set; }
        public string UnitSymbol { get; private set; }
        public long MinIntegerValue { get; private set; }
        public long MaxIntegerValue { get; private set; }
        public double MinDecimalValue { get; private set; }
        public double MaxDecimalValue { get; private set; }
        public int MinStringLength { get; private set; }
        public int MaxStringLength { get; private set; }
        public int SortOrder { get; private set; }

        public override string ToString()
        {
            return PropertyTypeName;
        }
    }

    [Serializable]
    public class GenericClassProperties : List<GenericClassProperty>
    {
        public GenericClassProperty GetProperty(Guid id)
        {
            return this.FirstOrDefault(p => p.Id == id);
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
