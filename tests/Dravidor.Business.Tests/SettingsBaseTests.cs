/*
 * Checks that a settings object loads its typed DataSet from a per-user file when constructed and
 * writes it back with Save or TrySave. Each test instance gets a unique company name, so every
 * test works in its own folder, and Dispose deletes that folder afterwards.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Dravidor.Business.Tests
{
    public class SettingsBaseTests : IDisposable
    {
        /// <summary>
        /// A small DataSet with a keyed table, as the typed settings DataSets have.
        /// </summary>
        public class DsTestSettings : DataSet
        {
            public DsTestSettings()
            {
                DataSetName = "DsTestSettings";
                var table = Tables.Add("Setting");
                var id = table.Columns.Add("Id", typeof(string));
                table.Columns.Add("Width", typeof(int));
                table.Columns.Add("Visible", typeof(bool));
                // The key on Id is what lets Rows.Find look a row up by its id after the file is
                // re-read.
                table.PrimaryKey = new[] { id };
            }
        }

        public class TestSettings : SettingsBase<DsTestSettings>
        {
            public TestSettings(string companyName) : base(companyName, "Tests", "Grid", ".config") { }

            /// <summary>
            /// Exposes the base's m_dataSet table so the tests can edit the loaded data directly.
            /// </summary>
            public DataTable Table => m_dataSet.Tables["Setting"];
        }

        /// <summary>
        /// The "N" Guid format is 32 hex digits with no hyphens. xUnit builds a new instance for
        /// each test, so each test gets a fresh name.
        /// </summary>
        readonly string m_company = "Dravidor Tests " + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // Deletes, recursively, the folder that contains the settings folder for this company
            // and "Tests", taking every file the test wrote with it.
            string folder = Path.GetDirectoryName(AppDataHelper.ToAppDataFolder(m_company, "Tests"));
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void SavedSettingsAreReadBackFromTheUsersFile()
        {
            var settings = new TestSettings(m_company);
            // With no file written yet, a new instance starts with no rows.
            Assert.Equal(0, settings.Table.Rows.Count);
            settings.Table.Rows.Add("FormMain.grid", 120, false);
            settings.Save();

            // The file name joins the company, the two names given to the base and the extension,
            // all with dots.
            string expected = Path.Combine(AppDataHelper.ToAppDataFolder(m_company, "Tests"),
                m_company + ".Tests.Grid.config");
            Assert.Equal(expected, settings.FilePath);
            Assert.True(File.Exists(expected));

            // A second instance reads the saved file in its constructor.
            var reread = new TestSettings(m_company);
            DataRow row = reread.Table.Rows.Find("FormMain.grid");
            Assert.NotNull(row);
            Assert.Equal(120, row["Width"]);
            Assert.Equal(false, row["Visible"]);

            reread.ResetDataSet();
            // TrySave reports success with true, and the next instance reads back the emptied
            // data.
            Assert.True(reread.TrySave());
            Assert.Equal(0, new TestSettings(m_company).Table.Rows.Count);
        }

        [Fact]
        public void DamagedFileGivesEmptySettings()
        {
            var settings = new TestSettings(m_company);
            Directory.CreateDirectory(settings.Folder);
            // Writes truncated XML with unclosed elements in place of a valid settings file.
            File.WriteAllText(settings.FilePath, "<DsTestSettings><Setting><Id>x</Id>");

            var reread = new TestSettings(m_company);
            // Construction still succeeds, giving empty settings instead of an exception.
            Assert.Equal(0, reread.Table.Rows.Count);
            reread.Table.Rows.Add("x", 1, true);
            // Saving overwrites the damaged file, so the next instance reads the row back.
            reread.Save();
            Assert.Equal(1, new TestSettings(m_company).Table.Rows.Count);
        }
    }
}
