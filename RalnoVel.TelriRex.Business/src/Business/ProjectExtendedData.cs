/*
 * Child business object that stores extended data for a project as a generic object, together with
 * a DalEf.ProjectExtendedData row linking the generic object id to the project id. New instances
 * are created through CreateChild with the project-extended-data generic class, and existing ones
 * are fetched from a link row. On insert the generic object is written first and then the link
 * row; on update only the generic object is written, because the link does not change.
 */
using System;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System.Linq.Expressions;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class ProjectExtendedData : GenericObjectBase<ProjectExtendedData>, IHasProjectId
    {
        public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsCtb.ProjectId);
        private Guid m_projectId = new Guid();

        public Guid ProjectId
        {
            get { return m_projectId; }
        }

        public override int Type
        {
            get { return 100; }
        }

        public override Guid ParentId
        {
            // The project is reported as the parent of the generic object.
            get { return m_projectId; }
        }

        internal static ProjectExtendedData NewProjectExtendedData(Guid projectId)
        {
            // The class is looked up here and handed to Child_Create along with the project id.
            GenericClass genericClass = GenericClass.GetProjectExtendedDataGenericClass();
            return DataPortal.CreateChild<ProjectExtendedData>(projectId, genericClass);
        }

        internal static ProjectExtendedData GetProjectExtendedData(DalEf.ProjectExtendedData data)
        {
            return DataPortal.FetchChild<ProjectExtendedData>(data);
        }

        [RunLocal]
        private void Child_Create(Guid projectId, GenericClass genericClass)
        {
            // Creates the generic object before the project id, name and rule check are applied to
            // it.
            Create(genericClass, Guid.Empty);
            m_projectId = projectId;
            GenericObject.Name = StringsCtb.ExtendedData;
            BusinessRules.CheckRules();
        }

        private void Child_Fetch(DalEf.ProjectExtendedData data)
        {
            m_projectId = data.ProjectId;

            using (var dbContextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;
                // Loads the generic object by the id stored in the link row, in its own context.
                Fetch(dbContext, data.GenericObjectId);
            }
        }

        protected override void Insert()
        {
            using (var dbContextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;
                // The generic object is saved first so that Id is set before SetData copies it
                // into the link row.
                UpdateGenericObject(dbContext);

                var data = new DalEf.ProjectExtendedData();
                SetData(data);
                dbContext.ProjectExtendedDatas.Add(data);
                dbContext.SaveChanges();
            }
        }

        protected override void Update()
        {
            using (var dbContextManager = DbContextManager<DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = dbContextManager.DbContext;
                UpdateGenericObject(dbContext);
            }
        }

        private void SetData(DalEf.ProjectExtendedData data)
        {
            data.GenericObjectId = Id;
            data.ProjectId = m_projectId;
        }
    }
}
