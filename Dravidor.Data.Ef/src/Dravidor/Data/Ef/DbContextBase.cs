using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Base of the EF Core contexts: stamps LastChanged on save, attaches detached rows as
	/// modified, deletes by primary key without loading the row, and queues commands for one
	/// batch save.
	/// </summary>
	public abstract class DbContextBase : DbContext
	{
		BatchProcessor m_batchProcessor;

		protected DbContextBase()
		{
		}

		protected DbContextBase(DbContextOptions options)
			: base(options)
		{
		}

		/// <summary>
		/// The derived context binds the connection string to its provider in OnConfiguring.
		/// </summary>
		protected DbContextBase(string connectionString)
		{
		}

		/// <summary>
		/// Commands queued for one save by <see cref="Ef.BatchProcessor.SaveChanges"/>.
		/// </summary>
		public BatchProcessor BatchProcessor
		{
			get
			{
				if (m_batchProcessor == null)
					m_batchProcessor = new BatchProcessor(this);
				return m_batchProcessor;
			}
		}

		public override int SaveChanges(bool acceptAllChangesOnSuccess)
		{
			StampLastChanged();
			return base.SaveChanges(acceptAllChangesOnSuccess);
		}

		public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default(CancellationToken))
		{
			StampLastChanged();
			return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
		}

		/// <summary>
		/// Every row inserted or updated gets the current time as its LastChanged; the value the
		/// row was attached with stays the original one that the update compares with.
		/// </summary>
		void StampLastChanged()
		{
			var now = DateTime.Now;
			foreach (var entry in ChangeTracker.Entries<LastChangedBase>())
			{
				if (entry.State == EntityState.Added || entry.State == EntityState.Modified)
					entry.Entity.LastChanged = now;
			}
		}

		public SqlParameter NewSqlParameter(string parameterName, object value)
		{
			return new SqlParameter(parameterName, value ?? DBNull.Value);
		}

		/// <summary>
		/// Attaches a row that was built from a business object: every column is written by the
		/// next SaveChanges.
		/// </summary>
		public void AttachAsModified(object entity)
		{
			Entry(entity).State = EntityState.Modified;
		}

		public void AttachAsModified<T>(T entity) where T : class
		{
			Entry(entity).State = EntityState.Modified;
		}

		/// <summary>
		/// Deletes the row of type T with the given primary key at once, without loading it.
		/// </summary>
		public int DeleteByPK<T>(object primaryKey) where T : class
		{
			var sql = DeleteByPKSql(typeof(T), primaryKey);
			return Database.ExecuteSqlRaw(sql, primaryKey);
		}

		public int DeleteByPK<T, K>(K primaryKey) where T : class
		{
			return DeleteByPK<T>((object)primaryKey);
		}

		/// <summary>
		/// The DELETE text for one row by primary key, with the key as parameter {0}. A tracked
		/// instance of that row is detached.
		/// </summary>
		internal string DeleteByPKSql(Type type, object primaryKey)
		{
			var entityType = FindEntityType(type);
			var key = entityType.FindPrimaryKey().Properties.Single();
			foreach (var entry in ChangeTracker.Entries().Where(e => e.Metadata == entityType).ToList())
			{
				if (Equals(entry.Property(key.Name).CurrentValue, primaryKey))
					entry.State = EntityState.Detached;
			}
			var helper = this.GetService<ISqlGenerationHelper>();
			return "DELETE FROM " + GetTableDefinition(type).TableName + " WHERE " + helper.DelimitIdentifier(key.GetColumnName()) + " = {0}";
		}

		public EfTableDefinition GetTableDefinition(Type type)
		{
			var entityType = FindEntityType(type);
			var helper = this.GetService<ISqlGenerationHelper>();
			return new EfTableDefinition(entityType.ClrType, helper.DelimitIdentifier(entityType.GetTableName(), entityType.GetSchema()));
		}

		IEntityType FindEntityType(Type type)
		{
			var entityType = Model.FindEntityType(type);
			if (entityType == null)
				throw new ArgumentException("The type " + type.FullName + " is not an entity type of " + GetType().FullName + ".", "type");
			return entityType;
		}
	}
}
