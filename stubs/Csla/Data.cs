// Stand-in for CSLA .NET (Csla.dll, Csla.Data.EntityFrameworkCore.dll): DbContextManager, which
// shares one DbContext per context type and connection string among the calls of a data portal
// operation, and ObjectAdapter, which copies objects into DataTables. Own code written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;

namespace Csla.Data
{
    /// <summary>Copies the public properties of objects into the rows of a DataTable.</summary>
    public class ObjectAdapter
    {
        /// <summary>Adds a row per item of the source (a list or one object) to the named table.</summary>
        public void Fill(DataSet dataSet, string tableName, object source)
        {
            DataTable table = dataSet.Tables[tableName] ?? dataSet.Tables.Add(tableName);
            Fill(table, source);
        }

        private void Fill(DataTable table, object source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (source is IListSource listSource) source = listSource.GetList();
            IList items = source is IEnumerable enumerable && !(source is string)
                ? enumerable.Cast<object>().ToList()
                : new List<object> { source };
            Type itemType = ItemType(source) ?? items.Cast<object>().FirstOrDefault()?.GetType();
            if (itemType == null) return;

            var properties = itemType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            foreach (var property in properties)
                if (!table.Columns.Contains(property.Name)) table.Columns.Add(property.Name);

            table.BeginLoadData();
            foreach (object item in items)
            {
                DataRow row = table.NewRow();
                foreach (var property in properties)
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            table.EndLoadData();
        }

        private static Type ItemType(object source)
        {
            if (!(source is IEnumerable) || source is string) return source.GetType();
            return Utilities.GetChildItemType(source.GetType());
        }
    }
}

namespace Csla.Data.EntityFrameworkCore
{
    /// <summary>
    /// One DbContext (made through C's constructor taking the connection string) shared by the
    /// nested GetManager calls of a data portal operation; disposed with the last manager.
    /// </summary>
    public class DbContextManager<C> : IDisposable where C : DbContext
    {
        private readonly string _key;
        private readonly Dictionary<string, object> _items;
        private readonly IDisposable _scope;
        private int _refCount;

        private DbContextManager(string connectionString, string key, Dictionary<string, object> items, IDisposable scope)
        {
            _key = key;
            _items = items;
            _scope = scope;
            DbContext = string.IsNullOrEmpty(connectionString)
                ? (C)Activator.CreateInstance(typeof(C))
                : (C)Activator.CreateInstance(typeof(C), connectionString);
        }

        public C DbContext { get; }

        public static DbContextManager<C> GetManager(string connectionString)
        {
            // Outside a data portal call the first manager opens the context its nested calls share.
            IDisposable scope = PortalContext.Enter();
            var items = PortalContext.Items;
            string key = "__ctx:" + typeof(C).FullName + ":" + connectionString;
            lock (items)
            {
                if (!(items.TryGetValue(key, out object existing) && existing is DbContextManager<C> manager))
                    items[key] = manager = new DbContextManager<C>(connectionString, key, items, scope);
                manager._refCount++;
                return manager;
            }
        }

        public void Dispose()
        {
            lock (_items)
            {
                if (--_refCount > 0) return;
                _items.Remove(_key);
            }
            DbContext.Dispose();
            _scope?.Dispose();
        }
    }
}

namespace Csla.Data.EF6
{
    /// <summary>The files that name the EF6 manager get the same shared EF Core context.</summary>
    public class DbContextManager<C> : IDisposable where C : DbContext
    {
        private readonly EntityFrameworkCore.DbContextManager<C> _manager;

        private DbContextManager(EntityFrameworkCore.DbContextManager<C> manager)
        {
            _manager = manager;
        }

        public C DbContext => _manager.DbContext;

        public static DbContextManager<C> GetManager(string connectionString)
            => new DbContextManager<C>(EntityFrameworkCore.DbContextManager<C>.GetManager(connectionString));

        public void Dispose() => _manager.Dispose();
    }
}
