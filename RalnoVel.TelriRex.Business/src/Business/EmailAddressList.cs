/*
 * Builds a read-only list of the e-mail addresses reachable through a set of company ids: the
 * addresses a company holds directly, and the addresses of the contacts linked to that company.
 * GetList and GetListAsync wrap the ids in a Criteria and go through the CSLA data portal, which
 * calls DataPortal_Fetch. That method runs two EF queries into one DTO list, turns each DTO into
 * an EmailAddressInfo child, and adds the children in CompanySort order. Only the company ids
 * filter the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The e-mail addresses an issue of a project can go to: those of the project's companies
    /// (Project.GetCompanyIds) and of the contacts of those companies, ordered by company, name
    /// and address (EmailAddressInfo.CompanySort).
    /// </summary>
    [Serializable]
    public class EmailAddressList : SelectableReadOnlyListBase<EmailAddressList, EmailAddressInfo>
    {
        [Serializable]
        private class Criteria
        {
            public Guid ProjectId { get; }
            public Guid[] CompanyIds { get; }
            public Criteria(Guid projectId, Guid[] companyIds)
            {
                ProjectId = projectId;
                // A null company array becomes empty, so the Contains filters in DataPortal_Fetch
                // match no rows and the list comes back empty rather than throwing.
                CompanyIds = companyIds ?? new Guid[0];
            }
        }

        public static EmailAddressList GetList(Guid projectId, Guid[] companyIds)
        {
            return DataPortal.Fetch<EmailAddressList>(new Criteria(projectId, companyIds));
        }

        public static async Task<EmailAddressList> GetListAsync(Guid projectId, Guid[] companyIds)
        {
            return await DataPortal.FetchAsync<EmailAddressList>(new Criteria(projectId, companyIds));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Notifications are switched off and the read-only flag is lifted so that Add is
            // allowed while the list loads; both are set back once all items are in.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            var ids = criteria.CompanyIds;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var dtos = new List<EmailAddressInfoDto>();
                // Company-level rows carry Guid.Empty as ContactId and leave Surname and FirstName
                // unset, which is what tells them apart from contact rows.
                dtos.AddRange(ctx.CompanyEmailAddresses.Where(a => ids.Contains(a.CompanyId)).Select(a => new EmailAddressInfoDto
                {
                    CompanyId = a.CompanyId,
                    CompanyName = a.Company.Name,
                    ContactId = Guid.Empty,
                    EmailAddressId = a.EmailAddressId,
                    Description = a.EmailAddress.Description,
                    Email = a.EmailAddress.Email,
                    IsWebPortalAccount = a.EmailAddress.IsWebPortalAccount,
                }).ToArray());
                // Each company-contact link is joined to that contact's addresses. A contact
                // linked to two of the given companies yields its addresses twice, once tagged
                // with each company. An address held by both a company and its contact also
                // appears twice, and no duplicates are removed.
                dtos.AddRange((from cc in ctx.CompanyContacts
                               where ids.Contains(cc.CompanyId)
                               from ca in ctx.ContactEmailAddresses
                               where ca.ContactId == cc.ContactId
                               select new EmailAddressInfoDto
                               {
                                   CompanyId = cc.CompanyId,
                                   CompanyName = cc.Company.Name,
                                   ContactId = cc.ContactId,
                                   Surname = cc.Contact.Surname,
                                   FirstName = cc.Contact.FirstName,
                                   EmailAddressId = ca.EmailAddressId,
                                   Description = ca.EmailAddress.Description,
                                   Email = ca.EmailAddress.Email,
                                   IsWebPortalAccount = ca.EmailAddress.IsWebPortalAccount,
                               }).ToArray());

                // Each DTO becomes an EmailAddressInfo through FetchChild before sorting, because
                // the sort key CompanySort belongs to that object.
                foreach (var item in dtos
                    .Select(d => DataPortal.FetchChild<EmailAddressInfo>(d))
                    .OrderBy(i => i.CompanySort))
                    Add(item);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
