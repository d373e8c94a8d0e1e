/*
 * The list of countries sorted by name, loaded through the data portal. It is cached in a static
 * instance after the first load, whether that load is synchronous or asynchronous.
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
	public class CountryList : ReadOnlyListBase<CountryList, CountryInfo>
	{
		public const string CODE_AUSTRALIA = "AU";

		private static CountryList s_instance;
		public static CountryList Instance
		{
			get
			{
				// The first access loads from the database, and later accesses reuse the cached
				// list.
				if (s_instance == null)
					s_instance = GetList();
				return s_instance;
			}
		}

		public static async Task<CountryList> LoadInstanceAsync()
		{
			// This fills the same cache as Instance, so whichever loads first is the one both
			// return.
			if (s_instance == null)
				s_instance = await GetListAsync();
			return s_instance;
		}

		public CountryInfo GetCountryInfo(string code)
		{
			// Returns null for an unknown code; for example, a lookup for "AU" finds Australia
			// only if it is in the loaded table.
			foreach (var info in this)
				if (info.Code == code)
					return info;
			return null;
		}

		public static CountryList GetList()
		{
			return DataPortal.Fetch<CountryList>();
		}

		public static async Task<CountryList> GetListAsync()
		{
			return await DataPortal.FetchAsync<CountryList>();
		}

		private void DataPortal_Fetch()
		{
			RaiseListChangedEvents = false;
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
			{
				// The query selects only the code and the name before building each child.
				var list = ctx.Countries.OrderBy(c => c.Name).Select(c => new { c.Code, c.Name });
				IsReadOnly = false;
				foreach (var data in list)
				{
					var info = DataPortal.FetchChild<CountryInfo>(data.Code, data.Name);
					Add(info);
				}
				IsReadOnly = true;
			}
			RaiseListChangedEvents = true;
		}
	}
}
