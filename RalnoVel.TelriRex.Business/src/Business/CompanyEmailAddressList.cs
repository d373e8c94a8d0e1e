using System;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Serialization;
using Csla.Data.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Cooperative.Business;
using Csla.Core;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only list of one company's email addresses, ordered by description then email,
    /// optionally headed by a "not used" entry.
    /// </summary>
    [Serializable]
    public class CompanyEmailAddressList : SelectableReadOnlyListBase<CompanyEmailAddressList, CompanyEmailAddressInfo>
    {
        #region Business Methods

        /// <summary>
        /// Linear search by id. Returns the first match, or null when no entry has that id.
        /// </summary>
        public CompanyEmailAddressInfo GetEmailAddressInfo(Guid emailAddressId)
        {
            foreach (var emailAddress in this)
                if (emailAddress.Id == emailAddressId)
                    return emailAddress;
            return null;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Serializable because it travels through the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public Guid CompanyId { get; private set; }
            public bool IncludeNotUsed { get; private set; }

            public Criteria(Guid companyId, bool includeNotUsed)
            {
                CompanyId = companyId;
                IncludeNotUsed = includeNotUsed;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Leaves out the "not used" entry.
        /// </summary>
        public static CompanyEmailAddressList GetList(Guid companyId)
        {
            return GetList(companyId, false);
        }

        public static CompanyEmailAddressList GetList(Guid companyId, bool includeNotUsed)
        {
            return DataPortal.Fetch<CompanyEmailAddressList>(new Criteria(companyId, includeNotUsed));
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Suppresses change notifications while the list is filled, so binding sees one
            // complete list rather than an event per item.
            RaiseListChangedEvents = false;

            // Open the database connection
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // Get a queryable collection of all the persistent company email addresses
                var query = from a in ctx.CompanyEmailAddresses
                            where a.CompanyId == criteria.CompanyId
                            select new { a, a.EmailAddress } into x
                            orderby x.a.EmailAddress.Description, x.a.EmailAddress.Email
                            select new CompanyEmailAddressInfoDto()
                            {
                                // The info object's Id is the email address id, not the id of the
                                // company link row, so GetEmailAddressInfo matches on email
                                // address ids.
                                Id = x.a.EmailAddressId,
                                CompanyId = x.a.CompanyId,
                                CompanyName = x.a.Company.Name,
                                Description = x.a.EmailAddress.Description,
                                Email = x.a.EmailAddress.Email
                            };

                // Toggle the read only flags so the list can be modified
                IsReadOnly = false;

                // Include the 'not used' email address
                if (criteria.IncludeNotUsed)
                    // Populate the "not used" email address boundary object
                    Add(DataPortal.FetchChild<CompanyEmailAddressInfo>(CompanyEmailAddressInfoDto.None));

                // Go through the collection of query results and add each one to the
                // collection by fetching a CompanyEmailAddressInfo child object
                foreach (var dto in query)
                    Add(DataPortal.FetchChild<CompanyEmailAddressInfo>(dto));

                // Toggle the read only flags so the list can be used as a read only object
                IsReadOnly = true;
            }

            // Turned back on outside the using block. If the query throws, this line is skipped
            // and events stay off.
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
