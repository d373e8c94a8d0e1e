using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using DataAnnotations = System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The BorderExtendedDataProperty class is a Csla business object.
	/// </summary>
	[Serializable]
	public class BorderExtendedDataProperty : CtBusinessBase<BorderExtendedDataProperty>
	{
		#region Static Properties
		/// <summary>
		/// Registered property metadata used by GetProperty and SetProperty for authorization,
		/// change tracking and rule checks.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(o => o.Id, StringsBiz.Id);
		public static readonly PropertyInfo<Guid> BorderIdProperty = RP<Guid>(p => p.BorderId, StringsCtb.BorderId);
        public static readonly PropertyInfo<string> AttributeProperty = RP<string>(p => p.Attribute, StringsCtb.Attribute);
        #endregion

        #region Business Properties
        private Guid m_id;
        private Guid m_borderId;
		private GenericObjectType m_genericObjectType;
        private Guid m_genericClassPropertyId;
        /// <summary>
        /// Starts empty rather than null so a new item has a usable attribute value before anything
        /// is entered.
        /// </summary>
        private string m_attribute = string.Empty;
		/// <summary>
		/// Taken from the class property when the item is created or fetched; it is not written to
		/// the database row.
		/// </summary>
		public string PropertyTypeName { get; private set; }
		public int SortOrder { get; private set; }
		#endregion

		#region IBusinessBase Members
		/// <summary>
		/// Gets the Csla object id value.
		/// </summary>
		[DataObjectField(true, true)]
		public Guid Id => GetProperty(IdProperty, m_id);
        #endregion

        #region Custom Properties

        /// <summary>
        /// Gets the border id.
        /// </summary>
        public Guid BorderId => GetProperty(BorderIdProperty, m_borderId);

        /// <summary>
		/// Gets the parent <see cref="BorderExtendedDataProperties"/> business object.
		/// </summary>
		public BorderExtendedDataProperties BorderExtendedDataProperties => Parent as BorderExtendedDataProperties;

        /// <summary>
        /// Gets the parent <see cref="Border"/> business object.
        /// </summary>
        public Border Border => BorderExtendedDataProperties?.Border;

        /// <summary>
        /// Gets the type of the generic object.
        /// </summary>
        public GenericObjectType GenericObjectType => m_genericObjectType;

        /// <summary>
        /// Gets the generic class property id.
        /// </summary>
        public Guid GenericClassPropertyId => m_genericClassPropertyId;

        /// <summary>
        /// Gets or sets the attribute.
        /// </summary>
        [DataAnnotations.StringLength(50)]
        public string Attribute
        {
            get => GetProperty(AttributeProperty, m_attribute);
            set
            {
                // Assigning the same value returns early, so the object is not marked dirty.
                if (m_attribute == value) return;
                SetProperty(AttributeProperty, ref m_attribute, value);
            }
        }

		#endregion

		#region Validation Rules

		/// <summary>
		/// Adds the business rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}
		#endregion

		#region New BorderExtendedDataProperty

		/// <summary>
		/// Returns new <see cref="BorderExtendedDataProperty"/> business object.
		/// </summary>
		internal static BorderExtendedDataProperty NewBorderExtendedDataProperty(GenericClassProperty genericClassProperty)
		{
			// The new item is linked to the class property but not yet to a border; BorderId is
			// set on insert.
			return DataPortal.CreateChild<BorderExtendedDataProperty>(genericClassProperty);
		}

        /// <summary>
        /// Returns new <see cref="BorderExtendedDataProperty" /> business object.
        /// </summary>
        /// <returns>new <see cref="BorderExtendedDataProperty" /> business object</returns>
        internal static BorderExtendedDataProperty NewBorderExtendedDataProperty(GenericClassPropertyTinyData propertyData)
        {
            return DataPortal.CreateChild<BorderExtendedDataProperty>(propertyData);
        }
        #endregion

        #region Get BorderExtendedDataProperty

        /// <summary>
        /// Gets the border extended data property with its related business objects.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="propertyData">The property data.</param>
        internal static BorderExtendedDataProperty GetBorderExtendedDataProperty(DalEf.BorderExtendedDataProperty data, GenericClassPropertyTinyData propertyData)
        {
            return DataPortal.FetchChild<BorderExtendedDataProperty>(data, propertyData);
        }
        #endregion

        #region Data Access - Create

        /// <summary>
        /// Creates this instance.
        /// </summary>
        [RunLocal]
        private void Child_Create(GenericClassProperty genericClassProperty)
        {
            // Both create overloads pass through to one private create so that new items from a
            // full class property and from tiny data are set up the same way.
            Child_Create(genericClassProperty.Id, genericClassProperty.PropertyTypeName, genericClassProperty.SortOrder);
        }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        [RunLocal]
        private void Child_Create(GenericClassPropertyTinyData propertyData)
        {
            Child_Create(propertyData.Id, propertyData.PropertyTypeName, propertyData.SortOrder);
        }

        private void Child_Create(Guid genericClassPropertyId, string propertyTypeName, int sortOrder)
        {
            // A new item gets its own id at once, so it can be found by id before it is saved.
            m_id = Guid.NewGuid();
            m_genericClassPropertyId = genericClassPropertyId;
            PropertyTypeName = propertyTypeName;
            SortOrder = sortOrder;
            // Rules are checked right after setup so the new item starts with correct validity.
            BusinessRules.CheckRules();
        }

        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Fetches the specified borderExtendedDataProperty data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="propertyData">The property data.</param>
        private void Child_Fetch(DalEf.BorderExtendedDataProperty data, GenericClassPropertyTinyData propertyData)
		{
			m_id = data.Id;
            m_borderId = data.BorderId;
			// The stored int is cast straight to the enum with no range check.
			m_genericObjectType = (GenericObjectType)data.GenericObjectType;
            m_genericClassPropertyId = data.GenericClassPropertyId;
            m_attribute = data.Attribute;

			// Type name and sort order come from the current class property data, not from the
			// stored row.
			PropertyTypeName = propertyData.PropertyTypeName;
			SortOrder = propertyData.SortOrder;
		}
        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Inserts this instance.
        /// </summary>
        /// <param name="border">The border.</param>
        private void Child_Insert(Border border)
        {
            // The border id is only known once the parent border is being saved, so it is copied
            // here on insert.
            m_borderId = border.Id;
            // The object type is taken from the parent list, so the item must be in a
            // BorderExtendedDataProperties list when it is inserted.
            m_genericObjectType = BorderExtendedDataProperties.GenericObjectType;

            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                var data = new DalEf.BorderExtendedDataProperty();
                // SetData fills every column, so the row reflects the full in-memory state.
                SetData(data);
                dbContext.BorderExtendedDataProperties.Add(data);
                dbContext.SaveChanges();
            }
        }
        #endregion

        #region Data Access - Update

        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// <param name="border">The border.</param>
        private void Child_Update(Border border)
        {
            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                // A fresh entity carrying the key is attached as modified, so every mapped column
                // is written from memory without loading the row first.
                var data = new DalEf.BorderExtendedDataProperty();
                SetData(data);
                dbContext.AttachAsModified(data);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Copies all persisted fields; the update path depends on this being complete, because any
        /// field left out is written as its default.
        /// </summary>
        private void SetData(DalEf.BorderExtendedDataProperty data)
        {
            data.Id = m_id;
            data.BorderId = m_borderId;
            data.GenericObjectType = (int)m_genericObjectType;
            data.GenericClassPropertyId = m_genericClassPropertyId;
            data.Attribute = m_attribute;
        }
        #endregion

        #region Data Access - DeleteSelf

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        private void Child_DeleteSelf()
        {
            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                // Deletes by primary key alone, without loading the row first.
                dbContext.DeleteByPK<DalEf.BorderExtendedDataProperty>(m_id);
            }
        }
        #endregion

        #region Save Overrides

        /// <summary>
		/// Gets the friendly name (singular)
		/// </summary>
		protected override string FriendlyNameSingular => StringsCtb.ExtendedData;

		/// <summary>
		/// Gets the friendly name (plural)
		/// </summary>
		protected override string FriendlyNamePlural => StringsCtb.ExtendedData;
        #endregion
    }
}
