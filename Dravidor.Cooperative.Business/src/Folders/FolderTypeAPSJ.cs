namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// How a folder or file name is kept: Absolute, relative to the Project, Server or Job folder.
    /// The values are those of FolderTypeAPSJF (stored as a byte), so the folder types convert
    /// into one another by value.
    /// </summary>
    public enum FolderTypeAPSJ : byte
    {
        Absolute = 0,
        Project = 2,
        Server = 3,
        Job = 4,
    }
}
