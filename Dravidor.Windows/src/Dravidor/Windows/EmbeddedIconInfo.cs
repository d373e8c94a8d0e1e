namespace Dravidor.Windows
{
    /// <summary>
    /// A "file path,icon index" pair as the registry's DefaultIcon values give it.
    /// </summary>
    public struct EmbeddedIconInfo
    {
        public string FilePath;
        public int IconIndex;
    }
}
