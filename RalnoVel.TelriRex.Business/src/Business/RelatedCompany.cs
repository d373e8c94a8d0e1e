/*
 * Represents one company linked to a project, keeping the company's name for display. A new item
 * is created from a CompanyInfo and has no project id until Child_Insert takes one from the
 * Project passed in; a loaded item is filled from a RelatedCompanyData row. GetRelatedCompanyDatas
 * runs a command through the data portal that reads all link rows of a project into such rows, and
 * RelatedCompanies.GetRelatedCompanies turns them into items. Saving inserts or deletes the link
 * row, and only the child data methods set the fields.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RelatedCompany : CtBusinessBase<RelatedCompany>
    {
        private Guid m_projectId;
        private Guid m_companyId;

        #region Properties

        /// <summary>
        /// ProjectId and CompanyId together identify the link; DataObjectField marks each one as a
        /// primary key and identity for data binding.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid ProjectId
        {
            get { return m_projectId; }
        }

        [DataObjectField(true, true)]
        public Guid CompanyId
        {
            get { return m_companyId; }
        }

        /// <summary>
        /// The property info is registered for the display name, but the value lives in m_name and
        /// only the child methods set it.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        private string m_name = string.Empty;
        public string Name
        {
            get { return m_name; }
        }

        #endregion

        #region Object Methods

        public override string ToString()
        {
            return Name;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.RelatedCompany; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.RelatedCompanies; }
        }

        #endregion

        #region Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Constructors

        public RelatedCompany()
        {
        }

        #endregion

        #region Data Access

        #region CreateChild

        internal static RelatedCompany NewProjectRelatedCompany(CompanyInfo companyInfo)
        {
            return DataPortal.CreateChild<RelatedCompany>(companyInfo);
        }

        #endregion

        #region FetchChild

        internal static RelatedCompany GetProjectRelatedCompany(RelatedCompanyData data)
        {
            return DataPortal.FetchChild<RelatedCompany>(data);
        }

        #endregion

        #region CommandGetRelatedCompanyDatas

        /// <summary>
        /// The synchronous and asynchronous forms run the same command; an unknown project id gives
        /// an empty array.
        /// </summary>
        public static RelatedCompanyData[] GetRelatedCompanyDatas(Guid projectId)
        {
            return CommandGetRelatedCompanyDatas.Execute(projectId);
        }

        public static async Task<RelatedCompanyData[]> GetRelatedCompanyDatasAsync(Guid projectId)
        {
            return await CommandGetRelatedCompanyDatas.ExecuteAsync(projectId);
        }

        [Serializable]
        private class CommandGetRelatedCompanyDatas : CslaCommandBase<CommandGetRelatedCompanyDatas>
        {
            #region Execute

            public static RelatedCompanyData[] Execute(Guid projectId)
            {
                var cmd = new CommandGetRelatedCompanyDatas(projectId);
                cmd = DataPortal.Execute<CommandGetRelatedCompanyDatas>(cmd);
                return cmd.Result;
            }

            public static async Task<RelatedCompanyData[]> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetRelatedCompanyDatas(projectId);
                cmd = await DataPortal.ExecuteAsync<CommandGetRelatedCompanyDatas>(cmd);
                return cmd.Result;
            }

            #endregion

            #region Properties

            public Guid ProjectId { get; set; }

            #endregion

            #region Result

            public RelatedCompanyData[] Result { get; private set; }

            #endregion

            #region Create

            private void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            #endregion

            #region Constructors

            private CommandGetRelatedCompanyDatas(Guid projectId)
            {
                Create(projectId);
            }

            public CommandGetRelatedCompanyDatas()
            {
            }

            #endregion

            #region DataPortal

            #region Root

            protected override void DataPortal_Execute()
            {
                using (var ctx = new DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // ProjectId comes from the command, which matches each row's ProjectId because
                    // of the filter, and Name is read through the Company navigation in the same
                    // query.
                    Result = ctx.RelatedCompanies
                        .Where(r => r.ProjectId == ProjectId)
                        .Select(r => new RelatedCompanyData()
                        {
                            ProjectId = ProjectId,
                            CompanyId = r.CompanyId,
                            Name = r.Company.Name
                        })
                        .ToArray();
                }
            }

            #endregion

            #endregion
        }

        #endregion

        #region Child

        /// <summary>
        /// RunLocal keeps creation on the calling side, without a trip to the data portal server.
        /// Only the company id and name are copied, so ProjectId stays Guid.Empty until insert.
        /// </summary>
        [RunLocal]
        private void Child_Create(CompanyInfo companyInfo)
        {
            m_companyId = companyInfo.Id;
            m_name = companyInfo.Name;
        }

        private void Child_Fetch(RelatedCompanyData data)
        {
            m_projectId = data.ProjectId;
            m_companyId = data.CompanyId;
            m_name = data.Name;
        }

        /// <summary>
        /// Takes the project id from the parent first, so the stored row and this object agree.
        /// SaveChanges then writes the row at once through the context that DbContextManager shares
        /// for this connection string.
        /// </summary>
        private void Child_Insert(Project project)
        {
            m_projectId = project.Id;

            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.RelatedCompanies.Add(new DalEf.RelatedCompany()
                {
                    ProjectId = m_projectId,
                    CompanyId = m_companyId
                });
                ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the row identified by the project and company pair held in the fields.
        /// </summary>
        private void Child_DeleteSelf()
        {
            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.RelatedCompanyDelete(m_projectId, m_companyId);
            }
        }

        #endregion

        #endregion
    }
}
