/*
 * Flat record read by CtOwnedFolderInfoBase.FetchDto. It carries folder type and text for each
 * possible owner, of which only the one whose id is set is used, plus the item's own folder.
 */
using System;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class CtOwnedFolderInfoBaseDto : CtOwnedInfoBaseDto
    {
        public bool MapProjectDrive { get; set; }
        public string ProjectDriveLetter { get; set; }
        public FolderTypeAF ProjectFolderType { get; set; }
        public string ProjectFolder { get; set; }
        public FolderTypeAF CompanyFolderType { get; set; }
        public string CompanyFolder { get; set; }
        public FolderTypeAF ContactFolderType { get; set; }
        public string ContactFolder { get; set; }
        public FolderTypeARF ThisFolderType { get; set; }
        public string ThisFolder { get; set; }
    }
}
