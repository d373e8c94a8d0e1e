/*
 * Adds menu items that store a DateRangeEnum in their Tag and show its friendly name. Turns a
 * clicked item back into a DateRange.
 */
using Dravidor.Business;
using System;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public static class DateRangeHelper
    {
        public static ToolStripMenuItem Add(
            ToolStripItemCollection items,
            DateRangeEnum value,
            EventHandler onClick)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(value.GetFriendlyName(), null, onClick);
            item.Tag = value;
            items.Add(item);
            return item;
        }

        public static DateRange GetDateRange(ToolStripMenuItem item)
        {
            // An item with no Tag, such as one not created by Add, gives today's range.
            if (item.Tag == null)
                return DateRange.Today;

            var value = (DateRangeEnum)item.Tag;
            return value.GetDateRange();
        }
    }
}
