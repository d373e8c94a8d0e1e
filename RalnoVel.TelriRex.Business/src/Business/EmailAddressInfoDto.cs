/*
 * Serializable carrier for one joined address, company and contact row, read by
 * EmailAddressInfo.Child_Fetch. SetNullStringsToEmpty reassigns each of its five string properties
 * in place through ToStringEmpty and leaves the Guid and bool fields untouched.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class EmailAddressInfoDto
    {
        public Guid CompanyId { get; set; }
        public string CompanyName { get; set; }
        public Guid ContactId { get; set; }
        public string Surname { get; set; }
        public string FirstName { get; set; }
        public Guid EmailAddressId { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public bool IsWebPortalAccount { get; set; }
        public void SetNullStringsToEmpty()
        {
            CompanyName = CompanyName.ToStringEmpty();
            Surname = Surname.ToStringEmpty();
            FirstName = FirstName.ToStringEmpty();
            Description = Description.ToStringEmpty();
            Email = Email.ToStringEmpty();
        }
    }
}
