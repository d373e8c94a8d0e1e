namespace Dravidor.Windows
{
    /// <summary>
    /// A window or control that opens its selected item with the open shortcut.
    /// </summary>
    public interface IOpenShortcut
    {
        void Open();
    }
}
