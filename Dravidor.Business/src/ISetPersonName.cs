/*
 * Redeclares all four name parts with new, so each gains a setter over IHasPersonName.
 */
namespace Dravidor.Business {
    public interface ISetPersonName : IHasPersonName {
        new string Title { get; set; }
        new string Surname { get; set; }
        new string FirstName { get; set; }
        new string Suffix { get; set; }
    }
}
