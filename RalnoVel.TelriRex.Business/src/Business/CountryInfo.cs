/*
 * A read-only country with a code and a name. Whether the country has a locality list is computed
 * from its code and registered as read-only CSLA properties for binding.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class CountryInfo : CoreReadOnlyBase<CountryInfo>
	{
		public string Code { get; private set; }
		public string Name { get; private set; }

		public static readonly PropertyInfo<bool> HasLocalityListProperty = RP<bool>(p => p.HasLocalityList);
		public bool HasLocalityList
		{
			// Only the Australian code has a locality list; every other country, including a null
			// code, returns false.
			get { return Code == CountryList.CODE_AUSTRALIA; }
		}

		public static readonly PropertyInfo<bool> DoesNotHaveLocalityListProperty = RP<bool>(p => p.DoesNotHaveLocalityList);
		public bool DoesNotHaveLocalityList
		{
			get { return !HasLocalityList; }
		}

		public override string ToString()
		{
			// The code, not the name, is the text used when the object is shown as a string.
			return Code;
		}

		private void Child_Fetch(string code, string name)
		{
			Code = code;
			Name = name;
		}

		protected override string FriendlyNameSingular { get { return StringsBiz.Country; } }
		protected override string FriendlyNamePlural { get { return StringsBiz.Countries; } }
	}
}
