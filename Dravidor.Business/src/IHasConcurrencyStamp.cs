/*
 * Read-only byte array concurrency stamp; ISetConcurrencyStamp redeclares it with a setter.
 */
namespace Dravidor.Business {
    public interface IHasConcurrencyStamp {
        byte[] ConcurrencyStamp { get; }
    }
}
