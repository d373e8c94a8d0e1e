/*
 * Holds one property of a document collection type as a CSLA child object, created from an
 * IDocumentPropertyType through NewProperty or loaded from a DocumentCollectionTypePropertyDto
 * through GetProperty. Name, DataType, IsDataTypeText and CanBeDeleted are not stored but worked
 * out from the type enum on every read. Child_Insert, Child_Update and Child_DeleteSelf persist it
 * through EF. SetData writes only the collection id, the type byte and the sort order, so
 * DisplayName, IsDropDownList and ListValues come in from the DTO but are not written back.
 * m_lastChanged holds the value read at fetch or returned by a save, and Child_Update sends it
 * back with the row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.Geometry;
using Dravidor.OpenXml;
using Dravidor.Poco;
using StringsBiz = Dravidor.Business.StringsBiz;

using RalnoVel.TelriRex.DalEf;
using CoreBusinessBase = Dravidor.Business.Csla.CoreBusinessBase<RalnoVel.TelriRex.Business.DocumentCollectionTypeProperty>;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read Write Child of DocumentCollectionTypeProperties.
    /// </summary>
    [Serializable]
    public class DocumentCollectionTypeProperty :
        SortOrderBusinessBase<DocumentCollectionTypeProperty>,
        IDocumentPropertyType
    {
        #region Properties

        #region DocumentCollectionTypeId Property

        /// <summary>
        /// Gets the DocumentCollectionType Id value.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentCollectionTypeIdProperty =
            CoreBusinessBase.RP(p => p.DocumentCollectionTypeId, StringsCtb.DocumentCollectionType);

        /// <summary>
        /// Set only in Child_Fetch from the DTO or in Child_Insert from the parent's Id; with no
        /// setter, a newly created item holds Guid.Empty until it is inserted.
        /// </summary>
        private Guid m_documentCollectionTypeId;

        /// <summary>
        /// Gets the DocumentCollectionType Id value.
        /// </summary>
        public Guid DocumentCollectionTypeId
        {
            // The value lives in the private field, but the read goes through the CSLA
            // PropertyInfo so the framework's property handling still applies.
            get { return GetProperty(DocumentCollectionTypeIdProperty, m_documentCollectionTypeId); }
        }

        /// <summary>
        /// Walks two levels up: the item's parent is the DocumentCollectionTypeProperties list, and
        /// that list's parent is the DocumentCollectionType.
        /// </summary>
        internal DocumentCollectionType DocumentCollectionType
        {
            get
            {
                DocumentCollectionTypeProperties parent = this.Parent as DocumentCollectionTypeProperties;
                // Returns null when the item is not in a list, for example straight after
                // NewProperty and before the list adds it.
                if (parent != null) return parent.DocumentCollectionType;

                return null;
            }
        }

        #endregion

        #region Type Property

        /// <summary>
        /// Type the Property Type.
        /// </summary>
        public static readonly PropertyInfo<DocumentPropertyTypeEnum> TypeProperty =
            CoreBusinessBase.RP(p => p.Type, Dravidor.Business.StringsBiz.Type);

        /// <summary>
        /// Identifies the property within its collection type: the list's GetProperty matches on
        /// it, and Child_DeleteSelf deletes by collection id plus this value.
        /// </summary>
        private DocumentPropertyTypeEnum m_type;

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public DocumentPropertyTypeEnum Type
        {
            get { return GetProperty(TypeProperty, m_type); }
            // SetProperty records the change. The derived values Name, DataType and CanBeDeleted
            // follow the new type, but DisplayName keeps its old text.
            set { SetProperty(TypeProperty, ref m_type, value); }
        }

        /// <summary>
        /// Returns true is the type is deprecated.
        /// </summary>
        public bool IsDeprecated
        {
            // Reads the field directly. The list's Child_Fetch uses this to drop each deprecated
            // entry right after adding it.
            get { return m_type.IsDeprecated(); }
        }

        #endregion

        #region DataType Property

        /// <summary>
        /// DataType DataType.
        /// </summary>
        public static readonly PropertyInfo<DataTypeEnum> DataTypeProperty =
            CoreBusinessBase.RP(p => p.DataType, Dravidor.Business.StringsBiz.DataType);

        /// <summary>
        /// Gets the DataType.
        /// </summary>
        public DataTypeEnum DataType
        {
            // Computed on each read; DataTypeProperty has no field or managed value behind it.
            get { return m_type.GetDataType(); }
        }

        #endregion

        #region DataTypeDisplay Property

        /// <summary>
        /// DataType DisplayName.
        /// Actually DataType.GetFriendlyName not DataTypeDisplay.
        /// </summary>
        public static readonly PropertyInfo<String> DataTypeDisplayProperty =
            CoreBusinessBase.RP(p => p.DataTypeDisplay, Dravidor.Business.StringsBiz.DataType);

        /// <summary>
        /// Gets the DataTypeDisplay.
        /// </summary>
        public string DataTypeDisplay
        {
            // This is the friendly name of the data type, not of the property type; Name gives the
            // latter.
            get { return this.DataType.GetFriendlyName(); }
        }

        #endregion

        #region IsDataTypeText Property

        /// <summary>
        /// IsDataTypeText.
        /// <example>
        /// if (!p.IsDataTypeText) br.WriteLine("Data: " + p.DataType);
        /// </example> 
        /// </summary>
        public static readonly PropertyInfo<Boolean> IsDataTypeTextProperty =
            CoreBusinessBase.RP(p => p.IsDataTypeText);

        /// <summary>
        /// Gets IsDataTypeText.
        /// </summary>
        public bool IsDataTypeText
        {
            // True only for the Text data type. Child_Fetch uses it to decide whether the
            // drop-down options from the DTO are loaded.
            get { return m_type.GetDataType() == DataTypeEnum.Text; }
        }

        #endregion

        #region Name Property

        /// <summary>
        /// FriendlyName Name.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty =
            CoreBusinessBase.RP(p => p.Name, Dravidor.Business.StringsBiz.Name);

        /// <summary>
        /// Gets the FriendlyName.
        /// </summary>
        public string Name
        {
            // Also the fallback for an empty DisplayName in Child_Fetch, and the value the list's
            // GetPropertyName returns.
            get { return m_type.GetFriendlyName(); }
        }

        #endregion

        #region DisplayName Property

        /// <summary>
        /// Gets or sets a text property for use by reports. e.g. "VerdingerClass".
        /// </summary>
        public static readonly PropertyInfo<string> DisplayNameProperty =
            RegisterProperty<string>(p => p.DisplayName, StringsCtb.DisplayName);

        /// <summary>
        /// Gets or sets a text property for use by reports. e.g. "VerdingerClass".
        /// </summary>
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DisplayName)]
        public string DisplayName
        {
            get { return ReadProperty(DisplayNameProperty); }
            // LoadProperty stores the value without marking the object dirty. Only Child_Create
            // and Child_Fetch call this setter.
            private set { LoadProperty(DisplayNameProperty, value); }
        }

        #endregion

        #region IsDropDownList Property

        /// <summary>
        /// IsDropDownList.
        /// </summary>
        public static readonly PropertyInfo<bool> IsDropDownListProperty =
            RegisterProperty<bool>(p => p.IsDropDownList, StringsCtb.DropDownList);

        /// <summary>
        /// Gets the IsDropDownList.
        /// </summary>
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DropDownList)]
        public Boolean IsDropDownList
        {
            get { return ReadProperty(IsDropDownListProperty); }
            // Set only in Child_Fetch: false by default, and true for a text property whose DTO
            // has a nonzero OptionEnum.
            private set { LoadProperty(IsDropDownListProperty, value); }
        }

        /// <summary>
        /// Gets the IsNotDropDownList.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNotDropDownListProperty =
            RegisterProperty<bool>(p => p.IsNotDropDownList);

        /// <summary>
        /// Gets the IsNotDropDownList.
        /// </summary>
        public Boolean IsNotDropDownList
        {
            // Computed from IsDropDownList on each read; it has no stored value of its own.
            get { return !this.IsDropDownList; }
        }

        #endregion

        #region ListValues Property

        /// <summary>
        /// List ListValues.
        /// </summary>
        public static readonly PropertyInfo<String> ListValuesProperty =
            RegisterProperty<string>(p => p.ListValues, StringsBiz.ListValues);

        /// <summary>
        /// Gets the ListValues.
        /// </summary>
        [DisplayBiz(DisplayBizAttribute.ResourceName.ListValues)]
        public string ListValues
        {
            get { return ReadProperty(ListValuesProperty); }
            // Unlike the Type setter, this public setter uses LoadProperty, so an assignment does
            // not mark the object dirty.
            set { LoadProperty(ListValuesProperty, value); }
        }

        /// <summary>
        /// Returns a string[] with the Values from ListValues.
        /// <example>
        /// string[] arr = property.GetListValuesArray(item);
        /// </example> 
        /// </summary>
        public string[] GetListValuesArray()
        {
            // The split of the stored string into separate values is done entirely by
            // ListValuesHelper.
            return ListValuesHelper.GetListValuesArray(this.ListValues);
        }

        #endregion

        #region CanBeDeleted Property

        /// <summary>
        /// Gets a value indicating whether an instance can be deleted.
        /// </summary>
        public static readonly PropertyInfo<bool> CanBeDeletedProperty =
            CoreBusinessBase.RP(p => p.CanBeDeleted);

        /// <summary>
        /// Gets a value indicating whether an instance can be deleted.
        /// </summary>
        public bool CanBeDeleted
        {
            get
            {
                // Certain properties should not be deleted.
                switch (m_type)
                {
                    // Category and Number fall through to the same false result. For example, a
                    // Number property reports false here, and any other type reaches the final
                    // return true.
                    case DocumentPropertyTypeEnum.Category:
                    case DocumentPropertyTypeEnum.Number: return false;
                }

                return true;
            }
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Filled by Child_Fetch and refreshed after each insert or update, then passed back in
        /// Child_Update.
        /// </summary>
        private DateTime m_lastChanged;

        #endregion

        #region Object Methods

        /// <summary>
        /// Bizrules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Adds no rules beyond those of the base class.
            base.AddBusinessRules();
        }

        #endregion

        #region FactoryMethods

        internal static DocumentCollectionTypeProperty NewProperty(IDocumentPropertyType propertyType)
        {
            // CreateChild runs Child_Create with propertyType. The list's AddNew then sets
            // SortOrder and adds the item.
            return Csla.DataPortal.CreateChild<DocumentCollectionTypeProperty>(propertyType);
        }

        internal static DocumentCollectionTypeProperty GetProperty(DocumentCollectionTypePropertyDto data)
        {
            // FetchChild runs Child_Fetch with this DTO.
            return Csla.DataPortal.FetchChild<DocumentCollectionTypeProperty>(data);
        }

        // ReSharper disable once UnusedMember.Local
        [RunLocal]
        private void Child_Create(IDocumentPropertyType propertyType)
        {
            // Writes the field rather than the Type setter, so the initial type is set without
            // going through SetProperty. The collection id stays empty until the item is inserted.
            m_type = propertyType.Type;
            this.DisplayName = propertyType.DisplayName;
        }

        #endregion

        #region Data Access

        private void Child_Fetch(DocumentCollectionTypePropertyDto data)
        {
            m_documentCollectionTypeId = data.DocumentCollectionTypeId;
            // The stored byte is cast straight to the enum; an unknown byte becomes an enum value
            // with no named member.
            m_type = (DocumentPropertyTypeEnum) data.Type;

            // Defaults.
            this.DisplayName = data.DisplayName;
            // These defaults are overwritten below only for text properties, so other types always
            // end with false and an empty string.
            this.IsDropDownList = false;
            this.ListValues = string.Empty;

            // Other.
            m_sortOrder = data.SortOrder;
            // Kept so that Child_Update can send it back with the row.
            m_lastChanged = data.LastChanged;

            // Only an exactly empty string falls back to Name. A null DisplayName from the DTO is
            // not equal to string.Empty and stays null.
            if (this.DisplayName == string.Empty) this.DisplayName = this.Name;

            // Text properties can have options.
            if (IsDataTypeText)
            {
                // Any nonzero OptionEnum counts as a drop-down: 0 gives false, while 1 or 5 both
                // give true.
                this.IsDropDownList = data.OptionEnum != 0;
                // Copied as it is, so it can be null if the DTO's OptionText is null.
                this.ListValues = data.OptionText;
            }
        }

        private void Child_Insert(DocumentCollectionType documentCollectionType)
        {
            // Must come before SetData, which copies this id into the row that links it to the
            // parent.
            m_documentCollectionTypeId = documentCollectionType.Id;

            // The manager is disposed at the end of the using block.
            using (DbContextManager<EfDbContext> mgr =
                DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = mgr.DbContext;
                RalnoVel.TelriRex.DalEf.DocumentCollectionTypeProperty data =
                    new RalnoVel.TelriRex.DalEf.DocumentCollectionTypeProperty();
                this.SetData(data);
                ctx.DocumentCollectionTypeProperties.Add(data);
                // SaveChanges runs immediately for this single row, and whatever LastChanged holds
                // on the entity afterwards is copied back.
                ctx.SaveChanges();

                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// The parent argument is not read; the row keeps the collection id already stored in the
        /// field.
        /// </summary>
        private void Child_Update(DocumentCollectionType documentCollectionType)
        {
            using (DbContextManager<EfDbContext> mgr =
                DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = mgr.DbContext;
                // A new entity is built from the current fields rather than loaded from the
                // database, and it is then handed to AttachAsModified.
                RalnoVel.TelriRex.DalEf.DocumentCollectionTypeProperty data =
                    new RalnoVel.TelriRex.DalEf.DocumentCollectionTypeProperty();
                this.SetData(data);
                // Sets the LastChanged value kept from the fetch or the previous save, since
                // SetData does not copy it.
                data.LastChanged = m_lastChanged;
                ctx.AttachAsModified(data);
                ctx.SaveChanges();

                // Stores the value present after the save, so the next update sends that one.
                m_lastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Set the core data.
        /// </summary>
        private void SetData(RalnoVel.TelriRex.DalEf.DocumentCollectionTypeProperty data)
        {
            // These three fields are the only ones this business object writes to the row.
            data.DocumentCollectionTypeId = m_documentCollectionTypeId;
            data.Type = (byte) m_type;

            // m_sortOrder is the base class's field; the list's AddNew and NormaliseSortOrder
            // assign it.
            data.SortOrder = m_sortOrder;
        }

        private void Child_DeleteSelf()
        {
            using (DbContextManager<EfDbContext> mgr =
                DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext ctx = mgr.DbContext;

                // Deletes by the pair of collection id and type byte through a context method,
                // with no entity loaded and no SaveChanges call here.
                ctx.DocumentCollectionTypePropertyDelete(m_documentCollectionTypeId, (byte) m_type);
            }
        }

        #endregion

        #region Singular Plural Properties

        /// <summary>
        /// Gets the singular friendly name.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            // Singular noun the base class can use when it names this object.
            get { return Dravidor.Business.StringsBiz.Property; }
        }

        /// <summary>
        /// Gets the plural friendly name.
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return Dravidor.Business.StringsBiz.Properties; }
        }

        #endregion
    }
}
