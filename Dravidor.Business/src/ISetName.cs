/*
 * Redeclares Name with new so it gains a setter over IHasName.
 */
namespace Dravidor.Business {
    public interface ISetName : IHasName {
        new string Name { get; set; }
    }
}
