/*
 * Edits generic objects that belong to a project; membership is kept as a separate link row
 * holding the object id and the project id. A ProjectGenericObject is created locally from a
 * project, a class and a parent object. It can be fetched alone by id, which finds its project
 * through the link row, or fetched as a child on a context the caller already holds. Inserting
 * writes the object and then its link row, updating writes only the object, and deleting calls
 * GenericObjectDelete on the context. ProjectGenericObjects fetches a fixed set of these by id for
 * one project and saves them together in one transaction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
	/// <summary>
	/// A generic object of a project (GenericObjectType.Project), linked to it by a
	/// ProjectGenericObject row; saved by itself or with the others in ProjectGenericObjects.
	/// </summary>
	[Serializable]
	public class ProjectGenericObject : GenericObjectBase<ProjectGenericObject>, IHasProjectId
	{
		public static readonly PropertyInfo<Guid> ProjectIdProperty = RP<Guid>(p => p.ProjectId, StringsScb.ProjectId);
		/// <summary>
		/// Set only by the create and fetch paths, and returned by both ProjectId and ParentId.
		/// </summary>
		private Guid m_projectId;
		public Guid ProjectId
		{
			get { return m_projectId; }
		}

		public override int Type
		{
			// Always the project type, whatever class the object was created from.
			get { return (int)GenericObjectType.Project; }
		}

		public override Guid ParentId
		{
			get { return m_projectId; }
		}

		internal static ProjectGenericObject NewProjectGenericObject(Guid projectId, GenericClass genericClass, Guid parentGenericObjectId)
		{
			// The three values are wrapped in a Criteria because DataPortal_Create takes a single
			// argument.
			return DataPortal.Create<ProjectGenericObject>(new Criteria(projectId, genericClass, parentGenericObjectId));
		}

		internal static async Task<ProjectGenericObject> GetProjectGenericObjectAsync(Guid id)
		{
			return await DataPortal.FetchAsync<ProjectGenericObject>(id);
		}

		internal static ProjectGenericObject GetProjectGenericObject(EfDbContext context, Guid id, Guid projectId)
		{
			return DataPortal.FetchChild<ProjectGenericObject>(context, id, projectId);
		}

		internal static async Task DeleteProjectGenericObjectAsync(Guid id)
		{
			await DataPortal.DeleteAsync<ProjectGenericObject>(id);
		}

		public ProjectGenericObject()
		{
		}

		[Serializable]
		private class Criteria
		{
			public Guid ProjectId { get; private set; }
			public GenericClass GenericClass { get; private set; }
			public Guid ParentGenericObjectId { get; private set; }

			public Criteria(Guid projectId, GenericClass genericClass, Guid parentGenericObjectId)
			{
				ProjectId = projectId;
				GenericClass = genericClass;
				ParentGenericObjectId = parentGenericObjectId;
			}
		}

		/// <summary>
		/// RunLocal makes the create run where it is called, with no trip through a remote data
		/// portal; the method reads no data.
		/// </summary>
		[RunLocal]
		private void DataPortal_Create(Criteria criteria)
		{
			m_projectId = criteria.ProjectId;
			// m_projectId is set first, so ParentId already returns the project while Create runs.
			Create(criteria.GenericClass, criteria.ParentGenericObjectId);
			// Rules are checked here so a new object shows its broken rules before the user edits
			// it.
			BusinessRules.CheckRules();
		}

		private void DataPortal_Fetch(Guid id)
		{
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// The object's id is enough to find its project. When no link row exists, the
				// fetch fails with the ObjectNotFound message instead of loading an object with no
				// project.
				var link = manager.DbContext.ProjectGenericObjects.FirstOrDefault(l => l.GenericObjectId == id);
				if (link == null)
					throw new InvalidOperationException(string.Format(StringsScb.ObjectNotFound, StringsScb.GenericObject, id));
				m_projectId = link.ProjectId;
				Fetch(manager.DbContext, id);
			}
		}

		/// <summary>
		/// Trusts the projectId it is given and does not read the link row; the list fetch passes
		/// its own project id for every child.
		/// </summary>
		private void Child_Fetch(EfDbContext context, Guid id, Guid projectId)
		{
			m_projectId = projectId;
			Fetch(context, id);
		}

		protected override void Insert()
		{
			// DbContextManager hands back the context already open for this connection string when
			// there is one, so a save from ProjectGenericObjects runs on the list's shared
			// context.
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var context = manager.DbContext;
				// The object first: the link row refers to it.
				UpdateGenericObject(context);
				// The link uses Id after UpdateGenericObject has run, and the same SaveChanges
				// call writes the link row.
				context.ProjectGenericObjects.Add(new Dravidor.Cooperative.DalEf.ProjectGenericObject { GenericObjectId = Id, ProjectId = m_projectId });
				context.SaveChanges();
			}
		}

		protected override void Update()
		{
			// The link row is left alone, because nothing in this class can change m_projectId
			// after fetch.
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				UpdateGenericObject(manager.DbContext);
		}

		/// <summary>
		/// The link rows go with the objects (dbo.GenericObjectDelete).
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(Guid id)
		{
			// The Transactional attribute wraps the delete in a TransactionScope.
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				manager.DbContext.GenericObjectDelete(id);
		}
	}

	/// <summary>
	/// Some generic objects of a project, edited and saved together.
	/// </summary>
	[Serializable]
	public class ProjectGenericObjects : CoreBusinessListBase<ProjectGenericObjects, ProjectGenericObject>
	{
		/// <summary>
		/// The ids are fetched in the given order, and an empty array gives an empty list.
		/// </summary>
		public static ProjectGenericObjects GetProjectGenericObjects(Guid projectId, Guid[] ids)
		{
			return DataPortal.Fetch<ProjectGenericObjects>(new Criteria(projectId, ids));
		}

		public ProjectGenericObjects()
		{
			// The set of objects is fixed by the ids used to fetch it, so the list can edit its
			// members but never add or remove any.
			AllowNew = false;
			AllowRemove = false;
		}

		public override string ToString()
		{
			return StringsScb.GenericObjects;
		}

		[Serializable]
		private class Criteria
		{
			public Guid ProjectId { get; private set; }
			public Guid[] Ids { get; private set; }

			public Criteria(Guid projectId, Guid[] ids)
			{
				ProjectId = projectId;
				Ids = ids;
			}
		}

		private void DataPortal_Fetch(Criteria criteria)
		{
			RaiseListChangedEvents = false;
			using (var manager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				// All children are read through one context, each given criteria.ProjectId without
				// checking its link row.
				foreach (var id in criteria.Ids)
					Add(ProjectGenericObject.GetProjectGenericObject(manager.DbContext, id, criteria.ProjectId));
			}
			RaiseListChangedEvents = true;
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// The manager is held open only so that every child's own GetManager call shares this
			// one context inside the TransactionScope; it is not used directly.
			using (DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
				Child_Update();
		}
	}
}
