/*
 * Tracks recently used projects in a stored data set: one row per project id with a last-used time
 * and pinned flag, plus a settings row giving the keep period in days. Static Try helpers forward
 * to one lazily created shared instance and swallow exceptions after passing them to Dump. Only
 * TrySetDaysToKeepInRecentList calls Save; the add, remove and pin helpers change the in-memory
 * data alone. Unpinned rows past the keep period are pruned on construction, on setting the
 * period, and before GetProjects.
 */
using System;
using System.Linq;

using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public class SettingsRecentProject : Dravidor.Business.SettingsBase<DsSettingsRecentProject>
    {
        /// <summary>
        /// Null before the first Instance read and after InvalidateInstance.
        /// </summary>
        private static SettingsRecentProject s_instance;

        public static SettingsRecentProject Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new SettingsRecentProject();

                return s_instance;
            }
        }

        /// <summary>
        /// Forces the next Instance read to run the constructor again, with its pruning and
        /// TrySave.
        /// </summary>
        public static void InvalidateInstance()
        {
            s_instance = null;
        }

        /// <summary>
        /// Changes only the in-memory rows; nothing in this helper calls Save.
        /// </summary>
        public static void TryAddProject(Guid id)
        {
            try
            {
                Instance.AddProject(id);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        public static void TryRemoveProject(Guid id)
        {
            try
            {
                Instance.RemoveProject(id);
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
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// False when the id is absent, and also when the lookup throws.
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
        /// Returns 0 on failure, matching the property's result when no settings row exists.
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

        /// <summary>
        /// The only static helper here that calls Save, after the setter has clamped the value and
        /// pruned.
        /// </summary>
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
        /// Prunes expired unpinned rows as soon as the base constructor finishes, then calls the
        /// base TrySave to store the result.
        /// </summary>
        public SettingsRecentProject()
            : base("TeldaLin Software", "TelriRex", "RecentProject", ".config")
        {
            RemoveOlderThanXDays();
            base.TrySave();
        }

        /// <summary>
        /// Creates the row only when the id is new, then stamps it with DateTime2.Now0 either way.
        /// An existing row keeps its pinned flag.
        /// </summary>
        public DsSettingsRecentProject.ProjectRow AddProject(Guid id)
        {
            var parent = m_dataSet.Project;
            var rows = parent.Rows;

            var row = parent.FindById(id);
            if (row == null)
            {
                row = parent.NewProjectRow();
                row.Id = id;
                parent.AddProjectRow(row);
            }

            row.DateTime = DateTime2.Now0;

            return row;
        }

        public void RemoveProject(Guid id)
        {
            var parent = m_dataSet.Project;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            if (row != null)
                rows.Remove(row);
        }

        /// <summary>
        /// An id with no row is ignored, not inserted.
        /// </summary>
        public void SetIsPinned(Guid id, bool isPinned)
        {
            var parent = m_dataSet.Project;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            if (row == null)
                return;

            row.IsPinned = isPinned;
        }

        public bool HasId(Guid id)
        {
            var parent = m_dataSet.Project;
            var rows = parent.Rows;

            var row = parent.FindById(id);

            return (row != null);
        }

        #region Properties

        /// <summary>
        /// Backed by the first Settings row. Reading with no row gives 0, and writing adds the row
        /// when needed.
        /// </summary>
        public int DaysToKeepInRecentList
        {
            get
            {
                var parent = m_dataSet.Settings;
                var rows = parent.Rows;

                if (rows.Count == 0)
                    return 0;

                var row = (DsSettingsRecentProject.SettingsRow)rows[0];
                return row.DaysToKeepInRecentList;
            }
            set
            {
                // Negative input is stored as 0, so pruning stops.
                if (value < 0)
                    value = 0;

                var parent = m_dataSet.Settings;
                var rows = parent.Rows;

                DsSettingsRecentProject.SettingsRow row;
                if (rows.Count == 0)
                {
                    row = parent.NewSettingsRow();
                    rows.Add(row);
                }
                else
                {
                    row = (DsSettingsRecentProject.SettingsRow)rows[0];
                }

                row.DaysToKeepInRecentList = value;

                // Re-prunes immediately. Cutting the period from 14 to 1 day removes unpinned
                // projects older than 24 hours.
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

            var parent = m_dataSet.Project;
            var rows = parent.Rows;

            // The cutoff is now minus the kept days. A row exactly at the cutoff is not removed,
            // because the test is strictly less than.
            var dateTimeToRemove = DateTime.Now.AddDays(-daysToRemove);

            // Reverse order keeps indexes valid while rows are removed.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                var row = (DsSettingsRecentProject.ProjectRow)rows[i];
                if (row.IsPinned)
                    continue;
                if (row.DateTime < dateTimeToRemove)
                    rows.RemoveAt(i);
            }
        }

        #endregion Utilities

        #region GetItems...

        /// <summary>
        /// Prunes, copies the rows into RecentItems, and refills the list sorted: pinned first,
        /// then newest first.
        /// </summary>
        public RecentItems GetProjects()
        {
            RemoveOlderThanXDays();

            var coll = new RecentItems();

            foreach (DsSettingsRecentProject.ProjectRow row in m_dataSet.Project.Rows)
            {
                var item = new RecentItem(row.Id, row.DateTime, row.IsPinned);
                coll.Add(item);
            }

            var sortedList = coll.OrderByDescending(x => x.IsPinned).ThenByDescending(x => x.DateTime).ToArray();

            // The sorted array already holds every item, so clearing and re-adding loses nothing.
            coll.Clear();
            coll.AddRange(sortedList);

            return coll;
        }

        #endregion GetItems...
    }
}
