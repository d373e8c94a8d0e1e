namespace Dravidor.Windows
{
    /// <summary>
    /// Kind of a line written to a CtlConsole; ConsoleHelper gives each its colour and name.
    /// </summary>
    public enum ConsoleMessageType
    {
        Information,
        Highlight,
        Warning,
        Error,
        Timer,
    }
}
