/*
 * Tests of the program's saved connection entries, run against folders of this test run. The
 * static constructor points the per-user app-data folder and the database folder at a temporary
 * root before any test reads them, and each test's constructor checks that the app-data folder
 * really lies under that root. Save creates entries as the program does; the tests read them back
 * through the helper's list and make them current, add one through the list and editor forms by
 * pumping their messages, and check validation and rename and delete handling. Others check
 * encrypted passwords, clear-text files still loading, and legacy connection text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.SqlClient.WindowsForms;
using Dravidor.SqlServerTools.Business;
using Xunit;

namespace Dravidor.SqlClient.Csla.Tests
{
    // The program's helper, not Dravidor.SqlClient's of the same name.
    using ConnectionStringHelper = Dravidor.Cooperative.Business.ConnectionStringHelper;

    /// <summary>
    /// The program's saved connections, as FormMain and Dravidor.Cooperative.Business use them: company
    /// "Softbiz", product "Cooperative", under an app-data folder of the test run.
    /// </summary>
    public sealed class ConnectionStringTests : IDisposable
    {
        /// <summary>
        /// Company and product name the app-data subfolder; the same pair goes to AppDataHelper and
        /// to FormConnectionStringList, so the form lists the files the tests write.
        /// </summary>
        const string COMPANY = "Softbiz";
        const string PRODUCT = "Cooperative";

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each run gets a root of its own.
        /// </summary>
        static readonly string s_root = Path.Combine(Path.GetTempPath(), "SqlClientCslaTests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// A static constructor runs before the first instance, so both variables are set before
        /// any test, and thus any folder lookup, runs.
        /// </summary>
        static ConnectionStringTests()
        {
            // Mono's ApplicationData folder is XDG_CONFIG_HOME; the stand-in databases go to TELRIREX_DATA.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "AppData"));
            Environment.SetEnvironmentVariable("TELRIREX_DATA", Path.Combine(s_root, "Data"));
        }

        public ConnectionStringTests()
        {
            // Guards against writing into the user's real saved connections if the environment
            // variable were not honoured.
            Assert.StartsWith(s_root, AppDataHelper.ToAppDataFolder(COMPANY, PRODUCT));
        }

        public void Dispose()
        {
            // xUnit disposes the instance after each test, so the recursive delete leaves the next
            // test with no saved entries.
            if (Directory.Exists(s_root))
                Directory.Delete(s_root, true);
        }

        /// <summary>
        /// Creates an entry in the folder the helper lists, with Windows authentication against the
        /// named instance on the local machine.
        /// </summary>
        static ConnectionString Save(string name, string databaseName)
        {
            ConnectionStringList list = ConnectionStringHelper.GetConnectionStringList();
            ConnectionString connectionString = ConnectionString.NewConnectionString(list.Folder);
            connectionString.Name = name;
            connectionString.MachineName = ".";
            connectionString.InstanceName = "RalnoVel";
            connectionString.DatabaseName = databaseName;
            connectionString.IntegratedSecurity = true;
            // Save returns the saved object, which callers use for its Id and FileName.
            return connectionString.Save();
        }

        [Fact]
        public void SavedConnectionIsListedMadeCurrentReadBackAndOpens()
        {
            ConnectionString saved = Save("Main", "TelriRexTest");

            // The lookup name differs from "Main" only in case, so a match shows that names are
            // compared case-insensitively.
            ConnectionStringInfo info = ConnectionStringHelper.GetConnectionStringList().GetConnectionStringInfo("main");
            Assert.Equal(saved.Id, info.Id);
            // Machine and instance are joined with a backslash in Data Source, and the flags not
            // set come out False.
            Assert.Equal(@"Data Source=.\RalnoVel;Initial Catalog=TelriRexTest;Integrated Security=True;TrustServerCertificate=False;Encrypt=False;MultipleActiveResultSets=False",
                info.FormatConnectionString());

            // As FormMain's "Connect to" menu does; a disconnect reads the current connection again.
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
            // The invalidate after saving drops the cached instance, so the next read comes from
            // what was saved.
            ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(info);
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
            CurrentConnectionString current = ConnectionStringHelper.CurrentConnectionStringInstance;
            Assert.Equal(saved.Id, current.Id);
            Assert.Equal("Main", current.Name);
            Assert.Equal(info.FormatConnectionString(), ConnectionStringHelper.ConnectionString);
            // Here machine, instance and database are joined with a backslash and a dot.
            Assert.Equal(@".\RalnoVel.TelriRexTest", current.MachineInstanceDatabase);

            // Testing the connection opens the stand-in database it names.
            SqlHelper.TestConnectionString(ConnectionStringHelper.ConnectionString);
            // The file named after the database, under the Data folder, shows that the connection
            // was opened.
            Assert.True(File.Exists(Path.Combine(s_root, "Data", "TelriRexTest.db")));
        }

        /// <summary>
        /// Controls.Find with true searches nested containers; Single fails the test if the name is
        /// found zero or several times.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Pumps messages so the forms can load and bind, polling every 10 ms for at most 20
        /// seconds; the final Assert fails the test on timeout instead of letting it hang.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Tools ▸ Database connections (FormMain): the list shows the saved connection; New opens
        /// the editor, whose entry is saved with OK and then listed.
        /// </summary>
        [Fact]
        public void ListAddsANewConnectionThroughTheEditor()
        {
            Save("Main", "TelriRexTest");
            using (FormConnectionStringList form = new FormConnectionStringList(COMPANY, PRODUCT))
            {
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "grid");
                // The grid is filled only once the form's messages are handled, hence the wait for
                // its one row.
                PumpUntil(() => grid.RowCount == 1);
                // Under Mono a modal dialog opened while the list's window still has messages queued closes at once.
                IAsyncResult settled = form.BeginInvoke(new MethodInvoker(() => { }));
                // The empty delegate completes only after the messages queued before it, so this
                // waits until the list's window is idle.
                PumpUntil(() => settled.IsCompleted);

                // The editor is modal: it is filled in and closed from the message loop it runs.
                EventHandler fillIn = null;
                // The editor closes before menuNew's click returns, so its title is captured
                // inside the handler.
                string editorTitle = null;
                // Runs on each Idle of the editor's modal loop and returns early until the editor
                // is open and its name box is bound to an instance.
                fillIn = (sender, e) =>
                {
                    FormConnectionStringEdit edit = Application.OpenForms.OfType<FormConnectionStringEdit>().SingleOrDefault();
                    TextBox txtName = edit == null ? null : Find<TextBox>(edit, "txtName");
                    // Bound to the instance once shown (until then to its type).
                    if (txtName == null || !(((BindingSource)txtName.DataBindings[0].DataSource).DataSource is ConnectionString)) return;
                    // Unhooked before filling in, so it runs only once even though Idle keeps
                    // firing.
                    Application.Idle -= fillIn;
                    txtName.Text = "Second";
                    Find<TextBox>(edit, "txtMachineName").Text = ".";
                    Find<ComboBox>(edit, "cboDatabaseName").Text = "TelriRexNew";
                    Find<RadioButton>(edit, "ctlWindowsAuthentication").Checked = true;
                    editorTitle = edit.Text;
                    // OK saves and closes the dialog, which ends its modal loop and lets the menu
                    // click below return.
                    Find<Button>(edit, "btnOK").PerformClick();
                };
                Application.Idle += fillIn;
                // Blocks in the editor's modal loop until fillIn clicks OK.
                grid.ContextMenuStrip.Items["menuNew"].PerformClick();
                // Removing it again keeps the handler from staying hooked to Idle if it never ran.
                Application.Idle -= fillIn;

                PumpUntil(() => grid.RowCount == 2);
                // The editor's own title, marked while unsaved (not "title - title").
                Assert.Matches(@"^(New|Edit) Connection String \*$", editorTitle);
                // Names are sorted because the grid's row order is not part of what is tested.
                Assert.Equal(new[] { "Main", "Second" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => ((ConnectionStringInfo)r.DataBoundItem).Name).OrderBy(n => n).ToArray());
            }
            // Read from the saved files after the form is gone, to check the editor's fields were
            // stored.
            ConnectionStringInfo added = ConnectionStringHelper.GetConnectionStringList().GetConnectionStringInfo("Second");
            Assert.Equal("TelriRexNew", added.DatabaseName);
            Assert.True(added.IntegratedSecurity);
        }

        [Fact]
        public void NameIsUniqueAndSqlServerLogInNeedsUserAndPassword()
        {
            ConnectionString first = Save("Main", "A");

            // In the same folder as "Main", so "MAIN" clashes by case-insensitive name; without
            // integrated security, user name and password are required.
            ConnectionString second = ConnectionString.NewConnectionString(first.Folder);
            second.Name = "MAIN";
            second.MachineName = "server";
            second.DatabaseName = "B";
            Assert.Equal(new[] { "Name", "Password", "UserName" },
                second.BrokenRulesCollection.Select(r => r.Property).OrderBy(p => p).ToArray());

            // A distinct name and Windows authentication clear all three broken rules.
            second.Name = "Second";
            second.IntegratedSecurity = true;
            Assert.True(second.IsValid);

            // The saved entry keeps its own name when edited.
            ConnectionString edited = ConnectionString.GetConnectionString(first.FileName);
            // The entry loaded from its own file does not clash with its own name.
            edited.DatabaseName = "C";
            Assert.True(edited.IsValid);
        }

        [Fact]
        public void CurrentFollowsARenameByIdAndIsEmptyOnceDeleted()
        {
            ConnectionString saved = Save("Old", "A");
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
            ConnectionStringHelper.CurrentConnectionStringInstance.SaveCurrentConnectionString(saved);

            // Loaded and saved again under the same file, so the Id stays the same while the name
            // changes.
            ConnectionString renamed = ConnectionString.GetConnectionString(saved.FileName);
            renamed.Name = "New";
            renamed.Save();
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
            // The current connection is found by Id, so it shows the new name.
            Assert.Equal("New", ConnectionStringHelper.CurrentConnectionStringInstance.Name);

            ConnectionString.DeleteConnectionString(saved.FileName);
            // Deleting the only file leaves the list empty.
            Assert.Empty(ConnectionStringHelper.GetConnectionStringList());
            ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
            // With its entry gone, the current connection string reads as empty.
            Assert.Equal(string.Empty, ConnectionStringHelper.ConnectionString);
        }

        [Fact]
        public void SqlServerPasswordIsSavedEncryptedAndAClearTextOneStillLoads()
        {
            ConnectionStringList list = ConnectionStringHelper.GetConnectionStringList();
            ConnectionString sql = ConnectionString.NewConnectionString(list.Folder);
            sql.Name = "Sql";
            sql.MachineName = ".";
            sql.DatabaseName = "A";
            sql.UserName = "admin";
            sql.Password = "secret";
            sql = sql.Save();
            // The password text must not appear in the saved file, yet it loads back unchanged.
            Assert.DoesNotContain("secret", File.ReadAllText(sql.FileName));
            Assert.Equal("secret", ConnectionString.GetConnectionString(sql.FileName).Password);

            // A file saved while the password was kept in clear text.
            string old = Path.Combine(list.Folder, Guid.NewGuid() + ConnectionString.DOT_XML);
            // A file in the clear-text layout with a fresh Id, named with DOT_XML so the list
            // picks it up.
            File.WriteAllText(old, "<DsConnectionString xmlns=\"http://tempuri.org/DsConnectionString.xsd\"><ConnectionString><Id>" + Guid.NewGuid()
                + "</Id><Name>Old</Name><MachineName>.</MachineName><InstanceName>RalnoVel</InstanceName><DatabaseName>B</DatabaseName>"
                + "<IntegratedSecurity>false</IntegratedSecurity><UserName>admin</UserName><Password>secret</Password><TrustedConnection>false</TrustedConnection>"
                + "<TrustServerCertificate>false</TrustServerCertificate><Encrypt>false</Encrypt><MultipleActiveResultSets>false</MultipleActiveResultSets>"
                + "<IsArchived>false</IsArchived></ConnectionString></DsConnectionString>");
            Assert.Equal("secret", ConnectionString.GetConnectionString(old).Password);
            // Read again so the list includes the file written above.
            list = ConnectionStringHelper.GetConnectionStringList();
            Assert.Equal("secret", list.GetConnectionStringInfo("Old").Password);
            Assert.Equal("secret", list.GetConnectionStringInfo("Sql").Password);
        }

        [Fact]
        public void BackupTaskSavesItsSqlServerPasswordEncryptedAndAClearTextOneStillLoads()
        {
            BackupTask task = BackupTask.NewBackupTask();
            task.InstanceName = "RalnoVel";
            task.DatabaseName = "A";
            task.DestinationFolder = s_root;
            task.UserName = "admin";
            task.Password = "secret";
            task = task.Save();
            string saved = File.ReadAllText(task.FileName);
            Assert.DoesNotContain("secret", saved);
            // As with connection entries: not in the file, yet read back as set.
            Assert.Equal("secret", BackupTask.GetBackupTask(task.Id).Password);

            // The same task as saved while the password was kept in clear text.
            File.WriteAllText(task.FileName, Regex.Replace(saved, "<PasswordHash>.*</PasswordHash>", string.Empty)
                .Replace("<Password />", "<Password>secret</Password>"));
            // With the hash element removed and the clear-text Password element restored, the task
            // still loads its password.
            Assert.Equal("secret", BackupTask.GetBackupTask(task.Id).Password);
        }

        [Fact]
        public void LegacyConnectionStringIsLoadedSavedAndFoundAgainByItsText()
        {
            // Uses the uid and pwd keywords and sets TrustServerCertificate and
            // MultipleActiveResultSets to True.
            const string legacy = @"Data Source=SERVER\SQL2019;Initial Catalog=TelriRex;uid=admin;pwd=secret;TrustServerCertificate=True;Encrypt=False;MultipleActiveResultSets=True";
            ConnectionStringList list = ConnectionStringHelper.GetConnectionStringList();
            ConnectionString custom = ConnectionString.NewConnectionString(list.Folder);
            custom.Name = "Custom";
            // Fills the entry's fields from the text, so it is valid without setting them one by
            // one.
            custom.LoadConnectionString(legacy);
            Assert.True(custom.IsValid);
            custom.Save();

            // No entry is named "Other", so the match has to come from the connection text.
            ConnectionStringInfo found = ConnectionStringHelper.GetConnectionStringList().GetConnectionStringInfoByNameOrConnectionString("Other", legacy);
            Assert.Equal("Custom", found.Name);
            Assert.Equal("admin", found.UserName);
            Assert.Equal("secret", found.Password);
            Assert.True(found.MultipleActiveResultSets);
        }
    }
}
