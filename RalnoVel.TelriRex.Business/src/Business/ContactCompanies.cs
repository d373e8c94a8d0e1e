/*
 * Holds the companies linked to one contact as a CSLA child list of ContactCompany entries keyed
 * by company id. Add skips ids already present, and Remove and Contains find entries through the
 * linear scan in GetContactCompany. NewContactCompanies and GetContactCompanies build the list
 * through the data portal, and the fetch path fills it from ContactCompanyData rows.
 */
using System;
using Csla;
using Dravidor.Business.Csla;


namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactCompanies : CoreBusinessListBase<ContactCompanies, ContactCompany>
    {
        /// <summary>
        /// Null when the list has no parent or its parent is not a Contact.
        /// </summary>
        public Contact Contact
        {
            get { return Parent as Contact; }
        }

        #region MemberFunctions

        public void Add( ICompanyName companyName )
        {
            // Adding a company the contact already has does nothing, so repeated adds through this
            // method keep one entry per company id.
            if( Contains( companyName ) ) return;

            ContactCompany item = ContactCompany.NewContactCompany( companyName );
            Add( item );
        }

        public ContactCompany GetContactCompany( Guid companyId )
        {
            foreach( ContactCompany contactCompany in this )
            {
                if( contactCompany.CompanyId == companyId ) return contactCompany;
            }

            return null;
        }

        public void Remove( Guid companyId )
        {
            // Walks from the end so RemoveAt does not shift an index still to be visited, and
            // stops after the first match, so at most one entry is removed per call.
            for( int index = Count - 1; index >= 0; index-- )
            {
                ContactCompany contactCompany = this[ index ];

                if( contactCompany.CompanyId != companyId ) continue;

                RemoveAt( index );
                break;
            }
        }

        public bool Contains( ICompanyName companyName )
        {
            ContactCompany contactCompany = GetContactCompany( companyName.Id );
            return contactCompany != null;
        }

        public bool Contains( Guid companyId )
        {
            ContactCompany contactCompany = GetContactCompany( companyId );
            return contactCompany != null;
        }

        #endregion

        internal static ContactCompanies NewContactCompanies()
        {
            return DataPortal.CreateChild<ContactCompanies>();
        }

        internal static ContactCompanies GetContactCompanies( ContactCompanyData[] data )
        {
            object[] arguments = new object[] { data };
            return DataPortal.FetchChild<ContactCompanies>( arguments );
        }

        private void Child_Fetch( ContactCompanyData[] data )
        {
            // A null array leaves the list empty instead of failing.
            if( data == null ) return;

            // Turns off change notifications while loading so listeners get no event for each
            // fetched item; they are switched back on after the loop.
            RaiseListChangedEvents = false;

            foreach( ContactCompanyData contactCompanyData in data )
            {
                ContactCompany contactCompany = ContactCompany.GetContactCompany( contactCompanyData );
                Add( contactCompany );
            }

            RaiseListChangedEvents = true;
        }
    }
}
