/*
 * Gives access to the current connection string and to the install path read from the registry. It
 * also migrates connection settings from an older per-user RalnoVel.TelriRex.Business.config into
 * the ConnectionStringHelper list. ConvertConnectionStringSettings reads the old XML and saves the
 * custom and primary connection strings as named entries unless matching entries already exist. It
 * then makes the selected entry current. To find the primary string, GetConnectionString opens the
 * installed executable's .config file, which it locates through InstallPath.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Dravidor.Cooperative.Business;
using Dravidor.SqlClient.Csla;
using System.Configuration;
using System.Xml.Linq;

namespace RalnoVel.TelriRex.Business
{
    public class DataBase
    {
        public const string NAMESPACE = "RalnoVel.TelriRex";

        public const string TELRIREX = "TelriRex";
        public const string RALNOVEL = "RalnoVel";
        public const string TELDALIN_SOFTWARE = "TeldaLin Software";

        public static string ConnectionString
        {
            get { return ConnectionStringHelper.CurrentConnectionStringInstance.FormattedConnectionString; }
        }

        /// <summary>
        /// Cached only after a lookup succeeds; while it is still null, each read searches the
        /// registry again.
        /// </summary>
        private static string s_installPath;
        public static string InstallPath
        {
            get
            {
                // The default view is tried first; in a 32-bit process that is the redirected
                // 32-bit view. The explicit 64-bit view is the fallback.
                if (s_installPath == null)
                {
                    var registry = Registry.LocalMachine.OpenSubKey("Software\\TeldaLin Software\\TelriRex");
                    if (registry != null)
                        s_installPath = registry.GetValue("InstallPath").ToString();
                    else
                    {
                        var localMachineRegistry = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                        if (localMachineRegistry != null)
                        {
                            registry = localMachineRegistry.OpenSubKey("Software\\TeldaLin Software\\TelriRex");
                            if (registry != null)
                                s_installPath = registry.GetValue("InstallPath").ToString();
                        }
                    }
                }

                return s_installPath;
            }
        }

        private const string CUSTOM = "Custom";
        private const string EXE_EXTENSION = ".exe";
        private const string LOCAL_SQL_SERVER = "LocalSqlServer";
        private const string LOCAL_MY_SQL_SERVER = "LocalMySqlServer";

        /// <summary>
        /// RalnoVel.TelriRex.Business.config is old.
        /// Open it and convert database connection strings to a ConnectionStringList.
        /// </summary>
        public static bool TryConvertConnectionStringSettings()
        {
            // Any exception is dumped and the method still returns true. For example, a missing
            // file makes XElement.Load throw, and the result is true. False comes only from a file
            // that names neither a primary nor a custom connection.
            try
            {
                return ConvertConnectionStringSettings();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            return true;
        }

        private static bool ConvertConnectionStringSettings()
        {
            var primaryConnectionName = string.Empty;
            var useCustomConnection = false;
            var customConnectionString = string.Empty;

            var selectedConnectionName = string.Empty;

            const string fileName = RALNOVEL + "." + TELRIREX + ".Business.config";
            var configurationFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            configurationFolderPath = Path.Combine(configurationFolderPath, TELDALIN_SOFTWARE + "\\" + TELRIREX);
            var configurationFilePath = Path.Combine(configurationFolderPath, fileName);

            // Only the second level of the XML is searched: the children of each child of the
            // root. Elements are matched by local name, so namespaces are ignored, and a later
            // duplicate overwrites an earlier value.
            var configElement = XElement.Load(configurationFilePath);
            var childElements = configElement.Elements();
            foreach (var childElement in childElements)
            {
                var detailElements = childElement.Elements();
                foreach (var detailElement in detailElements)
                {
                    if (detailElement.Name.LocalName == "PrimaryConnectionName")
                    {
                        primaryConnectionName = detailElement.Value;
                    }
                    else if (detailElement.Name.LocalName == "UseCustomConnection")
                    {
                        // Only "true" in any letter case counts as true; any other text, including
                        // an empty value, gives false.
                        useCustomConnection = detailElement.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                    }
                    else if (detailElement.Name.LocalName == "CustomConnectionString")
                    {
                        customConnectionString = detailElement.Value;
                    }
                    else
                    {
                        // Ignore it
                    }
                }
            }

            if (primaryConnectionName == string.Empty && customConnectionString == string.Empty)
                return false;


            var connectionStringList = ConnectionStringHelper.GetConnectionStringList();

            // Custom connection string
            if (customConnectionString != string.Empty)
            {
                // An entry already found by GetConnectionStringInfoByNameOrConnectionString is
                // reused and its name selected. Otherwise a new entry named Custom is created, and
                // it is saved and selected only if IsValid.
                var existingCustomConnectionStringInfo = connectionStringList.GetConnectionStringInfoByNameOrConnectionString(CUSTOM, customConnectionString);
                if (existingCustomConnectionStringInfo != null)
                    selectedConnectionName = existingCustomConnectionStringInfo.Name;
                else
                {
                    var customConnectionStringObject = Dravidor.SqlClient.Csla.ConnectionString.NewConnectionString(connectionStringList.Folder);
                    customConnectionStringObject.Name = CUSTOM;
                    customConnectionStringObject.LoadConnectionString(customConnectionString);
                    if (customConnectionStringObject.IsValid)
                    {
                        customConnectionStringObject = customConnectionStringObject.Save();
                        // The list is reloaded after the save, so the lookup before
                        // SaveCurrentConnectionString finds the new entry.
                        connectionStringList = ConnectionStringHelper.GetConnectionStringList();

                        selectedConnectionName = CUSTOM;
                    }
                }
            }

            // Primary connection string
            if (!useCustomConnection)
            {
                try
                {
                    // Passing false makes GetConnectionString read the executable's config. If
                    // that throws, the exception is dumped and any custom selection made above
                    // stays.
                    var primaryConnectionString = GetConnectionString(primaryConnectionName, false, customConnectionString);
                    if (primaryConnectionString != null)
                    {
                        var existingPrimaryConnectionStringInfo = connectionStringList.GetConnectionStringInfoByNameOrConnectionString(primaryConnectionName, primaryConnectionString);
                        if (existingPrimaryConnectionStringInfo != null)
                            selectedConnectionName = existingPrimaryConnectionStringInfo.Name;
                        else
                        {
                            var primaryConnectionStringObject = Dravidor.SqlClient.Csla.ConnectionString.NewConnectionString(connectionStringList.Folder);
                            primaryConnectionStringObject.Name = primaryConnectionName;
                            primaryConnectionStringObject.LoadConnectionString(primaryConnectionString);
                            if (primaryConnectionStringObject.IsValid)
                            {
                                primaryConnectionStringObject = primaryConnectionStringObject.Save();
                                connectionStringList = ConnectionStringHelper.GetConnectionStringList();

                                selectedConnectionName = primaryConnectionName;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Dump();
                }
            }

            // Nothing is made current unless a name was selected and that name is still in the
            // reloaded list.
            if (selectedConnectionName != string.Empty)
            {
                var connectionStringInfo = connectionStringList.GetConnectionStringInfo(selectedConnectionName);
                if (connectionStringInfo != null)
                    ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(connectionStringInfo);
            }

            return true;
        }

        /// <param name="useCustomConnection">Use customConnectionString, else use primaryConnectionName.</param>
        internal static string GetConnectionString(string primaryConnectionName, bool useCustomConnection, string customConnectionString)
        {
            if (useCustomConnection)
                return customConnectionString;

            // Builds "RalnoVel.TelriRex.exe" from the namespace name.
            var exeName = Path.ChangeExtension(typeof(DataBase).Namespace, EXE_EXTENSION);

            var exeFolder = InstallPath;
            // A net48 subfolder under the install path is preferred when it exists.
            var net48Folder = Path.Combine(exeFolder, "net48");
            if (Directory.Exists(net48Folder))
                exeFolder = net48Folder;

            var exePath = Path.Combine(exeFolder, exeName);

            System.Configuration.Configuration config = null;

            // If the executable is not in the install folder, the folder of the running
            // application's own config file is tried.
            if (!File.Exists(exePath))
            {
                var appConfigFolder = Path.GetDirectoryName(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
                exePath = Path.Combine(appConfigFolder, exeName);
            }

            if (File.Exists(exePath))
                config = ConfigurationManager.OpenExeConfiguration(exePath);

            // If the executable exists in neither place, a NullReferenceException is thrown, and
            // the callers' catch blocks dump it.
            if (config == null)
                throw new NullReferenceException();

            var connectionStrings = config.ConnectionStrings.ConnectionStrings;
            // When no primary name is given or it has no entry, the first entry not named
            // LocalSqlServer or LocalMySqlServer is returned. For example, entries
            // [LocalSqlServer, Main] with an empty primary name give Main's string.
            if (String.IsNullOrEmpty(primaryConnectionName) || connectionStrings[primaryConnectionName] == null)
            {
                foreach (ConnectionStringSettings connectionString in connectionStrings)
                {
                    var name = connectionString.Name;
                    if ((name != LOCAL_SQL_SERVER) && (name != LOCAL_MY_SQL_SERVER))
                        return connectionString.ConnectionString;
                }
            }

            return connectionStrings[primaryConnectionName].ConnectionString;
        }
    }
}
