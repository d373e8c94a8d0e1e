/*
 * Maintains the stored recent list of email boxes. Each row carries an id, a last-used time and a
 * pinned flag, and a single settings row says how many days unpinned entries survive. Static Try
 * helpers work on one lazily created shared instance, save after each change, and hand exceptions
 * to Dump instead of throwing. Expired unpinned rows are pruned when the object is built, when the
 * keep period changes, and before GetEmailBoxes lists items with pinned ones first and newest
 * first.
 */
using System;
using System.Linq;

using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public class SettingsRecentEmailBox : Dravidor.Business.SettingsBase<DsSettingsRecentEmailBox>
    {
        /// <summary>
        /// Stays null until Instance is read, and returns to null through InvalidateInstance.
        /// </summary>
        private static SettingsRecentEmailBox s_instance;

        public static SettingsRecentEmailBox Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new SettingsRecentEmailBox();

                return s_instance;
            }
        }

        /// <summary>
        /// A later Instance read constructs a new object, which repeats the pruning and TrySave in
        /// the constructor.
        /// </summary>
        public static void InvalidateInstance()
        {
            s_instance = null;
        }

        /// <summary>
        /// Records the box as just used and saves. Any exception ends in Dump, so a failed add or
        /// save is invisible to the caller.
        /// </summary>
        public static void TryAddEmailBox(Guid id)
        {
            try
            {
                Instance.AddEmailBox(id);
                Instance.Save();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Drops the cached object before adding, so the add runs against a newly constructed
        /// instance.
        /// </summary>
        public static void InvalidateInstanceAndTryAddEmailBox(Guid id)
        {
            InvalidateInstance();
            TryAddEmailBox(id);
        }

        public static void TryRemoveEmailBox(Guid id)
        {
            try
            {
                Instance.RemoveEmailBox(id);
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
        /// False covers two cases: the id is not listed, or the lookup threw.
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
        /// On failure returns 0, which is also what the property reports when there is no settings
        /// row.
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
        /// Right after the base constructor, removes expired unpinned rows and calls the base
        /// TrySave so the trimmed list can be stored.
        /// </summary>
        public SettingsRecentEmailBox()
            : base("TeldaLin Software", "TelriRex", "RecentEmailBox", ".config")
        {
            RemoveOlderThanXDays();
            base.TrySave();
        }

        /// <summary>
        /// Looks the id up and creates a row only when it is missing. The time is then set to
        /// DateTime2.Now0 for both new and existing rows, so a pinned box stays pinned. The caller
        /// must save.
        /// </summary>
        public DsSettingsRecentEmailBox.EmailBoxRow AddEmailBox(Guid id)
        {
            var parent = m_dataSet.EmailBox;
            var rows = parent.Rows;

            var row = parent.FindById(id);
            if (row == null)
            {
                row = parent.NewEmailBoxRow();
                row.Id = id;
                parent.AddEmailBoxRow(row);
            }

            row.DateTime = DateTime2.Now0;

            return row;
        }

        /// <summary>
        /// A missing id is a no-op.
        /// </summary>
        public void RemoveEmailBox(Guid id)
        {
            var parent = m_dataSet.EmailBox;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            if (row != null)
                rows.Remove(row);
        }

        /// <summary>
        /// Leaves the list unchanged for an unknown id, so a box has to be added before it can be
        /// pinned.
        /// </summary>
        public void SetIsPinned(Guid id, bool isPinned)
        {
            var parent = m_dataSet.EmailBox;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            if (row == null)
                return;

            row.IsPinned = isPinned;
        }

        public bool HasId(Guid id)
        {
            var parent = m_dataSet.EmailBox;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            return (row != null);
        }

        #region Properties

        /// <summary>
        /// The value lives in the first Settings row only. The getter reports 0 when that row is
        /// absent, and the setter creates it on first use.
        /// </summary>
        public int DaysToKeepInRecentList
        {
            get
            {
                var parent = m_dataSet.Settings;
                var rows = parent.Rows;

                if (rows.Count == 0)
                    return 0;

                var row = (DsSettingsRecentEmailBox.SettingsRow)rows[0];
                return row.DaysToKeepInRecentList;
            }
            set
            {
                // Values below zero are clamped to 0, which disables pruning.
                if (value < 0)
                    value = 0;

                var parent = m_dataSet.Settings;
                var rows = parent.Rows;

                DsSettingsRecentEmailBox.SettingsRow row;
                if (rows.Count == 0)
                {
                    row = parent.NewSettingsRow();
                    rows.Add(row);
                }
                else
                {
                    row = (DsSettingsRecentEmailBox.SettingsRow)rows[0];
                }

                row.DaysToKeepInRecentList = value;

                // Prunes straight away with the new period, so reducing it removes rows now
                // instead of waiting for the next listing.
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

            var parent = m_dataSet.EmailBox;
            var rows = parent.Rows;

            // Rows are compared against now minus the keep period. With 3 days, a row stamped 72
            // hours and one minute ago goes, and one stamped 71 hours ago stays.
            var dateTimeToRemove = DateTime.Now.AddDays(-daysToRemove);

            // Iterates from the last index down, so removals never skip a row.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                var row = (DsSettingsRecentEmailBox.EmailBoxRow)rows[i];
                if (row.IsPinned)
                    continue;
                if (row.DateTime < dateTimeToRemove)
                    rows.RemoveAt(i);
            }
        }

        #endregion Utilities

        #region GetItems...

        /// <summary>
        /// After pruning, turns every row into a RecentItem and reorders the list in place. For
        /// example, an unpinned newest box follows every pinned box.
        /// </summary>
        public RecentItems GetEmailBoxes()
        {
            RemoveOlderThanXDays();

            var coll = new RecentItems();

            foreach (DsSettingsRecentEmailBox.EmailBoxRow row in m_dataSet.EmailBox.Rows)
            {
                var item = new RecentItem(row.Id, row.DateTime, row.IsPinned);
                coll.Add(item);
            }

            // Pinned (true) sorts before unpinned, and within each group later DateTime values
            // come first.
            var sortedList = coll.OrderByDescending(x => x.IsPinned).ThenByDescending(x => x.DateTime).ToArray();

            // The sort result is already an array, so the list can be cleared and refilled safely.
            coll.Clear();
            coll.AddRange(sortedList);

            return coll;
        }

        #endregion GetItems...
    }
}
