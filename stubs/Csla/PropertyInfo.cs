// Stand-in for CSLA .NET (Csla.dll): property metadata and the per-object store of managed
// property values. Own code written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Csla.Core;

namespace Csla
{
    /// <summary>How a registered property relates to its owner.</summary>
    [Flags]
    public enum RelationshipTypes
    {
        None = 0,
        Child = 1,
        LazyLoad = 2,
        /// <summary>The value lives in a field of the business class, not in the field manager.</summary>
        PrivateField = 4
    }

    /// <summary>Metadata of one registered property.</summary>
    [Serializable]
    public class PropertyInfo<T> : IPropertyInfo
    {
        private readonly string _friendlyName;

        public PropertyInfo(string name, string friendlyName, T defaultValue, RelationshipTypes relationship)
        {
            Name = name;
            _friendlyName = friendlyName;
            DefaultValue = defaultValue;
            RelationshipType = relationship;
        }

        public string Name { get; }

        /// <summary>The display name, or the property name when none was registered.</summary>
        public string FriendlyName => string.IsNullOrEmpty(_friendlyName) ? Name : _friendlyName;

        public Type Type => typeof(T);

        public T DefaultValue { get; }

        object IPropertyInfo.DefaultValue => DefaultValue;

        public RelationshipTypes RelationshipType { get; }

        public override string ToString() => Name;
    }
}

namespace Csla.Core
{
    /// <summary>Metadata of a registered property, independent of its type.</summary>
    public interface IPropertyInfo
    {
        string Name { get; }
        string FriendlyName { get; }
        Type Type { get; }
        object DefaultValue { get; }
        RelationshipTypes RelationshipType { get; }
    }

    /// <summary>The properties registered per business type (RegisterProperty).</summary>
    internal static class PropertyRegistry
    {
        private static readonly Dictionary<Type, List<IPropertyInfo>> s_registered = new Dictionary<Type, List<IPropertyInfo>>();

        public static PropertyInfo<P> Register<T, P>(Expression<Func<T, object>> property, string friendlyName, P defaultValue, bool hasDefault, RelationshipTypes relationship)
        {
            Expression body = property.Body;
            while (body is UnaryExpression unary) body = unary.Operand;
            string name = ((MemberExpression)body).Member.Name;
            // A string defaults to empty rather than null, which suits data binding.
            if (!hasDefault && typeof(P) == typeof(string)) defaultValue = (P)(object)string.Empty;
            var info = new PropertyInfo<P>(name, friendlyName, defaultValue, relationship);
            lock (s_registered)
            {
                if (!s_registered.TryGetValue(typeof(T), out var list))
                    s_registered[typeof(T)] = list = new List<IPropertyInfo>();
                list.Add(info);
            }
            return info;
        }

        /// <summary>All properties registered for the type and its bases, bases first.</summary>
        public static List<IPropertyInfo> GetAll(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);
            // Static fields are initialised lazily; running the class constructors registers them.
            foreach (Type t in chain)
                if (!t.ContainsGenericParameters) RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            var result = new List<IPropertyInfo>();
            lock (s_registered)
            {
                foreach (Type t in chain)
                    if (s_registered.TryGetValue(t, out var list)) result.AddRange(list);
            }
            return result;
        }
    }
}

namespace Csla.Core.FieldManager
{
    /// <summary>Values of the managed properties of one object, by property name.</summary>
    [Serializable]
    public class FieldDataManager
    {
        internal Dictionary<string, object> Values = new Dictionary<string, object>();

        /// <summary>True once a value was loaded or set (used for lazy loading).</summary>
        public bool FieldExists(IPropertyInfo property) => Values.ContainsKey(property.Name);

        /// <summary>The child business objects and lists held in managed properties.</summary>
        public List<object> GetChildren()
        {
            var children = new List<object>();
            foreach (object value in Values.Values)
                if (value is ITrackStatus) children.Add(value);
            return children;
        }

        internal object Get(IPropertyInfo property) => Values.TryGetValue(property.Name, out object value) ? value : property.DefaultValue;
    }
}
