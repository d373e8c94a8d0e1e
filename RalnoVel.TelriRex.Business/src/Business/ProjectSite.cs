/*
 * CSLA child object linking a project to a site configuration, with the site name kept for
 * display. It is either created from a SiteConfigurationInfo, when the project id is not yet
 * known, or fetched from a ProjectSiteData row. Child_Insert takes the id from the parent Project
 * before writing the link row, and Child_DeleteSelf removes the row by both ids. The nested
 * command loads a project's ProjectSiteData rows through the data portal, and those rows feed
 * Child_Fetch.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// ProjectSite CSLA object.
    /// </summary>
    [Serializable]
    public class ProjectSite : CtBusinessBase<ProjectSite>
    {
        #region Properties

        private Guid m_projectId;

        /// <summary>
        /// Both ids carry the key attribute; together they identify one link row.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid ProjectId => m_projectId;

        private Guid m_siteConfigurationId;

        [DataObjectField(true, true)]
        public Guid SiteConfigurationId => m_siteConfigurationId;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets and returns an override of the ToString method to return the Name property value.
        /// </summary>
        /// <returns>
        /// The Name property value.
        /// </returns>
        public override string ToString()
        {
            // Returns null when Name was never set.
            return Name;
        }

        protected override string FriendlyNameSingular => StringsCtb.Site;

        protected override string FriendlyNamePlural => StringsCtb.Sites;

        /// <summary>
        /// Name property definition.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty =
            RP<string>(p => p.Name, StringsBiz.Name);

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Only the base rules apply; no rule of its own is added.
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        internal static ProjectSite NewProjectProjectSite(SiteConfigurationInfo siteConfigurationInfo)
        {
            return DataPortal.CreateChild<ProjectSite>(siteConfigurationInfo);
        }

        internal static ProjectSite GetProjectProjectSite(ProjectSiteData data)
        {
            return DataPortal.FetchChild<ProjectSite>(data);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the client, since it only copies values from the site
        /// configuration and needs no database.
        /// </summary>
        [RunLocal]
        private void Child_Create(SiteConfigurationInfo siteConfigurationInfo)
        {
            // Project is inserted later on
            m_siteConfigurationId = siteConfigurationInfo.Id;
            // The name is copied now so the site can be shown before the project is saved.
            Name = siteConfigurationInfo.Name;
        }

        private void Child_Fetch(ProjectSiteData data)
        {
            m_projectId = data.ProjectId;
            m_siteConfigurationId = data.SiteConfigurationId;
            Name = data.Name;
        }

        private void Child_Insert(Project project)
        {
            // Project site is fetched from disconnected Project so need to update id
            m_projectId = project.Id;

            // The context comes from CSLA's DbContextManager for this connection string and is
            // released when the using block ends.
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;

                var data = new DalEf.ProjectSite();
                data.ProjectId = m_projectId;
                data.SiteConfigurationId = m_siteConfigurationId;
                dbContext.ProjectSites.Add(data);
                // Each site saves its own row as soon as it is inserted.
                dbContext.SaveChanges();
            }
        }

        private void Child_DeleteSelf()
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // The delete is keyed on both ids, matching the two-part key of the link row.
                dbContextManager.DbContext.ProjectSiteDelete(m_projectId, m_siteConfigurationId);
            }
        }

        /// <summary>
        /// Returns every site row for a project, running the nested command synchronously or
        /// asynchronously through the data portal.
        /// </summary>
        public static ProjectSiteData[] GetProjectSiteDatas(Guid projectId) =>
            CommandGetProjectSiteDatas.Execute(projectId);

        public static async Task<ProjectSiteData[]> GetProjectSiteDatasAsync(Guid projectId) =>
            await CommandGetProjectSiteDatas.ExecuteAsync(projectId);


        [Serializable]
        private class CommandGetProjectSiteDatas : CslaCommandBase<CommandGetProjectSiteDatas>
        {
            public static ProjectSiteData[] Execute(Guid id)
            {
                var cmd = new CommandGetProjectSiteDatas(id);
                // cmd is reassigned because the portal returns the executed command, which may be
                // a different instance.
                cmd = DataPortal.Execute(cmd);
                return cmd.Result;
            }

            public static async Task<ProjectSiteData[]> ExecuteAsync(Guid id)
            {
                var cmd = new CommandGetProjectSiteDatas(id);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public Guid ProjectId { get; private set; }

            public ProjectSiteData[] Result { get; private set; }

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            #region Constructors

            private CommandGetProjectSiteDatas(Guid projectId)
            {
                Create(projectId);
            }

            // Required for DataPortal.ExecuteAsync();
            public CommandGetProjectSiteDatas()
            {
            }

            #endregion

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // ProjectId is filled from the criteria, which equals the row's value because
                    // of the filter. The name is read through the site configuration's base row.
                    // No rows gives an empty array.
                    Result = ctx.ProjectSites.Where(r => r.ProjectId == ProjectId).Select(r =>
                            new ProjectSiteData()
                            {
                                ProjectId = ProjectId,
                                SiteConfigurationId = r.SiteConfigurationId,
                                Name = r.SiteConfiguration.SiteConfigurationBase.Name
                            })
                        .ToArray();
                }
            }
        }

        #endregion
    }
}
