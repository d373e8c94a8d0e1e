/*
 * Defines the serializable item and list types that the recent-settings classes return. The Ids
 * property copies the item ids, in list order, into a new array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RecentItem
    {
        public Guid Id { get; set; }
        public DateTime DateTime { get; set; }
        public bool IsPinned { get; set; }

        public RecentItem(Guid id, DateTime dateTime, bool isPinned)
        {
            Id = id;
            DateTime = dateTime;
            IsPinned = isPinned;
        }
    }

    [Serializable]
    public class RecentItems : List<RecentItem>
    {
        public Guid[] Ids
        {
            get { return this.Select(x => x.Id).ToArray(); }
        }
    }
}
