// Stand-in for CSLA .NET (Csla.dll): read-only business objects, criteria and command objects.
// Own code written from the callers in this tree.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Csla.Core;

namespace Csla
{
    /// <summary>Base class of read-only business objects.</summary>
    [Serializable]
    public abstract class ReadOnlyBase<T> : ManagedObjectBase, INotifyPropertyChanged, ICloneable where T : ReadOnlyBase<T>
    {
        [NonSerialized] private PropertyChangedEventHandler _propertyChanged;

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property)
            => PropertyRegistry.Register<T, P>(property, null, default(P), false, RelationshipTypes.None);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName)
            => PropertyRegistry.Register<T, P>(property, friendlyName, default(P), false, RelationshipTypes.None);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, RelationshipTypes relationship)
            => PropertyRegistry.Register<T, P>(property, null, default(P), false, relationship);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName, P defaultValue)
            => PropertyRegistry.Register<T, P>(property, friendlyName, defaultValue, true, RelationshipTypes.None);

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property, string friendlyName, RelationshipTypes relationship)
            => PropertyRegistry.Register<T, P>(property, friendlyName, default(P), false, relationship);

        protected P GetProperty<P>(PropertyInfo<P> property) => (P)ReadValue(property);

        protected object GetProperty(IPropertyInfo property) => ReadValue(property);

        /// <summary>
        /// The property argument is ignored and the field comes back unchanged, so no read
        /// authorization is checked, unlike CSLA, which returns the property's default value when
        /// the caller may not read it.
        /// </summary>
        protected P GetProperty<P>(PropertyInfo<P> property, P field) => field;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(IPropertyInfo propertyInfo) => OnPropertyChanged(propertyInfo.Name);

        /// <summary>
        /// The id used for equality: objects of the same type with the same non-null id are equal.
        /// </summary>
        protected virtual object GetIdValue() => null;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null || obj.GetType() != GetType()) return false;
            object id = GetIdValue();
            return id != null && id.Equals(((ReadOnlyBase<T>)obj).GetIdValue());
        }

        public override int GetHashCode()
        {
            object id = GetIdValue();
            return id != null ? id.GetHashCode() : base.GetHashCode();
        }

        public virtual T Clone() => (T)ObjectCloner.Clone(this);

        object ICloneable.Clone() => Clone();
    }

    /// <summary>Base class of the criteria objects handed to the data portal.</summary>
    [Serializable]
    public abstract class CriteriaBase<T> : ManagedObjectBase where T : CriteriaBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> property)
            => PropertyRegistry.Register<T, P>(property, null, default(P), false, RelationshipTypes.None);
    }

    /// <summary>Base class of command objects: DataPortal.Execute runs their DataPortal_Execute.</summary>
    [Serializable]
    public abstract class CommandBase<T> : ManagedObjectBase, ICloneable where T : CommandBase<T>
    {
        protected virtual void DataPortal_Execute() => throw new NotSupportedException(GetType().Name + ": DataPortal_Execute is not implemented.");

        object ICloneable.Clone() => ObjectCloner.Clone(this);
    }
}
