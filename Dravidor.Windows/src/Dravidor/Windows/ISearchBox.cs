namespace Dravidor.Windows
{
    /// <summary>
    /// A search box that filters a list as its text changes.
    /// </summary>
    public interface ISearchBox
    {
        string Text { get; set; }
        void ApplyFilter();
        void ClearFilter();
    }
}
