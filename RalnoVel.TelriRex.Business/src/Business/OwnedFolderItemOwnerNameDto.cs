/*
 * Extends the folder DTO with the owner's project number and names, the company name, and the
 * contact's surname and first name as separate values.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    internal class OwnedFolderItemOwnerNameDto
        : OwnedFolderItemDto
    {
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        public string ProjectInternalName { get; set; }
        public string CompanyName { get; set; }
        public string ContactSurname { get; set; }
        public string ContactFirstName { get; set; }
    }
}
