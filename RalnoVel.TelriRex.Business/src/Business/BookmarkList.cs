/*
 * Builds a read-only list of bookmark summaries from the database. Each static factory method
 * wraps an owner group, a group with one owner id, or an id array in a private Criteria object and
 * passes it through the CSLA data portal, which calls DataPortal_Fetch. That fetch filters
 * bookmarks by ids or by owner-group flags, reads the owners' names, orders the rows by name, and
 * adds one BookmarkInfo per row while the list is briefly made writable and its change events are
 * held back.
 */
using System;
using System.Linq;
using Csla;
using System.Threading.Tasks;
using Dravidor.Cooperative.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// List of Bookmark objects.
    /// </summary>
    [Serializable]
    public class BookmarkList : CategoryReadOnlyListBase<BookmarkList, BookmarkInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Fetches every bookmark in the given owner group.
        /// </summary>
        public static BookmarkList GetList(OwnerGroup group)
        {
            return DataPortal.Fetch<BookmarkList>(new Criteria(group));
        }

        /// <summary>
        /// Unlike the synchronous overload, the group defaults to OwnerGroup.All when the caller
        /// omits it.
        /// </summary>
        public static async Task<BookmarkList> GetListAsync(OwnerGroup group = OwnerGroup.All)
        {
            return await DataPortal.FetchAsync<BookmarkList>(new Criteria(group));
        }

        /// <summary>
        /// Fetches only the bookmarks whose ids are in the array.
        /// </summary>
        public static BookmarkList GetList(Guid[] ids)
        {
            // A null array leaves Criteria.Ids null, so the fetch takes the owner-group branch
            // with Group at its default value instead of the id branch; an empty array matches
            // nothing and yields an empty list.
            return DataPortal.Fetch<BookmarkList>(new Criteria(ids));
        }

        public static async Task<BookmarkList> GetListAsync(Guid[] ids)
        {
            return await DataPortal.FetchAsync<BookmarkList>(new Criteria(ids));
        }

        /// <summary>
        /// Bookmarks owned by one project; the company and contact variants below work the same way
        /// for their owner.
        /// </summary>
        public static async Task<BookmarkList> GetProjectListAsync(Guid projectId)
        {
            // A Guid.Empty projectId makes the fetch treat the owner as unspecified, so every
            // project-owned bookmark is returned.
            var criteria = new Criteria(OwnerGroup.Project, projectId);
            return await DataPortal.FetchAsync<BookmarkList>(criteria);
        }

        public static async Task<BookmarkList> GetCompanyListAsync(Guid companyId)
        {
            var criteria = new Criteria(OwnerGroup.Company, companyId);
            return await DataPortal.FetchAsync<BookmarkList>(criteria);
        }

        public static async Task<BookmarkList> GetContactListAsync(Guid contactId)
        {
            var criteria = new Criteria(OwnerGroup.Contact, contactId);
            return await DataPortal.FetchAsync<BookmarkList>(criteria);
        }
    
        #endregion

        #region Criteria

        /// <summary>
        /// Each constructor fills only its own fields; the rest stay at default (Guid.Empty, null
        /// Ids), which marks which kind of fetch is meant.
        /// </summary>
        [Serializable]
		private class Criteria : CriteriaBase<Criteria>
		{
            /// <summary>
            /// Group is used as bit flags; OwnerId and Ids are read only by DataPortal_Fetch.
            /// </summary>
            public OwnerGroup Group { get; private set; }
			public Guid OwnerId { get; private set; }
			public Guid[] Ids { get; private set; }

			public Criteria(OwnerGroup group)
			{
				this.Group = group;
			}

			public Criteria(OwnerGroup group, Guid ownerId)
			{
				this.Group = group;
				this.OwnerId = ownerId;
			}

			public Criteria(Guid[] ids)
			{
				this.Ids = ids;
			}
        }

		#endregion

        #region Data Access

        /// <summary>
        /// The bookmarks the criteria select: by ids, or by owner group and (when given) one owner,
        /// with their owner's names, ordered by name.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Add is refused while the list is read-only, so the flag is lifted for loading;
            // suppressing events avoids one notification per added item.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var query = ctx.Bookmarks.AsQueryable();
                if (criteria.Ids != null)
                {
                    var ids = criteria.Ids;
                    // The array is copied to a local first so that the query provider receives the
                    // array itself, which it can turn into a set test.
                    query = query.Where(b => ids.Contains(b.Id));
                }
                else
                {
                    // Group is tested bit by bit. For example, Project|Company sets only project
                    // and company, so a bookmark whose CompanyId alone is set matches through the
                    // company clause.
                    bool general = (criteria.Group & OwnerGroup.General) != 0;
                    bool project = (criteria.Group & OwnerGroup.Project) != 0;
                    bool company = (criteria.Group & OwnerGroup.Company) != 0;
                    bool contact = (criteria.Group & OwnerGroup.Contact) != 0;
                    Guid ownerId = criteria.OwnerId;
                    // Guid.Empty means no particular owner, so every bookmark of a selected kind
                    // passes.
                    bool anyOwner = ownerId == Guid.Empty;
                    // The general clause matches bookmarks with no project, company or contact. A
                    // bookmark matching several clauses still appears once.
                    query = query.Where(b =>
                        (general && b.ProjectId == null && b.CompanyId == null && b.ContactId == null) ||
                        (project && b.ProjectId != null && (anyOwner || b.ProjectId == ownerId)) ||
                        (company && b.CompanyId != null && (anyOwner || b.CompanyId == ownerId)) ||
                        (contact && b.ContactId != null && (anyOwner || b.ContactId == ownerId)));
                }

                // Owner names come through navigation properties and are null when that owner is
                // missing. IsProjectArchived checks the project explicitly, so bookmarks without a
                // project get false.
                var rows = query.OrderBy(b => b.Name).Select(b => new
                {
                    b.Id, b.ProjectId, b.CompanyId, b.ContactId,
                    ProjectNumber = b.Project.ProjectBase.Number,
                    ProjectName = b.Project.ProjectBase.Name,
                    ProjectInternalName = b.Project.ProjectBase.InternalName,
                    IsProjectArchived = b.Project != null && b.Project.ProjectBase.IsArchived,
                    CompanyName = b.Company.Name,
                    ContactSurname = b.Contact.Surname,
                    ContactFirstName = b.Contact.FirstName,
                    b.Category, b.Name, b.Url, b.Tags, b.Notes,
                }).ToArray();

                // Project and company values fall back to empty strings, but the contact names are
                // passed through unchanged and may be null.
                foreach (var r in rows)
                    Add(new BookmarkInfo(r.Id, r.ProjectId, r.CompanyId, r.ContactId,
                        r.ProjectNumber ?? string.Empty, r.ProjectName ?? string.Empty, r.ProjectInternalName ?? string.Empty, r.IsProjectArchived,
                        r.CompanyName ?? string.Empty, r.ContactSurname, r.ContactFirstName,
                        r.Category, r.Name, r.Url, r.Tags, r.Notes));
            }
            // Restores the read-only state and event raising that were lifted at the start of the
            // fetch.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
