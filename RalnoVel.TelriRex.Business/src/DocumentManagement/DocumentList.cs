/*
 * Loads a read-only list of documents in number order, each with its latest revision. The list
 * covers one collection, all collections of an owner (project, company, contact or none) or the
 * results of a search option, and only collections the operator may view. Both fetch paths narrow
 * an IQueryable of collections and may build a document filter, then pass both to one shared Fetch
 * that checks collection grants, reads the document rows, attaches current revisions and fills the
 * list. Secondary metadata and outgoing issue numbers are loaded afterwards by two nested
 * data-portal commands, each querying in id chunks and returning a dictionary keyed by document id
 * that is pushed into matching items. So a list must be fetched through a factory method before
 * either load is called; the category, next-value and lookup helpers only read items already in
 * the list.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.Business.Properties;
using System.Linq.Expressions;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// Read-only list of a project's or collection's documents. Extra metadata and outgoing issue
    /// numbers are not part of the fetch; callers load them afterwards in one batch for the whole
    /// list.
    /// </summary>
    [Serializable]
    public class DocumentList : SelectableCategoryReadOnlyListBase<DocumentList, DocumentInfo>
    {
        #region Properties

        /// <summary>
        /// Copied from the criteria by the owner or collection fetch. A search fetch never sets it,
        /// so after a search it keeps its default value, as do OwnerId and DocumentCollectionId.
        /// </summary>
        public OwnerType OwnerType { get; private set; }

        public Guid OwnerId { get; private set; }

        /// <summary>
        /// Null after a fetch by owner alone, and set after any fetch by collection id.
        /// </summary>
        public Guid? DocumentCollectionId { get; private set; }

        public bool CanCreate { get; private set; }

        public bool CanEdit { get; private set; }

        public bool CanDelete { get; private set; }

        #endregion

        #region Get(DocumentInfo)

        /// <summary>
        /// Linear scan, so each call costs one pass over the list. Returns null when no document
        /// has the id, so callers must check before use.
        /// </summary>
        public DocumentInfo GetDocumentInfo(Guid id)
        {
            // Compares by Id only, so if two items share an id the first one in list order is
            // returned. On an empty list the loop body never runs.
            foreach (DocumentInfo documentInfo in this)
                if (documentInfo.Id == id)
                    return documentInfo;

            return null;
        }

        #endregion

        #region GetDistinctCategoryPaths

        /// <summary>
        /// The dictionary keeps the first-seen order of each path while dropping repeats. A null
        /// CategoryPath would throw, because a dictionary key cannot be null.
        /// </summary>
        public string[] GetDistinctCategoryPaths()
        {
            var categories = new Dictionary<string, string>();

            foreach (DocumentInfo documentInfo in this)
            {
                string path = documentInfo.CategoryPath;
                // Indexer assignment replaces instead of adding, so a path seen twice, such as two
                // documents both in category "A/B", still yields one key instead of a
                // duplicate-key exception.
                categories[path] = path;
            }

            // An empty list gives an empty array, not null.
            return categories.Keys.ToArray();
        }

        #endregion

        #region GetNextValue

        /// <summary>
        /// Collects every non-empty value of the given property across the list and lets
        /// NumberGenerator pick the next number after lastValue. Documents with no value, or a
        /// value whose text is empty, are left out, so they cannot affect the suggestion.
        /// </summary>
        public string GetNextValue(DocumentPropertyTypeEnum propertyType, string lastValue)
        {
            // Example: three documents whose values are null, an empty string and "D-007" leave
            // only "D-007" in this list; the first is dropped by the null check and the second by
            // IsNullOrEmpty.
            var values = new List<string>();
            foreach (DocumentInfo documentInfo in this)
            {
                var value = documentInfo.GetValue(propertyType);
                if (value != null)
                {
                    // Values are compared as text from here on, whatever type GetValue returned.
                    string stringValue = value.ToString();
                    if (!String.IsNullOrEmpty(stringValue))
                        values.Add(stringValue);
                }
            }
            // lastValue is passed on unchanged; on an empty list, values stays empty and lastValue
            // is the only other input.
            var result = NumberGenerator.GetNextNumber(lastValue, values);
            return result;
        }

        #endregion

        #region ToString

        /// <summary>
        /// Builds a caption such as "P-100 documents" from the project number and the lower-cased
        /// resource text.
        /// </summary>
        public string ToString(string projectNumber)
        {
            // The parameterless ToLower uses the current culture. For example "X-12" and a
            // resource text of "Documents" give "X-12 documents".
            return projectNumber + " " + StringsBiz.Documents.ToLower();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Takes owner and collection from the collection object, so the fetch is limited to that
        /// one collection.
        /// </summary>
        public static DocumentList GetList(IDocumentCollection documentCollection)
        {
            // The criteria carry a collection id, so DataPortal_Fetch filters on that id alone;
            // the owner values are only copied into the list's properties.
            var criteria = new Criteria(documentCollection.OwnerType, documentCollection.OwnerId, documentCollection.Id);
            // The data portal passes the Criteria instance to the DataPortal_Fetch overload whose
            // parameter type matches it.
            return DataPortal.Fetch<DocumentList>(criteria);
        }

        public static async Task<DocumentList> GetListAsync(IDocumentCollection documentCollection)
        {
            var criteria = new Criteria(documentCollection.OwnerType, documentCollection.OwnerId, documentCollection.Id);
            // Same criteria as the synchronous overload, awaited through the asynchronous data
            // portal.
            return await DataPortal.FetchAsync<DocumentList>(criteria);
        }

        /// <summary>
        /// No collection id is given here, so the fetch covers every document of the owner.
        /// </summary>
        public static DocumentList GetList(OwnerType ownerType, Guid ownerId)
        {
            // A null collection id sends the fetch down the owner branches: project, company and
            // contact each match their own foreign key, and any other owner type selects only
            // collections that have none of the three.
            var criteria = new Criteria(ownerType, ownerId, null);
            return DataPortal.Fetch<DocumentList>(criteria);
        }

        public static async Task<DocumentList> GetListAsync(OwnerType ownerType, Guid ownerId)
        {
            var criteria = new Criteria(ownerType, ownerId, null);
            return await DataPortal.FetchAsync<DocumentList>(criteria);
        }

        public static DocumentList GetList(OwnerType ownerType, Guid ownerId, Guid documentCollectionId)
        {
            // When both an owner and a collection id are given, only the collection id narrows the
            // query; the owner values are not used as a filter.
            var criteria = new Criteria(ownerType, ownerId, documentCollectionId);
            return DataPortal.Fetch<DocumentList>(criteria);
        }

        public static async Task<DocumentList> GetListAsync(OwnerType ownerType, Guid ownerId, Guid documentCollectionId)
        {
            Criteria criteria = new Criteria(ownerType, ownerId, documentCollectionId);
            return await DataPortal.FetchAsync<DocumentList>(criteria);
        }

        /// <summary>
        /// Only the collection id is set; the owner fields keep their default values.
        /// </summary>
        public static DocumentList GetList(Guid documentCollectionId)
        {
            // Because DocumentCollectionId is set, the default OwnerType left by this constructor
            // never reaches the owner branches of DataPortal_Fetch.
            var criteria = new Criteria(documentCollectionId);
            return DataPortal.Fetch<DocumentList>(criteria);
        }

        public static async Task<DocumentList> GetListAsync(Guid documentCollectionId)
        {
            var criteria = new Criteria(documentCollectionId);
            return await DataPortal.FetchAsync<DocumentList>(criteria);
        }

        /// <summary>
        /// The search option is passed to the data portal as the criteria object itself instead of
        /// a Criteria instance.
        /// </summary>
        public static DocumentList GetList(DocumentSearchOption searchOption)
        {
            // Routed to the DataPortal_Fetch overload taking a DocumentSearchOption, which does
            // not touch OwnerType, OwnerId or DocumentCollectionId.
            return DataPortal.Fetch<DocumentList>(searchOption);
        }

        public static async Task<DocumentList> GetListAsync(DocumentSearchOption searchOption)
        {
            return await DataPortal.FetchAsync<DocumentList>(searchOption);
        }

        #endregion

        #region Data Access

        #region Criteria

        /// <summary>
        /// Fetch criteria. A null DocumentCollectionId means all collections of the owner.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            #region Properties

            /// <summary>
            /// Read by DataPortal_Fetch only when DocumentCollectionId is null.
            /// </summary>
            public OwnerType OwnerType { get; private set; }

            public Guid OwnerId { get; private set; }

            /// <summary>
            /// A non-null value takes precedence over OwnerType and OwnerId when the query is
            /// built.
            /// </summary>
            public Guid? DocumentCollectionId { get; private set; }

            #endregion

            #region Constructor

            public Criteria(OwnerType ownerType, Guid ownerId, Guid? documentCollectionId)
            {
                this.OwnerType = ownerType;
                this.OwnerId = ownerId;
                this.DocumentCollectionId = documentCollectionId;
            }

            /// <summary>
            /// Leaves OwnerType and OwnerId at their defaults, so the fetch code must tell this
            /// case apart from an owner query.
            /// </summary>
            public Criteria(Guid documentCollectionId)
            {
                this.DocumentCollectionId = documentCollectionId;
            }

            #endregion
        }

        #endregion

        #region Fetch

        /// <summary>
        /// The documents of one collection, or of every collection of the owner.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Stored before the query, so the list reports what it was fetched for even when no
            // document matches.
            OwnerType = criteria.OwnerType;
            OwnerId = criteria.OwnerId;
            DocumentCollectionId = criteria.DocumentCollectionId;
            // The context lives only for this fetch; Fetch materialises every result it needs with
            // ToArray before the using block ends.
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Only a queryable is built here; no collection is read until Fetch materialises
                // their ids.
                var collections = context.DocumentCollections.AsQueryable();
                // The lambdas below capture these locals, so EF sends their values to the database
                // as query parameters.
                Guid ownerId = criteria.OwnerId;
                if (criteria.DocumentCollectionId != null)
                {
                    Guid collectionId = criteria.DocumentCollectionId.Value;
                    collections = collections.Where(c => c.Id == collectionId);
                }
                else if (criteria.OwnerType == OwnerType.Project)
                    collections = collections.Where(c => c.ProjectId == ownerId);
                else if (criteria.OwnerType == OwnerType.Company)
                    collections = collections.Where(c => c.CompanyId == ownerId);
                else if (criteria.OwnerType == OwnerType.Contact)
                    collections = collections.Where(c => c.ContactId == ownerId);
                else
                    collections = collections.Where(c => c.ProjectId == null && c.CompanyId == null && c.ContactId == null);
                // A null filter means every document of the chosen collections that the operator
                // may view.
                Fetch(context, collections, null);
            }
        }

        /// <summary>
        /// The documents that match the search option, in all the collections the operator may
        /// view (or only the selected ones).
        /// </summary>
        private void DataPortal_Fetch(DocumentSearchOption searchOption)
        {
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Without SearchSelectedDocumentCollectionsOnly every collection in the database
                // is a candidate, and only the grant check in Fetch limits it.
                var collections = context.DocumentCollections.AsQueryable();
                if (searchOption.SearchSelectedDocumentCollectionsOnly)
                {
                    // A null selection becomes an empty array, so Contains matches nothing and the
                    // list ends up empty instead of throwing.
                    var selected = searchOption.SelectedDocumentCollectionIds ?? new Guid[0];
                    collections = collections.Where(c => selected.Contains(c.Id));
                }
                // IncludeAllDocuments skips the predicate entirely. Otherwise SearchOptionFilter
                // builds an expression over DalEf.Document and is given the names of six related
                // members of Document: the operator, numeric and date rows and the three string
                // rows.
                var filter = searchOption.IncludeAllDocuments ? null : SearchOptionFilter.GetPredicate<DalEf.Document>(searchOption,
                    nameof(DalEf.Document.DocumentOperator), nameof(DalEf.Document.DocumentNumeric), nameof(DalEf.Document.DocumentDate),
                    nameof(DalEf.Document.DocumentStringAD), nameof(DalEf.Document.DocumentStringEP), nameof(DalEf.Document.DocumentStringRZ));
                // Both fetch overloads end in this same call, so grant checks and revision loading
                // are identical for searches and for owner or collection queries.
                Fetch(context, collections, filter);
            }
        }

        /// <summary>
        /// The documents (that pass the filter) of those collections that the operator may view,
        /// each with its current (last sorted) revision, in number order.
        /// </summary>
        private void Fetch(EfDbContext context, IQueryable<DalEf.DocumentCollection> collections, Expression<Func<DalEf.Document, bool>> filter)
        {
            // A CSLA read-only list refuses Add while IsReadOnly is true, so the flag is lowered
            // for the fill, and events are switched off so no ListChanged event fires per added
            // item.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Materialised first, because both the grant query and the viewable filter work on
            // these concrete ids.
            var collectionIds = collections.Select(c => c.Id).ToArray();
            // One grant row per collection and role, flattened to the role and its view, create
            // and delete flags; RecordId holds the collection id the grants are later looked up
            // by.
            var grants = context.DocumentCollectionAuthorisations.Where(a => collectionIds.Contains(a.DocumentCollectionId)).Select(a => new RecordAuthorisation
            {
                RecordId = a.DocumentCollectionId,
                RoleId = a.Authorisation.RoleId,
                CanView = a.Authorisation.CanView,
                CanCreate = a.Authorisation.CanCreate,
                CanDelete = a.Authorisation.CanDelete,
            }).ToArray();
            var authorisations = new RecordAuthorisationsDictionary(grants);
            // CanView is applied as a predicate to each collection id; collections that fail it
            // contribute no documents at all, so their documents are absent, not marked hidden.
            var viewable = collectionIds.Where(authorisations.CanView).ToArray();

            // Contains over an in-memory array is translated to an IN list, so this filter still
            // runs in the database.
            var documents = context.Documents.Where(d => viewable.Contains(d.DocumentCollectionId));
            if (filter != null)
                documents = documents.Where(filter);
            // Sorting by Number happens in the database, and the list keeps that order because
            // rows are added one by one below. Project, company and contact values come through
            // optional navigations and can be null for collections without that owner; the casts
            // to byte? let a missing folder type arrive as null, and the explicit Project null
            // check makes MapProjectDrive false instead of null.
            var rows = documents.OrderBy(d => d.Number).Select(d => new
            {
                d.Id,
                d.DocumentCollectionId,
                DocumentCollectionOwner = d.DocumentCollection.Owner,
                DocumentCollectionName = d.DocumentCollection.Name,
                DocumentCollectionFolderType = d.DocumentCollection.FolderType,
                DocumentCollectionFolder = d.DocumentCollection.Folder,
                d.DocumentCollection.ProjectId,
                d.DocumentCollection.CompanyId,
                d.DocumentCollection.ContactId,
                ProjectNumber = d.DocumentCollection.Project.ProjectBase.Number,
                ProjectName = d.DocumentCollection.Project.ProjectBase.Name,
                ProjectInternalName = d.DocumentCollection.Project.ProjectBase.InternalName,
                CompanyName = d.DocumentCollection.Company.Name,
                ContactSurname = d.DocumentCollection.Contact.Surname,
                ContactFirstName = d.DocumentCollection.Contact.FirstName,
                MapProjectDrive = d.DocumentCollection.Project != null && d.DocumentCollection.Project.MapProjectDrive,
                ProjectDriveLetter = d.DocumentCollection.Project.ProjectDriveLetter,
                ProjectFolderType = (byte?)d.DocumentCollection.Project.ProjectBase.FolderType,
                ProjectFolder = d.DocumentCollection.Project.ProjectBase.Folder,
                CompanyFolderType = (byte?)d.DocumentCollection.Company.FolderType,
                CompanyFolder = d.DocumentCollection.Company.Folder,
                ContactFolderType = (byte?)d.DocumentCollection.Contact.FolderType,
                ContactFolder = d.DocumentCollection.Contact.Folder,
                d.DocumentClassId,
                DocumentClassName = d.DocumentClass.Name,
                d.Category,
                d.Number,
                d.AlternativeNumber,
                d.Title1,
                d.DateArchived,
                d.Tags,
                d.Notes,
                d.FileNameFormat,
                d.PdfNameFormat,
                d.RevisionCodePrefix,
                d.RevisionCodeSuffix,
                d.RevisionCodeFlags,
            }).ToArray();

            // Keyed by document id; entries from later chunks or later rows overwrite earlier ones
            // by key.
            var revisions = new Dictionary<Guid, DocumentRevisionData>();
            // Document ids go to the database in chunks from GuidArraySplitter, one revision query
            // per chunk, so round trips grow with the size of the list.
            foreach (var ids in GuidArraySplitter.SplitIfGT2000(rows.Select(r => r.Id)))
            {
                // The correlated subquery keeps only rows whose SortOrder equals the highest
                // SortOrder of the same document. If two revisions of one document share that
                // highest value, both come back and the one read last wins in the dictionary.
                var current = context.DocumentRevisions
                    .Where(r => ids.Contains(r.DocumentId) && r.SortOrder == context.DocumentRevisions.Where(x => x.DocumentId == r.DocumentId).Max(x => x.SortOrder))
                    .Select(r => new DocumentRevisionData
                    {
                        Id = r.Id,
                        DocumentId = r.DocumentId,
                        Code = r.Code,
                        AlternativeCode = r.AlternativeCode,
                        Description = r.Description,
                        Date = r.Date,
                        DateReceived = r.DateReceived,
                        TransmittalNumber = r.TransmittalNumber,
                        Status = r.Status,
                        Comment = r.Comment,
                        FileName = r.FileName,
                        Tags = r.Tags,
                    }).ToArray();
                foreach (var revision in current)
                    revisions[revision.DocumentId] = revision;
            }

            // Walks rows, not revisions, so every document appears once and in number order
            // whether or not it has a revision.
            foreach (var r in rows)
            {
                // TryGetValue leaves revision null when the document had no revision row.
                revisions.TryGetValue(r.Id, out var revision);
                // In that case an empty revision record is used: Code, Description, Status and
                // FileName become empty strings, Id stays Guid.Empty, Date stays DateTime.MinValue
                // and the other text fields stay null.
                revision = revision ?? new DocumentRevisionData { Code = string.Empty, Description = string.Empty, Status = string.Empty, FileName = string.Empty };
                // Null names and folders of a missing project, company or contact become empty
                // strings, and a missing folder type becomes enum value 0; contact names, the
                // drive letter and the document's own columns pass through unchanged. The last
                // argument is the delete grant of the document's collection, from the same
                // authorisations that decided visibility.
                Add(new DocumentInfo(
                    r.Id,
                    r.DocumentCollectionId,
                    r.DocumentCollectionOwner,
                    r.DocumentCollectionName,
                    (FolderTypeARF)r.DocumentCollectionFolderType,
                    r.DocumentCollectionFolder,
                    r.ProjectId,
                    r.CompanyId,
                    r.ContactId,
                    r.ProjectNumber ?? string.Empty,
                    r.ProjectName ?? string.Empty,
                    r.ProjectInternalName ?? string.Empty,
                    r.CompanyName ?? string.Empty,
                    r.ContactSurname,
                    r.ContactFirstName,
                    r.MapProjectDrive,
                    r.ProjectDriveLetter,
                    (FolderTypeAF)(r.ProjectFolderType ?? 0),
                    r.ProjectFolder ?? string.Empty,
                    (FolderTypeAF)(r.CompanyFolderType ?? 0),
                    r.CompanyFolder ?? string.Empty,
                    (FolderTypeAF)(r.ContactFolderType ?? 0),
                    r.ContactFolder ?? string.Empty,
                    r.DocumentClassId,
                    r.DocumentClassName,
                    r.Category,
                    r.Number,
                    r.AlternativeNumber,
                    r.Title1,
                    r.DateArchived,
                    r.Tags,
                    r.Notes,
                    r.FileNameFormat,
                    r.PdfNameFormat,
                    r.RevisionCodePrefix,
                    r.RevisionCodeSuffix,
                    r.RevisionCodeFlags,
                    revision.Id,
                    revision.Code,
                    revision.AlternativeCode,
                    revision.Description,
                    revision.Date,
                    revision.DateReceived,
                    revision.TransmittalNumber,
                    revision.Status,
                    revision.Comment,
                    revision.FileName,
                    revision.Tags,
                    authorisations.CanDelete(r.DocumentCollectionId)));
            }

            // Restores the read-only state and change events, so Add on the list is refused again
            // from here on.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Data Selection

        /// <summary>
        /// Carries the projected columns of a document's current revision from the chunked queries
        /// to the fill loop; DocumentId serves as the dictionary key.
        /// </summary>
        private class DocumentRevisionData
        {
            public Guid Id { get; set; }
            public Guid DocumentId { get; set; }
            public string Code { get; set; }
            public string AlternativeCode { get; set; }
            public string Description { get; set; }
            public DateTime Date { get; set; }
            public DateTime? DateReceived { get; set; }
            public string TransmittalNumber { get; set; }
            public string Status { get; set; }
            public string Comment { get; set; }
            public string FileName { get; set; }
            public string Tags { get; set; }
        }

        #endregion

        #region CommandLoadDocumentSecondaryDtos

        /// <summary>
        /// Loads the extra metadata for many documents in one data-portal call. The result is keyed
        /// by document id.
        /// </summary>
        [Serializable]
        class CommandGetDocumentSecondaryDtos : CslaCommandBase<CommandGetDocumentSecondaryDtos>
        {
            /// <summary>
            /// Called only from the private constructor, so Ids is set before the command reaches
            /// the data portal.
            /// </summary>
            private void Create(Guid[] ids)
            {
                Ids = ids;
            }

            #region Factory Methods

            /// <summary>
            /// The data portal runs DataPortal_Execute and hands back a command object that may be
            /// a different instance, so Result is read from the reassigned variable.
            /// </summary>
            public static Dictionary<Guid, DocumentSecondaryDto> Execute(Guid[] ids)
            {
                var command = new CommandGetDocumentSecondaryDtos(ids);
                command = DataPortal.Execute<CommandGetDocumentSecondaryDtos>(command);
                return command.Result;
            }

            /// <summary>
            /// Asynchronous twin of Execute, with the same rule of reading Result from the returned
            /// command.
            /// </summary>
            public static async Task<Dictionary<Guid, DocumentSecondaryDto>> ExecuteAsync(Guid[] ids)
            {
                var cmd = new CommandGetDocumentSecondaryDtos(ids);
                cmd = await DataPortal.ExecuteAsync<CommandGetDocumentSecondaryDtos>(cmd);
                return cmd.Result;
            }

            #endregion

            #region Properties

            /// <summary>
            /// The document ids to load, set once through Create and split into chunks in
            /// DataPortal_Execute.
            /// </summary>
            public Guid[] Ids { get; private set; }

            #endregion

            #region Result

            /// <summary>
            /// Starts out empty, so ids with no matching row are simply absent from the result
            /// instead of raising an error.
            /// </summary>
            public Dictionary<Guid, DocumentSecondaryDto> Result { get; private set; } = new Dictionary<Guid, DocumentSecondaryDto>();

            #endregion

            #region Constructor

            private CommandGetDocumentSecondaryDtos(Guid[] ids)
            {
                Create(ids);
            }

            /// <summary>
            /// Public parameterless constructor, needed by the data portal to create and serialize
            /// the command.
            /// </summary>
            public CommandGetDocumentSecondaryDtos()
            { }

            #endregion

            #region DataPortal_Execute

            /// <summary>
            /// Runs on the data-portal side, with its own context that is disposed when the query
            /// ends.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // A fresh context per execution; every chunk's rows are copied into Result before
                // it is disposed.
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // 300 seconds, because batches over large lists can run longer than the
                    // default timeout.
                    context.Database.SetCommandTimeout(300);

                    // Splits large id sets into several chunks so each Contains query stays within
                    // a limited number of parameters. For example, 4500 ids give three queries
                    // instead of one.
                    var idsList = GuidArraySplitter.SplitIfGT2000(Ids);

                    // Each chunk runs its own query, and entries accumulate in the one Result
                    // dictionary across chunks.
                    foreach (var ids in idsList)
                    {
                        // Projects straight from the related operator, numeric, date and string
                        // rows into the DTO, so only these columns are read and no entities are
                        // tracked.
                        var documents = context.Documents
                                                .Where(d => ids.Contains(d.Id))
                                                .Select(d => new DocumentSecondaryDto
                        {
                            Id = d.Id,
                            Type = d.Type,
                            Title2 = d.Title2,
                            Title3 = d.Title3,
                            Title4 = d.Title4,

                            CreatedBy = d.DocumentOperator.CreatedBy,
                            CreatedDate = d.DocumentOperator.CreatedDate,
                            CreatedCertification = d.DocumentOperator.CreatedCertification,
                            CreatedSignature = d.DocumentOperator.CreatedSignature,
                            DrawnBy = d.DocumentOperator.DrawnBy,
                            DrawnDate = d.DocumentOperator.DrawnDate,
                            DrawnCertification = d.DocumentOperator.DrawnCertification,
                            DrawnSignature = d.DocumentOperator.DrawnSignature,
                            CheckedBy = d.DocumentOperator.CheckedBy,
                            CheckedDate = d.DocumentOperator.CheckedDate,
                            CheckedCertification = d.DocumentOperator.CheckedCertification,
                            CheckedSignature = d.DocumentOperator.CheckedSignature,
                            ApprovedBy = d.DocumentOperator.ApprovedBy,
                            ApprovedDate = d.DocumentOperator.ApprovedDate,
                            ApprovedCertification = d.DocumentOperator.ApprovedCertification,
                            ApprovedSignature = d.DocumentOperator.ApprovedSignature,
                            DesignedBy = d.DocumentOperator.DesignedBy,
                            DesignedDate = d.DocumentOperator.DesignedDate,
                            DesignedCertification = d.DocumentOperator.DesignedCertification,
                            DesignedSignature = d.DocumentOperator.DesignedSignature,
                            VerifiedBy = d.DocumentOperator.VerifiedBy,
                            VerifiedDate = d.DocumentOperator.VerifiedDate,
                            VerifiedCertification = d.DocumentOperator.VerifiedCertification,
                            VerifiedSignature = d.DocumentOperator.VerifiedSignature,
                            DirectedBy = d.DocumentOperator.DirectedBy,
                            DirectedDate = d.DocumentOperator.DirectedDate,
                            DirectedCertification = d.DocumentOperator.DirectedCertification,
                            DirectedSignature = d.DocumentOperator.DirectedSignature,
                            AuthorisedBy = d.DocumentOperator.AuthorisedBy,
                            AuthorisedDate = d.DocumentOperator.AuthorisedDate,
                            AuthorisedCertification = d.DocumentOperator.AuthorisedCertification,
                            AuthorisedSignature = d.DocumentOperator.AuthorisedSignature,

                            SheetNumber = d.DocumentNumeric.SheetNumber,
                            SheetTotal = d.DocumentNumeric.SheetTotal,
                            Quantity = d.DocumentNumeric.Quantity,
                            IntegerNumber = d.DocumentNumeric.IntegerNumber,
                            DecimalNumber = d.DocumentNumeric.DecimalNumber,
                            Cost = d.DocumentNumeric.Cost,
                            Price = d.DocumentNumeric.Price,
                            Amount = d.DocumentNumeric.Amount,
                            AmountPaid = d.DocumentNumeric.AmountPaid,
                            Subtotal = d.DocumentNumeric.Subtotal,
                            Tax = d.DocumentNumeric.Tax,
                            Total = d.DocumentNumeric.Total,

                            IsAssigned = d.DocumentNumeric.IsAssigned,
                            IsFlagged = d.DocumentNumeric.IsFlagged,
                            IsReleased = d.DocumentNumeric.IsReleased,

                            DateAccepted = d.DocumentDate.DateAccepted,
                            DateCopyrighted = d.DocumentDate.DateCopyrighted,
                            DateReleased = d.DocumentDate.DateReleased,
                            DateSubmitted = d.DocumentDate.DateSubmitted,
                            DateTaken = d.DocumentDate.DateTaken,


                            Abstract = d.DocumentStringAD.Abstract,
                            Account = d.DocumentStringAD.Account,
                            Album = d.DocumentStringAD.Album,
                            Alternative = d.DocumentStringAD.Alternative,
                            Artist = d.DocumentStringAD.Artist,
                            Author = d.DocumentStringAD.Author,
                            Available = d.DocumentStringAD.Available,
                            Cast = d.DocumentStringAD.Cast,
                            Classification = d.DocumentStringAD.Classification,
                            Client = d.DocumentStringAD.Client,
                            Comment = d.DocumentStringAD.Comment,
                            Compilation = d.DocumentStringAD.Compilation,
                            Composer = d.DocumentStringAD.Composer,
                            Contact = d.DocumentStringAD.Contact,
                            Contributor = d.DocumentStringAD.Contributor,
                            Copyright = d.DocumentStringAD.Copyright,
                            Coverage = d.DocumentStringAD.Coverage,
                            Department = d.DocumentStringAD.Department,
                            Description = d.DocumentStringAD.Description,
                            DiscNumber = d.DocumentStringAD.DiscNumber,
                            Discipline = d.DocumentStringAD.Discipline,
                            Division = d.DocumentStringAD.Division,

                            EpisodeId = d.DocumentStringEP.EpisodeId,
                            EpisodeNumber = d.DocumentStringEP.EpisodeNumber,
                            Event = d.DocumentStringEP.Event,
                            Extent = d.DocumentStringEP.Extent,
                            Format = d.DocumentStringEP.Format,
                            Genre = d.DocumentStringEP.Genre,
                            Grouping = d.DocumentStringEP.Grouping,
                            Identifier = d.DocumentStringEP.Identifier,
                            Importance = d.DocumentStringEP.Importance,
                            Issued = d.DocumentStringEP.Issued,
                            Label = d.DocumentStringEP.Label,
                            Language = d.DocumentStringEP.Language,
                            License = d.DocumentStringEP.License,
                            Location = d.DocumentStringEP.Location,
                            Mediator = d.DocumentStringEP.Mediator,
                            Medium = d.DocumentStringEP.Medium,
                            Modified = d.DocumentStringEP.Modified,
                            Month = d.DocumentStringEP.Month,
                            MultilineText = d.DocumentStringEP.MultilineText,
                            Network = d.DocumentStringEP.Network,
                            Orientation = d.DocumentStringEP.Orientation,
                            Priority = d.DocumentStringEP.Priority,
                            Producer = d.DocumentStringEP.Producer,
                            Provenance = d.DocumentStringEP.Provenance,
                            Publisher = d.DocumentStringEP.Publisher,

                            References = d.DocumentStringRZ.References,
                            Relation = d.DocumentStringRZ.Relation,
                            Remark = d.DocumentStringRZ.Remark,
                            Replaces = d.DocumentStringRZ.Replaces,
                            Rights = d.DocumentStringRZ.Rights,
                            RightsHolder = d.DocumentStringRZ.RightsHolder,
                            Scale = d.DocumentStringRZ.Scale,
                            Screenwriter = d.DocumentStringRZ.Screenwriter,
                            Season = d.DocumentStringRZ.Season,
                            Sensitivity = d.DocumentStringRZ.Sensitivity,
                            Show = d.DocumentStringRZ.Show,
                            Source = d.DocumentStringRZ.Source,
                            Spatial = d.DocumentStringRZ.Spatial,
                            Subject = d.DocumentStringRZ.Subject,
                            Summary = d.DocumentStringRZ.Summary,
                            Temporal = d.DocumentStringRZ.Temporal,
                            Time = d.DocumentStringRZ.Time,
                            TrackNumber = d.DocumentStringRZ.TrackNumber,
                            Url = d.DocumentStringRZ.URL,
                            Valid = d.DocumentStringRZ.Valid,
                            WorkflowStatus = d.DocumentStringRZ.WorkflowStatus,
                            Year = d.DocumentStringRZ.Year,
                            YearMonth = d.DocumentStringRZ.YearMonth,
                            YearReleased = d.DocumentStringRZ.YearReleased,
                        });

                        // Assigning by key means a document that shows up twice overwrites its
                        // earlier entry instead of throwing.
                        foreach (var documentSecondaryDto in documents)
                            Result[documentSecondaryDto.Id] = documentSecondaryDto;
                    }
                }
            }

            #endregion 
        }

        #endregion

        #region Load DocumentSecondary Data

        /// <summary>
        /// Makes one round trip for the whole list. Documents with no matching row keep their
        /// current secondary data.
        /// </summary>
        public void LoadDocumentSecondaryData()
        {
            // The list must be filled first; LoadDocumentSecondaryDto below only touches items
            // present at that time.
            Guid[] jobIds = this.GetIds();
            // One data-portal call for all ids; the dictionary it returns is keyed by document id,
            // which matches documentInfo.Id in the next step.
            var dictionary = GetDocumentSecondaryDtos(jobIds);
            LoadDocumentSecondaryDto(dictionary);
        }

        public async Task LoadDocumentSecondaryDataAsync()
        {
            // Same steps as the synchronous version; only the command call is awaited, and the
            // items are updated after it returns.
            Guid[] jobIds = this.GetIds();
            var dictionary = await GetDocumentSecondaryDtosAsync(jobIds);
            LoadDocumentSecondaryDto(dictionary);
        }


        /// <summary>
        /// Only documents that have an entry are updated; the others are left as they are.
        /// </summary>
        private void LoadDocumentSecondaryDto(Dictionary<Guid, DocumentSecondaryDto> dictionary)
        {
            // Each item costs one dictionary lookup by Id instead of a scan of the result.
            foreach (var documentInfo in this)
            {
                DocumentSecondaryDto secondaryData;
                if (dictionary.TryGetValue(documentInfo.Id, out secondaryData))
                    documentInfo.LoadDocumentSecondaryData(secondaryData);
            }
        }

        private static Dictionary<Guid, DocumentSecondaryDto> GetDocumentSecondaryDtos(Guid[] ids)
        {
            return CommandGetDocumentSecondaryDtos.Execute(ids);
        }

        private static async Task<Dictionary<Guid, DocumentSecondaryDto>> GetDocumentSecondaryDtosAsync(Guid[] ids)
        {
            return await CommandGetDocumentSecondaryDtos.ExecuteAsync(ids);
        }
        #endregion

        #region CommandLoadOutIssueNumbers

        /// <summary>
        /// Batch lookup of outgoing issue numbers for a set of revision ids.
        /// </summary>
        [Serializable]
        class CommandGetOutIssueNumbers : CslaCommandBase<CommandGetOutIssueNumbers>
        {
            /// <summary>
            /// As in the other command, only the private constructor calls this.
            /// </summary>
            private void Create(Guid[] revisionIds)
            {
                RevisionIds = revisionIds;
            }

            #region Factory Methods

            /// <summary>
            /// Returns the Result of the command instance the data portal hands back, not of the
            /// one created here.
            /// </summary>
            public static Dictionary<Guid, List<string>> Execute(Guid[] revisionIds)
            {
                var command = new CommandGetOutIssueNumbers(revisionIds);
                command = DataPortal.Execute<CommandGetOutIssueNumbers>(command);
                return command.Result;
            }

            public static async Task<Dictionary<Guid, List<string>>> ExecuteAsync(Guid[] revisionIds)
            {
                var cmd = new CommandGetOutIssueNumbers(revisionIds);
                cmd = await DataPortal.ExecuteAsync<CommandGetOutIssueNumbers>(cmd);
                return cmd.Result;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Revision ids are sent to the query, but the answer is keyed by document id, because
            /// each row reads DocumentRevision.DocumentId.
            /// </summary>
            public Guid[] RevisionIds { get; private set; }

            #endregion

            #region Result

            /// <summary>
            /// Starts empty, so a revision with no outgoing item leaves its document without a key,
            /// which LoadOutIssueNumbers(dictionary) turns into null.
            /// </summary>
            public Dictionary<Guid, List<string>> Result { get; private set; } = new Dictionary<Guid, List<string>>();

            #endregion

            #region Constructor

            private CommandGetOutIssueNumbers(Guid[] revisionIds)
            {
                Create(revisionIds);
            }

            public CommandGetOutIssueNumbers()
            { }

            #endregion

            /// <summary>
            /// The numbers (or alternative numbers) of the issues each revision went out in, keyed
            /// by the revision's document, as LoadOutIssueNumbers reads them.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Same 300-second command timeout as the secondary-data command, for the same
                    // chunked queries.
                    context.Database.SetCommandTimeout(300);
                    // One query per id chunk; each chunk adds to the lists already in Result.
                    foreach (var ids in GuidArraySplitter.SplitIfGT2000(RevisionIds))
                    {
                        // Items without a revision are excluded before Contains. Distinct removes
                        // repeated combinations, for example one issue reached through two
                        // transmittal items of the same revision, so that issue is listed once for
                        // the document. Sorting by document and then issue number builds each
                        // document's list in number order within a chunk.
                        var rows = context.OutTransmittalItems
                            .Where(i => i.DocumentRevisionId != null && ids.Contains(i.DocumentRevisionId.Value))
                            .Select(i => new
                            {
                                i.DocumentRevision.DocumentId,
                                ProjectNumber = i.OutTransmittal.OutIssue.Project.ProjectBase.Number,
                                i.OutTransmittal.OutIssue.Number,
                                i.OutTransmittal.OutIssue.AlternativeNumber,
                            })
                            .Distinct().OrderBy(r => r.DocumentId).ThenBy(r => r.Number).ToArray();
                        foreach (var row in rows)
                        {
                            // The first row of a document creates its list; later rows for the
                            // same document append to it.
                            if (!Result.TryGetValue(row.DocumentId, out var numbers))
                                Result.Add(row.DocumentId, numbers = new List<string>());
                            // Each entry is one string built by OutIssue's helper from the project
                            // number, number and alternative number; the separate values are not
                            // kept.
                            numbers.Add(Business.OutIssue.GetNumberOrAlternativeNumber(row.ProjectNumber, row.Number, row.AlternativeNumber));
                        }
                    }
                }
            }
        }

        #endregion

        #region Load OutIssueNumbers

        /// <summary>
        /// The keys are revision ids, taken from each document's RevisionId.
        /// </summary>
        public void LoadOutIssueNumbers()
        {
            // Sends one revision id per item; the returned dictionary is keyed by document id,
            // which is what LoadOutIssueNumbers(dictionary) looks up.
            Guid[] revisionIds = GetRevisionIds();
            var dictionary = GetOutIssueNumbers(revisionIds);
            LoadOutIssueNumbers(dictionary);
        }

        public async Task LoadOutIssueNumbersAsync()
        {
            Guid[] revisionIds = GetRevisionIds();
            var dictionary = await GetOutIssueNumbersAsync(revisionIds);
            LoadOutIssueNumbers(dictionary);
        }

        /// <summary>
        /// Looks up each document by its Id. Documents with no entry get null, which clears any
        /// numbers loaded before.
        /// </summary>
        public void LoadOutIssueNumbers(Dictionary<Guid, List<string>> dictionary)
        {
            // Each matched list is copied with ToArray before it is handed over, so an item never
            // holds the dictionary's List itself.
            foreach (var documentInfo in this)
            {
                List<string> outIssueNumbers;
                if (dictionary.TryGetValue(documentInfo.Id, out outIssueNumbers))
                    documentInfo.LoadOutIssueNumbers(outIssueNumbers.ToArray());
                else
                    documentInfo.LoadOutIssueNumbers(null);
            }
        }

        /// <summary>
        /// Builds the revision id array from every document in the list, in list order.
        /// </summary>
        private Guid[] GetRevisionIds()
        {
            System.Collections.GuidCollector collector = new System.Collections.GuidCollector();
            // Every item contributes one id, with no check on whether it has a revision.
            foreach (var documentInfo in this)
                collector.Add(documentInfo.RevisionId);
            return collector.ToArray();
        }

        private static Dictionary<Guid, List<string>> GetOutIssueNumbers(Guid[] revisionIds)
        {
            return CommandGetOutIssueNumbers.Execute(revisionIds);
        }

        private static async Task<Dictionary<Guid, List<string>>> GetOutIssueNumbersAsync(Guid[] revisionIds)
        {
            return await CommandGetOutIssueNumbers.ExecuteAsync(revisionIds);
        }

        #endregion

        #region Get ReportContext

        /// <summary>
        /// Fetches every document of the project and pairs the list with the columns a report may
        /// select.
        /// </summary>
        public static ReportContext GetReportContext(Guid projectId)
        {
            // Owner query without a collection id, so all collections of the project are read,
            // still limited to those the operator may view.
            DocumentList documentList = GetList(OwnerType.Project, projectId);

            // The order of this array sets the column order offered to the report.
            Csla.Core.IPropertyInfo[] propertiesInfo = new Csla.Core.IPropertyInfo[]
                {
                    DocumentInfo.DocumentCollectionNameProperty,
                    SelectableCategoryReadOnlyBase<DocumentInfo>.CategoryProperty,
                    DocumentInfo.NumberProperty,
                    DocumentInfo.AlternativeNumberSortProperty,
                    DocumentInfo.RevisionCodeProperty,
                    DocumentInfo.Title1Property,
                    DocumentInfo.Title2Property,
                    DocumentInfo.Title3Property,
                    DocumentInfo.Title4Property,
                };

            // Pairs the chosen properties with the list as fetched; neither secondary data nor
            // issue numbers are loaded before the report gets it.
            Selectables<DocumentInfo> selectables = new Selectables<DocumentInfo>(propertiesInfo, documentList);

            // StringsBiz.Documents is passed as is here, unlike the lower-cased form used by
            // ToString(string).
            ReportContext reportContext = new ReportContext(projectId, StringsBiz.Documents, documentList, selectables);

            return reportContext;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Public parameterless constructor, used when the data portal creates the list before
        /// calling a DataPortal_Fetch overload on it.
        /// </summary>
        public DocumentList()
        { }

        #endregion

        #endregion
    }
}
