using Dravidor.Business;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The settings of a job that drawings and models are kept against.
    /// </summary>
    public interface IJobConfig : IHasId
    {
        string Number { get; }
        string Name { get; }
        string InternalName { get; }
        string NameOrInternalName { get; }
        /// <summary>
        /// How the job folder is kept: absolute, relative to the project's jobs folder or below a
        /// site folder.
        /// </summary>
        FolderTypeARF FolderType { get; }
        /// <summary>
        /// As kept (SiteFolderNameSLASHFolder).
        /// </summary>
        string Folder { get; }
        string FolderPath { get; }
    }
}
