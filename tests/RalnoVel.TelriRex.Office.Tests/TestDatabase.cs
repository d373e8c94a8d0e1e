/*
 * Makes a fresh database and registers it as the program's current connection, so code under test
 * that reads ConnectionStringHelper works against it. The static constructor moves the
 * application-data and data folders under one root per test run. The constructor saves a new
 * connection string there and makes it current. It then drops the cached helper instance and runs
 * the embedded Schema, Procedures and Seed scripts. Dispose clears the configuration cache and
 * deletes the whole root.
 */
using System;
using System.IO;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace RalnoVel.TelriRex.Office.Tests
{
    /// <summary>
    /// A new database made by the scripts that ship with RalnoVel.TelriRex.DalEf, made the current
    /// connection of the program (ConnectionStringHelper), in folders of the test run.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        static readonly string s_root = Path.Combine(Path.GetTempPath(), "TelriRexOfficeTests-" + Guid.NewGuid().ToString("N"));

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
            // The cached helper is dropped so that the ConnectionString read below comes from the
            // connection just saved.
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();

            using (var context = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                foreach (var script in new[] { "Schema", "Procedures", "Seed" })
                    Assert.Empty(DatabaseScriptRunnerBase.RunScript(context, ReadScript(script), false));
            }
            // The configuration cache is cleared once the database is seeded, so that nothing
            // cached from before is reused.
            Configuration.InvalidateCache();
        }

        /// <summary>A folder of the test run (not created).</summary>
        public static string GetFolder(params string[] names)
        {
            // Paths sit under Files in the run root, so Dispose removes them along with everything
            // else.
            string folder = Path.Combine(s_root, "Files");
            foreach (var name in names) folder = Path.Combine(folder, name);
            return folder;
        }

        static string ReadScript(string name)
        {
            using (var stream = typeof(RalnoVel.TelriRex.DalEf.EfDbContext).Assembly.GetManifestResourceStream("RalnoVel.TelriRex.DalEf.Scripts." + name + ".sql"))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        public void Dispose()
        {
            Configuration.InvalidateCache();
            // The root is shared by every instance in the run, so disposing one removes what all
            // of them placed there.
            if (Directory.Exists(s_root))
                Directory.Delete(s_root, true);
        }
    }
}
