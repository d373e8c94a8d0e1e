/*
 * Read-only contact summary for lists, with display text and a filter that keeps only contacts
 * whose company is selected.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{

    [Serializable]
    public class ContactInfo : ContactInfoBase<ContactInfo>
    {
        public override string ToString()
        {
            // New contacts show a fixed placeholder instead of a formatted name.
            if( IsNew ) return ContactBase<Contact>.NewContactDisplayName;
            return ContactBase<Contact>.FormatSurnameFirstName( Surname, FirstName );
        }

        /// <summary>
        /// Returns true when no CompanyList is given or the item is not a boxed Guid. It returns
        /// false when the id is not in the list, and otherwise the company's Selected flag.
        /// </summary>
        public static bool FilterCompany( object item, object filterValue )
        {
            CompanyList companyList = filterValue as CompanyList;
            if( companyList == null ) return true;

            Guid? companyId = item as Guid?;
            if( companyId == null ) return true;

            CompanyInfo companyInfo = companyList.GetCompanyInfo( companyId.Value );
            if( companyInfo == null ) return false;

            return companyInfo.Selected;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Contact; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Contacts; }
        }
    }
}
