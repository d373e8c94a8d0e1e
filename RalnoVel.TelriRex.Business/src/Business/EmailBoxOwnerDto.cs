/*
 * A flat row describing who owns an email box and its display name. The project, company and
 * contact ids are nullable, so each can be absent, and the text fields carry the matching names.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class EmailBoxOwnerDto
    {
        public Guid Id { get; set; }
        public Guid? ProjectId { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? ContactId { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        public string ProjectInternalName { get; set; }
        public bool IsProjectArchived { get; set; }
        public string CompanyName { get; set; }
        public string ContactSurname { get; set; }
        public string ContactFirstName { get; set; }
        public string Owner { get; set; }
        public string Name { get; set; }
    }
}
