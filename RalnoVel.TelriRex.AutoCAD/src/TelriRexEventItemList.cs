/*
 * A list of event items with at most one item per drawing object when it is filled through
 * FindOrAdd, plus sorting by component type rank.
 */
using System;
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
    public class TelriRexEventItemList : List<TelriRexEventItem>
    {
        public TelriRexEventItem FindByObjectId(ObjectId objectId)
        {
            foreach (TelriRexEventItem item in this)
            {
                if (item.ObjectId == objectId)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// On a duplicate ObjectId the item already in the list is returned and the argument is not
        /// added.
        /// </summary>
        public TelriRexEventItem FindOrAdd(TelriRexEventItem eventItem)
        {
            TelriRexEventItem listItem = this.FindByObjectId(eventItem.ObjectId);
            if (listItem != null)
                return listItem;

            this.Add(eventItem);
            return eventItem;
        }

        /// <summary>
        /// List.Sort is not stable, so items with the same rank may not keep their previous
        /// relative order.
        /// </summary>
        public void SortByProcessOrder()
        {
            TelriRexEventItemComparer comparer = new TelriRexEventItemComparer();
            this.Sort(comparer);
        }
    }
}
