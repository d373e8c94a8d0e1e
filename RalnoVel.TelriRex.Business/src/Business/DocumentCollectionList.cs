/*
 * Builds a read-only list of document collection summaries through the CSLA data portal. The
 * static GetList and Get*ListAsync methods each wrap a private Criteria that selects either
 * explicit ids or an owner group with an optional owner id. DataPortal_Fetch turns that criteria
 * into one Entity Framework query, reads owner names, folders and document counts, and then loads
 * the role grants for the returned rows in a second query. Rows the current grants do not allow
 * viewing are skipped, as are rows without create rights when the criteria asks for them. Each
 * remaining row becomes a DocumentCollectionInfo child built from a DTO, and the list is opened
 * for adding only while this runs.
 */
using Csla;
using Dravidor.Business.Csla;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only list of document collections, fetched through the CSLA data portal by owner group,
    /// by a single owner, or by explicit ids.
    /// </summary>
    [Serializable]
    public class DocumentCollectionList : SelectableReadOnlyListBase<DocumentCollectionList, DocumentCollectionInfo>
    {
        /// <summary>
        /// Serializable because the data portal may carry it across to the server side of the
        /// fetch.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            /// <summary>
            /// Treated as bit flags by the fetch: General, Project, Company and Contact are each
            /// tested separately, so a combined value selects the union of those groups.
            /// </summary>
            public OwnerGroup                   Group { get; private set; }
            /// <summary>
            /// Left as Guid.Empty by the group-only constructor, so an empty id means no single
            /// owner was given.
            /// </summary>
            public Guid                         OwnerId { get; private set; }
            /// <summary>
            /// When not null, the fetch filters on these ids alone and ignores Group and OwnerId.
            /// </summary>
            public Guid[]                       Ids { get; private set; }
            /// <summary>
            /// False unless set, so the ids constructor never asks for create permission filtering.
            /// </summary>
            public bool                         RequireCanCreateAuthorisation { get; private set; }

            // Get All
            public Criteria(OwnerGroup group, bool requireCanCreateAuthorisation)
            {
                // OwnerId is not assigned here, so every owner within the chosen groups matches.
                Group                       = group;
                RequireCanCreateAuthorisation = requireCanCreateAuthorisation;
            }

            /// <summary>
            /// The owner id narrows only the Project, Company and Contact clauses; if Group
            /// includes General, general collections are still returned. Passing Guid.Empty behaves
            /// like the group-only constructor.
            /// </summary>
            public Criteria(OwnerGroup group, Guid ownerId, bool requireCanCreateAuthorisation)
            {
                Group                       = group;
                OwnerId                     = ownerId;
                RequireCanCreateAuthorisation = requireCanCreateAuthorisation;
            }

            //  Mulitple Ids
            public Criteria(Guid[] ids)
            {
                // Only Ids is set here; Group keeps its enum default and the flags stay false.
                Ids = ids;
            }
        }

        /// <summary>
        /// With no arguments this fetches every owner group without the create-permission filter.
        /// </summary>
        public static DocumentCollectionList GetList(OwnerGroup group = OwnerGroup.All,
                                                        bool requireCanCreateAuthorisation = false)
        {
            // The data portal routes this criteria to DataPortal_Fetch, which fills the new list.
            return DataPortal.Fetch<DocumentCollectionList>(new Criteria(group, requireCanCreateAuthorisation));
        }

        /// <summary>
        /// Same selection as the synchronous GetList, awaited through FetchAsync.
        /// </summary>
        public static async Task<DocumentCollectionList> GetListAsync(OwnerGroup group = OwnerGroup.All,
                                                                        bool requireCanCreateAuthorisation = false)
        {
            return await DataPortal.FetchAsync<DocumentCollectionList>(new Criteria(group, requireCanCreateAuthorisation));
        }

        /// <summary>
        /// A null or empty array is passed through unchanged; how it is treated depends on the
        /// fetch.
        /// </summary>
        public static DocumentCollectionList GetList(Guid[] ids)
        {
            // Traced through the fetch: an empty array matches no ids, and a null array sends the
            // fetch down the group path with Group at its zero default, so every flag test is
            // false. Either way the list comes back empty.
            return DataPortal.Fetch<DocumentCollectionList>(new Criteria(ids));
        }

        /// <summary>
        /// Asynchronous form of the ids overload, with the same empty-result behaviour for null or
        /// empty arrays.
        /// </summary>
        public static async Task<DocumentCollectionList> GetListAsync(Guid[] ids)
        {
            return await DataPortal.FetchAsync<DocumentCollectionList>(new Criteria(ids));
        }

        /// <summary>
        /// Project, company and contact loaders differ only in the owner group paired with the id.
        /// </summary>
        public static async Task<DocumentCollectionList> GetProjectListAsync(Guid projectId, bool requireCanCreateAuthorisation = false)
        {
            // Example: GetProjectListAsync(p) returns only collections whose ProjectId equals p;
            // general, company and contact collections are left out because only the Project flag
            // is set.
            var criteria                    = new Criteria(OwnerGroup.Project, projectId, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<DocumentCollectionList>(criteria);
        }

        public static async Task<DocumentCollectionList> GetCompanyListAsync(Guid companyId, bool requireCanCreateAuthorisation = false)
        {
            var criteria                    = new Criteria(OwnerGroup.Company, companyId, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<DocumentCollectionList>(criteria);
        }

        public static async Task<DocumentCollectionList> GetContactListAsync(Guid contactId, bool requireCanCreateAuthorisation = false)
        {
            var criteria                    = new Criteria(OwnerGroup.Contact, contactId, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<DocumentCollectionList>(criteria);
        }
            /// <summary>
        /// The collections the criteria select (by ids, or by owner group and owner), with their
        /// owner's folders and number of documents, filtered by the current operator's grants
        /// (RecordAuthorisationsDictionary).
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Events are switched off and the read-only lock is lifted so Add can run during
            // loading; both are restored once loading finishes.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The context is disposed when the using block ends, so both queries are materialised
            // with ToArray inside it.
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                var query = ctx.DocumentCollections.AsQueryable();
                if (criteria.Ids != null)
                {
                    var ids = criteria.Ids;
                    // The ids are copied into a local variable, and Contains on that array becomes
                    // a membership test in the database query.
                    query = query.Where(c => ids.Contains(c.Id));
                }
                else
                {
                    // Each flag is worked out here in memory, so the query only receives plain
                    // booleans.
                    bool general = (criteria.Group & OwnerGroup.General) != 0;
                    bool project = (criteria.Group & OwnerGroup.Project) != 0;
                    bool company = (criteria.Group & OwnerGroup.Company) != 0;
                    bool contact = (criteria.Group & OwnerGroup.Contact) != 0;
                    Guid ownerId = criteria.OwnerId;
                    // An empty owner id means "any owner" within each selected group.
                    bool anyOwner = ownerId == Guid.Empty;
                    // Example: with Group = Project|Company and ownerId X, a collection with
                    // ProjectId X or CompanyId X matches, one with CompanyId Y does not, and
                    // general collections (all three owner ids null) are excluded because General
                    // is not set.
                    query = query.Where(c =>
                        (general && c.ProjectId == null && c.CompanyId == null && c.ContactId == null) ||
                        (project && c.ProjectId != null && (anyOwner || c.ProjectId == ownerId)) ||
                        (company && c.CompanyId != null && (anyOwner || c.CompanyId == ownerId)) ||
                        (contact && c.ContactId != null && (anyOwner || c.ContactId == ownerId)));
                }

                // Owner details are read through navigation properties that can be missing, which
                // is why later steps guard with ?? and the folder types are cast to byte?.
                // IsProjectArchived and MapProjectDrive check c.Project explicitly so they come
                // out false when there is no project. The document count is worked out inside the
                // query rather than by loading the documents.
                var rows = query.Select(c => new
                {
                    c.Id, c.DocumentCollectionTypeId, TypeName = c.DocumentCollectionType.Name, TypeIcon = c.DocumentCollectionType.Icon,
                    c.Name, c.SupersedeOnRevUp, c.Tags, c.Notes, c.Owner, c.FolderType, c.Folder,
                    c.ProjectId, c.CompanyId, c.ContactId,
                    NumberOfDocuments = c.Documents.Count(),
                    ProjectNumber = c.Project.ProjectBase.Number,
                    ProjectName = c.Project.ProjectBase.Name,
                    ProjectInternalName = c.Project.ProjectBase.InternalName,
                    IsProjectArchived = c.Project != null && c.Project.ProjectBase.IsArchived,
                    MapProjectDrive = c.Project != null && c.Project.MapProjectDrive,
                    ProjectDriveLetter = c.Project.ProjectDriveLetter,
                    ProjectFolderType = (byte?)c.Project.ProjectBase.FolderType,
                    ProjectFolder = c.Project.ProjectBase.Folder,
                    CompanyName = c.Company.Name,
                    CompanyFolderType = (byte?)c.Company.FolderType,
                    CompanyFolder = c.Company.Folder,
                    ContactSurname = c.Contact.Surname,
                    ContactFirstName = c.Contact.FirstName,
                    ContactFolderType = (byte?)c.Contact.FolderType,
                    ContactFolder = c.Contact.Folder,
                }).ToArray();
                // Grants are fetched in a single query for just the collections returned above,
                // rather than once per row.
                var rowIds = rows.Select(r => r.Id).ToArray();
                var auths = ctx.DocumentCollectionAuthorisations.Where(a => rowIds.Contains(a.DocumentCollectionId)).Select(a => new RecordAuthorisation
                {
                    RecordId = a.DocumentCollectionId,
                    RoleId = a.Authorisation.RoleId,
                    CanView = a.Authorisation.CanView,
                    CanCreate = a.Authorisation.CanCreate,
                    CanDelete = a.Authorisation.CanDelete,
                }).ToArray();
                // Lookups below go through this dictionary by record id for view, create and
                // delete rights.
                var authDictionary = new RecordAuthorisationsDictionary(auths);

                foreach (var r in rows)
                {
                    // Collections the current grants do not allow viewing are left out of the list
                    // entirely.
                    if (!authDictionary.CanView(r.Id))
                        continue;
                    // With the flag set, view rights alone are not enough. CanCreate and CanDelete
                    // are also stored on every item that is kept.
                    if (criteria.RequireCanCreateAuthorisation && !authDictionary.CanCreate(r.Id))
                        continue;
                    // Null strings become empty strings, and a missing owner's folder type falls
                    // back to the zero value of FolderTypeAF. The collection's own FolderType is
                    // cast directly without a fallback.
                    Add(DataPortal.FetchChild<DocumentCollectionInfo>(new DocumentCollectionInfoDto
                    {
                        Id = r.Id,
                        DocumentCollectionTypeId = r.DocumentCollectionTypeId,
                        DocumentCollectionTypeName = r.TypeName ?? string.Empty,
                        Icon = (CommonIcon16)r.TypeIcon,
                        Name = r.Name ?? string.Empty,
                        SupersedeOnRevUp = r.SupersedeOnRevUp,
                        Tags = r.Tags ?? string.Empty,
                        Notes = r.Notes ?? string.Empty,
                        NumberOfDocuments = r.NumberOfDocuments,
                        CanCreate = authDictionary.CanCreate(r.Id),
                        CanDelete = authDictionary.CanDelete(r.Id),
                        ProjectId = r.ProjectId,
                        CompanyId = r.CompanyId,
                        ContactId = r.ContactId,
                        ProjectNumber = r.ProjectNumber ?? string.Empty,
                        ProjectName = r.ProjectName ?? string.Empty,
                        ProjectInternalName = r.ProjectInternalName ?? string.Empty,
                        IsProjectArchived = r.IsProjectArchived,
                        CompanyName = r.CompanyName ?? string.Empty,
                        ContactSurname = r.ContactSurname ?? string.Empty,
                        ContactFirstName = r.ContactFirstName ?? string.Empty,
                        GeneralOwner = r.Owner ?? string.Empty,
                        MapProjectDrive = r.MapProjectDrive,
                        ProjectDriveLetter = r.ProjectDriveLetter ?? string.Empty,
                        ProjectFolderType = (Dravidor.Cooperative.Business.FolderTypeAF)(r.ProjectFolderType ?? 0),
                        ProjectFolder = r.ProjectFolder ?? string.Empty,
                        CompanyFolderType = (Dravidor.Cooperative.Business.FolderTypeAF)(r.CompanyFolderType ?? 0),
                        CompanyFolder = r.CompanyFolder ?? string.Empty,
                        ContactFolderType = (Dravidor.Cooperative.Business.FolderTypeAF)(r.ContactFolderType ?? 0),
                        ContactFolder = r.ContactFolder ?? string.Empty,
                        ThisFolderType = (Dravidor.Cooperative.Business.FolderTypeARF)r.FolderType,
                        ThisFolder = r.Folder ?? string.Empty,
                    }));
                }
            }
            // The lock is restored only after every row is added, so callers receive a list they
            // cannot change.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
