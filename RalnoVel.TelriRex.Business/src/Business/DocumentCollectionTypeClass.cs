/*
 * Represents one document class attached to a document collection type, along with its sort
 * position, as an editable child object. It is created from any IDocumentClass through NewClass
 * and Child_Create, or loaded from a DocumentCollectionTypeClassDto through GetClass and
 * Child_Fetch. On insert, the collection type's Id is set first. SetData then copies the key pair
 * and sort order onto a new or detached entity, which is saved, and the LastChanged value the
 * entity holds afterwards is copied back. Name and Description are loaded for display and are not
 * written by SetData.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class DocumentCollectionTypeClass
        : SortOrderBusinessBaseMgd<DocumentCollectionTypeClass>, IDocumentClass
    {
        #region Properties

        public static readonly PropertyInfo<Guid> DocumentCollectionTypeIdProperty
            = RegisterProperty<Guid>(p => p.DocumentCollectionTypeId);

        public Guid DocumentCollectionTypeId
        {
            get { return GetProperty(DocumentCollectionTypeIdProperty); }
            private set { SetProperty(DocumentCollectionTypeIdProperty, value); }
        }

        /// <summary>
        /// Resolves the owning collection type through the parent list. It returns null when this
        /// object is not inside a DocumentCollectionTypeClasses, for example before it has been
        /// added to one.
        /// </summary>
        internal DocumentCollectionType DocumentCollectionType
        {
            get
            {
                var parent = this.Parent as DocumentCollectionTypeClasses;
                if (parent != null)
                    return parent.DocumentCollectionType;
                return null;
            }
        }

        public static readonly PropertyInfo<Guid> DocumentClassIdProperty
            = RegisterProperty<Guid>(p => p.DocumentClassId);

        public Guid DocumentClassId
        {
            get { return GetProperty(DocumentClassIdProperty); }
            private set { SetProperty(DocumentClassIdProperty, value); }
        }

        /// <summary>
        /// Explicit interface implementation, so code working through IDocumentClass sees the
        /// document class key, not the collection type key.
        /// </summary>
        Guid IDocumentClass.Id
        {
            get { return DocumentClassId; }
        }

        public static readonly PropertyInfo<string> NameProperty
            = RegisterProperty<string>(p => p.Name, StringsBiz.Name);

        /// <summary>
        /// Read with ReadProperty and set with LoadProperty, so assigning it does not mark the
        /// object dirty or run rules. It is display data copied from the document class or the DTO.
        /// </summary>
        public string Name
        {
            get { return ReadProperty(NameProperty); }
            private set { LoadProperty(NameProperty, value); }
        }

        public static readonly PropertyInfo<string> DescriptionProperty
            = RegisterProperty<string>(p => p.Description, StringsBiz.Description);

        public string Description
        {
            get { return ReadProperty(DescriptionProperty); }
            private set { LoadProperty(DescriptionProperty, value); }
        }


        // LastChanged
        public static readonly PropertyInfo<DateTime> LastChangedProperty
            = RegisterProperty<DateTime>(p => p.LastChanged, StringsBiz.LastChanged);
        [DisplayBiz(DisplayBizAttribute.ResourceName.LastChanged)]
        public DateTime LastChanged
        {
            get { return GetProperty(LastChangedProperty); }
            private set { SetProperty(LastChangedProperty, value); }
        }

        #endregion

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #region Factory Methods

        /// <summary>
        /// Factory method.  Creates a new <see cref="DocumentCollectionTypeClass"/> for a Document Collection Type.
        /// </summary>
        /// <returns>A reference to the created <see cref="DocumentCollectionTypeClass"/>.</returns>
        internal static DocumentCollectionTypeClass NewClass(IDocumentClass documentClass)
        {
            // CreateChild passes documentClass on to Child_Create. DocumentCollectionTypeId is not
            // assigned there and only gets a value in Child_Insert.
            return DataPortal.CreateChild<DocumentCollectionTypeClass>(documentClass);
        }

        internal static DocumentCollectionTypeClass GetClass(DocumentCollectionTypeClassDto data)
        {
            return DataPortal.FetchChild<DocumentCollectionTypeClass>(data);
        }

        #endregion Factory Methods

        #region Data Access

        /// <summary>
        /// Called when creating a new class under a document collection type.
        /// </summary>
        [RunLocal]
        private void Child_Create(IDocumentClass documentClass)
        {
            // BypassPropertyChecks lets the private setters assign values without authorization
            // and rule checks while the object is being filled.
            using (BypassPropertyChecks)
            {
                DocumentClassId = documentClass.Id;
                Name = documentClass.Name;
                Description = documentClass.Description;
            }
        }

        private void Child_Fetch(DocumentCollectionTypeClassDto data)
        {
            using (BypassPropertyChecks)
            {
                DocumentCollectionTypeId = data.DocumentCollectionTypeId;
                DocumentClassId = data.DocumentClassId;
                Name = data.DocumentClassName;
                Description = data.DocumentClassDescription;
                // SortOrder is taken as stored. The owning list calls NormaliseSortOrder after all
                // rows have been added.
                SortOrder = data.SortOrder;
                LastChanged = data.LastChanged;
            }
        }

        /// <summary>
        /// Insert this document collection type class into the db
        /// </summary>
        /// <param name="documentCollectionType"></param>
        private void Child_Insert(DocumentCollectionType documentCollectionType)
        {
            using (BypassPropertyChecks)
            {
                // The key comes from the parent passed in by the save, not from Child_Create, so a
                // new child gets its collection type Id only at this point.
                DocumentCollectionTypeId = documentCollectionType.Id;
            }
            // db
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext db = ctx.DbContext;

                var data = new RalnoVel.TelriRex.DalEf.DocumentCollectionTypeClass();
                // SetData must run after the key assignment above; otherwise the new row would
                // carry the unassigned collection type Id.
                SetData(data);
                db.DocumentCollectionTypeClasses.Add(data);
                db.SaveChanges();
                // LastChanged is calculated by the SQL Server
                using (BypassPropertyChecks)
                {
                    // Copies back the value the entity holds after SaveChanges, so this object
                    // matches the stored row.
                    LastChanged = data.LastChanged;
                }
            }
        }

        /// <summary>
        /// Update this document collection type class into the db
        /// </summary>
        /// <param name="documentCollectionType"></param>
        private void Child_Update(DocumentCollectionType documentCollectionType)
        {
            // db
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                EfDbContext db = ctx.DbContext;
                // Builds a detached entity instead of loading the row first. AttachAsModified then
                // marks it for an update identified by its key values.
                var data = new RalnoVel.TelriRex.DalEf.DocumentCollectionTypeClass();
                SetData(data);
                using (BypassPropertyChecks)
                {
                    // The LastChanged loaded with this object is sent with the update, alongside
                    // the key pair and sort order written by SetData.
                    data.LastChanged = LastChanged;
                }
                db.AttachAsModified(data);

                db.SaveChanges();
                // LastChanged is calculated by the SQL Server
                using (BypassPropertyChecks)
                {
                    LastChanged = data.LastChanged;
                }
            }
        }

        /// <summary>
        /// Copies only the key pair and SortOrder. LastChanged is handled separately by
        /// Child_Update and Child_Insert, and Name and Description are never written.
        /// </summary>
        private void SetData(RalnoVel.TelriRex.DalEf.DocumentCollectionTypeClass data)
        {
            using (BypassPropertyChecks)
            {
                data.DocumentCollectionTypeId = DocumentCollectionTypeId;
                data.DocumentClassId = DocumentClassId;
                data.SortOrder = SortOrder;
            }
        }

        /// <summary>
        /// called when removing a parent Document Collection Type
        /// </summary>
        private void Child_DeleteSelf()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                using (BypassPropertyChecks)
                {
                    // The pair of collection type Id and document class Id identifies the row to
                    // delete.
                    ctx.DbContext.DocumentCollectionTypeClassDelete(DocumentCollectionTypeId, DocumentClassId);
                }
            }
        }

        #endregion
        #region Strings

        /// <summary>
        /// The friendly names use the document class strings, because each item stands for one
        /// document class.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.DocumentClass; }
        }
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.DocumentClasses; }
        }

        #endregion

    }
}
