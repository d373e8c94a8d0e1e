/*
 * Loads a read-only, description-sorted list of the phone numbers linked to either a company or a
 * contact. The static factory methods wrap the owner id in a CompanyCriteria or ContactCriteria
 * and pass it to the CSLA data portal, which calls DataPortal_Fetch. The runtime type of the
 * criteria decides which link table is queried. Each row becomes a PhoneNumberInfo child,
 * optionally preceded by a NotUsed placeholder, and GetPhoneNumberInfo then finds entries by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PhoneNumberList : ReadOnlyListBaseHasId<PhoneNumberList, PhoneNumberInfo>
    {
		/// <summary>
		/// Scans the list in order and returns the first item whose Id matches, or null when none
		/// matches or the list is empty.
		/// </summary>
		public PhoneNumberInfo GetPhoneNumberInfo(Guid id)
		{
			foreach (var item in this)
			{
                if (item.Id == id)
                    return item;
			}
			return null;
		}

		#region Data Access

		/// <summary>
		/// Shared base for both criteria; only the subclass type tells DataPortal_Fetch whether Id
		/// is a company id or a contact id.
		/// </summary>
		[Serializable]
        private class Criteria
        {
            public Guid Id { get; private set; }
            public bool IncludeNotUsed { get; private set; }

			public Criteria(Guid id, bool includeNotUsed)
            {
                Id = id;
                IncludeNotUsed = includeNotUsed;
            }
        }

        [Serializable]
        private class CompanyCriteria : Criteria
        {
            public CompanyCriteria(Guid id, bool includeNotUsed) : base(id, includeNotUsed) { }
        }

        [Serializable]
        private class ContactCriteria : Criteria
        {
            public ContactCriteria(Guid id, bool includeNone) : base(id, includeNone) { }
        }

        public static PhoneNumberList GetCompanyPhoneNumberList(Guid id, bool includeNotUsed = false)
        {
            return DataPortal.Fetch<PhoneNumberList>(new CompanyCriteria(id, includeNotUsed));
        }

        public static async Task<PhoneNumberList> GetCompanyPhoneNumberListAsync(Guid id, bool includeNotUsed = false)
        {
            return await DataPortal.FetchAsync<PhoneNumberList>(new CompanyCriteria(id, includeNotUsed));
        }

        public static PhoneNumberList GetContactPhoneNumberList(Guid id, bool includeNotUsed = false)
        {
            return DataPortal.Fetch<PhoneNumberList>(new ContactCriteria(id, includeNotUsed));
        }

        public static async Task<PhoneNumberList> GetContactPhoneNumberListAsync(Guid id, bool includeNotUsed = false)
        {
            return await DataPortal.FetchAsync<PhoneNumberList>(new ContactCriteria(id, includeNotUsed));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Change notifications stay off while the list is filled and are switched back on at
            // the end.
            RaiseListChangedEvents = false;
            using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                IEnumerable<PhoneNumberInfoDto> records;
                // Any criteria that is not a CompanyCriteria, including ContactCriteria, falls to
                // the contact branch.
                if (criteria is CompanyCriteria)
                {
                    // The query is deferred and runs only when the loop below enumerates it, so
                    // that loop has to stay inside the using block; after disposal the context can
                    // no longer run it.
                    records = (from c in ctx.CompanyPhoneNumbers
                               let p = c.PhoneNumber
                               where c.CompanyId == criteria.Id
                               orderby p.Description
                               select new PhoneNumberInfoDto
                               {
                                   Id = p.Id,
                                   Description = p.Description
                               });
                }
                else
                {
                    records = (from c in ctx.ContactPhoneNumbers
                               let p = c.PhoneNumber
                               where c.ContactId == criteria.Id
                               orderby p.Description
                               select new PhoneNumberInfoDto
                               {
                                   Id = p.Id,
                                   Description = p.Description
                               });
                }

                // The list is read-only for callers, so it is unlocked only for the Add calls and
                // locked again afterwards.
                IsReadOnly = false;
                if (criteria.IncludeNotUsed)
                {
                    // The placeholder is added before the query results, so it always comes first,
                    // ahead of the description-sorted rows.
                    var newItem = DataPortal.FetchChild<PhoneNumberInfo>(PhoneNumberInfoDto.NotUsed);
                    Add(newItem);
                }
                foreach (var c in records)
                {
                    var newItem = DataPortal.FetchChild<PhoneNumberInfo>(c);
                    Add(newItem);
                }
                IsReadOnly = true;
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
