/*
 * Combines IHasIdCode, IHasIsArchived and IHasNotes; declares no members of its own.
 */
namespace Dravidor.Business {
    public interface IHasIdCodeIsArchivedNotes : IHasIdCode, IHasIsArchived, IHasNotes {
    }
}
