// Stand-in for SQL Server's storage: each database is a SQLite file named after the database,
// in the data folder that the TELRIREX_DATA environment variable names (default: TelriRex/Data
// in the user's local application data folder).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
	static class DataFolder
	{
		public const string SETTING_NAME = "TELRIREX_DATA";
		const string FILE_EXTENSION = ".db";

		static readonly HashSet<string> s_prepared = new HashSet<string>(StringComparer.Ordinal);

		/// <summary>
		/// The folder that holds the database files.
		/// </summary>
		public static string Path
		{
			get
			{
				var path = Environment.GetEnvironmentVariable(SETTING_NAME);
				if (string.IsNullOrEmpty(path))
					path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TelriRex", "Data");
				return path;
			}
		}

		/// <summary>
		/// The file of a database name.
		/// </summary>
		public static string GetFileName(string databaseName)
		{
			foreach (var c in System.IO.Path.GetInvalidFileNameChars())
				databaseName = databaseName.Replace(c, '_');
			return System.IO.Path.Combine(Path, databaseName + FILE_EXTENSION);
		}

		/// <summary>
		/// Reads the database name and Enlist from a SQL Server connection string, or the file
		/// from the SQLite form that SqlConnection.ConnectionString gives.
		/// </summary>
		internal static void Parse(string connectionString, out string databaseName, out string fileName, out bool enlist)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			object value;
			enlist = !builder.TryGetValue("Enlist", out value) || !string.Equals(value.ToString(), "false", StringComparison.OrdinalIgnoreCase);
			if (builder.TryGetValue("Initial Catalog", out value) || builder.TryGetValue("Database", out value))
			{
				databaseName = value.ToString();
				fileName = GetFileName(databaseName);
			}
			else if (builder.TryGetValue("Data Source", out value) && value.ToString().EndsWith(FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
			{
				fileName = value.ToString();
				databaseName = System.IO.Path.GetFileNameWithoutExtension(fileName);
			}
			else
			{
				databaseName = "master";
				fileName = GetFileName(databaseName);
			}
		}

		internal static string ToSqliteConnectionString(string fileName)
		{
			return new SqliteConnectionStringBuilder { DataSource = fileName, ForeignKeys = true }.ToString();
		}

		/// <summary>
		/// Opens a connection to the file, creating the folder and an empty database as needed.
		/// The first open in the process switches the file to write-ahead logging, so that readers
		/// outside a transaction do not block its commit.
		/// </summary>
		internal static SqliteConnection OpenSqliteConnection(string fileName)
		{
			var directory = System.IO.Path.GetDirectoryName(fileName);
			if (!string.IsNullOrEmpty(directory))
				Directory.CreateDirectory(directory);
			var connection = new SqliteConnection(ToSqliteConnectionString(fileName));
			try
			{
				connection.Open();
				bool prepare;
				lock (s_prepared)
					prepare = s_prepared.Add(fileName);
				if (prepare)
				{
					using (var command = connection.CreateCommand())
					{
						command.CommandText = "PRAGMA journal_mode=WAL";
						command.ExecuteNonQuery();
					}
				}
			}
			catch
			{
				connection.Dispose();
				throw;
			}
			return connection;
		}
	}
}
