/*
 * Singular and plural display names for an object's kind.
 */
namespace Dravidor.Business
{
    public interface IFriendlyName
    {
        string FriendlyNameSingular { get; }
        string FriendlyNamePlural { get; }
    }
}
