namespace Dravidor.Windows
{
    /// <summary>
    /// Told when a business object was saved anywhere in the program (ObjectEventHelper).
    /// </summary>
    public interface IOnObjectSaved
    {
        void OnObjectSaved(object obj);
    }
}
