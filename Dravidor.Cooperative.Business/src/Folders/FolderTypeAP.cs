namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// How a folder or file name is kept: Absolute or relative to the Project folder.
    /// The values are those of FolderTypeAPSJF (stored as a byte), so the folder types convert
    /// into one another by value.
    /// </summary>
    public enum FolderTypeAP : byte
    {
        Absolute = 0,
        Project = 2,
    }
}
