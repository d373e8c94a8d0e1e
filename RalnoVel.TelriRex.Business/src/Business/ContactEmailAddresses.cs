/*
 * Editable child collection of a contact's ContactEmailAddress objects. It is created empty, or it
 * is filled from an array of data-layer link rows, one child per row. New items added through
 * AddNewCore get the next sort order from the base class. GetEmailAddress finds an item by Id and
 * returns null when none matches.
 */
using System;
using Csla;
using Csla.Serialization;
using Dravidor.Cooperative.DalEf;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Csla.Data;
using Csla.Core;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactEmailAddresses : EmailAddressesBase<ContactEmailAddresses, ContactEmailAddress>
    {
        #region Factory Methods

        #region Common

        /// <summary>
        /// The new address gets its SortOrder before it is added, so it goes after the existing
        /// entries.
        /// </summary>
        protected override object AddNewCore()
        {
            ContactEmailAddress address = ContactEmailAddress.NewContactEmailAddress();
            address.SortOrder = base.NextSortOrder;
            Add(address);
            return address;
        }

        public ContactEmailAddress GetEmailAddress(Guid id)
        {
            foreach (ContactEmailAddress address in this)
                if (address.Id == id) return address;
            return null;
        }

        #endregion

        #region Factory Methods

        internal static ContactEmailAddresses NewContactEmailAddresses()
        {
            return DataPortal.CreateChild<ContactEmailAddresses>();
        }

        internal static ContactEmailAddresses GetContactEmailAddresses(RalnoVel.TelriRex.DalEf.ContactEmailAddress[] data)
        {
            // The cast to object passes the array as one criteria argument, so it is not spread
            // over the params parameter.
            return DataPortal.FetchChild<ContactEmailAddresses>((object)data);
        }

        private void Child_Fetch(RalnoVel.TelriRex.DalEf.ContactEmailAddress[] data)
        {
            // A null array leaves the list empty and does not touch the event flag.
            if (data == null) return;
            RaiseListChangedEvents = false;
            foreach (RalnoVel.TelriRex.DalEf.ContactEmailAddress dataItem in data)
                Add(ContactEmailAddress.GetContactEmailAddress(dataItem));
            // Once all rows are loaded, the base class renumbers the sort order if any item has a
            // SortOrder below zero.
            NormaliseSortOrderIfAnyLessThan0();
            RaiseListChangedEvents = true;
        }

        #endregion

        #endregion
    }
}
