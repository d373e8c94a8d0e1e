/*
 * Mutable, serializable carrier for one contact joined with its company's id and name. It holds
 * the contact's naming, category, department and job title, a folder location made of a
 * FolderTypeAF and folder text, tags, notes, and the archived and operator flags.
 */
using System;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{

    [Serializable]
    class CompanyContactDto
    {
        public Guid CompanyId { get; set; }
        public String CompanyName { get; set; }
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
        public Boolean IsArchived { get; set; }
        public Boolean IsOperator { get; set; }
    }
}
