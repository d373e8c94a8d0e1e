namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// What a link in a details pane opens (DetailsPaneHelper); None works it out from the text.
    /// </summary>
    public enum LinkType
    {
        None,
        Document,
        File,
        FilePath,
        OpenFile,
        OpenFileLocation,
        OpenMailTo,
        OpenRevisionFolder,
        OpenWebsite,
        UriFile,
    }
}
