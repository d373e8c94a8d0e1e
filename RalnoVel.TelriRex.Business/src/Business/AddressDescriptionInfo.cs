/*
 * Carries one address's id and description as a read-only item for AddressDescriptionList. The
 * list creates each item through DataPortal.FetchChild, which calls Child_Fetch with an id and a
 * description. The private setters fix both values once fetched, and a Guid.Empty id marks the
 * "not used" entry.
 */
using Csla.Data;
using System;
using Csla;
using Csla.Serialization;
using RalnoVel.TelriRex.DalEf;
using System.Data.SqlClient;
using Dravidor.CslaExtensions;
using Dravidor.Data.Ef;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class AddressDescriptionInfo : CoreReadOnlyBase<AddressDescriptionInfo>
	{
        public Guid Id
        {
            get;
            private set;
        }
        public string Description
        {
            get;
            private set;
        }

        /// <summary>
        /// Called by DataPortal.FetchChild; the argument order must match the call in
        /// AddressDescriptionList.
        /// </summary>
        private void Child_Fetch(Guid id, string description)
        {
            Id = id;
            Description = description;
        }

        protected override string FriendlyNameSingular { get { return StringsCtb.AddressDescription; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.AddressDescriptions; } }
	}
}
