/*
 * Pair of strings set by the constructor; private setters block changes from outside.
 */
namespace Dravidor.Business
{
    public class StringKeyValue
    {
        public string Key { get; private set; }
        public string Value { get; private set; }
        public StringKeyValue(string key, string value)
        {
            Key=key;
            Value = value;
        }
    }
}
