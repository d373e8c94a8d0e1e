/*
 * A serializable data carrier for one excluded contact, copied field by field into
 * ProjectExcludedContact when it is created or fetched.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ProjectExcludedContactDto
    {
        public System.Guid ProjectId { get; set; }

        public System.Guid CompanyId { get; set; }

        public string CompanyName { get; set; }

        public System.Guid ContactId { get; set; }

        public string Surname { get; set; }

        public string FirstName { get; set; }
    }
}
