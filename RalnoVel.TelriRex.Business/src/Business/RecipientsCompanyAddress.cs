/*
 * Keeps the company-address recipients of an outgoing issue as a child list. New recipients are
 * made from company address records one at a time or from a whole address list; stored ones are
 * read from an array of OutIssueRecipient rows and ordered by company name, then address
 * description. RemoveUnselectedRecipients drops every recipient whose Selected flag is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
	[Serializable()]
	public class RecipientsCompanyAddress : RecipientsBase<RecipientsCompanyAddress, RecipientCompanyAddress>
	{
		#region Properties

        /// <summary>
        /// Returns the first recipient for the address id, or null if none matches.
        /// </summary>
        public RecipientCompanyAddress GetRecipientByAddress(Guid addressId)
        {
            foreach (var item in this)
            {
                if (item.AddressId == addressId) return item;
            }
            return null;
        }

        #endregion
        #region Business Methods

        public RecipientCompanyAddress AddNew(CompanyAddressInfo addressInfo)
		{
			RecipientCompanyAddress item = RecipientCompanyAddress.NewRecipientCompanyAddress(addressInfo);
			Add(item);
			return item;
		}

        public void AddRange(CompanyAddressList addressList)
        {
            foreach (var item in addressList)
            {
                AddNew(item);
            }
        }

        public override void RemoveUnselectedRecipients()
        {
            // Walking from the end keeps the indexes of items not yet visited stable as earlier
            // ones are removed.
            for (int index = Count - 1; index >= 0; index--)
            {
                RecipientCompanyAddress itemToRemove = this[index];
                if (!itemToRemove.Selected) Remove(itemToRemove);
            }
        }
        #endregion

        #region Client


        internal static RecipientsCompanyAddress NewRecipientsCompanyAddress()
        {
            return DataPortal.CreateChild<RecipientsCompanyAddress>();
        }

        internal static RecipientsCompanyAddress GetRecipientsCompanyAddress(RalnoVel.TelriRex.DalEf.OutIssueRecipient[] data)
		{
            return DataPortal.FetchChild<RecipientsCompanyAddress>((object)data);
		}

		#endregion

		#region Server

		private void Child_Fetch(RalnoVel.TelriRex.DalEf.OutIssueRecipient[] data)
		{
			// A null array leaves the list empty.
			if (data == null) return;

			// List change events are held back while the fetched items are added and turned back
			// on afterwards.
			RaiseListChangedEvents = false;
            var items = new List<RecipientCompanyAddress>();
            foreach (var item in data)
            {
                items.Add(RecipientCompanyAddress.GetRecipientCompanyAddress(item));
            }

            // Sorted in memory before adding; for example, company A with addresses Head Office
            // and Branch is added as Branch, then Head Office. The ordered recipients go through
            // an inherited range add, not the address-list AddRange above.
            var sortedItems = items.OrderBy(r => r.CompanyName).ThenBy(r => r.AddressDescription);
            AddRange(sortedItems);

			RaiseListChangedEvents = true;
		}

		#endregion
	}
}
