namespace Dravidor.Windows
{
    /// <summary>
    /// Where FormMessage shows its details: none, inside the message area, or below the buttons.
    /// </summary>
    public enum FormMessageExpansionMode
    {
        None,
        Content,
        Footer,
    }
}
