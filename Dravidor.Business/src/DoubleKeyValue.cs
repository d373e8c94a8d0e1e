/*
 * Pair of doubles set by the constructor; private setters block changes from outside the class.
 */
namespace Dravidor.Business
{
    public class DoubleKeyValue
    {
        public double Key { get; private set; }
        public double Value { get; private set; }
        public DoubleKeyValue(double key, double value)
        {
            Key = key;
            Value = value;
        }
    }
}
