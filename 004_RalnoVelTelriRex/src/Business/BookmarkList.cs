using System;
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

        public static async Task<BookmarkList> GetListAsync(OwnerGroup group = OwnerGroup.All)
        {
            return await DataPortal.FetchAsync<BookmarkList>(new Criteria(group));
        }

        /// <summary>
        /// Fetches only the bookmarks whose ids are in the array.
        /// </summary>
        public static BookmarkList GetList(Guid[] ids)
        {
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

    }
}
