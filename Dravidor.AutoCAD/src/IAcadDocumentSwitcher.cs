namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Implemented by DocumentSwitcher; nothing calls a member through it.
    /// </summary>
    public interface IAcadDocumentSwitcher
    {
    }
}
