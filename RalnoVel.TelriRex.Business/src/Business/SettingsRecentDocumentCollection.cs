/*
 * Keeps a stored list of recently used document collections, where each row holds an id, a
 * last-used time and a pinned flag, and a single settings row holds how many days entries are
 * kept. One lazily created shared instance serves the static Try helpers. Each helper calls an
 * instance method, then Save, and passes any exception to Dump instead of throwing. Unpinned rows
 * older than the keep period are pruned on construction, whenever the period is set, and before
 * each listing. A period below 1 turns pruning off.
 */
using System;
using System.Linq;

using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public class SettingsRecentDocumentCollection : Dravidor.Business.SettingsBase<DsSettingsRecentDocumentCollection>
    {
        /// <summary>
        /// Null until Instance is first read, and again after InvalidateInstance.
        /// </summary>
        private static SettingsRecentDocumentCollection s_instance;

        public static SettingsRecentDocumentCollection Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new SettingsRecentDocumentCollection();

                return s_instance;
            }
        }

        /// <summary>
        /// The next Instance read runs the constructor again, including its pruning and TrySave.
        /// </summary>
        public static void InvalidateInstance()
        {
            s_instance = null;
        }

        /// <summary>
        /// Adds the id or refreshes its time, then saves. A failure is only passed to Dump, so the
        /// caller gets no signal.
        /// </summary>
        public static void TryAddDocumentCollection(Guid id)
        {
            try
            {
                Instance.AddDocumentCollection(id);
                Instance.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Discards the cached instance first, so the add runs on a freshly constructed object.
        /// </summary>
        public static void InvalidateInstanceAndTryAddDocumentCollection(Guid id)
        {
            InvalidateInstance();
            TryAddDocumentCollection(id);
        }

        public static void TryRemoveDocumentCollection(Guid id)
        {
            try
            {
                Instance.RemoveDocumentCollection(id);
                Instance.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        public static void TrySetIsPinned(Guid id, bool isPinned)
        {
            try
            {
                Instance.SetIsPinned(id, isPinned);
                Instance.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Returns false both when the id is absent and when the lookup throws.
        /// </summary>
        public static bool TryHasId(Guid id)
        {
            try
            {
                return Instance.HasId(id);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            return false;
        }

        /// <summary>
        /// A failure yields 0, the same value the property gives with no settings row, and 0 means
        /// no pruning.
        /// </summary>
        public static int TryGetDaysToKeepInRecentList()
        {
            try
            {
                return Instance.DaysToKeepInRecentList;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            return 0;
        }

        public static void TrySetDaysToKeepInRecentList(int value)
        {
            try
            {
                Instance.DaysToKeepInRecentList = value;
                Instance.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Prunes expired rows as soon as the base constructor has run, then calls the base TrySave
        /// so the pruned state can be written.
        /// </summary>
        public SettingsRecentDocumentCollection()
            : base("TeldaLin Software", "TelriRex", "RecentDocumentCollection", ".config")
        {
            RemoveOlderThanXDays();
            base.TrySave();
        }

        /// <summary>
        /// Finds the row by id or creates one, and stamps it with DateTime2.Now0 in both cases. An
        /// existing row keeps its IsPinned value. Nothing is saved here.
        /// </summary>
        public DsSettingsRecentDocumentCollection.DocumentCollectionRow AddDocumentCollection(Guid id)
        {
            var parent = m_dataSet.DocumentCollection;
            var rows = parent.Rows;

            var row = parent.FindById(id);
            if (row == null)
            {
                row = parent.NewDocumentCollectionRow();
                row.Id = id;
                parent.AddDocumentCollectionRow(row);
            }

            // Re-adding a known id refreshes its time, which moves it up within its group in
            // GetDocumentCollections.
            row.DateTime = DateTime2.Now0;

            return row;
        }

        public void RemoveDocumentCollection(Guid id)
        {
            var parent = m_dataSet.DocumentCollection;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            if (row != null)
                rows.Remove(row);
        }

        /// <summary>
        /// An unknown id is ignored rather than added, so pinning needs an earlier
        /// AddDocumentCollection.
        /// </summary>
        public void SetIsPinned(Guid id, bool isPinned)
        {
            var parent = m_dataSet.DocumentCollection;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            if (row == null)
                return;

            row.IsPinned = isPinned;
        }

        public bool HasId(Guid id)
        {
            var parent = m_dataSet.DocumentCollection;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            return (row != null);
        }

        #region Properties

        /// <summary>
        /// Only the first Settings row is used. With no row the getter returns 0 and the setter
        /// creates the row.
        /// </summary>
        public int DaysToKeepInRecentList
        {
            get
            {
                var parent = m_dataSet.Settings;
                var rows = parent.Rows;

                if (rows.Count == 0)
                    return 0;

                var row = (DsSettingsRecentDocumentCollection.SettingsRow)rows[0];
                return row.DaysToKeepInRecentList;
            }
            set
            {
                // A negative value is stored as 0, which makes RemoveOlderThanXDays return early.
                if (value < 0)
                    value = 0;

                var parent = m_dataSet.Settings;
                var rows = parent.Rows;

                DsSettingsRecentDocumentCollection.SettingsRow row;
                if (rows.Count == 0)
                {
                    row = parent.NewSettingsRow();
                    rows.Add(row);
                }
                else
                {
                    row = (DsSettingsRecentDocumentCollection.SettingsRow)rows[0];
                }

                row.DaysToKeepInRecentList = value;

                // A shorter period takes effect at once. For example, lowering it from 30 to 7
                // drops unpinned rows older than 7 days right away.
                RemoveOlderThanXDays();
            }
        }

        #endregion Properties

        #region Utilities

        private void RemoveOlderThanXDays()
        {
            var daysToRemove = DaysToKeepInRecentList;
            if (daysToRemove < 1)
                return;

            var parent = m_dataSet.DocumentCollection;
            var rows = parent.Rows;

            // With 7 days kept, the cutoff is exactly 7×24 hours before now. An unpinned row
            // stamped earlier is removed, and one stamped at or after the cutoff stays.
            var dateTimeToRemove = DateTime.Now.AddDays(-daysToRemove);

            // Walks backwards so that RemoveAt does not shift rows still to be visited.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                var row = (DsSettingsRecentDocumentCollection.DocumentCollectionRow)rows[i];
                if (row.IsPinned)
                    continue;
                if (row.DateTime < dateTimeToRemove)
                    rows.RemoveAt(i);
            }
        }

        #endregion Utilities

        #region GetItems...

        /// <summary>
        /// Prunes first, copies every remaining row into a RecentItem, then refills the same list
        /// in sorted order. For example, A (unpinned, newest), B (pinned, older) and C (pinned,
        /// newer) come back as C, B, A.
        /// </summary>
        public RecentItems GetDocumentCollections()
        {
            RemoveOlderThanXDays();

            var coll = new RecentItems();

            foreach (DsSettingsRecentDocumentCollection.DocumentCollectionRow row in m_dataSet.DocumentCollection.Rows)
            {
                var item = new RecentItem(row.Id, row.DateTime, row.IsPinned);
                coll.Add(item);
            }

            // OrderByDescending on the bool puts true, meaning pinned, first, and each group is
            // then ordered newest first.
            var sortedList = coll.OrderByDescending(x => x.IsPinned).ThenByDescending(x => x.DateTime).ToArray();

            // The sorted array is built by ToArray before Clear, so clearing cannot disturb the
            // sort's enumeration.
            coll.Clear();
            coll.AddRange(sortedList);

            return coll;
        }

        #endregion GetItems...
    }
}
