namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// How a folder or file name is kept: Absolute, Relative to the owner folder or SiteFolderRelative.
    /// The values are those of FolderTypeAPSJF (stored as a byte), so the folder types convert
    /// into one another by value.
    /// </summary>
    public enum FolderTypeARF : byte
    {
        Absolute = 0,
        Relative = 1,
        SiteFolderRelative = 5,
    }
}
