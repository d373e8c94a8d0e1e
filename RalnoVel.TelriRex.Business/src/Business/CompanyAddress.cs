/*
 * A company's address as an editable CSLA child. A new address starts in Australia, on the first
 * locality of that country's list. A fetched address keeps its company id from the join row. An
 * insert saves the address and then a company–address join row on one context.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class CompanyAddress : AddressBase<CompanyAddress>, IAddress
	{
		Guid m_companyId;

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		internal static CompanyAddress NewCompanyAddress()
		{
			return DataPortal.CreateChild<CompanyAddress>();
		}

		internal static CompanyAddress GetCompanyAddress(DalEf.CompanyAddress data)
		{
			return DataPortal.FetchChild<CompanyAddress>(data);
		}

		[Csla.RunLocal]
		protected override void Child_Create()
		{
			Create();
			// If Australia has no localities, LocalityInfo keeps whatever Create left there.
			CountryCode = CountryList.CODE_AUSTRALIA;
			LocalityList list = LocalityList.GetList(CountryList.CODE_AUSTRALIA);
			if (list.Count > 0)
				LocalityInfo = list[0];
			// The base create runs last, after the country and locality defaults are set.
			base.DataPortal_Create();
		}

		private void Child_Fetch(DalEf.CompanyAddress data)
		{
			m_companyId = data.CompanyId;
			Fetch(data.Address);
		}

		private void Child_Insert(Company company)
		{
			// The parent company's Id is recorded before saving, because the join row needs it.
			m_companyId = company.Id;
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var dbContext = ctx.DbContext;
				// The address is written first, so the join row can point at this address's Id on
				// the same context.
				Insert(dbContext);
				var data = new DalEf.CompanyAddress();
				data.CompanyId = m_companyId;
				data.AddressId = this.Id;
				dbContext.CompanyAddresses.Add(data);
				dbContext.SaveChanges();
			}
		}

		private void Child_Update(Company company)
		{
			using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// Only the address row is updated; the company link in the join row is left as it
				// is.
				Update(ctx.DbContext);
			}
		}
	}
}
