using System;
using Csla;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactPhoneNumbers : PhoneNumbersBase<ContactPhoneNumbers, ContactPhoneNumber>
    {
        protected override object AddNewCore()
        {
            var newItem = ContactPhoneNumber.NewContactPhoneNumber();
            // A new item is placed at the end of the current sort order.
            newItem.SortOrder = NextSortOrder;
            Add(newItem);
            return newItem;
        }

        public ContactPhoneNumber GetPhoneNumber(Guid id)
        {
            // Linear search; returns null when no item has the id.
            foreach (var person1 in this)
            {
                if (person1.Id == id)
                    return person1;
            }
            return null;
        }

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a list of new <see cref="ContactPhoneNumbers"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="ContactPhoneNumbers"/> collection.</returns>
        internal static ContactPhoneNumbers NewContactPhoneNumbers()
        {
            return DataPortal.CreateChild<ContactPhoneNumbers>();
        }

        internal static ContactPhoneNumbers GetContactPhoneNumbers(DalEf.ContactPhoneNumber[] data)
        {  
            // The array is passed as object[] so the data portal gets it as one argument, not
            // spread out as several.
            object[] args = new object[] { data };
            return DataPortal.FetchChild<ContactPhoneNumbers>(args);
        }

        #region Data Access
        /// <summary>
        /// Loads the collection from a collection of <see cref="ContactPhoneNumber"/> poco objects.
        /// </summary>
        /// <param name="data">A reference to the poco objects to load.</param>
        void Child_Fetch(DalEf.ContactPhoneNumber [] data){
            // A null array leaves the collection empty.
            if (data == null) return;
            {
                // List events are turned off during the bulk load and turned back on afterwards,
                // so bound views are not refreshed for each item.
                RaiseListChangedEvents = false;
                foreach (var contactPhoneNumber in data)
                    Add(ContactPhoneNumber.GetContactPhoneNumber(contactPhoneNumber));
                // Negative sort orders from stored data are normalised after every item has been
                // added.
                NormaliseSortOrderIfAnyLessThan0();
                RaiseListChangedEvents = true;
            }
        }
        #endregion
        #endregion
    }
}
