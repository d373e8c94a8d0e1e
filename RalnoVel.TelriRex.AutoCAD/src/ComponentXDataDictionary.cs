/*
 * Builds a lookup, keyed by Id, of component XData for every model-space object that carries a
 * component Id, and returns null for unknown keys.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Dictionary of ComponentXData objects with Key = Id
    /// </summary>
    public class ComponentXDataDictionary : Dictionary<Guid, ComponentXData>
    {
        public void LoadAll()
        {
            using (TelriRexTransaction transaction = new TelriRexTransaction (null, false))
            {
                Dravidor.AutoCAD.AutoTransaction autoTransaction = transaction.AutoTransaction;
                Transaction acdTransaction = autoTransaction.Transaction;

                BlockTableRecord btr = autoTransaction.GetModelSpace(OpenMode.ForRead);
                foreach (ObjectId objectId in btr)
                {
                    DBObject dbObject = acdTransaction.GetObject(objectId, OpenMode.ForRead);
                    ComponentXData componentXData = new ComponentXData(dbObject);
                    // Objects without an Id are skipped. Assigning through the indexer means a
                    // duplicate Id keeps the last object found, and existing entries are not
                    // cleared first.
                    if(componentXData.HasId)
                        this[componentXData.Id] = componentXData;
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the Id is not present.
        /// </summary>
        public ComponentXData GetComponentXData(Guid id)
        {
            ComponentXData xdata;
            if (this.TryGetValue(id, out xdata))
                return xdata;
            return null;
        }
    }
}
