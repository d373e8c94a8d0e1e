/*
 * Loads an owner's document revisions, as a flat read-only list, and maps extra document columns
 * to property metadata. DataPortal_Fetch runs several queries in order. It finds the matching
 * collections, drops those the authorisation dictionary will not let the user view, and loads the
 * documents in the rest. It then loads their revisions and outgoing transmittal items in id
 * groups, joins everything in memory and adds one DocumentRevisionInfo child per revision. The
 * static extension class maps each DocumentExtraPropertyType to a CSLA property, a friendly name,
 * a field name and a data type, and it parses column names such as "RevisionCode.2".
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using CsDal = RalnoVel.TelriRex.DalEf;
using System.Linq.Expressions;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DocumentRevisionList (Categorized and selectable read-only list object).
    /// </summary>
    [Serializable]
    public class DocumentRevisionList : SelectableCategoryReadOnlyListBase<DocumentRevisionList, DocumentRevisionInfo>
    {
        #region Properties

        /// <summary>
        /// Copied from the criteria at the start of DataPortal_Fetch. Guid.Empty here means the
        /// general collections, which have no project, company or contact.
        /// </summary>
        public Guid OwnerId { get; private set; }

        /// <summary>
        /// Null when the list was fetched across all of the owner's collections, otherwise the one
        /// collection it was limited to.
        /// </summary>
        public Guid? DocumentCollectionId { get; private set; }

        /// <summary>
        /// Linear search; returns null when no revision has the id.
        /// </summary>
        public DocumentRevisionInfo GetDocumentRevisionInfo(Guid id)
        {
            foreach (var item in this)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Counts items whose own file or PDF copy is selected; a revision with both chosen counts
        /// once.
        /// </summary>
        public int SelectedOrPdfSelectedCount
        {
            get
            {
                int count = 0;
                foreach (var item in this)
                {
                    if (item.SelectedOrPdfSelected)
                        count++;
                }
                return count;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// A null collection id means revisions for the owner across all folders.
        /// </summary>
        public static DocumentRevisionList GetList(Guid ownerId)
        {
            // Both overloads share one Criteria. The null collection id turns off the collection
            // filter in DataPortal_Fetch.
            return DataPortal.Fetch<DocumentRevisionList>(new Criteria(ownerId, (Guid?)null));
        }

        public static async Task<DocumentRevisionList> GetListAsync(Guid ownerId)
        {
            return await DataPortal.FetchAsync<DocumentRevisionList>(new Criteria(ownerId, (Guid?)null));
        }

        /// <summary>
        /// Limits the revisions to one document folder of the owner.
        /// </summary>
        public static DocumentRevisionList GetList(Guid ownerId, Guid documentCollectionId)
        {
            return DataPortal.Fetch<DocumentRevisionList>(new Criteria(ownerId, documentCollectionId));
        }

        public static async Task<DocumentRevisionList> GetListAsync(Guid ownerId, Guid documentCollectionId)
        {
            return await DataPortal.FetchAsync<DocumentRevisionList>(new Criteria(ownerId, documentCollectionId));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable because the data portal carries it to DataPortal_Fetch. Only the overloads
        /// above build it.
        /// </summary>
        [Serializable]
        class Criteria : CriteriaBase<Criteria>
        {
            public Guid OwnerId { get; private set; }
            public Guid? DocumentCollectionId { get; private set; }

            public Criteria(Guid ownerId, Guid? documentCollectionId)
            {
                OwnerId = ownerId;
                DocumentCollectionId = documentCollectionId;
            }
        }
        /// <summary>
        /// Every revision of the owner's documents (a general owner when the id is empty) in the
        /// collections the operator may view, or in the one collection given; each with its
        /// document's values, whether it is the document's current (last sorted) revision, and the
        /// numbers of the issues it went out in.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The criteria values are stored on the list so callers can tell later what it was
            // loaded for.
            OwnerId = criteria.OwnerId;
            DocumentCollectionId = criteria.DocumentCollectionId;
            using (var ctx = new CsDal.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // The criteria values are copied into locals so the query below refers to plain
                // values.
                Guid ownerId = criteria.OwnerId;
                // An empty owner id switches the collection filter to collections that belong to
                // no project, company or contact.
                bool general = ownerId == Guid.Empty;
                Guid? collectionId = criteria.DocumentCollectionId;
                // For example, with no collection id and owner P, this keeps every collection
                // whose ProjectId, CompanyId or ContactId equals P. With a collection id, it keeps
                // that collection only if it also belongs to P. ToArray runs the query now, so the
                // ids are a plain array for the queries after it.
                var collectionIds = ctx.DocumentCollections.Where(c => (collectionId == null || c.Id == collectionId)
                    && (general ? c.ProjectId == null && c.CompanyId == null && c.ContactId == null
                        : c.ProjectId == ownerId || c.CompanyId == ownerId || c.ContactId == ownerId))
                    .Select(c => c.Id).ToArray();
                // Only the grants for the collections found above are loaded, flattened into
                // RecordAuthorisation rows keyed by collection id.
                var grants = ctx.DocumentCollectionAuthorisations.Where(a => collectionIds.Contains(a.DocumentCollectionId)).Select(a => new RecordAuthorisation
                {
                    RecordId = a.DocumentCollectionId,
                    RoleId = a.Authorisation.RoleId,
                    CanView = a.Authorisation.CanView,
                    CanCreate = a.Authorisation.CanCreate,
                    CanDelete = a.Authorisation.CanDelete,
                }).ToArray();
                var authorisations = new RecordAuthorisationsDictionary(grants);
                // CanView is used as a filter on the ids. A collection it rejects is left out, so
                // none of its documents, revisions or issue numbers load.
                var viewable = collectionIds.Where(authorisations.CanView).ToArray();

                // Runs in two steps. The anonymous shape is queried and materialised by ToArray,
                // then the enum casts and the ?? defaults are applied in memory. The byte? casts
                // let a collection with no project, company or contact come back as null. That
                // becomes folder type 0 and an empty folder string. The dictionary is keyed by
                // document id for the joins below.
                var documents = ctx.Documents.Where(d => viewable.Contains(d.DocumentCollectionId)).Select(d => new
                {
                    d.Id, d.Category, d.Number, d.AlternativeNumber, d.Title1, d.Title2, d.Title3, d.Title4, d.DateArchived, d.Tags, d.Notes,
                    d.DocumentCollection.ProjectId,
                    d.DocumentCollection.CompanyId,
                    d.DocumentCollection.ContactId,
                    MapProjectDrive = d.DocumentCollection.Project != null && d.DocumentCollection.Project.MapProjectDrive,
                    ProjectDriveLetter = d.DocumentCollection.Project.ProjectDriveLetter,
                    ProjectFolderType = (byte?)d.DocumentCollection.Project.ProjectBase.FolderType,
                    ProjectFolder = d.DocumentCollection.Project.ProjectBase.Folder,
                    CompanyFolderType = (byte?)d.DocumentCollection.Company.FolderType,
                    CompanyFolder = d.DocumentCollection.Company.Folder,
                    ContactFolderType = (byte?)d.DocumentCollection.Contact.FolderType,
                    ContactFolder = d.DocumentCollection.Contact.Folder,
                    ParentFolderType = d.DocumentCollection.FolderType,
                    ParentFolder = d.DocumentCollection.Folder,
                }).ToArray().Select(d => new DocumentDto
                {
                    Id = d.Id,
                    Category = d.Category,
                    Number = d.Number,
                    AlternativeNumber = d.AlternativeNumber,
                    Title1 = d.Title1,
                    Title2 = d.Title2,
                    Title3 = d.Title3,
                    Title4 = d.Title4,
                    DateArchived = d.DateArchived,
                    Tags = d.Tags,
                    Notes = d.Notes,
                    ProjectId = d.ProjectId,
                    CompanyId = d.CompanyId,
                    ContactId = d.ContactId,
                    MapProjectDrive = d.MapProjectDrive,
                    ProjectDriveLetter = d.ProjectDriveLetter,
                    ProjectFolderType = (Dravidor.Cooperative.Business.FolderTypeAF)(d.ProjectFolderType ?? 0),
                    ProjectFolder = d.ProjectFolder ?? string.Empty,
                    CompanyFolderType = (Dravidor.Cooperative.Business.FolderTypeAF)(d.CompanyFolderType ?? 0),
                    CompanyFolder = d.CompanyFolder ?? string.Empty,
                    ContactFolderType = (Dravidor.Cooperative.Business.FolderTypeAF)(d.ContactFolderType ?? 0),
                    ContactFolder = d.ContactFolder ?? string.Empty,
                    ParentFolderType = (Dravidor.Cooperative.Business.FolderTypeARF)d.ParentFolderType,
                    ParentFolder = d.ParentFolder,
                }).ToDictionary(d => d.Id);

                // Only documents in viewable collections are here, so revisions are never loaded
                // for hidden collections.
                var documentIds = documents.Keys.ToArray();
                var revisions = new System.Collections.Generic.List<RevisionDto>();
                var items = new System.Collections.Generic.List<TransmittalItemDto>();
                // Ids are processed in the groups GuidArraySplitter returns. Each group runs its
                // own revision and item queries, and their results are appended to the two lists.
                foreach (var ids in Dravidor.Cooperative.Business.GuidArraySplitter.SplitIfGT2000(documentIds))
                {
                    revisions.AddRange(ctx.DocumentRevisions.Where(r => ids.Contains(r.DocumentId)).Select(r => new RevisionDto
                    {
                        DocumentId = r.DocumentId,
                        RevisionId = r.Id,
                        Code = r.Code,
                        Description = r.Description,
                        Date = r.Date,
                        Status = r.Status,
                        Notes = r.Notes,
                        FileName = r.FileName,
                        SortOrder = r.SortOrder,
                    }).ToArray());
                    // Items with no revision are filtered out in the query, and that filter is
                    // what lets DocumentRevisionId.Value be read in the projection.
                    items.AddRange(ctx.OutTransmittalItems.Where(i => i.DocumentRevisionId != null && ids.Contains(i.DocumentRevision.DocumentId)).Select(i => new TransmittalItemDto
                    {
                        RevisionId = i.DocumentRevisionId.Value,
                        IssueNumber = i.OutTransmittal.OutIssue.Number,
                        IssueAlternativeNumber = i.OutTransmittal.OutIssue.AlternativeNumber,
                        ProjectNumber = i.OutTransmittal.OutIssue.Project.ProjectBase.Number,
                    }).ToArray());
                }
                // A document's current revision has the largest SortOrder. For example, sort
                // orders 0, 1 and 2 give 2, so only the third revision is marked current. If two
                // revisions share the largest value, both are marked.
                var currentSortOrders = revisions.GroupBy(r => r.DocumentId).ToDictionary(g => g.Key, g => g.Max(r => r.SortOrder));
                // Each revision id maps to the display numbers of the issues it went out in. A
                // revision with no items gives an empty sequence rather than a missing key.
                var outIssueNumbers = items.ToLookup(i => i.RevisionId, i => OutIssue.GetNumberOrAlternativeNumber(i.ProjectNumber, i.IssueNumber, i.IssueAlternativeNumber));

                // Items are sorted by document number, then by document id, so that documents
                // sharing a number keep their revisions together, and then by sort order. Every
                // revision's document is in the dictionary, because revisions were queried by
                // exactly its keys.
                foreach (var r in revisions.OrderBy(r => documents[r.DocumentId].Number).ThenBy(r => r.DocumentId).ThenBy(r => r.SortOrder))
                {
                    var d = documents[r.DocumentId];
                    // Each joined row becomes a child object through the data portal. A revision
                    // listed several times in the same issue has its number reduced to one by
                    // Distinct.
                    Add(DataPortal.FetchChild<DocumentRevisionInfo>(new DocumentRevisionInfoDto
                    {
                        Id = r.RevisionId,
                        DocumentId = d.Id,
                        DocumentCollectionFolderPath = d.ParentFolderPath,
                        Category = d.Category,
                        Number = d.Number,
                        AlternativeNumber = d.AlternativeNumber,
                        Code = r.Code,
                        Title1 = d.Title1,
                        Title2 = d.Title2,
                        Title3 = d.Title3,
                        Title4 = d.Title4,
                        DateArchived = d.DateArchived,
                        Tags = d.Tags,
                        Notes = d.Notes,
                        Description = r.Description,
                        DateUtc = r.Date,
                        Status = r.Status,
                        RevisionNotes = r.Notes,
                        FileName = r.FileName,
                        SortOrder = r.SortOrder,
                        IsCurrentRevision = r.SortOrder == currentSortOrders[r.DocumentId],
                        OutIssueNumbers = outIssueNumbers[r.RevisionId].Distinct().ToArray(),
                    }));
                }
            }
            // Turned back on only after every child is added, so listeners see the finished list.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Data Transfer Objects

        /// <summary>
        /// Holds the document row plus the owner and folder values from OwnedFolderItemDto.
        /// ParentFolderPath, read when each child is built, is not declared here and so comes from
        /// that base class.
        /// </summary>
        class DocumentDto : OwnedFolderItemDto
        {
            public Guid Id { get; set; }
            public string Category { get; set; }
            public string Number { get; set; }
            public string AlternativeNumber { get; set; }
            public string Title1 { get; set; }
            public string Title2 { get; set; }
            public string Title3 { get; set; }
            public string Title4 { get; set; }
            public DateTime? DateArchived { get; set; }
            public string Tags { get; set; }
            public string Notes { get; set; }
        }

        /// <summary>
        /// One row per revision, carrying DocumentId to join back to the document dictionary.
        /// </summary>
        class RevisionDto
        {
            public Guid DocumentId { get; set; }
            public Guid RevisionId { get; set; }
            public string Code { get; set; }
            public string Description { get; set; }
            public DateTime Date { get; set; }
            public string Status { get; set; }
            public string Notes { get; set; }
            public string FileName { get; set; }
            public int SortOrder { get; set; }
            public bool HasBeenIssued { get; set; }
        }

        /// <summary>
        /// One row per outgoing transmittal item. A revision can have many, which is why they are
        /// grouped by a lookup.
        /// </summary>
        class TransmittalItemDto
        {
            public Guid RevisionId { get; set; }
            public int IssueNumber { get; set; }
            public string IssueAlternativeNumber { get; set; }
            public string ProjectNumber { get; set; }
        }

        #endregion
    }

    /// <summary>
    /// Maps each extra document column to the property it shows, a display name and a data type.
    /// </summary>
    public static class DocumentExtraPropertyTypeExtensions
    {
        /// <summary>
        /// ProjectNumber and ProjectInternalName come from the generic
        /// CtCategoryOwnedFolderItemBase of Document. Every other mapped column comes from Document
        /// itself.
        /// </summary>
        public static Csla.Core.IPropertyInfo GetPropertyInfo(this DocumentExtraPropertyType value)
        {
            switch (value)
            {
                case DocumentExtraPropertyType.ProjectNumber: return CtCategoryOwnedFolderItemBase<DocumentManagement.Document>.ProjectNumberProperty;
                case DocumentExtraPropertyType.ProjectAlternativeNumber: return DocumentManagement.Document.ProjectAlternativeNumberProperty;
                case DocumentExtraPropertyType.ProjectInternalName: return CtCategoryOwnedFolderItemBase<DocumentManagement.Document>.ProjectInternalNameProperty;
                case DocumentExtraPropertyType.ProjectClient: return DocumentManagement.Document.ProjectClientProperty;
                case DocumentExtraPropertyType.OwnerName: return DocumentManagement.Document.OwnerNameProperty;
                case DocumentExtraPropertyType.RevisionFileName: return DocumentManagement.Document.RevisionFileNameProperty;
                case DocumentExtraPropertyType.RevisionFilePath: return DocumentManagement.Document.RevisionFilePathProperty;
                case DocumentExtraPropertyType.RevisionCode: return DocumentManagement.Document.RevisionCodeProperty;
                case DocumentExtraPropertyType.RevisionDate: return DocumentManagement.Document.RevisionDateProperty;
                case DocumentExtraPropertyType.RevisionStatus: return DocumentManagement.Document.RevisionStatusProperty;
                case DocumentExtraPropertyType.RevisionDescription: return DocumentManagement.Document.RevisionDescriptionProperty;
                case DocumentExtraPropertyType.RevisionNotes: return DocumentManagement.Document.RevisionNotesProperty;
            }
            // Values with no mapping give null, and GetFriendlyName then returns an empty string.
            return null;
        }

        public static string GetFriendlyName(this DocumentExtraPropertyType value)
        {
            var property = value.GetPropertyInfo();
            if (property != null)
                return property.FriendlyName;
            return string.Empty;
        }

        public static string GetFieldName(this DocumentExtraPropertyType value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Parses names like "RevisionCode.2": the part before the first dot is matched to an enum
        /// name ignoring case, and a whole number after it becomes the instance.
        /// </summary>
        public static DocumentExtraPropertyType? ToDocumentExtraPropertyType(string name, out int? instance)
        {
            // Traces: "revisioncode.2" gives RevisionCode with instance 2. "RevisionCode" gives
            // instance null. "RevisionCode.2.5" gives instance 2, and the third part is ignored. A
            // null name throws when Split is called.
            instance = null;
            var names = name.Split('.');
            var firstName = names[0];
            // Values are checked in declaration order, and the first match, ignoring case, is
            // returned.
            foreach (var item in Enum.GetValues(typeof(DocumentExtraPropertyType)))
            {
                var t = (DocumentExtraPropertyType)item;
                var fieldName = t.GetFieldName();
                if (string.Compare(firstName, fieldName, true) == 0)
                {
                    int i;
                    // A suffix that is not a number leaves instance null but still returns the
                    // match.
                    if (names.Length > 1)
                    {
                        if (Int32.TryParse(names[1], out i))
                            instance = i;
                    }
                    return t;
                }
            }                
                
            // No matching enum name gives null, and instance stays null.
            return null;    
        }

        /// <summary>
        /// Only RevisionDate is treated as a date; every other column, whether listed or not, is
        /// treated as a string.
        /// </summary>
        public static DataTypeEnum GetDataType(this DocumentExtraPropertyType value)
        {
            // The listed text cases return the same value as the fallback below, so adding a
            // member without a case here makes it text.
            switch (value)
            {
                case DocumentExtraPropertyType.RevisionNotes:
                case DocumentExtraPropertyType.RevisionDescription:
                case DocumentExtraPropertyType.RevisionStatus:
                case DocumentExtraPropertyType.RevisionCode:
                case DocumentExtraPropertyType.RevisionFileName: return DataTypeEnum.Text;
                case DocumentExtraPropertyType.RevisionDate: return DataTypeEnum.Date;
            }
            return DataTypeEnum.Text;
        }
    }
}
