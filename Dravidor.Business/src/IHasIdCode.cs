/*
 * Combines IHasId and IHasCode; declares no members of its own.
 */
namespace Dravidor.Business {
    public interface IHasIdCode : IHasId, IHasCode {
    }
}
