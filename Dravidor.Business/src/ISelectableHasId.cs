/*
 * Combines ISelectable and IHasId; declares no members of its own.
 */
namespace Dravidor.Business {
    public interface ISelectableHasId : ISelectable, IHasId {
    }
}
