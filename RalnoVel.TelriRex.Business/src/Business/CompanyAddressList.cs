/*
 * A read-only list of addresses for one or more companies, filled by DataPortal_Fetch from the
 * join table. The list can start with a "not used" placeholder when that is requested. Every
 * public entry point builds a Criteria. Only GetCompanyAddressList lets the caller ask for the
 * placeholder.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class CompanyAddressList : ReadOnlyListBase<CompanyAddressList, CompanyAddressInfo>
	{
		public CompanyAddressInfo GetCompanyAddressInfo(Guid addressId)
		{
			// This is a linear search; it returns null when no entry has that address Id.
			foreach (var info in this)
				if (info.Id == addressId)
					return info;
			return null;
		}

		public static CompanyAddressList GetList(Guid companyId)
		{
			// The single-company shortcut leaves out the "not used" entry.
			return GetCompanyAddressList(companyId, false);
		}

		public static CompanyAddressList GetList(Guid[] companyIds)
		{
			// The multi-company overloads never add the "not used" entry.
			return DataPortal.Fetch<CompanyAddressList>(new Criteria(companyIds, false));
		}

		public static async Task<CompanyAddressList> GetListAsync(Guid[] companyIds)
		{
			return await DataPortal.FetchAsync<CompanyAddressList>(new Criteria(companyIds, false));
		}

		[Serializable]
		private class Criteria
		{
			public Guid[] CompanyIds { get; private set; }
			public bool IncludeNotUsed { get; private set; }

			public Criteria(Guid companyId, bool includeNotUsed)
			{
				CompanyIds = new[] { companyId };
				IncludeNotUsed = includeNotUsed;
			}

			public Criteria(Guid[] companyIds, bool includeNotUsed)
			{
				CompanyIds = companyIds;
				IncludeNotUsed = includeNotUsed;
			}
		}

		public static CompanyAddressList GetCompanyAddressList(Guid companyId, bool includeNotUsed)
		{
			return DataPortal.Fetch<CompanyAddressList>(new Criteria(companyId, includeNotUsed));
		}

		/// <summary>
		/// The addresses of the given companies, by company and sort order, after the "not used"
		/// entry when it is asked for.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{
			// List-changed events stay off and the list stays writable only while loading. Both
			// settings are restored at the end.
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			if (criteria.IncludeNotUsed)
				Add(DataPortal.FetchChild<CompanyAddressInfo>(CompanyAddressInfoDto.None));
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				// The ids arrive in batches from GuidArraySplitter, and each batch gets its own
				// query. Ordering by company name and sort order therefore holds within each
				// batch, not across all batches.
				foreach (var ids in GuidArraySplitter.SplitIfGT2000(criteria.CompanyIds))
				{
					var query = from x in ctx.CompanyAddresses
								where ids.Contains(x.CompanyId)
								let a = x.Address
								orderby x.Company.Name, a.SortOrder
								select new CompanyAddressInfoDto
								{
									Id = a.Id,
									CompanyId = x.CompanyId,
									CompanyName = x.Company.Name,
									Description = a.Description,
									Line1 = a.Line1,
									Line2 = a.Line2,
									Line3 = a.Line3,
									Locality = a.Locality,
									State = a.State,
									PostCode = a.PostCode,
									CountryCode = a.CountryCode
								};
					// ToArray runs the query in full before any children are built from it.
					foreach (var dto in query.ToArray())
						Add(DataPortal.FetchChild<CompanyAddressInfo>(dto));
				}
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}
	}
}
