/*
 * Unlocks every locked layer of the working database in one transaction when constructed and
 * records their ids, then relocks exactly those layers in a second transaction on Dispose. Use it
 * in a using block around work that has to write to entities on locked layers.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Unlocks the locked layers of the working database while it lives; Dispose locks them again.
    /// </summary>
    public class AcadLayerUnlock : IDisposable
    {
        private readonly Database m_database;
        /// <summary>
        /// Only layers this instance unlocked are recorded, so layers that were already unlocked
        /// are never locked by Dispose.
        /// </summary>
        private readonly List<ObjectId> m_unlocked = new List<ObjectId>();

        public AcadLayerUnlock()
        {
            // Captured once, so Dispose relocks layers in this database even if the working
            // database changes meanwhile.
            m_database = HostApplicationServices.WorkingDatabase;
            SetLocked(false);
        }

        private void SetLocked(bool locked)
        {
            using (var transaction = m_database.TransactionManager.StartTransaction())
            {
                if (locked)
                {
                    foreach (var id in m_unlocked)
                        ((LayerTableRecord)transaction.GetObject(id, OpenMode.ForWrite)).IsLocked = true;
                    // Cleared so that a second Dispose finds nothing left to lock.
                    m_unlocked.Clear();
                }
                else
                {
                    var layers = (LayerTable)transaction.GetObject(m_database.LayerTableId, OpenMode.ForRead);
                    foreach (ObjectId id in layers)
                    {
                        // Opened for read first and upgraded only when locked, so unlocked layers
                        // are never opened for write.
                        var layer = (LayerTableRecord)transaction.GetObject(id, OpenMode.ForRead);
                        if (!layer.IsLocked)
                            continue;
                        layer.UpgradeOpen();
                        layer.IsLocked = false;
                        m_unlocked.Add(id);
                    }
                }
                // Without the commit, disposing the transaction would roll back the lock changes.
                transaction.Commit();
            }
        }

        public void Dispose()
        {
            if (m_unlocked.Count > 0)
                SetLocked(true);
        }
    }
}
