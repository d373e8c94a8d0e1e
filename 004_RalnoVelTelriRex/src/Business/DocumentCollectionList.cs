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
            public OwnerGroup                   Group { get; private set; }
            /// <summary>
            /// Left as Guid.Empty by the group-only constructor, so an empty id means no single
            /// owner was given.
            /// </summary>
            public Guid                         OwnerId { get; private set; }
            public Guid[]                       Ids { get; private set; }
            /// <summary>
            /// False unless set, so the ids constructor never asks for create permission filtering.
            /// </summary>
            public bool                         RequireCanCreateAuthorisation { get; private set; }

            // Get All
            public Criteria(OwnerGroup group, bool requireCanCreateAuthorisation)
            {
                Group                       = group;
                RequireCanCreateAuthorisation = requireCanCreateAuthorisation;
            }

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
            return DataPortal.Fetch<DocumentCollectionList>(new Criteria(group, requireCanCreateAuthorisation));
        }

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
            return DataPortal.Fetch<DocumentCollectionList>(new Criteria(ids));
        }

        public static async Task<DocumentCollectionList> GetListAsync(Guid[] ids)
        {
            return await DataPortal.FetchAsync<DocumentCollectionList>(new Criteria(ids));
        }

        /// <summary>
        /// Project, company and contact loaders differ only in the owner group paired with the id.
        /// </summary>
        public static async Task<DocumentCollectionList> GetProjectListAsync(Guid projectId, bool requireCanCreateAuthorisation = false)
        {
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
    }
}
