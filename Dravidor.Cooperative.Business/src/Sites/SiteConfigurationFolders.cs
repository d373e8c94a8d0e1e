/*
 * Edits the named folders of one site as a list of SiteFolder children. Each child keeps its id
 * and its LastChanged stamp and writes itself through an EF context passed in by the parent.
 * Fetched rows are sorted by name, and AddNew makes a folder with a new Guid and checks its rules
 * at once. On insert or update, the name and folder are trimmed before writing and LastChanged is
 * read back from the saved row; a delete goes by id.
 */
using System;
using System.Linq;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The named folders of a site, in name order.
    /// </summary>
    [Serializable]
    public class SiteConfigurationFolders : CoreBusinessListBase<SiteConfigurationFolders, SiteFolder>
    {
        /// <summary>
        /// Ignores case under the current culture, returns the first match, and returns null when
        /// none matches. Names are not checked for uniqueness here.
        /// </summary>
        public SiteFolder GetSiteFolder(string name)
        {
            return this.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.CurrentCultureIgnoreCase));
        }

        public SiteFolder AddNew(string name, string folder)
        {
            var siteFolder = SiteFolder.NewSiteFolder(name, folder);
            // Appends at the end, so the list is out of name order until it is fetched again.
            Add(siteFolder);
            return siteFolder;
        }

        internal static SiteConfigurationFolders NewSiteConfigurationFolders()
        {
            return DataPortal.CreateChild<SiteConfigurationFolders>();
        }

        internal static SiteConfigurationFolders GetSiteConfigurationFolders(Dravidor.Cooperative.DalEf.SiteConfigurationFolder[] data)
        {
            // Wrapping the array in an object[] makes the portal take it as one argument.
            // Otherwise the array would itself serve as the params array and be split into one
            // criterion per row.
            return DataPortal.FetchChild<SiteConfigurationFolders>(new object[] { data });
        }

        public SiteConfigurationFolders()
        {
        }

        private void Child_Fetch(Dravidor.Cooperative.DalEf.SiteConfigurationFolder[] data)
        {
            RaiseListChangedEvents = false;
            // Sorted in memory with the default string comparer, whatever order the rows came in.
            foreach (var folder in data.OrderBy(f => f.Name))
                Add(SiteFolder.GetSiteFolder(folder));
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A named folder of a site, e.g. "Projects" = "\\server\projects".
    /// </summary>
    [Serializable]
    public class SiteFolder : IdLastChangedBusinessBase<SiteFolder>
    {
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, Dravidor.Business.StringsBiz.Name);
        private string m_name = string.Empty;
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, Dravidor.Business.StringsBiz.Folder);
        private string m_folder = string.Empty;
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Folder
        {
            get { return GetProperty(FolderProperty, m_folder); }
            set { SetProperty(FolderProperty, ref m_folder, value); }
        }

        public override string ToString()
        {
            return m_name;
        }

        internal static SiteFolder NewSiteFolder(string name, string folder)
        {
            // Nulls become empty strings, so the Trim in NewData never meets a null from here, and
            // the Required rules then flag the blank values.
            return DataPortal.CreateChild<SiteFolder>(name ?? string.Empty, folder ?? string.Empty);
        }

        internal static SiteFolder GetSiteFolder(Dravidor.Cooperative.DalEf.SiteConfigurationFolder data)
        {
            return DataPortal.FetchChild<SiteFolder>(data);
        }

        public SiteFolder()
        {
        }

        private void Child_Create(string name, string folder)
        {
            // The id is made here, so the insert and any later update or delete use the same key.
            m_id = Guid.NewGuid();
            m_name = name;
            m_folder = folder;
            // Checks the rules at once, so a blank name or folder shows as broken before the first
            // edit.
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(Dravidor.Cooperative.DalEf.SiteConfigurationFolder data)
        {
            m_id = data.Id;
            m_name = data.Name;
            m_folder = data.Folder;
            // Keeps the stored stamp, which goes back with the row on update.
            m_lastChanged = data.LastChanged;
        }

        private void Child_Insert(Guid siteConfigurationId, EfDbContext context)
        {
            var data = NewData(siteConfigurationId);
            context.SiteConfigurationFolders.Add(data);
            context.SaveChanges();
            // Reads LastChanged back from the saved row, so the next update sends the stamp as it
            // was saved.
            m_lastChanged = data.LastChanged;
        }

        private void Child_Update(Guid siteConfigurationId, EfDbContext context)
        {
            var data = NewData(siteConfigurationId);
            // Sets the stamp last read or saved on the row before it is attached, and reads the
            // new one back after saving.
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void Child_DeleteSelf(Guid siteConfigurationId, EfDbContext context)
        {
            // Removes the row that has this object's id.
            context.DeleteByPK<Dravidor.Cooperative.DalEf.SiteConfigurationFolder>(m_id);
        }

        private Dravidor.Cooperative.DalEf.SiteConfigurationFolder NewData(Guid siteConfigurationId)
        {
            return new Dravidor.Cooperative.DalEf.SiteConfigurationFolder
            {
                Id = m_id,
                SiteConfigurationId = siteConfigurationId,
                Name = m_name = m_name.Trim(),
                Folder = m_folder = m_folder.Trim(),
            };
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
