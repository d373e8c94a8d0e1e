using System;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business.Tests
{
    // The smallest products on the bases: each keeps no row of its own, so it saves and fetches
    // exactly what the base does (004's Project, Job and SiteConfiguration, which add their own
    // rows, do not compile yet).

    [Serializable]
    public class TestProject : ProjectBase<TestProject>
    {
        public static TestProject NewTestProject() => DataPortal.Create<TestProject>();

        public static TestProject GetTestProject(Guid id) => DataPortal.Fetch<TestProject>(id);

        private void DataPortal_Fetch(Guid id)
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                DAL_Fetch(manager.DbContext, id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                DAL_Insert(manager.DbContext);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                DAL_Update(manager.DbContext);
        }
    }

    [Serializable]
    public class TestJob : JobBase<TestJob>
    {
        public static TestJob NewTestJob(CoProjectFoldersDto project) => DataPortal.Create<TestJob>(project);

        private void DataPortal_Create(CoProjectFoldersDto project)
        {
            DAL_Create(project.Id, project.ProjectFolderType, project.ProjectFolder, project.JobsFolder);
            BusinessRules.CheckRules();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                DAL_Insert(manager.DbContext);
        }
    }

    [Serializable]
    public class TestSite : SiteConfigurationBase<TestSite>
    {
        public static TestSite NewTestSite() => DataPortal.Create<TestSite>();

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                DAL_Insert(manager.DbContext);
        }
    }
}
