/*
 * A read-only list of EmailBoxInfo items fetched through the CSLA data portal. Each factory packs
 * its filter into Criteria, which selects by owner group, owner id or from/to addresses, or into
 * CriteriaIds for an explicit set of ids. For ids, DataPortal_Fetch opens a context, gathers the
 * box dtos and their authorisation records, and hands both to the array Fetch. That method drops
 * boxes the user cannot view, and also boxes they cannot create in when this is required. It
 * copies the create and delete rights onto each dto before building its child. The list is
 * writable only while items are added.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.CslaExtensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public partial class EmailBoxList : SelectableReadOnlyListBase<EmailBoxList, EmailBoxInfo>
    {
        #region Factory Methods

        /// <summary>
        /// With the defaults this returns every owner group, without taxonomy and without the
        /// create-right filter.
        /// </summary>
        public static EmailBoxList GetList(OwnerGroup group = OwnerGroup.All, bool loadTaxonomy = false, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(group, loadTaxonomy, requireCanCreateAuthorisation);
            return DataPortal.Fetch<EmailBoxList>(list);
        }

        public static async Task<EmailBoxList> GetListAsync(OwnerGroup group = OwnerGroup.All, bool loadTaxonomy = false, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(group, loadTaxonomy, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<EmailBoxList>(list);
        }

        public static EmailBoxList GetList(Guid[] ids)
        {
            return DataPortal.Fetch<EmailBoxList>(new CriteriaIds(ids));
        }

        public static async Task<EmailBoxList> GetListAsync(Guid[] ids)
        {
            return await DataPortal.FetchAsync<EmailBoxList>(new CriteriaIds(ids));
        }

        /// <summary>
        /// The owner-specific factories use the owner-id constructor, so taxonomy is never loaded
        /// for them.
        /// </summary>
        public static async Task<EmailBoxList> GetProjectListAsync(Guid projectId, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(OwnerGroup.Project, projectId, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<EmailBoxList>(list);
        }

        public static async Task<EmailBoxList> GetCompanyListAsync(Guid companyId, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(OwnerGroup.Company, companyId, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<EmailBoxList>(list);
        }

        public static async Task<EmailBoxList> GetContactListAsync(Guid contactId, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(OwnerGroup.Contact, contactId, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<EmailBoxList>(list);
        }

        /// <summary>
        /// Address lookups set Group to Unspecified, so the owner group plays no part in them.
        /// </summary>
        public static EmailBoxList GetList(string fromAddress, string[] toAddress, bool loadTaxonomy = false, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(fromAddress, toAddress, loadTaxonomy, requireCanCreateAuthorisation);
            return DataPortal.Fetch<EmailBoxList>(list);
        }

        public static async Task<EmailBoxList> GetListAsync(string fromAddress, string[] toAddresses, bool loadTaxonomy = false, bool requireCanCreateAuthorisation = false)
        {
            var list = new Criteria(fromAddress, toAddresses, loadTaxonomy, requireCanCreateAuthorisation);
            return await DataPortal.FetchAsync<EmailBoxList>(list);
        }

        #endregion Factory Methods


        #region Data Access

        #region Serializable Data Portal Criteria

        /// <summary>
        /// Each constructor sets Group. OwnerId stays Guid.Empty unless the owner-id constructor is
        /// used. ToAddresses is set only by the address constructor and is null otherwise.
        /// </summary>
        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public OwnerGroup Group { get; private set; }
            public string FromAddress { get; private set; }
            public string[] ToAddresses { get; private set; }
            public Guid OwnerId { get; private set; }
            public bool LoadTaxonomy { get; private set; }
            public bool RequireCanCreateAuthorisation { get; private set; }

            public Criteria(
                string fromAddress,
                string[] toAddresses,
                bool loadTaxonomy,
                bool requireCanCreateAuthorisation)
            {
                Group = OwnerGroup.Unspecified;
                FromAddress = fromAddress;
                LoadTaxonomy = loadTaxonomy;
                ToAddresses = toAddresses;
                RequireCanCreateAuthorisation = requireCanCreateAuthorisation;
                // A null address list becomes an empty array, so code reading ToAddresses can
                // enumerate it without a null check.
                if (ToAddresses == null)
                    ToAddresses = Array.Empty<string>();
            }

            public Criteria(OwnerGroup group, bool loadTaxonomy, bool requireCanCreateAuthorisation)
            {
                Group = group;
                FromAddress = null;
                LoadTaxonomy = loadTaxonomy;
                RequireCanCreateAuthorisation = requireCanCreateAuthorisation;
            }

            public Criteria(OwnerGroup group, Guid ownerId, bool requireCanCreateAuthorisation)
            {
                Group = group;
                OwnerId = ownerId;
                FromAddress = null;
                LoadTaxonomy = false;
                RequireCanCreateAuthorisation = requireCanCreateAuthorisation;
            }
        }

        [Serializable]
        private class CriteriaIds : CriteriaBase<Criteria>
        {
            /// <summary>
            /// The ids are stored as given; a null or empty array is not checked here.
            /// </summary>
            public Guid[] Ids { get; private set; }

            public CriteriaIds(Guid[] ids)
            {
                Ids = ids;
            }
        }
        #endregion Serializable Data Portal Criteria

        #region Data Portal Fetch

        private void DataPortal_Fetch(CriteriaIds criteria)
        {
            // Change events are off during the load and turned back on after the list is sealed
            // read-only.
            RaiseListChangedEvents = false;

            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // The create-right filter is always off for id fetches, so every viewable box with
                // a listed id is kept.
                Fetch(context, criteria.Ids, false, out var dtos, out var auths);
                Fetch(dtos.ToArray(), auths.ToArray(), false);

                IsReadOnly = true;
            }

            RaiseListChangedEvents = true;
        }

        #endregion Data Portal Fetch

        #region Csla Core Fetch Implementation

        private void Fetch(EmailBoxInfoDto[] dtos, RecordAuthorisation[] auths, bool requireCanCreateAuthorisation)
        {
            // The list has to be writable for Add to work, and it is sealed again once all items
            // are in.
            IsReadOnly = false;

            var authDictionary = new RecordAuthorisationsDictionary(auths);

            foreach (var dto in dtos)
            {
                // Boxes with no view right are skipped first. When requireCanCreateAuthorisation
                // is true, a box the user can view but not create in is also dropped. Viewable
                // boxes A and B, with create rights only on A, give a list of just A.
                if (!authDictionary.CanView(dto.Id))
                    continue;

                if (requireCanCreateAuthorisation && !authDictionary.CanCreate(dto.Id))
                    continue;

                // The rights from the authorisation records replace whatever the dto carried, so
                // EmailBoxInfo always shows the rights worked out here.
                dto.CanCreate = authDictionary.CanCreate(dto.Id);
                dto.CanDelete = authDictionary.CanDelete(dto.Id);

                // Runs EmailBoxInfo.Child_Fetch with this dto.
                var info = DataPortal.FetchChild<EmailBoxInfo>(dto);
                Add(info);
            }

            IsReadOnly = true;
        }

        private class EmailBoxCategory
        {
            public Guid EmailBoxId { get; set; }
            public string Category { get; set; }
        }

        #endregion Csla Core Fetch Implementation

        #endregion Data Access
    }
}
