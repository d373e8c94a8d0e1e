namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// How a folder or file name is kept: Absolute or SiteFolderRelative: an owner folder (company, contact, project, server).
    /// The values are those of FolderTypeAPSJF (stored as a byte), so the folder types convert
    /// into one another by value.
    /// </summary>
    public enum FolderTypeAF : byte
    {
        Absolute = 0,
        SiteFolderRelative = 5,
    }
}
