/*
 * Editable child object for one property type assigned to a document class, holding its display
 * name, required flag and sort order. Type is the key: data type, name, format string, drop-down
 * flag, list values and deprecation are all derived from it, several through the shared
 * DocumentPropertyTypeList lookup. DocumentClassProperties creates instances through NewProperty
 * or GetProperty. The data portal then calls Child_Insert, Child_Update and Child_DeleteSelf, each
 * given the DocumentClass being saved. A nested command reads a class's property types in sort
 * order directly from the database.
 */
using System;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentClassProperty : SortOrderBusinessBaseMgd<DocumentClassProperty>, IDocumentPropertyType
    {
        #region [ Business Rules ]

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region [ Properties ]

        #region DocumentClassId

        /// <summary>
        /// Filled on fetch, and by Child_Insert from the saved class's id before the row is
        /// written.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentClassIdProperty = RegisterProperty<Guid>(p => p.DocumentClassId);
        public Guid DocumentClassId
        {
            get { return GetProperty(DocumentClassIdProperty); }
            private set { SetProperty(DocumentClassIdProperty, value); }
        }
        /// <summary>
        /// Walks up two levels, from this object's parent list to that list's DocumentClass.
        /// Returns null when the object is not in a DocumentClassProperties list.
        /// </summary>
        internal DocumentClass DocumentClass
        {
            get
            {
                var parent = Parent as DocumentClassProperties;
                if (parent != null) return parent.DocumentClass;
                return null;
            }
        }

        #endregion

        #region Type

        public static readonly PropertyInfo<DocumentPropertyTypeEnum> TypeProperty = RegisterProperty<DocumentPropertyTypeEnum>(p => p.Type, StringsBiz.Type);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Type)]
        public DocumentPropertyTypeEnum Type
        {
            get { return GetProperty(TypeProperty); }
            private set { SetProperty(TypeProperty, value); }
        }

        /// <summary>
        /// Registered for binding and display, but the getter computes the value from Type instead
        /// of reading a field. DataTypeDisplay and IsDataTypeText work the same way.
        /// </summary>
        public static readonly PropertyInfo<DataTypeEnum> DataTypeProperty = RegisterProperty<DataTypeEnum>(p => p.DataType, StringsBiz.DataType);
        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public DataTypeEnum DataType
        {
            get { return Type.GetDataType(); }
        }

        public static readonly PropertyInfo<string> DataTypeDisplayProperty = RegisterProperty<string>(p => p.DataTypeDisplay, StringsBiz.DataType);
        [DisplayBiz(DisplayBizAttribute.ResourceName.DataType)]
        public string DataTypeDisplay
        {
            get { return DataType.GetFriendlyName(); }
        }

        public static readonly PropertyInfo<bool> IsDataTypeTextProperty = RegisterProperty<bool>(p => p.IsDataTypeText);
        public bool IsDataTypeText
        {
            get { return DataType == DataTypeEnum.Text; }
        }

        public string FormatString
        {
            get
            {
                // Null when the type has no entry in DocumentPropertyTypeList.
                var pt = DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(Type);
                if (pt != null) return pt.FormatString;
                return null;
            }
        }

        public bool IsDeprecated
        {
            get { return Type.IsDeprecated(); }
        }

        public static readonly PropertyInfo<bool> CanBeDeletedProperty = RegisterProperty<bool>(p => p.CanBeDeleted);
        /// <summary>
        /// Only Category and Number report false; every other type reports true.
        /// </summary>
        public bool CanBeDeleted
        {
            get
            {
                switch (Type)
                {
                    case DocumentPropertyTypeEnum.Category:
                    case DocumentPropertyTypeEnum.Number:
                        return false;
                }
                return true;
            }
        }

        #endregion

        #region Name

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name, StringsBiz.Name);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Name)]
        public string Name
        {
            // Derived from Type, so it is the type's friendly name, not this class's DisplayName.
            // Child_Fetch falls back to it when the stored display name is empty.
            get { return Type.GetFriendlyName(); }
        }

        #endregion

        #region DisplayName

        public static readonly PropertyInfo<string> DisplayNameProperty = RegisterProperty<string>(p => p.DisplayName, StringsCtb.DisplayName);
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DisplayName)]
        public string DisplayName
        {
            get { return ReadProperty(DisplayNameProperty); }
            private set { LoadProperty(DisplayNameProperty, value); }
        }

        #endregion

        #region IsDropDownList

        public static readonly PropertyInfo<bool> IsDropDownListProperty = RegisterProperty<bool>(p => p.IsDropDownList, StringsCtb.DropDownList);
        [DisplayCtb(DisplayCtbAttribute.ResourceName.DropDownList)]
        public bool IsDropDownList
        {
            get
            {
                // IsDropDownList, IsNotDropDownList and ListValues come from the shared type info,
                // not from this row. For a type with no entry they return false, true and null
                // respectively.
                var pt = DocumentPropertyTypeInfo;
                if (pt != null) return pt.IsDropDownList;
                return false;
            }
        }

        public static readonly PropertyInfo<bool> IsNotDropDownListProperty = RegisterProperty<bool>(p => p.IsNotDropDownList);
        public bool IsNotDropDownList
        {
            get { return !IsDropDownList; }
        }

        #endregion

        #region ListValues

        public static readonly PropertyInfo<string> ListValuesProperty = RegisterProperty<string>(p => p.ListValues, StringsBiz.ListValues);
        [DisplayBiz(DisplayBizAttribute.ResourceName.ListValues)]
        public string ListValues
        {
            get
            {
                var pt = DocumentPropertyTypeInfo;
                if (pt != null) return pt.ListValues;
                return null;
            }
        }
        public string[] GetListValuesArray()
        {
            // Passes ListValues, which is null for an unknown type, to ListValuesHelper for
            // splitting.
            return ListValuesHelper.GetListValuesArray(ListValues);
        }

        private DocumentPropertyTypeInfo DocumentPropertyTypeInfo
        {
            get { return DocumentPropertyTypeList.TryGetDocumentPropertyTypeInfo(Type); }
        }

        #endregion

        #region IsRequired

        public static readonly PropertyInfo<bool> IsRequiredProperty = RegisterProperty<bool>(p => p.IsRequired, StringsBiz.Required);
        [DisplayBiz(DisplayBizAttribute.ResourceName.Required)]
        public bool IsRequired
        {
            get { return GetProperty(IsRequiredProperty); }
            set { SetProperty(IsRequiredProperty, value); }
        }

        #endregion

        #region LastChanged

        public static readonly PropertyInfo<DateTime> LastChangedProperty = RegisterProperty<DateTime>(p => p.LastChanged, StringsBiz.LastChanged);
        [DisplayBiz(DisplayBizAttribute.ResourceName.LastChanged)]
        public DateTime LastChanged
        {
            // Refreshed from the entity after each insert and update.
            get { return GetProperty(LastChangedProperty); }
            private set { SetProperty(LastChangedProperty, value); }
        }

        #endregion

        #endregion   

        #region [ Friendly Name ]

        protected override string FriendlyNameSingular { get { return StringsBiz.Property; } }
        protected override string FriendlyNamePlural { get { return StringsBiz.Properties; } }

        #endregion

        #region [ Factory ]

        /// <summary>
        /// Creates a new child through Child_Create, copying Type and DisplayName from any
        /// IDocumentPropertyType, including another DocumentClassProperty as CopyFrom does.
        /// </summary>
        internal static DocumentClassProperty NewProperty(IDocumentPropertyType propertyType)
        {
            return DataPortal.CreateChild<DocumentClassProperty>(propertyType);
        }

        internal static DocumentClassProperty GetProperty(DocumentClassPropertyDto dto)
        {
            return DataPortal.FetchChild<DocumentClassProperty>(dto);
        }

        #endregion

        #region [ Command Get Property Types ]

        [Serializable]
        private class CommandGetPropertyTypes : CslaCommandBase<CommandGetPropertyTypes>
        {
            #region DocumentClassId

            public Guid DocumentClassId { get; private set; }

            #endregion

            #region Result

            public DocumentPropertyTypeDisplayNames Result { get; private set; }

            #endregion

            #region [ Factory ]

            public static DocumentPropertyTypeDisplayNames Execute(Guid documentClassId)
            {
                var cmd = new CommandGetPropertyTypes(documentClassId);
                // The result is read from the command the data portal returns, which can be a
                // different instance from the one passed in.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            #endregion

            #region [ Creation ]

            private void Create(Guid documentClassId)
            {
                DocumentClassId = documentClassId;
            }

            #region Constructors

#pragma warning disable RS0030 // Do not use banned APIs
            private CommandGetPropertyTypes(Guid documentClassId) { Create(documentClassId); }
            /// <summary>
            /// The public parameterless constructor lets the data portal create instances. Execute
            /// uses the private one.
            /// </summary>
            public CommandGetPropertyTypes() { }
#pragma warning restore RS0030 // Do not use banned APIs

            #endregion

            #endregion

            /// <summary>
            /// The class's property types in their sort order, each with its display name.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Copied into a local so the LINQ expression captures a plain Guid value
                    // instead of the command's property.
                    var documentClassId = DocumentClassId;
                    var types = ctx.DocumentClassProperties.Where(p => p.DocumentClassId == documentClassId)
                        .OrderBy(p => p.SortOrder).Select(p => p.Type).ToArray();
                    Result = new DocumentPropertyTypeDisplayNames();
                    // The byte column is cast back to DocumentPropertyTypeEnum, both as the key
                    // and for the display-name lookup.
                    foreach (var type in types)
                        Result[(DocumentPropertyTypeEnum)type] = DocumentPropertyTypeList.TryGetDisplayName((DocumentPropertyTypeEnum)type);
                }
            }
        }
        #endregion

        #region [ Data Portal ]

        #region Create (even though this is not actually a child)

        [RunLocal]
        private void Child_Create(IDocumentPropertyType propertyType)
        {
            // BypassPropertyChecks lets the private setters run without authorization or rule
            // checks while the object is being filled.
            using (BypassPropertyChecks)
            {
                Type = propertyType.Type;
                DisplayName = propertyType.DisplayName;

                // Number is always required: this line and its twin in Child_Fetch set true
                // whatever the source says.
                if (Type == DocumentPropertyTypeEnum.Number)
                    IsRequired = true;
            }
        }

        #endregion

        #region Fetch

        private void Child_Fetch(DocumentClassPropertyDto dto)
        {
            using (BypassPropertyChecks)
            {
                DocumentClassId = dto.DocumentClassId;
                Type = (DocumentPropertyTypeEnum)dto.Type;
                DisplayName = dto.DisplayName;
                IsRequired = dto.IsRequired;
                base.SortOrder = dto.SortOrder;
                LastChanged = dto.LastChanged;

                // An empty stored display name falls back to the type's friendly name. A null one
                // stays null.
                if (DisplayName == string.Empty)
                    DisplayName = Name;

                if (Type == DocumentPropertyTypeEnum.Number)
                    IsRequired = true;
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// DataPortal insert operation for a child object.
        /// </summary>
        private void Child_Insert(DocumentClass documentClass)
        {
            // The saved class's id is stamped on the child first, so SetData writes the right
            // DocumentClassId into the row.
            using (BypassPropertyChecks)
                DocumentClassId = documentClass.Id;

            // GetManager returns the context already open for this connection string when one
            // exists, so this write can share the context the parent's save uses.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctxContext = ctx.DbContext;
                var data = new DalEf.DocumentClassProperty();
                SetData(data);

                ctxContext.DocumentClassProperties.Add(data);
                // Whatever data.LastChanged holds after SaveChanges is copied back into this
                // object below.
                ctxContext.SaveChanges();

                using (BypassPropertyChecks)
                    LastChanged = data.LastChanged;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// DataPortal update operation for a child object. 
        /// </summary>
        private void Child_Update(DocumentClass documentClass)
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctxContext = ctx.DbContext;
                // The row is not read first. A new entity is filled by SetData, given the
                // LastChanged this object holds, and attached as modified so SaveChanges issues an
                // update.
                var data = new DalEf.DocumentClassProperty();
                SetData(data);

                using (BypassPropertyChecks)
                    data.LastChanged = LastChanged;

                ctxContext.AttachAsModified(data);
                ctxContext.SaveChanges();

                using (BypassPropertyChecks)
                    LastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Writes the class id, the type as a byte, the required flag and the sort order. The
        /// display name and LastChanged are not set here.
        /// </summary>
        private void SetData(DalEf.DocumentClassProperty data)
        {
            using (BypassPropertyChecks)
            {
                data.DocumentClassId = DocumentClassId;
                data.Type = (byte)Type;
                data.IsRequired = IsRequired;
                data.SortOrder = SortOrder;
            }
        }

        #endregion

        #region DeleteSelf

        /// <summary>
        /// DataPortal DeleteSelf operation for a child object.
        /// If called, this DeleteSelf method must connect
        /// to the database and delete the object.
        /// </summary>
        private void Child_DeleteSelf()
        {
            // Deletes by the class id and type byte pair through a context method, without loading
            // the entity.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            using (BypassPropertyChecks)
                ctx.DbContext.DocumentClassPropertyDelete(DocumentClassId, (byte)Type);
        }

        #endregion

        #region GetPropertyTypes

        /// <summary>
        /// Reads from the database, not from loaded objects, so the result reflects what is stored
        /// for the class.
        /// </summary>
        public static DocumentPropertyTypeDisplayNames GetPropertyTypes(Guid documentClassId)
        {
            return CommandGetPropertyTypes.Execute(documentClassId);
        }

        #endregion

        #endregion
    }
}
