/*
 * Carries one email box summary into EmailBoxInfo. EmailBoxList overwrites CanCreate and CanDelete
 * from the authorisation records before the fetch.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class EmailBoxInfoDto : CtOwnedFolderInfoBaseDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Taxonomy { get; set; }
        public int NumberOfEmails { get; set; }
        public bool CanCreate { get; set; }
        public bool CanDelete { get; set; }
    }
}
