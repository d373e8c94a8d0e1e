using System;

namespace Dravidor.Business
{
    /// <summary>
    /// A text to show and the value behind it, e.g. for a combo box (DisplayMember "Display",
    /// ValueMember "Value").
    /// </summary>
    [Serializable]
    public class DisplayValueItem : IDisplayValueItem
    {
        public string Display { get; set; }
        public object Value { get; set; }

        public DisplayValueItem(string display, object value)
        {
            Display = display;
            Value = value;
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
