namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The parent of a FolderEditor or FileNameEditor: the folder that relative folders and file
    /// names are kept against, and the default folder of one of its folder properties.
    /// </summary>
    public interface IOwnerFolder
    {
        /// <summary>
        /// Null or empty when there is none.
        /// </summary>
        string OwnerFolder { get; }

        /// <summary>
        /// Sets the default folder of the editor held in the property of that name.
        /// </summary>
        void SetDefaultFolder(string propertyName);
    }
}
