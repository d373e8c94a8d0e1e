/*
 * Carries one contact-company link as read from storage: contact id, company id and company name.
 * ContactCompany.Child_Fetch copies these values into a child object.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    internal class ContactCompanyData
    {
        public Guid ContactId { get; set; }

        public Guid CompanyId { get; set; }

        public string Name { get; set; }

        public ContactCompanyData()
        {
        }

        public ContactCompanyData( Guid contactId, Guid companyId, string name )
        {
            ContactId = contactId;
            CompanyId = companyId;
            Name = name;
        }
    }
}
