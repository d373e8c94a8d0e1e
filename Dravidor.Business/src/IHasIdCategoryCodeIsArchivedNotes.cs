/*
 * Joins IHasIdCategoryCode and IHasIdCodeIsArchivedNotes; declares no members of its own.
 */
namespace Dravidor.Business {
    public interface IHasIdCategoryCodeIsArchivedNotes : IHasIdCategoryCode, IHasIdCodeIsArchivedNotes {
    }
}
