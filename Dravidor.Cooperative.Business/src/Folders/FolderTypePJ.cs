namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// How a folder or file name is kept: relative to the Project folder or relative to the Job folder.
    /// The values are those of FolderTypeAPSJF (stored as a byte), so the folder types convert
    /// into one another by value.
    /// </summary>
    public enum FolderTypePJ : byte
    {
        Project = 2,
        Job = 4,
    }
}
