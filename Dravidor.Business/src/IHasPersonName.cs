/*
 * Read-only person name split into title, surname, first name and suffix.
 */
namespace Dravidor.Business {
    public interface IHasPersonName {
        string Title { get; }
        string Surname { get; }
        string FirstName { get; }
        string Suffix { get; }
    }
}
