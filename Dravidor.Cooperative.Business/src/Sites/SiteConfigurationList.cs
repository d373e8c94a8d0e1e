/*
 * Lists every site configuration in name order with its folder count, as a selectable read-only
 * list fetched in one projected query. An item can be brought up to date after an editable site is
 * saved by passing that site to OnObjectSaved, instead of fetching the list again. IsDefault marks
 * the Default site by comparing names without regard to case.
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
    /// The sites, in name order, with the number of their folders.
    /// </summary>
    [Serializable]
    public class SiteConfigurationList : SelectableReadOnlyListBase<SiteConfigurationList, SiteConfigurationInfo>
    {
        public SiteConfigurationInfo GetSiteConfigurationInfo(string name)
        {
            // Ignores case under the current culture and returns the first match, or null when
            // none matches.
            return this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.CurrentCultureIgnoreCase));
        }

        public static SiteConfigurationList GetList()
        {
            return DataPortal.Fetch<SiteConfigurationList>();
        }

        public static async Task<SiteConfigurationList> GetListAsync()
        {
            return await DataPortal.FetchAsync<SiteConfigurationList>();
        }

        public SiteConfigurationList()
        {
        }

        private void DataPortal_Fetch()
        {
            RaiseListChangedEvents = false;
            // The read-only flag is lifted so that Add is allowed while filling, and it is
            // restored at the end.
            IsReadOnly = false;
            using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                var sites = context.SiteConfigurationBases
                    .OrderBy(s => s.Name)
                    .Select(s => new { s.Id, s.Name, Folders = s.SiteConfigurationFolders.Count() })
                    .ToArray();
                foreach (var site in sites)
                    Add(SiteConfigurationInfo.GetSiteConfigurationInfo(site.Id, site.Name, site.Folders));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }

    [Serializable]
    public class SiteConfigurationInfo : SelectableReadOnlyBase<SiteConfigurationInfo>
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public string Name { get; private set; }

        public static readonly PropertyInfo<int> FoldersProperty = RP<int>(p => p.Folders, StringsScb.SiteFolders);
        public int Folders { get; private set; }

        public bool IsDefault
        {
            // Any name that differs from NAME_DEFAULT only in case also counts as the Default
            // site.
            get { return string.Equals(Name, SiteConfigurationBase.NAME_DEFAULT, StringComparison.CurrentCultureIgnoreCase); }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Takes the values of the site configuration just saved.
        /// </summary>
        public void OnObjectSaved<T>(T instance) where T : SiteConfigurationBase<T>
        {
            Id = instance.Id;
            Name = instance.Name;
            // Counts the folders in the saved object's list at the time of the call; nothing is
            // fetched again.
            Folders = instance.SiteConfigurationFolders.Count;
        }

        internal static SiteConfigurationInfo GetSiteConfigurationInfo(Guid id, string name, int folders)
        {
            return DataPortal.FetchChild<SiteConfigurationInfo>(id, name, folders);
        }

        public SiteConfigurationInfo()
        {
            // Name starts empty, so ToString and IsDefault have a non-null value before
            // Child_Fetch runs.
            Name = string.Empty;
        }

        private void Child_Fetch(Guid id, string name, int folders)
        {
            Id = id;
            Name = name;
            Folders = folders;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.SiteConfiguration; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.SiteConfigurations; }
        }
    }
}
