/*
 * Holds the folder fields read for an item that may belong to a project, company or contact, and
 * derives from them its owner and full folder path. The owner is the first id that is set, in the
 * order project, company, contact; with none set it is general, with an empty id. FolderPath
 * splits Folder into a site folder name and a folder, builds the owner's base folder from its
 * matching folder type and folder, then lets FolderType join the parts.
 */
using System;
using Dravidor.Cooperative.Business;
using Csla;

namespace RalnoVel.TelriRex.Business
{
    internal class DalEfOwnedFolderItemData
    {
        string m_folderPath = null;

        public Guid? ProjectId { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? ContactId { get; set; }
        public FolderTypeAF ProjectFolderType { get; set; }
        public string ProjectFolder { get; set; }
        public FolderTypeAF CompanyFolderType { get; set; }
        public string CompanyFolder { get; set; }
        public FolderTypeAF ContactFolderType { get; set; }
        public string ContactFolder { get; set; }
        public FolderTypeARF FolderType { get; set; }
        public string Folder { get; set; }

        public OwnerType OwnerType
        {
            get
            {
                if (ProjectId.HasValue)
                    return OwnerType.Project;
                else if (CompanyId.HasValue)
                    return OwnerType.Company;
                else if (ContactId.HasValue)
                    return OwnerType.Contact;
                else
                    return OwnerType.General;
            }
        }

        public Guid OwnerId
        {
            get
            {
                if (ProjectId.HasValue)
                    return ProjectId.Value;
                else if (CompanyId.HasValue)
                    return CompanyId.Value;
                else if (ContactId.HasValue)
                    return ContactId.Value;
                else
                    return Guid.Empty;
            }
        }

        public string FolderPath
        {
            get
            {
                // The path is built on the first read and cached, so changing Folder or any owner
                // field after that does not change the returned value.
                if (m_folderPath == null)
                {
                    string siteFolderName;
                    string folder;
                    FolderEditor.LoadSiteFolderNameAndFolder(Folder, out siteFolderName, out folder);
                    // With no owner id the base folder stays empty, and that empty string is what
                    // FolderType.GetPath receives.
                    string baseFolder = string.Empty;
                    if (ProjectId.HasValue)
                        baseFolder = ProjectFolderType.GetPath(ProjectFolder);
                    else if (CompanyId.HasValue)
                        baseFolder = CompanyFolderType.GetPath(CompanyFolder);
                    else if (ContactId.HasValue)
                        baseFolder = ContactFolderType.GetPath(ContactFolder);
                    m_folderPath = FolderType.GetPath(folder, baseFolder, siteFolderName);
                }
                return m_folderPath;
            }
        }
    }
}
