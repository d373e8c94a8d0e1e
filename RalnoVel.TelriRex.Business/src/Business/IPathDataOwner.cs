/*
 * Contract for a Guid-identified owner whose folder anchors the scanning and resolving of relative
 * file paths.
 */
namespace RalnoVel.TelriRex.Business
{
    public interface IPathDataOwner
    {
        System.Guid OwnerId { get; }
        string OwnerFolder { get; }
        bool TryScanForRelativePath(string fileName, out string relativePath);
        string GetFilePath(string name);
    }
}
