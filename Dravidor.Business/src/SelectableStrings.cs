using System;
using System.Collections;

namespace Dravidor.Business
{
    /// <summary>
    /// Selectable texts, e.g. the search options of a search box or the distinct texts of a column.
    /// </summary>
    [Serializable]
    public class SelectableStrings : SelectableValues<string>
    {
        public new SelectableStrings Clone()
        {
            var clone = new SelectableStrings();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// One ticked text per distinct text of the property among items (a null value gives an
        /// empty text), with the number of items holding it, sorted.
        /// </summary>
        public static SelectableStrings NewSelectableStrings(IEnumerable items, string propertyName, string format)
        {
            var list = new SelectableStrings();
            foreach (var pair in CountValues(items, propertyName, v => FormatValue(v, format)))
            {
                var item = new SelectableValue<string>(pair.Key.Value);
                item.Count = pair.Value;
                item.Selected = true;
                list.Add(item);
            }
            return list;
        }
    }
}
