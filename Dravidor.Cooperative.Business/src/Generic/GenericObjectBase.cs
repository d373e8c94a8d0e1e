using System;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The base of a generic object of an owner (e.g. a project's extended data, a child of the
    /// project; or one of a project's generic objects, saved by itself): the object (Id, name,
    /// values) and its saving. The derived type links the object to its owner in Insert/Update,
    /// writing the object itself with UpdateGenericObject.
    /// </summary>
    [Serializable]
    public abstract class GenericObjectBase<T> : CoreBusinessBase<T>, IHasId, IGenericObject where T : GenericObjectBase<T>
    {
        protected Guid m_id;

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public Guid Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// The GenericObject.Type of the objects of this kind.
        /// </summary>
        public abstract int Type { get; }

        /// <summary>
        /// The id of the owner.
        /// </summary>
        public abstract Guid ParentId { get; }

        public static readonly PropertyInfo<GenericObject> GenericObjectProperty =
            RegisterProperty<GenericObject>(p => p.GenericObject, StringsScb.GenericObject);
        public GenericObject GenericObject
        {
            get { return GetProperty(GenericObjectProperty); }
        }

        protected override object GetIdValue()
        {
            return m_id;
        }

        public override string ToString()
        {
            var genericObject = ReadProperty(GenericObjectProperty);
            return genericObject == null ? string.Empty : genericObject.ToString();
        }

        /// <summary>
        /// A new object of the class (below the parent object unless Guid.Empty).
        /// </summary>
        protected void Create(GenericClass genericClass, Guid parentGenericObjectId)
        {
            m_id = Guid.NewGuid();
            LoadProperty(GenericObjectProperty, GenericObject.NewGenericObject(m_id, genericClass, Type, parentGenericObjectId));
        }

        protected void Fetch(EfDbContext context, Guid genericObjectId)
        {
            m_id = genericObjectId;
            LoadProperty(GenericObjectProperty, GenericObject.GetGenericObject(context, genericObjectId));
        }

        /// <summary>
        /// Writes the object and its values.
        /// </summary>
        protected void UpdateGenericObject(EfDbContext context)
        {
            DataPortal.UpdateChild(ReadProperty(GenericObjectProperty), context);
        }

        protected abstract void Insert();

        protected abstract void Update();

        public async Task<IGenericObject> SaveGenericObjectAsync()
        {
            return await SaveAsync();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            Insert();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            Update();
        }

        private void Child_Insert()
        {
            Insert();
        }

        private void Child_Update()
        {
            Update();
        }

        private void Child_DeleteSelf()
        {
            GenericObject.DeleteGenericObject(m_id);
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.GenericObject; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.GenericObjects; }
        }
    }

    /// <summary>
    /// The generic objects of the owners of each GenericObjectType, as the editors reach them:
    /// those of a project (GenericObjectType.Project, ProjectGenericObject). The other owners
    /// edit theirs with themselves.
    /// </summary>
    public static class GenericObjectBase
    {
        /// <summary>
        /// A new object of the class for the owner parentId of the type (below the parent object
        /// unless Guid.Empty).
        /// </summary>
        public static IGenericObject NewGenericObject(int type, Guid parentId, GenericClass genericClass, Guid parentGenericObjectId)
        {
            CheckType(type);
            return ProjectGenericObject.NewProjectGenericObject(parentId, genericClass, parentGenericObjectId);
        }

        public static async Task<IGenericObject> GetGenericObjectAsync(Guid id, int type)
        {
            CheckType(type);
            return await ProjectGenericObject.GetProjectGenericObjectAsync(id);
        }

        /// <summary>
        /// Deletes the object with its values and the objects below it.
        /// </summary>
        public static async Task DeleteGenericObjectAsync(Guid id, int type)
        {
            CheckType(type);
            await ProjectGenericObject.DeleteProjectGenericObjectAsync(id);
        }

        private static void CheckType(int type)
        {
            if (type != (int)GenericObjectType.Project)
                throw new NotSupportedException(string.Format(StringsScb.GenericObjectTypeNotEditable, type));
        }
    }
}
