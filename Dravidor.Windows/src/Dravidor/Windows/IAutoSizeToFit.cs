namespace Dravidor.Windows
{
    /// <summary>
    /// A control that can size itself to its content (ControlAutoSizer).
    /// </summary>
    public interface IAutoSizeToFit
    {
        void AutoSizeToFit();
    }
}
