/*
 * A read-only, selectable view of one company address, copied from a CompanyAddressInfoDto.
 * Display is built once during the fetch, so binding code can read it without formatting anything.
 */
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class CompanyAddressInfo : SelectableReadOnlyBase<CompanyAddressInfo>
	{
		public Guid CompanyId { get; private set; }
		public string CompanyName { get; private set; }
		public string Description { get; private set; }
		public string Line1 { get; private set; }
		public string Line2 { get; private set; }
		public string Line3 { get; private set; }
		public string Locality { get; private set; }
		public string State { get; private set; }
		public string PostCode { get; private set; }
		public string CountryCode { get; private set; }
		public string Display { get; private set; }

		private void Child_Fetch(CompanyAddressInfoDto dto)
		{
			Id = dto.Id;
			CompanyId = dto.CompanyId;
			CompanyName = dto.CompanyName;
			Description = dto.Description;
			Line1 = dto.Line1;
			Line2 = dto.Line2;
			Line3 = dto.Line3;
			Locality = dto.Locality;
			State = dto.State;
			PostCode = dto.PostCode;
			CountryCode = dto.CountryCode;
			// An empty Id marks the placeholder entry. That entry shows the bracketed "not used"
			// text instead of an address built from empty lines.
			if (Id.IsEmpty())
				Display = StringsBiz.NotUsedBrackets;
			else
				Display = AddressHelper.GetDisplay(dto.Line1, dto.Line2, dto.Line3, dto.Locality, dto.State, dto.PostCode, dto.CountryCode, false);
		}

		/// <summary>
		/// These are the singular and plural names that the base class uses when it refers to this
		/// kind of object.
		/// </summary>
		protected override string FriendlyNameSingular { get { return StringsBiz.Address; } }
		protected override string FriendlyNamePlural { get { return StringsBiz.Addresses; } }
	}
}
