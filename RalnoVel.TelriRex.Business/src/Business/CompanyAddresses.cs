/*
 * An editable, sortable list of a company's CompanyAddress children, built from join rows. A new
 * item is given the next sort order, and loaded items have any negative sort orders normalised.
 */
using Csla;
using Dravidor.Data.Ef;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class CompanyAddresses : SortOrderListBase<CompanyAddresses, CompanyAddress> // to support sorting
	{
		protected override object AddNewCore()
		{
			var item = CompanyAddress.NewCompanyAddress();
			// NextSortOrder places the new address after the existing ones.
			item.SortOrder = NextSortOrder;
			Add(item);
			return item;
		}

		public CompanyAddress GetAddress(Guid id)
		{
			foreach (var item in this)
				if (item.Id == id)
					return item;
			return null;
		}

		internal static CompanyAddresses NewCompanyAddresses()
		{
			return DataPortal.CreateChild<CompanyAddresses>();
		}

		internal static CompanyAddresses GetCompanyAddresses(DalEf.CompanyAddress[] data)
		{
			var param = data;
			// The cast to object makes the array one fetch argument; without it, the array would
			// be spread out as the params arguments.
			return DataPortal.FetchChild<CompanyAddresses>((object)param);
		}

		private void Child_Fetch(DalEf.CompanyAddress[] data)
		{
			// A null array leaves the list empty.
			if (data == null)
				return;
			RaiseListChangedEvents = false;
			foreach (var item in data)
				Add(CompanyAddress.GetCompanyAddress(item));
			NormaliseSortOrderIfAnyLessThan0();
			RaiseListChangedEvents = true;
		}
	}
}
