/*
 * Read-only list of ContactInfo summaries. Every GetList and GetListAsync overload that takes
 * flags builds one Criteria and goes through DataPortal_Fetch. That method filters the EF contact
 * query and hands it to ContactInfoDto.Load, then wraps each DTO through FetchChild. The overload
 * that takes a collection instead builds the list in memory from existing summaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Business.Csla;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class ContactList : SelectableCategoryReadOnlyListBase<ContactList, ContactInfo>
	{
		#region Factory Methods
		public static ContactList GetList(bool includeArchived = false)
		{
			// Guid.Empty stands for "no company filter" in DataPortal_Fetch.
			return GetList(includeArchived, Guid.Empty);
		}

		public static ContactList GetList(Guid companyId)
		{
			return GetList(false, companyId);
		}

		public static ContactList GetList(bool includeArchived, Guid companyId)
		{
			return DataPortal.Fetch<ContactList>(new Criteria(includeArchived, companyId));
		}
		public static async Task<ContactList> GetListAsync(bool includeArchived, Guid companyId)
		{
			return await DataPortal.FetchAsync<ContactList>(new Criteria(includeArchived, companyId));
		}

		/// <summary>
		/// Builds the list without a database call, sorted by surname and then first name. It drops
		/// change events and the read-only lock while adding, then restores both.
		/// </summary>
		public static ContactList GetList(IEnumerable<ContactInfo> collection)
		{
			var result = new ContactList();
			result.RaiseListChangedEvents = false;
			result.IsReadOnly = false;
			var items = collection.OrderBy(c => c.Surname).ThenBy(c => c.FirstName);
			result.AddRange(items);
			result.IsReadOnly = true;
			result.RaiseListChangedEvents = true;
			// AllowEdit is left on after loading. Fetched lists do not set it.
			result.AllowEdit = true;
			return result;
		}
		#endregion

		#region Criteria
		[Serializable]
		private class Criteria : CriteriaBase<Criteria>
		{
			public bool IncludeArchived { get; private set; }
			public Guid CompanyId { get; private set; }
			public Criteria(bool includeArchived, Guid companyId)
			{
				this.IncludeArchived = includeArchived;
				this.CompanyId = companyId;
			}
		}
		#endregion

		#region Data Access
		/// <summary>
		/// The contacts (archived ones only when asked for), of the given company when one is
		/// given.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{
			// Change events stay off while items are added, so listeners get no event per contact.
			RaiseListChangedEvents = false;
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				var contacts = ctx.Contacts.AsQueryable();
				if (!criteria.IncludeArchived)
					contacts = contacts.Where(c => !c.IsArchived);
				Guid companyId = criteria.CompanyId;
				if (companyId != Guid.Empty)
					contacts = contacts.Where(c => c.CompanyContacts.Any(x => x.CompanyId == companyId));
				// The list must be unlocked for Add. Items arrive already ordered by surname and
				// first name from Load, which also includes e-mails and phones by default.
				IsReadOnly = false;
				foreach (var dto in ContactInfoDto.Load<ContactInfoDto>(ctx, contacts))
					Add(DataPortal.FetchChild<ContactInfo>(dto));
				IsReadOnly = true;
			}
			RaiseListChangedEvents = true;
		}
		#endregion
	}
}
