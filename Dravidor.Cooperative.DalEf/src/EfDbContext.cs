/*
 * An EF Core context for SQL Server that maps the entities of this namespace, gives four of them
 * two-property keys and turns on lazy-loading proxies. Deletes and parent changes run through dbo
 * stored procedures with parameters. For extension deletes, it reads every procedure name from
 * StoredProcedureView once per connection string and caches it in static dictionaries shared by
 * all instances. It then runs each procedure whose name has an underscore at index 3 followed by
 * the requested name.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Dravidor.Data.Ef;

namespace Dravidor.Cooperative.DalEf
{
	public class EfDbContext : DbContextBase
	{
		public const string ENTITY_CONTAINER_NAME = "EfDbContext";

		/// <summary>
		/// Only the string constructor sets this; when it is null, OnConfiguring adds no provider,
		/// so the provider must come from elsewhere, such as the options passed to the options
		/// constructor.
		/// </summary>
		string m_connectionString = null;

		public EfDbContext()
			: base()
		{
			// Default constructor
		}

		public EfDbContext(DbContextOptions options)
			: base(options)
		{
		}

		public EfDbContext(string connectionString)
			: base(connectionString)
		{
			m_connectionString = connectionString;
		}

		protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
		{
			base.OnConfiguring(optionsBuilder);

			// Proxies make the virtual navigation properties on the entities load on first access
			// instead of needing Include.
			optionsBuilder.UseLazyLoadingProxies(true);

			if (m_connectionString != null)
				optionsBuilder.UseSqlServer(m_connectionString);
		}

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// Runs the base configuration first; the HasKey calls below then key rows by a pair,
			// e.g. one GenericObjectProperty row per object and class property.
			base.OnModelCreating(modelBuilder);

			// Composite Keys
			modelBuilder.Entity<GenericObjectProperty>().HasKey(x => new { GenericObjectId = x.GenericObjectId, GenericClassPropertyId = x.GenericClassPropertyId });
			// One OldId can appear once per Type, not once in the whole table.
			modelBuilder.Entity<IdentityMap>().HasKey(x => new { Type = x.Type, OldId = x.OldId });
			modelBuilder.Entity<ReportTemplateField>().HasKey(x => new { ReportTemplateId = x.ReportTemplateId, Field = x.Field });
			modelBuilder.Entity<ReportTemplateOption>().HasKey(x => new { ReportTemplateId = x.ReportTemplateId, Option = x.Option });
		}

		// ENTITY

		public virtual DbSet<CommonString> CommonStrings { get; set; }
		public virtual DbSet<DrawingBase> DrawingBases { get; set; }
		public virtual DbSet<IdentityMap> IdentityMaps { get; set; }
		public virtual DbSet<JobBase> JobBases { get; set; }
		public virtual DbSet<ModelBase> ModelBases { get; set; }
		public virtual DbSet<ProductVersion> ProductVersions { get; set; }
		public virtual DbSet<ProjectBase> ProjectBases { get; set; }
		public virtual DbSet<ReportTemplate> ReportTemplates { get; set; }
		public virtual DbSet<ReportTemplateField> ReportTemplateFields { get; set; }
		public virtual DbSet<ReportTemplateOption> ReportTemplateOptions { get; set; }
		public virtual DbSet<SiteConfigurationBase> SiteConfigurationBases { get; set; }
		public virtual DbSet<SiteConfigurationFolder> SiteConfigurationFolders { get; set; }

		// GENERIC CLASS ENTITY

		public virtual DbSet<CategoricalDataType> CategoricalDataTypes { get; set; }
		public virtual DbSet<CategoricalDataTypeValue> CategoricalDataTypeValues { get; set; }
		public virtual DbSet<GenericClass> GenericClasses { get; set; }
		public virtual DbSet<GenericClassProperty> GenericClassProperties { get; set; }
		public virtual DbSet<GenericObject> GenericObjects { get; set; }
		public virtual DbSet<GenericObjectProperty> GenericObjectProperties { get; set; }
		public virtual DbSet<GenericObjectView> GenericObjectViews { get; set; }
		public virtual DbSet<ProjectGenericObject> ProjectGenericObjects { get; set; }
		public virtual DbSet<ProjectGenericObjectView> ProjectGenericObjectViews { get; set; }
		public virtual DbSet<PropertyType> PropertyTypes { get; set; }
		public virtual DbSet<UnitType> UnitTypes { get; set; }

		// STORED PROCEDURE

		public virtual DbSet<StoredProcedureView> StoredProcedureViews { get; set; }

		/// <summary>
		/// Returns the count ExecuteSqlRaw reports. It does not run the extension procedures for
		/// jobs; DeleteByExtensionStoredProcedure does that.
		/// </summary>
		public int JobDelete(System.Guid id)
		{
			return this.Database.ExecuteSqlRaw("dbo.JobDelete @Id", new object[] { new Microsoft.Data.SqlClient.SqlParameter("@Id", id) });
		}

		public int ModelDelete(System.Guid id)
		{
			return this.Database.ExecuteSqlRaw("dbo.ModelDelete @Id", new object[] { new Microsoft.Data.SqlClient.SqlParameter("@Id", id) });
		}

		public int ProjectDelete(System.Guid id)
		{
			return this.Database.ExecuteSqlRaw("dbo.ProjectDelete @Id", new object[] { new Microsoft.Data.SqlClient.SqlParameter("@Id", id) });
		}

		public int GenericObjectDelete(System.Guid id)
		{
			return this.Database.ExecuteSqlRaw("dbo.GenericObjectDelete @Id", new object[] { new Microsoft.Data.SqlClient.SqlParameter("@Id", id) });
		}

		/// <summary>
		/// The procedure takes its arguments by position, so the order in this text must match the
		/// procedure's parameter order.
		/// </summary>
		public int GenericObjectPropertyDelete(System.Guid genericObjectId, System.Guid genericClassPropertyId)
		{
			return this.Database.ExecuteSqlRaw("dbo.GenericObjectPropertyDelete @GenericObjectId, @GenericClassPropertyId", new object[] { this.NewSqlParameter("@GenericObjectId", genericObjectId), this.NewSqlParameter("@GenericClassPropertyId", genericClassPropertyId) });
		}

		/// <summary>
		/// The change goes straight to the database, so a GenericObject already loaded in this
		/// context keeps its old ParentGenericObjectId until reloaded.
		/// </summary>
		public int GenericObjectUpdateParentGenericObjectId(System.Guid id, System.Guid? parentGenericObjectId)
		{
			return this.Database.ExecuteSqlRaw("dbo.GenericObjectUpdateParentGenericObjectId @Id, @ParentGenericObjectId", new object[] { this.NewSqlParameter("@Id", id), this.NewSqlParameter("@ParentGenericObjectId", parentGenericObjectId) });
		}

		public int ReportTemplateFieldDelete(System.Guid reportTemplateId, int field)
		{
			return this.Database.ExecuteSqlRaw("dbo.ReportTemplateFieldDelete @ReportTemplateId, @Field", new object[] { this.NewSqlParameter("@ReportTemplateId", reportTemplateId), this.NewSqlParameter("@Field", field) });
		}

		public int ReportTemplateOptionDelete(System.Guid reportTemplateId, int option)
		{
			return this.Database.ExecuteSqlRaw("dbo.ReportTemplateOptionDelete @ReportTemplateId, @Option", new object[] { this.NewSqlParameter("@ReportTemplateId", reportTemplateId), this.NewSqlParameter("@Option", option) });
		}

		// EXTENSION

		static System.Collections.Generic.Dictionary<string, string[]> s_storedProcedureNames = new System.Collections.Generic.Dictionary<string, string[]>();
		/// <summary>
		/// Keyed by connection string, a colon and the lowercased procedure name, e.g.
		/// "&lt;conn&gt;:jobdelete"; each entry holds the matching extension names, or an empty
		/// array when none match. s_storedProcedureNames holds all procedure names per connection
		/// string. Both are static, so every instance in the process shares them, and entries are
		/// never refreshed.
		/// </summary>
		static System.Collections.Generic.Dictionary<string, string[]> s_extensionStoredProcedureNames = new System.Collections.Generic.Dictionary<string, string[]>();
		static System.StringComparer s_stringComparer = System.StringComparer.CurrentCultureIgnoreCase;

		public enum ExtensionTable
		{
			Project,
			Job,
			Model,
		}

		/// <summary>
		/// Returns the cached array itself, so callers must not change it. A null
		/// storedProcedureName throws at ToLower.
		/// </summary>
		public string[] GetExtensionStoredProcedureNames(string storedProcedureName)
		{
			var connectionString = this.Database.GetDbConnection().ConnectionString;
			string[] storedProcedureNames = null;
			// The lock covers only the if statement that follows; the first caller for a
			// connection string queries all names from StoredProcedureView.
			lock (s_storedProcedureNames)
			if (!s_storedProcedureNames.TryGetValue(connectionString, out storedProcedureNames))
			{
				storedProcedureNames = this.StoredProcedureViews.Select(s => s.Name).ToArray();
				s_storedProcedureNames[connectionString] = storedProcedureNames;
			}

			var key = connectionString + ":" + storedProcedureName.ToLower();
			string[] extensionStoredProcedureNames = null;
			lock (s_extensionStoredProcedureNames)
			if (!s_extensionStoredProcedureNames.TryGetValue(key, out extensionStoredProcedureNames))
			{
				var nameList = new System.Collections.Generic.List<string>();
				foreach (var sn in storedProcedureNames)
				{
					// Skips names of four characters or fewer, which also keeps sn[3] in range.
					if (sn.Length <= 4)
						continue;

					// For example, "ext_JobDelete" has '_' at index 3 and Substring(4) gives
					// "JobDelete", so it matches "JobDelete". "dbo.JobDelete" fails here because
					// index 3 is '.'.
					if (sn[3] != '_')
						continue;

					string name = sn.Substring(4);
					if (!s_stringComparer.Equals(name, storedProcedureName))
						continue;

					nameList.Add(sn);
				}

				extensionStoredProcedureNames = nameList.ToArray();
				// Add runs under the same lock as the lookup, so no other thread can have
				// inserted the key in between.
				s_extensionStoredProcedureNames.Add(key, extensionStoredProcedureNames);
			}
			return extensionStoredProcedureNames;
		}

		/// <summary>
		/// table.ToString() gives the member name, so ExtensionTable.Model searches for names like
		/// "xyz_ModelDelete".
		/// </summary>
		public void DeleteByExtensionStoredProcedure<P>(EfDbContext.ExtensionTable table, P primaryKey)
		{
			this.DeleteByExtensionStoredProcedure(table.ToString(), primaryKey);
		}

		/// <summary>
		/// Runs each match with primaryKey as its one positional argument, in the order the
		/// unsorted StoredProcedureView query returned them. With no match it does nothing. A
		/// failure stops the loop, and earlier procedures keep their effect unless the caller wraps
		/// this in a transaction.
		/// </summary>
		public void DeleteByExtensionStoredProcedure<P>(string tableName, P primaryKey)
		{
			var storedProcedureName = tableName + "Delete";
			var extensionStoredProcedureNames = GetExtensionStoredProcedureNames(storedProcedureName);
			foreach (var sn in extensionStoredProcedureNames)
				this.Database.ExecuteSqlRaw(sn + " @p0", new object[] { this.NewSqlParameter("@p0", primaryKey) });
		}
	}
}
