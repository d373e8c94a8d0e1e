/*
 * Loads two lists of document property types, one for the document tab and one for the operator
 * tab, and saves them back as child lists. The fetch reads every property-type row, keys it by the
 * friendly name of its type, and builds a map from each type to the names of the document classes
 * that use it. The sorted rows and that usage map feed both tab lists. Saving first clears the
 * shared property-type list cache, then updates whichever child lists were loaded inside one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using RalnoVel.TelriRex.Business;
using Dravidor.CslaExtensions;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentPropertyTypesEditor : CtBusinessBase<DocumentPropertyTypesEditor>
    {
        public DocumentPropertyTypesEditor() : base() { }

        #region Business Methods

        protected override System.Threading.Tasks.Task<DocumentPropertyTypesEditor> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            // The cache is cleared before the base save runs, so it is dropped even if the save
            // then throws.
            DocumentPropertyTypeList.InvalidateCache();
            return base.SaveAsync(forceUpdate, userState, isSync);
        }

        /// <summary>
        /// Registered as lazy-loaded, so the field may not exist until it is first set or read;
        /// UpdateChildren depends on this.
        /// </summary>
        public static readonly PropertyInfo<DocumentPropertyTypes> DocumentPropertyTypesProperty = RegisterProperty<DocumentPropertyTypes>(p => p.DocumentPropertyTypes,
            StringsCtb.DocumentProperties, RelationshipTypes.LazyLoad);

        public DocumentPropertyTypes DocumentPropertyTypes
        {
            get { return GetProperty(DocumentPropertyTypesProperty); }
            // LoadProperty stores the value without marking the object dirty or running rules, so
            // filling the list during fetch is not seen as a user edit.
            private set { LoadProperty(DocumentPropertyTypesProperty, value); }
        }

        public static readonly PropertyInfo<DocumentPropertyTypes> OperatorPropertyTypesProperty = RegisterProperty<DocumentPropertyTypes>(p => p.OperatorPropertyTypes,
            StringsCtb.OperatorProperties, RelationshipTypes.LazyLoad);

        public DocumentPropertyTypes OperatorPropertyTypes
        {
            get { return GetProperty(OperatorPropertyTypesProperty); }
            private set { LoadProperty(OperatorPropertyTypesProperty, value); }
        }

        public DocumentPropertyTypes GetPropertyTypes(DocumentPropertyTab tab)
        {
            // Any tab other than Document or Operator returns null, so callers must handle a null
            // result.
            if (tab == DocumentPropertyTab.Document)
                return DocumentPropertyTypes;
            else if (tab == DocumentPropertyTab.Operator)
                return OperatorPropertyTypes;
            else
                return null;
        }

        #region Factory Methods

        public static DocumentPropertyTypesEditor GetDocumentPropertyTypesEditor()
        {
            return DataPortal.Fetch<DocumentPropertyTypesEditor>();
        }

        public static async System.Threading.Tasks.Task<DocumentPropertyTypesEditor> GetDocumentPropertyTypesEditorAsync()
        {
            return await DataPortal.FetchAsync<DocumentPropertyTypesEditor>();
        }

        private void DataPortal_Fetch()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var efCtx = ctx.DbContext;

                //active properties
                var allActive = ctx.DbContext.DocumentPropertyTypes.Select(d => d);
                // Keyed by friendly name so the types array comes out sorted by that name; rows
                // whose types share a friendly name overwrite each other, and only the last one
                // read is kept.
                var propByType = new SortedDictionary<string, RalnoVel.TelriRex.DalEf.DocumentPropertyType>();
                foreach (RalnoVel.TelriRex.DalEf.DocumentPropertyType p in allActive)
                {
                    // The stored integer is cast to the enum without a range check.
                    DocumentPropertyTypeEnum type = (DocumentPropertyTypeEnum)p.Type;
                    string alias = type.GetFriendlyName();
                    propByType[alias] = p;
                }

                //classes and used properties
                var classes = efCtx.DocumentClassProperties.Select(p => new DocumentPropertyTypeClassNameDto()
                {
                    Type = (DocumentPropertyTypeEnum)p.Type,
                    ClassName = p.DocumentClass.Name
                });

                // The constructor enumerates the class query at once, so it runs while the context
                // is still open.
                var used = new UsedDocumentPropertyTypes(classes);

                //result
                var types = propByType.Values.ToArray();
                // Both calls get the same sorted array and usage map; only the tab argument
                // differs.
                var documentProperties = DocumentPropertyTypes.GetDocumentPropertyTypes(types, DocumentPropertyTab.Document, used);
                var operatorProperties = DocumentPropertyTypes.GetDocumentPropertyTypes(types, DocumentPropertyTab.Operator, used);

                //load
                DocumentPropertyTypes = documentProperties;
                OperatorPropertyTypes = operatorProperties;
            }
        }

        #endregion

        /// <summary>
        /// TransactionScope makes both child updates commit or roll back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                UpdateChildren();
            }
        }

        private void UpdateChildren()
        {
            // The check skips a lazy list that was never loaded, so untouched lists are not saved.
            if (FieldManager.FieldExists(DocumentPropertyTypesProperty))
                DataPortal.UpdateChild(ReadProperty(DocumentPropertyTypesProperty));

            if (FieldManager.FieldExists(OperatorPropertyTypesProperty))
                DataPortal.UpdateChild(ReadProperty(OperatorPropertyTypesProperty));
        }

        #endregion

        /// <summary>
        /// Singular and plural both return the same string.
        /// </summary>
        protected override string FriendlyNameSingular
        { get { return StringsCtb.DocumentPropertyTypes; } }

        protected override string FriendlyNamePlural
        { get { return StringsCtb.DocumentPropertyTypes; } }

    }


    /// <summary>
    /// Used document properties (in Shareholders of CT register)
    /// </summary>
    [Serializable]
    public class UsedDocumentPropertyTypes : Dictionary<DocumentPropertyTypeEnum, List<string>>
    {
        /// <summary>
        /// NOTE: not thread safe
        /// </summary>
        public UsedDocumentPropertyTypes(IEnumerable<DocumentPropertyTypeClassNameDto> dtos)
        {
            // Every DTO is added during construction; an empty sequence leaves the map empty.
            AddRange(dtos);
        }

        public void AddRange(IEnumerable<DocumentPropertyTypeClassNameDto> dtos)
        {
            foreach (var d in dtos)
                Add(d.Type, d.ClassName);
        }

        /// <summary>
        /// Class names are appended without a duplicate check: two rows with the same type and
        /// class give two identical entries in that type's list.
        /// </summary>
        public void Add(DocumentPropertyTypeEnum type, string className)
        {
            List<string> classes;
            // The first class name seen for a type creates and stores its list; later names for
            // that type append to it.
            if (!this.TryGetValue(type, out classes))
            {
                classes = new List<string>();
                this[type] = classes;
            }

            classes.Add(className);
        }
    }



}
