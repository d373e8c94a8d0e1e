/*
 * Redeclares ConcurrencyStamp with new so it gains a setter over IHasConcurrencyStamp.
 */
namespace Dravidor.Business {
    public interface ISetConcurrencyStamp : IHasConcurrencyStamp {
        new byte[] ConcurrencyStamp { get; set; }
    }
}
