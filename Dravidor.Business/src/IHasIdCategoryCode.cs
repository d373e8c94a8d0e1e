/*
 * Combines IHasIdCode and IHasCategory; declares no members of its own.
 */
namespace Dravidor.Business {
    public interface IHasIdCategoryCode : IHasIdCode, IHasCategory {
    }
}
