/*
 * Mutable, serializable carrier for an internal contact: category, name, department, job title,
 * folder location, tags, notes, and the operator and archived flags. Unlike CompanyContactDto, it
 * has no company fields.
 */
using System;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    class InternalContactData
    {
        public Guid Id { get; set; }
        public String Category { get; set; }
        public String Surname { get; set; }
        public String FirstName { get; set; }
        public String Department { get; set; }
        public String JobTitle { get; set; }
        public FolderTypeAF FolderType { get; set; }
        public String Folder { get; set; }
        public String Tags { get; set; }
        public String Notes { get; set; }
        public Boolean IsOperator { get; set; }
        public Boolean IsArchived { get; set; }
    }
}
