using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;
using Microsoft.EntityFrameworkCore;

namespace Dravidor.Cooperative.Business
{
	/// <summary>
	/// Brings the database of the current connection string to the version a product needs. The
	/// product's scripts are embedded in its data assembly (the loaded or referenced assembly whose
	/// name holds the product name and that carries a "*.Scripts.Schema.sql" resource): Schema.sql,
	/// Procedures.sql and Seed.sql create the database on an empty one, and the ProductVersion row
	/// that Seed.sql writes for the product is the version the program needs. The database's
	/// version is its ProductVersion row of that name; a database without one is new. The update
	/// runs as a BackgroundWorker (progress in percent of the scripts run).
	/// </summary>
	public class DatabaseUpdater : BackgroundWorker
	{
		private const string SCRIPTS = ".Scripts.";
		private const string SQL = ".sql";
		private static readonly string[] s_createScripts = { "Schema", "Procedures", "Seed" };

		private readonly Assembly m_scriptAssembly;
		private readonly string m_scriptPrefix;

		public static DatabaseUpdater NewDatabaseUpdater(string productName)
		{
			return new DatabaseUpdater(productName, ConnectionStringHelper.ConnectionString);
		}

		public DatabaseUpdater(string productName, string connectionString)
		{
			ProductName = productName;
			ConnectionString = connectionString;
			WorkerReportsProgress = true;
			m_scriptAssembly = FindScriptAssembly(productName, out m_scriptPrefix);
			if (m_scriptAssembly != null)
				ProgramVersion = ReadSeedVersion(productName, ReadScript(m_scriptAssembly, m_scriptPrefix + "Seed" + SQL));
			DatabaseVersion = ReadDatabaseVersion(productName, connectionString);
		}

		public string ProductName { get; private set; }

		public string ConnectionString { get; private set; }

		/// <summary>
		/// The version of the ProductVersion row of the product; null for a new database.
		/// </summary>
		public Version DatabaseVersion { get; private set; }

		/// <summary>
		/// The version the product's scripts build the database to; null when they are not found.
		/// </summary>
		public Version ProgramVersion { get; private set; }

		public bool IsDatabaseNew
		{
			get { return DatabaseVersion == null; }
		}

		/// <summary>
		/// A new database, or one older than the program needs.
		/// </summary>
		public bool IsUpdateRequired
		{
			get { return DatabaseVersion == null || (ProgramVersion != null && DatabaseVersion < ProgramVersion); }
		}

		/// <summary>
		/// The database is newer than this program: another program has updated it.
		/// </summary>
		public bool IsProgramUpdateRequired
		{
			get { return DatabaseVersion != null && ProgramVersion != null && DatabaseVersion > ProgramVersion; }
		}

		/// <summary>
		/// Runs the update in the calling thread: a new database is created by the product's
		/// scripts, in one transaction. The versions are read again afterwards.
		/// </summary>
		public void Update()
		{
			Update(null);
		}

		protected override void OnDoWork(DoWorkEventArgs e)
		{
			base.OnDoWork(e);
			Update(percent => ReportProgress(percent));
			e.Result = DatabaseVersion;
		}

		private void Update(Action<int> reportProgress)
		{
			if (!IsUpdateRequired) return;
			if (m_scriptAssembly == null)
				throw new InvalidOperationException(string.Format("The database scripts of {0} are not found.", ProductName));
			if (!IsDatabaseNew)
				throw new NotSupportedException(string.Format("{0} has no script that updates a database from version {1} to version {2}.", ProductName, DatabaseVersion, ProgramVersion));

			using (var context = new EfDbContext(ConnectionString))
			using (var transaction = context.Database.BeginTransaction())
			{
				for (int i = 0; i < s_createScripts.Length; i++)
				{
					var script = ReadScript(m_scriptAssembly, m_scriptPrefix + s_createScripts[i] + SQL);
					DatabaseScriptRunnerBase.RunScript(context, script, false);
					reportProgress?.Invoke((i + 1) * 100 / s_createScripts.Length);
				}
				transaction.Commit();
			}
			DatabaseVersion = ReadDatabaseVersion(ProductName, ConnectionString);
		}

		/// <summary>
		/// The ProductVersion row of the product; null when the database has none (or no
		/// ProductVersion table: a new database).
		/// </summary>
		private static Version ReadDatabaseVersion(string productName, string connectionString)
		{
			try
			{
				using (var context = new EfDbContext(connectionString))
				{
					var row = context.ProductVersions.AsNoTracking().FirstOrDefault(p => p.Name == productName);
					return row == null ? null : new Version(row.Major, row.Minor, row.Build, row.Revision);
				}
			}
			catch (DbException)
			{
				return null;
			}
		}

		/// <summary>
		/// The version of the product's row that the seed script inserts into ProductVersion.
		/// </summary>
		internal static Version ReadSeedVersion(string productName, string seedScript)
		{
			var match = Regex.Match(seedScript,
				@"INSERT\s+INTO\s+(?:\[?dbo\]?\.)?\[?ProductVersion\]?\s*\(\s*\[?Name\]?\s*,\s*\[?Major\]?\s*,\s*\[?Minor\]?\s*,\s*\[?Build\]?\s*,\s*\[?Revision\]?[^)]*\)\s*VALUES\s*\(\s*N?'"
				+ Regex.Escape(productName) + @"'\s*,\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)",
				RegexOptions.IgnoreCase);
			if (!match.Success) return null;
			return new Version(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value), int.Parse(match.Groups[3].Value), int.Parse(match.Groups[4].Value));
		}

		/// <summary>
		/// The assembly whose name holds the product name and that carries the product's scripts:
		/// among the loaded assemblies, then among the assemblies they reference.
		/// </summary>
		private static Assembly FindScriptAssembly(string productName, out string scriptPrefix)
		{
			var loaded = AppDomain.CurrentDomain.GetAssemblies();
			foreach (var assembly in loaded)
			{
				if (IsScriptAssembly(assembly, productName, out scriptPrefix))
					return assembly;
			}
			var names = new HashSet<string>(loaded.Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
			foreach (var assembly in loaded)
			{
				if (assembly.IsDynamic) continue;
				foreach (var reference in assembly.GetReferencedAssemblies())
				{
					if (reference.Name.IndexOf(productName, StringComparison.OrdinalIgnoreCase) < 0 || !names.Add(reference.Name)) continue;
					Assembly referenced;
					try
					{
						referenced = Assembly.Load(reference);
					}
					catch (IOException)
					{
						continue;
					}
					if (IsScriptAssembly(referenced, productName, out scriptPrefix))
						return referenced;
				}
			}
			scriptPrefix = null;
			return null;
		}

		private static bool IsScriptAssembly(Assembly assembly, string productName, out string scriptPrefix)
		{
			scriptPrefix = null;
			if (assembly.IsDynamic || assembly.GetName().Name.IndexOf(productName, StringComparison.OrdinalIgnoreCase) < 0)
				return false;
			string schema = SCRIPTS + s_createScripts[0] + SQL;
			foreach (var name in assembly.GetManifestResourceNames())
			{
				if (name.EndsWith(schema, StringComparison.OrdinalIgnoreCase))
				{
					scriptPrefix = name.Substring(0, name.Length - s_createScripts[0].Length - SQL.Length);
					return true;
				}
			}
			return false;
		}

		private static string ReadScript(Assembly assembly, string resourceName)
		{
			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				if (stream == null)
					throw new FileNotFoundException(string.Format("The database script {0} is not found.", resourceName));
				using (var reader = new StreamReader(stream))
					return reader.ReadToEnd();
			}
		}
	}
}
