/*
 * Keeps the folder list of the current site in one static instance shared across the process. It
 * is loaded through the data portal either on the first read of Instance or ahead of time by
 * LoadInstanceAsync. InvalidateInstance drops it, so the next read fetches again. The fetch finds
 * the site by name, falls back to the Default site, and reads that site's folders in name order
 * into read-only SiteFolderInfo items, which GetFolder searches by name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The named folders of the current site (or of the Default site when the current site has no
    /// configuration), which site-relative folders are kept below. One instance is kept until it
    /// is invalidated (on a change of site, connection or site configuration).
    /// </summary>
    [Serializable]
    public class SiteConfigurationFolderList : CoreReadOnlyListBase<SiteConfigurationFolderList, SiteFolderInfo>
    {
        /// <summary>
        /// Null means not loaded. Reads and writes under s_lock in Instance, LoadInstanceAsync and
        /// InvalidateInstance.
        /// </summary>
        private static SiteConfigurationFolderList s_instance;
        private static readonly object s_lock = new object();

        /// <summary>
        /// The site the folders are of.
        /// </summary>
        public string SiteName { get; private set; }

        public static SiteConfigurationFolderList Instance
        {
            get
            {
                lock (s_lock)
                {
                    // The fetch runs inside the lock, so concurrent first readers wait and only
                    // one of them fetches.
                    if (s_instance == null)
                        s_instance = DataPortal.Fetch<SiteConfigurationFolderList>(CurrentSiteConfiguration.Instance.Name);
                    return s_instance;
                }
            }
        }

        public static async Task LoadInstanceAsync()
        {
            // Checked outside the lock, so two callers may both fetch; the lock below keeps
            // whichever result is stored first.
            if (s_instance != null) return;
            var instance = await DataPortal.FetchAsync<SiteConfigurationFolderList>(CurrentSiteConfiguration.Instance.Name);
            lock (s_lock)
            {
                // Does not replace an instance that Instance or another load stored while this
                // fetch was running.
                if (s_instance == null) s_instance = instance;
            }
        }

        public static void InvalidateInstance()
        {
            lock (s_lock)
            {
                s_instance = null;
            }
        }

        /// <summary>
        /// The folder of the site folder of that name (whatever the case); null when there is none.
        /// </summary>
        public string GetFolder(string name)
        {
            // Compares names ignoring case under the current culture. When names differ only in
            // case, the first in name order wins.
            var item = this.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.CurrentCultureIgnoreCase));
            return item == null ? null : item.Folder;
        }

        public SiteConfigurationFolderList()
        {
        }

        private void DataPortal_Fetch(string siteName)
        {
            RaiseListChangedEvents = false;
            // The read-only flag is lifted so that Add is allowed during the load, and it is set
            // again at the end.
            IsReadOnly = false;
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // For example, a current site "Branch" with no row falls back to the Default site.
                // If neither exists, the list stays empty.
                var site = context.SiteConfigurationBases.FirstOrDefault(s => s.Name == siteName)
                    ?? context.SiteConfigurationBases.FirstOrDefault(s => s.Name == SiteConfigurationBase.NAME_DEFAULT);
                // Reports the site actually used, such as Default after the fallback. It keeps the
                // requested name only when no site was found.
                SiteName = site == null ? siteName : site.Name;
                if (site != null)
                {
                    var siteId = site.Id;
                    var folders = context.SiteConfigurationFolders
                        .Where(f => f.SiteConfigurationId == siteId)
                        .OrderBy(f => f.Name)
                        .ToArray();
                    foreach (var folder in folders)
                        Add(SiteFolderInfo.GetSiteFolderInfo(folder.Id, folder.Name, folder.Folder));
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A read-only pair of folder name and path with its id, filled only through GetSiteFolderInfo.
    /// </summary>
    [Serializable]
    public class SiteFolderInfo : ReadOnlyBaseHasId<SiteFolderInfo>
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name { get; private set; }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);
        public string Folder { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        internal static SiteFolderInfo GetSiteFolderInfo(Guid id, string name, string folder)
        {
            return DataPortal.FetchChild<SiteFolderInfo>(id, name, folder);
        }

        public SiteFolderInfo()
        {
        }

        private void Child_Fetch(Guid id, string name, string folder)
        {
            Id = id;
            Name = name;
            Folder = folder;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.SiteFolder; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.SiteFolders; }
        }
    }
}
