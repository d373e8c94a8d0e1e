/*
 * Orders event items by the numeric value of their component type, with 0 for items whose data is
 * not component data; the queue uses this order when it processes items.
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
    public class TelriRexEventItemComparer : IComparer<TelriRexEventItem>
    {
        public static int Rank(Dravidor.AutoCAD.IXData xdata)
        {
            ComponentXData componentXData = xdata as ComponentXData;
            if (componentXData != null)
                return (int)componentXData.ComponentType;

            return 0;
        }

        /// <summary>
        /// Ascending by rank: for ranks 3 and 1 the result is 2, so item1 sorts after item2.
        /// </summary>
        public int Compare(TelriRexEventItem item1, TelriRexEventItem item2)
        {
            int rank1 = Rank(item1.XData);
            int rank2 = Rank(item2.XData);
            int rank = rank1 - rank2;
            return rank;
        }
    }
}
