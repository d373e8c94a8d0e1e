namespace Dravidor.Windows
{
    /// <summary>
    /// A form whose main grid is marked as loading while the form processes.
    /// </summary>
    public interface IHasGrid
    {
        Grid Grid { get; }
    }
}
