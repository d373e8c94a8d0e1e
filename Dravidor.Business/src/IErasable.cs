/*
 * Objects carrying an IsErased flag that callers can read and set.
 */
namespace Dravidor.Business
{
    public interface IErasable
    {
        bool IsErased { get; set; }
    }
}
