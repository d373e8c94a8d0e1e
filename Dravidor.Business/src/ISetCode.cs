/*
 * Redeclares Code with new so it gains a setter over IHasCode.
 */
namespace Dravidor.Business {
    public interface ISetCode : IHasCode {
        new string Code { get; set; }
    }
}
