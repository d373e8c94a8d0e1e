/*
 * Exposes a read-only file extension string for an object.
 */
namespace Dravidor.Business
{
    public interface IHasFileExtension
    {
        string FileExtension { get; }
    }
}
