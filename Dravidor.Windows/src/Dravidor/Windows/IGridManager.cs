namespace Dravidor.Windows
{
    /// <summary>
    /// Loads and saves a grid's column layout (Grid.Manager).
    /// </summary>
    public interface IGridManager
    {
        bool LoadSettings(Grid grid);
        void SaveSettings(Grid grid);
    }
}
