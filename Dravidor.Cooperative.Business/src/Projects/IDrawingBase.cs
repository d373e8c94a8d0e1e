/*
 * Exposes a drawing's number through a common interface.
 */
namespace Dravidor.Cooperative.Business
{
    public interface IDrawingBase
    {
        string Number { get; }
    }
}
