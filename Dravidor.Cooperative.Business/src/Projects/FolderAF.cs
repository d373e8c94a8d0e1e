using System;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// A folder kept absolute or below a site folder, as the project row keeps its folder.
    /// </summary>
    [Serializable]
    public class FolderAF
    {
        public FolderAF(FolderTypeAF folderType, string folder)
        {
            FolderType = folderType;
            Folder = folder ?? string.Empty;
        }

        public FolderTypeAF FolderType { get; private set; }

        /// <summary>
        /// As kept (SiteFolderNameSLASHFolder).
        /// </summary>
        public string Folder { get; private set; }

        public string FolderPath
        {
            get { return FolderType.GetPath(Folder); }
        }

        public override string ToString()
        {
            return FolderPath;
        }
    }
}
