using System;
using System.IO;
using Dravidor.SqlClient.Csla;

namespace Dravidor.Cooperative.Business.Tests
{
    /// <summary>
    /// A new database made the current connection of the program (ConnectionStringHelper) and set up
    /// by the program's DatabaseUpdater, in folders of the test run.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        static readonly string s_root = Path.Combine(Path.GetTempPath(), "CooperativeBusinessTests-" + Guid.NewGuid().ToString("N"));

        static TestDatabase()
        {
            // Mono's ApplicationData folder is XDG_CONFIG_HOME; the stand-in databases go to TELRIREX_DATA.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "AppData"));
            Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(s_root, "Data"));
        }

        public TestDatabase()
        {
            ConnectionStringList list = ConnectionStringHelper.GetConnectionStringList();
            ConnectionString connectionString = ConnectionString.NewConnectionString(list.Folder);
            connectionString.Name = "Test";
            connectionString.MachineName = ".";
            connectionString.InstanceName = "RalnoVel";
            connectionString.DatabaseName = "Test" + Guid.NewGuid().ToString("N");
            connectionString.IntegratedSecurity = true;
            connectionString = connectionString.Save();
            ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(connectionString);
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();

            DatabaseUpdater.NewDatabaseUpdater("TelriRex").Update();
            CurrentSiteConfiguration.InvalidateInstance();
            SiteConfigurationFolderList.InvalidateInstance();
        }

        /// <summary>
        /// A folder of the test run (not created).
        /// </summary>
        public static string GetFolder(params string[] names)
        {
            string folder = Path.Combine(s_root, "Files");
            foreach (var name in names) folder = Path.Combine(folder, name);
            return folder;
        }

        public void Dispose()
        {
            CurrentSiteConfiguration.InvalidateInstance();
            SiteConfigurationFolderList.InvalidateInstance();
            if (Directory.Exists(s_root))
                Directory.Delete(s_root, true);
        }
    }
}
