/*
 * Buckets event items by GroupId, one list per key, so related items can be looked up together. A
 * null key is mapped to the empty string in both lookup and insertion. Each bucket keeps one item
 * per object through the list's own FindOrAdd.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class TelriRexEventItemListByGroupId : Dictionary<string, TelriRexEventItemList>
    {
        public TelriRexEventItemList FindByGroupId(string groupId)
        {
            // Dictionary keys cannot be null, so null is normalised to the empty string the same
            // way FindOrAdd does.
            if (groupId == null)
                groupId = string.Empty;

            TelriRexEventItemList list;
            if (this.TryGetValue(groupId, out list))
                return list;

            return null;
        }

        public TelriRexEventItemList FindByGroupId(TelriRexEventItem item)
        {
            return this.FindByGroupId(item.GroupId);
        }

        /// <summary>
        /// Creates the bucket the first time a key is seen; returns the bucket rather than the
        /// item, and an item whose ObjectId is already in the bucket is not added again.
        /// </summary>
        public TelriRexEventItemList FindOrAdd(TelriRexEventItem item)
        {
            string groupId = item.GroupId ?? string.Empty;
            TelriRexEventItemList list = this.FindByGroupId(groupId);
            if (list == null)
            {
                list = new TelriRexEventItemList();
                this[groupId] = list;
            }

            list.FindOrAdd(item);
            return list;
        }

        /// <summary>
        /// Searches the buckets in dictionary enumeration order and returns the first item with
        /// that ObjectId, or null.
        /// </summary>
        public TelriRexEventItem FindByObjectId(ObjectId objectId)
        {
            foreach (KeyValuePair<string, TelriRexEventItemList> entry in this)
            {
                TelriRexEventItemList list = entry.Value;
                TelriRexEventItem item = list.FindByObjectId(objectId);
                if (item != null)
                    return item;
            }

            return null;
        }
    }
}
