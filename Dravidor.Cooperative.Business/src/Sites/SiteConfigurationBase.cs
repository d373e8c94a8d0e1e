using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What every site configuration shares: the names of the sites.
    /// </summary>
    public static class SiteConfigurationBase
    {
        /// <summary>
        /// The site whose configuration is used where the current site has none.
        /// </summary>
        public const string NAME_DEFAULT = "Default";

        public static bool Exists(string name)
        {
            return DataPortal.Execute(new CommandExists(name)).Result;
        }

        public static async Task<bool> ExistsAsync(string name)
        {
            var command = await DataPortal.ExecuteAsync(new CommandExists(name));
            return command.Result;
        }

        public static string[] GetNames()
        {
            return DataPortal.Execute(new CommandGetNames()).Result;
        }

        public static async Task<string[]> GetNamesAsync()
        {
            var command = await DataPortal.ExecuteAsync(new CommandGetNames());
            return command.Result;
        }

        [Serializable]
        private class CommandExists : CslaCommandBase<CommandExists>
        {
            public string Name { get; private set; }
            public bool Result { get; private set; }

            public CommandExists(string name)
            {
                Name = name ?? string.Empty;
            }

            public CommandExists() { }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.SiteConfigurationBases.Any(s => s.Name == Name);
            }
        }

        [Serializable]
        private class CommandGetNames : CslaCommandBase<CommandGetNames>
        {
            public string[] Result { get; private set; }

            protected override void DataPortal_Execute()
            {
                using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
                    Result = context.SiteConfigurationBases.OrderBy(s => s.Name).Select(s => s.Name).ToArray();
            }
        }
    }

    /// <summary>
    /// A site (an office) of the cooperative programs: its name and its named folders (the site
    /// folders that site-relative folders are kept below). A product's site configuration adds its
    /// own row with the same id and saves both through DAL_Insert/DAL_Update in one SaveChanges.
    /// </summary>
    [Serializable]
    public abstract class SiteConfigurationBase<T> : IdLastChangedBusinessBase<T> where T : SiteConfigurationBase<T>
    {
        public const string NAME_DEFAULT = SiteConfigurationBase.NAME_DEFAULT;

        #region Properties

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        private string m_name = string.Empty;
        [Required]
        [StringLength(50)]
        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        public static readonly PropertyInfo<SiteConfigurationFolders> SiteConfigurationFoldersProperty =
            RegisterProperty<SiteConfigurationFolders>(p => p.SiteConfigurationFolders, StringsScb.SiteFolders, RelationshipTypes.LazyLoad);
        public SiteConfigurationFolders SiteConfigurationFolders
        {
            get
            {
                if (!FieldManager.FieldExists(SiteConfigurationFoldersProperty))
                    LoadProperty(SiteConfigurationFoldersProperty, SiteConfigurationFolders.NewSiteConfigurationFolders());
                return GetProperty(SiteConfigurationFoldersProperty);
            }
        }

        public bool IsDefault
        {
            get { return string.Equals(m_name, NAME_DEFAULT, StringComparison.CurrentCultureIgnoreCase); }
        }

        public override string ToString()
        {
            return m_name;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads the shared row and its folders.
        /// </summary>
        protected void DAL_Fetch(Dravidor.Cooperative.DalEf.SiteConfigurationBase data, Dravidor.Cooperative.DalEf.SiteConfigurationFolder[] folders)
        {
            m_id = data.Id;
            m_name = data.Name;
            m_lastChanged = data.LastChanged;
            LoadProperty(SiteConfigurationFoldersProperty,
                SiteConfigurationFolders.GetSiteConfigurationFolders(folders ?? new Dravidor.Cooperative.DalEf.SiteConfigurationFolder[0]));
        }

        /// <summary>
        /// Writes the shared row and the folders through the caller's context (in the caller's
        /// transaction), before the caller adds its own row.
        /// </summary>
        protected void DAL_Insert(EfDbContext context)
        {
            var data = new Dravidor.Cooperative.DalEf.SiteConfigurationBase();
            SetData(data);
            context.SiteConfigurationBases.Add(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
            DataPortal.UpdateChild(SiteConfigurationFolders, m_id, context);
        }

        /// <summary>
        /// Writes the shared row (checked against the LastChanged it was read with) and the folder
        /// changes through the caller's context.
        /// </summary>
        protected void DAL_Update(EfDbContext context)
        {
            var data = new Dravidor.Cooperative.DalEf.SiteConfigurationBase();
            SetData(data);
            data.LastChanged = m_lastChanged;
            context.AttachAsModified(data);
            context.SaveChanges();
            m_lastChanged = data.LastChanged;
            if (FieldManager.FieldExists(SiteConfigurationFoldersProperty))
                DataPortal.UpdateChild(ReadProperty(SiteConfigurationFoldersProperty), m_id, context);
        }

        private void SetData(Dravidor.Cooperative.DalEf.SiteConfigurationBase data)
        {
            m_name = m_name.Trim();
            data.Id = m_id;
            data.Name = m_name;
        }

        /// <summary>
        /// Deletes the folders and the shared row of the site at once (the product's row, which
        /// refers to the shared one, must already be gone or go in the same transaction first).
        /// </summary>
        public static void DAL_Delete(EfDbContext context, Guid id)
        {
            foreach (var folderId in context.SiteConfigurationFolders.Where(f => f.SiteConfigurationId == id).Select(f => f.Id).ToArray())
                context.DeleteByPK<Dravidor.Cooperative.DalEf.SiteConfigurationFolder>(folderId);
            context.DeleteByPK<Dravidor.Cooperative.DalEf.SiteConfigurationBase>(id);
        }

        #endregion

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
