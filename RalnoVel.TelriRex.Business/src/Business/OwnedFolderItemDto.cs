/*
 * Holds the raw owner ids and folder settings read for an owned folder item, and derives from them
 * the owner type, the owner id and the parent folder path. All three follow the same precedence as
 * the constructor of CtSelectableCategoryOwnedFolderItemInfoBase. The first non-null id, tested in
 * the order project, company, contact, decides the owner, and that owner's folder type and folder
 * give the owner folder.
 */
using System;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    internal class OwnedFolderItemDto
    {
        public Guid? ProjectId { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? ContactId { get; set; }

        public bool MapProjectDrive { get; set; }
        public string ProjectDriveLetter { get; set; }
        public FolderTypeAF ProjectFolderType { get; set; }
        public string ProjectFolder { get; set; }
        public FolderTypeAF CompanyFolderType { get; set; }
        public string CompanyFolder { get; set; }
        public FolderTypeAF ContactFolderType { get; set; }
        public string ContactFolder { get; set; }

        public FolderTypeARF ParentFolderType { get; set; }
        public string ParentFolder { get; set; }

        public OwnerType OwnerType
        {
            get
            {
                if (ProjectId != null)
                    return OwnerType.Project;
                else if (CompanyId != null)
                    return OwnerType.Company;
                else if (ContactId != null)
                    return OwnerType.Contact;
                else
                    return OwnerType.General;
            }
        }

        /// <summary>
        /// Guid.Empty when no id is set, which matches OwnerType General.
        /// </summary>
        public Guid OwnerId
        {
            get
            {
                if (ProjectId != null)
                    return ProjectId.Value;
                else if (CompanyId != null)
                    return CompanyId.Value;
                else if (ContactId != null)
                    return ContactId.Value;
                else
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Computed on the first read and then cached. Later changes to the ids or folder
        /// properties do not change the cached value.
        /// </summary>
        private string m_parentFolderPath = null;

        public string ParentFolderPath
        {
            get
            {
                if (m_parentFolderPath == null)
                {
                    var ownerFolderPath = string.Empty;
                    if (ProjectId != null)
                        ownerFolderPath = ProjectFolderType.GetPath(ProjectFolder);
                    else if (CompanyId != null)
                        ownerFolderPath = CompanyFolderType.GetPath(CompanyFolder);
                    else if (ContactId != null)
                        ownerFolderPath = ContactFolderType.GetPath(ContactFolder);

                    // For a General owner, the owner folder passed to GetPath is empty.
                    m_parentFolderPath = ParentFolderType.GetPath(ParentFolder, ownerFolderPath);
                }

                return m_parentFolderPath;
            }
        }
    }
}
