/*
 * A child list of CompanyEmailAddress items. New entries get the next sort order, and a fetch
 * loads one child per stored link row. Lookup by id is a linear scan.
 */
using Csla;
using Dravidor.Business;
using System;


namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CompanyEmailAddresses : EmailAddressesBase<CompanyEmailAddresses, CompanyEmailAddress>
    {
        protected override object AddNewCore()
        {
            // The new item takes the next free sort order, so it is placed after every existing
            // address.
            var item = CompanyEmailAddress.NewCompanyEmailAddress();
            item.SortOrder = base.NextSortOrder;
            Add(item);
            return item;
        }

        /// <summary>
        /// Walks the list in order and returns the first match, or null when no address has that
        /// id.
        /// </summary>
        public CompanyEmailAddress GetEmailAddress(Guid id)
        {
            foreach (CompanyEmailAddress address in this)
                if (address.Id == id) return address;

            return null;
        }
        #region Factory Methods

        internal static CompanyEmailAddresses NewCompanyEmailAddresses()
        {
            return DataPortal.CreateChild<CompanyEmailAddresses>();
        }

        internal static CompanyEmailAddresses GetCompanyEmailAddresses(DalEf.CompanyEmailAddress[] data)
        {
            // Wrapping the array in an object array is needed. Because arrays are covariant, a
            // bare DalEf.CompanyEmailAddress[] would be spread over the params argument as
            // separate values instead of reaching Child_Fetch as one array.
            var arg = new object[] { data };
            return DataPortal.FetchChild<CompanyEmailAddresses>(arg);
        }

        private void Child_Fetch(DalEf.CompanyEmailAddress[] data)
        {
            // A null array leaves the list empty rather than throwing.
            if (data == null) return;

            // Change events are off during the bulk add, so bound views see one refresh instead of
            // one per item.
            RaiseListChangedEvents = false;

            foreach (var item in data) Add(CompanyEmailAddress.GetCompanyEmailAddress(item));

            // Runs once after all items are in, so the sort orders are checked across the whole
            // set.
            NormaliseSortOrderIfAnyLessThan0();
            RaiseListChangedEvents = true;
        }

        #endregion Factory Methods
    }
}
