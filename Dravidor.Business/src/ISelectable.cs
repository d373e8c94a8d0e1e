/*
 * Selection flag; ISelectableValue adds a value, display text, tag and count.
 */
namespace Dravidor.Business
{
    public interface ISelectable
    {
        bool Selected { get; set; }
    }

    public interface ISelectableValue : ISelectable
    {
        object Value { get; }
        string Display { get; }
        object Tag { get; set; }
        int Count { get; }
    }
}
