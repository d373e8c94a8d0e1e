/*
 * Carries one row from the ContactEmailAddressList query to ContactEmailAddressInfo.Child_Fetch,
 * with Id holding the e-mail address id.
 */
using System;
using Csla;
using Csla.Serialization;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ContactEmailAddressInfoDto
    {
        public Guid Id { get; set; }
        public Guid ContactId { get; set; }
        public string Surname { get; set; }
        public string FirstName { get; set; }

        public string Description { get; set; }
        public string Email { get; set; }
    }
}
