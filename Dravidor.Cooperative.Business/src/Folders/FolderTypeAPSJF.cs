namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// How a folder or file name is kept: Absolute, Relative, Project, Server, Job or SiteFolderRelative: every way a folder can be kept; what FolderEditor holds.
    /// The values are those of FolderTypeAPSJF (stored as a byte), so the folder types convert
    /// into one another by value.
    /// </summary>
    public enum FolderTypeAPSJF : byte
    {
        Absolute = 0,
        Relative = 1,
        Project = 2,
        Server = 3,
        Job = 4,
        SiteFolderRelative = 5,
    }
}
