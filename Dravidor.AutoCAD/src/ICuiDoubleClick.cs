/*
 * Read-only contract pairing an object name and DXF name with a command's name, description and
 * macro.
 */
namespace Dravidor.AutoCAD
{
    public interface ICuiDoubleClick
    {
        string ObjectName { get; }
        string ObjectDxfName { get; }
        string CommandName { get; }
        string CommandDescription { get; }
        string CommandMacro { get; }
    }
}
