using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravidor.Business
{
    /// <summary>
    /// A list of display texts and their values, in the order they are added.
    /// </summary>
    [Serializable]
    public class DisplayValueItems : List<DisplayValueItem>
    {
        public DisplayValueItem Add(string display, object value)
        {
            var item = new DisplayValueItem(display, value);
            Add(item);
            return item;
        }

        /// <summary>
        /// The first item whose value equals value, or null.
        /// </summary>
        public DisplayValueItem GetDisplayValueItem(object value)
        {
            foreach (var item in this)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }

        public bool HasValue(object value)
        {
            return GetDisplayValueItem(value) != null;
        }

        /// <summary>
        /// One item per member of the enum, in the enum's order, shown by getFriendlyName.
        /// </summary>
        public static DisplayValueItems GetList<TEnum>(Func<TEnum, string> getFriendlyName)
            where TEnum : struct
        {
            var list = new DisplayValueItems();
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
                list.Add(getFriendlyName(value), value);
            return list;
        }

        /// <summary>
        /// As GetList, ordered by the shown text.
        /// </summary>
        public static DisplayValueItems GetSortedList<TEnum>(Func<TEnum, string> getFriendlyName)
            where TEnum : struct
        {
            var list = new DisplayValueItems();
            list.AddRange(GetList(getFriendlyName).OrderBy(i => i.Display, StringComparer.CurrentCulture));
            return list;
        }
    }
}
