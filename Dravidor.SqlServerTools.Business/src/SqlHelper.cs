/*
 * Static helpers that find local SQL Server instances and their folders in the Registry, query
 * databases over a connection string, read logical file names from a backup, and build sqlcmd
 * paths and arguments. Instance names are read once and cached in s_instanceNames, and the
 * instance checks in the task classes go through InstanceNameExists. Name comparisons share one
 * case-insensitive, current-culture comparer. Registry lookups throw a plain Exception when a key
 * or value is missing. The only exception is the per-version tools lookups, which return null so
 * the caller can try the next view or version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.Data.SqlClient;
using Microsoft.Win32;
using System.Reflection;

namespace Dravidor.SqlServerTools.Business
{
  /// <summary>
  /// SQL Server static helper class for SQL Server instances, databases and files.
  /// </summary>
  public static class SqlHelper
  {
    #region Fields

    // Instance names.
    private static string[] s_instanceNames = null;

    // String comparer used for instance and database names.
    private static StringComparer s_comparer = StringComparer.CurrentCultureIgnoreCase;

    // Registry keys.
    private const string REGISTRY_INSTANCE_NAMES = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
    /// <summary>
    /// Root key under HKLM; GetInstanceFolder appends the instance id and Setup to it.
    /// </summary>
    private const string REGISTRY_SQL_SERVER = @"SOFTWARE\Microsoft\Microsoft SQL Server";

    // Database file extensions.
    public const string DOT_SQL = ".sql";

    // SQL symbols.
    public const string GO = "GO";

    // SQL Server setup info.
    public const string SQLPATH = "SQLPath";

    #endregion

    #region Methods

    /// <summary>
    /// Creates a temp folder.
    /// </summary>
    public static string CreateTempFolder()
    {
      // Get temp folder path and create it.
      string tempFolder = global::System.IO.Path.GetTempPath();
      // Directory.CreateDirectory creates any missing parent folders and does nothing when the
      // folder already exists, so repeated calls return the same path.
      tempFolder = global::System.IO.Path.Combine(tempFolder, Configuration.CompanyBackslashProduct);
      global::System.IO.Directory.CreateDirectory(tempFolder);
      return tempFolder;
    }

    /// <summary>
    /// Matches case-insensitively against the cached list. When the list can't be read (null),
    /// every name is accepted, so the instance rules add no error and DataPortal_Create keeps the
    /// configured name; an empty list, by contrast, rejects every name.
    /// </summary>
    public static bool InstanceNameExists(string instanceName)
    {
      string[] instanceNames = TryGetInstanceNames();
      if (instanceNames == null)
        return true;

      foreach (string name in instanceNames)
        if (s_comparer.Equals(name, instanceName))
          return true;

      return false;
    }

    /// <summary>
    /// Returns local SQL Server instance names as read from the Registry.
    /// If the SQL Server instance names could not be read from the Registry, null is returned.
    /// </summary>
    public static string[] TryGetInstanceNames()
    {
      // Caches only a non-null result, so a failed lookup is retried on the next call; once the
      // names are read, instances added later aren't seen for the life of the process.
      if (s_instanceNames == null)
        s_instanceNames = Dravidor.SqlClient.SqlHelper.TryGetLocalInstanceNames();

      return s_instanceNames;
    }

    /// <summary>
    /// Checks if a SQL Server database exists on the specified connection.
    /// </summary>
    public static bool DatabaseExists(string connectionString, string databaseName)
    {
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        connection.Open();
        using (SqlCommand command = connection.CreateCommand())
        {
          command.CommandType = CommandType.Text;
          // The name is sent as a parameter, not spliced into the text; ExecuteScalar returns null
          // when no row matches, which becomes false.
          command.CommandText = "SELECT 1 FROM sys.databases WHERE name = @databaseName";
          // A null name is converted to DBNull.Value, the form SqlClient uses for a SQL NULL
          // parameter.
          command.Parameters.AddWithValue("@databaseName", (object)databaseName ?? DBNull.Value);
          object result = command.ExecuteScalar();
          return result != null;
        }
      }
    }

    /// <summary>
    /// Returns the SQL Server database names on the specified connection.
    /// </summary>
    public static string[] GetDatabaseNames(string connectionString)
    {
      List<string> databaseNames = new List<string>();
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        connection.Open();
        using (SqlCommand command = connection.CreateCommand())
        {
          command.CommandType = CommandType.Text;
          // Leaves out the four system databases and any distribution database; there is no ORDER
          // BY, so the order of names isn't fixed.
          command.CommandText = "SELECT name FROM sys.databases WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb')   AND is_distributor <> 1";
          SqlDataReader reader = command.ExecuteReader();
          while (reader.Read())
            databaseNames.Add(reader[0].ToString());
        }
      }

      return databaseNames.ToArray();
    }

    /// <summary>
    /// Gets the SQL Server instance root folder for the specified instance name from the Registry.
    /// </summary>
    public static string GetInstanceFolder(string instanceName)
    {
      #region Open instance registry keys

      // Open instance names subkey.
      RegistryKey key = Registry.LocalMachine.OpenSubKey(REGISTRY_INSTANCE_NAMES);

      if (key == null)
        throw new Exception("Microsoft SQL Server instance names could not be read from the Registry.");

      // Each value name under this key is an instance name, and its data is the instance id used
      // below to open that instance's Setup subkey.
      string[] instanceNames = key.GetValueNames();

      foreach (string name in instanceNames)
      {
        if (s_comparer.Equals(name, instanceName))
        {
          // Get the instance value.
          string instance = key.GetValue(name).ToString();

          // Open the instance setup subkey.
          key = Registry.LocalMachine.OpenSubKey(string.Format(@"{0}\{1}\Setup", REGISTRY_SQL_SERVER, instance));
          if (key == null)
          {
            string message = string.Format("Microsoft SQL Server instance {0} information could not be read from the Registry.", name);
            throw new Exception(message);
          }

          // Get the value for "SQLPath"
          object val = key.GetValue(SQLPATH);
          if (val == null)
          {
            string message = string.Format("Microsoft SQL Server instance {0} path could not be read from the Registry.", name);
            throw new Exception(message);
          }

          // Instance root folder.
          return val.ToString();
        }
      }

      // Not found.
      {
        // Reached only when no value name matches; every failure path in this method throws rather
        // than returning null.
        string message = string.Format("Microsoft SQL Server instance {0} could not be found.", instanceName);
        throw new Exception(message);
      }

      #endregion
    }

    /// <summary>
    /// Gets the SQL Server instance backup folder for the specified name from the Registry.
    /// </summary>
    public static string GetInstanceBackupFolder(string instanceName)
    {
      // Get instance folder.
      string instanceFolder = GetInstanceFolder(instanceName);

      // Get and return instance backup folder.
      return GetInstanceBackupFolder(instanceFolder, instanceName);
    }

    /// <summary>
    /// Gets the SQL Server instance backup folder for the specified instance folder.
    /// </summary>
    public static string GetInstanceBackupFolder(string instanceFolder, string instanceName)
    {
      // The path comes from the instance name alone, e.g. "SQLEXPRESS" gives
      // C:\SqlServerTools-SQLEXPRESS, and the folder is created if missing before it is returned.
      string backupFolder = @"C:\SqlServerTools-" + instanceName;
      global::System.IO.Directory.CreateDirectory(backupFolder);
      return backupFolder;
    }

    /// <summary>
    /// Gets the SQL Server instance data folder for the specified instance name from the Registry.
    /// </summary>
    public static string GetInstanceDataFolder(string instanceName)
    {
      // Get instance folder.
      string instanceFolder = GetInstanceFolder(instanceName);

      // Get and return instance data folder.
      return GetInstanceDataFolder(instanceFolder, instanceName);
    }

    /// <summary>
    /// Gets the SQL Server instance data folder for the specified instance folder.
    /// </summary>
    public static string GetInstanceDataFolder(string instanceFolder, string instanceName)
    {
      // Example: instance folder C:\X\MSSQL gives C:\X\MSSQL\Data; the path is neither checked nor
      // created.
      string dataFolder = global::System.IO.Path.Combine(instanceFolder, @"Data");
      return dataFolder;
    }

    /// <summary>
    /// Gets database logical names of a specific database backup file (.bak).
    /// </summary>
    public static void GetLogicalNames(string connectionString, string backupFileName, out string dbLogicalName, out string logLogicalName)
    {
      // Get all FileListOnly.
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        connection.Open();
        using (SqlCommand command = connection.CreateCommand())
        {
          command.CommandType = CommandType.Text;

          // Get the backup file list.
          // FileListOnly(Transact-SQL): https://learn.microsoft.com/en-us/sql/t-sql/backup-restore/filelistonly-transact-sql?view=sql-server-ver16#result-set
          // Each row in the result set provides information for one file in the backup set.
          StringBuilder sbSQL = new StringBuilder();
          // The statement runs in master. The file name sits in a quoted literal with each single
          // quote doubled, e.g. a'b.bak becomes 'a''b.bak', so an embedded quote can't end the
          // literal early.
          sbSQL.AppendLine($"USE master");
          sbSQL.Append($"RESTORE FileListOnly FROM DISK = ");
          sbSQL.Append($"'");
          sbSQL.Append(backupFileName == null ? null : backupFileName.Replace("'", "''"));
          sbSQL.Append($"'");
          command.CommandText = sbSQL.ToString();
          SqlDataReader reader = command.ExecuteReader();

          // Get the files column index.
          int logicalNameIndex = -1;
          int typeIndex = -1;
          // Column positions are found by name, case-insensitively, instead of assuming fixed
          // ordinals.
          for (int i = 0; i < reader.FieldCount; i++)
          {
            string columnName = reader.GetName(i);
            if (columnName.Equals("LogicalName", StringComparison.CurrentCultureIgnoreCase))
              logicalNameIndex = i;
            else if (columnName.Equals("Type", StringComparison.CurrentCultureIgnoreCase))
              typeIndex = i;
          }

          // Both outputs start null and stay null when the backup has no row of that type.
          dbLogicalName = null;
          logLogicalName = null;

          // Each row is one file in the backup. Type D sets the data logical name and L sets the
          // log one; when several rows share a type, the last one read wins, and other types are
          // ignored.
          while (reader.Read())
          {
            string type = reader[typeIndex].ToString();
            string logicalName = reader[logicalNameIndex].ToString();
            switch (type)
            {
              case "D":
                dbLogicalName = logicalName;
                break;

              case "L":
                logLogicalName = logicalName;
                break;
            }
          }
        }
      }
    }

    #region Tools

    /// <summary>
    /// Returns the sqlcmd path denoted by its full file name.
    /// </summary>
    public static string GetSqlCmdPath()
    {
      // Get tools locale path.
      string toolsPath = GetToolsPath();
      if (toolsPath == null)
        return null;

      // Get sqlcmdpath.
      string sqlCmdPath = global::System.IO.Path.Combine(toolsPath, @"SqlCmd.exe");
      // Joins the tools folder with SqlCmd.exe without checking that the file exists.
      return sqlCmdPath;
    }

    /// <summary>
    /// Returns the SQL Server tools path.
    /// </summary>
    public static string GetToolsPath()
    {
      // Versions are tried newest first and the first one found wins; the value name switches from
      // ODBCToolsPath to Path for the older versions. If none is found this throws instead of
      // returning null.
      string toolsPath = GetToolsPath("140", @"ClientSetup", @"ODBCToolsPath");  // SQLEXPRESS-2017

      if (toolsPath == null)
        toolsPath = GetToolsPath("130", @"ClientSetup", @"ODBCToolsPath");  // SQLEXPRESS-2016

      if (toolsPath == null)
        toolsPath = GetToolsPath("120", @"ClientSetup", @"ODBCToolsPath");  // SQLEXPRESS-2014

      if (toolsPath == null)
        toolsPath = GetToolsPath("110", @"ClientSetup", @"Path");  // SQLEXPRESS-2012

      if (toolsPath == null)
        toolsPath = GetToolsPath("100", @"ClientSetup", @"Path");  // SQLEXPRESS-2008

      if (toolsPath == null)
        toolsPath = GetToolsPath("90", @"ClientSetup", @"Path");  // SQLEXPRESS-2005

      if (toolsPath == null)
        throw new Exception("Microsoft SQL Server tools path could not be read from the Registry.");

      return toolsPath;
    }

    /// <summary>
    /// Gets the SQL Server tools path for the specified version.
    /// Returns null if the install name is not found.
    /// </summary>
    private static string GetToolsPath(string version, string setupName, string valueName)
    {
      string toolsPath = null;

      // When AssemblyExtensions.IsX64 is true the 64-bit Registry view is tried first, then the
      // 32-bit view; otherwise only the 32-bit view is read.
      if (AssemblyExtensions.IsX64)
        toolsPath = GetToolsPath(RegistryView.Registry64, version, setupName, valueName);

      if (toolsPath == null)
        toolsPath = GetToolsPath(RegistryView.Registry32, version, setupName, valueName);

      return toolsPath;
    }

    /// <summary>
    /// Gets the SQL Server tools path for the specified version.
    /// Returns null if the install name is not found.
    /// </summary>
    private static string GetToolsPath(RegistryView registryView, string version, string setupName, string valueName)
    {
      // Tools path.
      string registryKeyElement = string.Format(@"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\Tools\{1}", version, setupName);

      #region Open registry keys

      // Open base subkey.
      RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView);
      if (baseKey == null)
        return null;

      // Open path subkey.
      RegistryKey key = baseKey.OpenSubKey(registryKeyElement);
      if (key == null)
        return null;

      object val = key.GetValue(valueName);
      if (val == null)
        return null;

      #endregion

      // Return tools path.
      return val.ToString();
    }

    /// <summary>
    /// Returns a formatted SqlCmd.exe arguments.
    /// </summary>
    public static string GetSqlCmdArguments(string instanceName, bool integratedSecurity, string userName, string password, string sqlFileName)
    {
      // Get credentials.
      string credentials = GetCredentials(integratedSecurity, userName, password);

      // Get sqlcmd arguments.
      string arguments = string.Format(@"-S ""{0}"" {1} -i ""{2}""", @".\" + instanceName, credentials, sqlFileName);
      // Example: instance SQLEXPRESS with integrated security and file x.sql gives -S
      // ".\SQLEXPRESS" -E -i "x.sql"; the instance is always prefixed with .\ for the local
      // machine.
      return arguments;
    }

    /// <summary>
    /// Gets formatted credential arguments for either -E or -U -P conventions.
    /// </summary>
    private static string GetCredentials(bool integratedSecurity, string userName, string password)
    {
      // -E selects Windows authentication; otherwise the user name and password each go in double
      // quotes after QuoteArgument escapes any embedded quote.
      if (integratedSecurity)
        return "-E";
      else
        return @"-U """ + QuoteArgument(userName) + @""" -P """ + QuoteArgument(password) + @"""";
    }

    /// <summary>
    /// Escapes embedded double quotes of a command line argument value.
    /// </summary>
    private static string QuoteArgument(string value)
    {
      // Null or empty values pass through unchanged; otherwise each double quote gains a
      // backslash, e.g. a"b becomes a\"b.
      if (string.IsNullOrEmpty(value))
        return value;

      return value.Replace("\"", "\\\"");
    }

    #endregion

    #endregion
  }
}
