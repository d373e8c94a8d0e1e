/*
 * Start and end bounds plus tests for including a value or another range.
 */
namespace Dravidor.Business
{
    public interface IRange<T>
    {
        T Start { get; }
        T End { get; }

        bool Includes(T value);
        bool Includes(IRange<T> range);
    }
}
