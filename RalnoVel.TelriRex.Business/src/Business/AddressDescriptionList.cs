/*
 * A read-only list of address id and description pairs, with a lookup by id.
 */
using Csla;
using Csla.Data;
using System;
using RalnoVel.TelriRex.DalEf;
using System.Data.SqlClient;
using Dravidor.CslaExtensions;
using Dravidor.Data.Ef;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public partial class AddressDescriptionList : ReadOnlyListBase<AddressDescriptionList, AddressDescriptionInfo>
	{
        /// <summary>
        /// Scans the items in order and returns the first one with a matching id, or null when none
        /// matches.
        /// </summary>
        public AddressDescriptionInfo GetAddressDescription(Guid id)
        {
            foreach (AddressDescriptionInfo addressDescriptionInfo in this)
            {
                if (addressDescriptionInfo.Id == id)
                    return addressDescriptionInfo;
            }
            return null;
        }
	}
}
