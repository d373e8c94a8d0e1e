using System;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The folders of a project that a new job is made under.
    /// </summary>
    [Serializable]
    public class CoProjectFoldersDto
    {
        public Guid Id { get; set; }

        public FolderTypeAF ProjectFolderType { get; set; }

        /// <summary>
        /// As kept (SiteFolderNameSLASHFolder).
        /// </summary>
        public string ProjectFolder { get; set; }

        /// <summary>
        /// Below the project folder; jobs folders are kept relative to it.
        /// </summary>
        public string JobsFolder { get; set; }
    }
}
