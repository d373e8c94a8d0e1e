namespace Dravidor.Windows
{
    /// <summary>
    /// Sorts its tab pages; BeginInit/EndInit bracket adding many pages.
    /// </summary>
    public interface ISortTabPages
    {
        void BeginInit();
        void EndInit();
        void SortTabPages();
    }
}
