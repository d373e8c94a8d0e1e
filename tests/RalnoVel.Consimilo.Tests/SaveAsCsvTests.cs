/*
 * Builds a comparison of two small tables through ComparisonTests.Compare and puts it, with two
 * file names, into a FormMain's private fields by reflection. It then calls the private
 * SaveAsCsv(string) directly, skipping the save dialog, and checks every line of the file written.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace RalnoVel.Consimilo.Tests
{
    public class SaveAsCsvTests
    {
        /// <summary>
        /// Save as CSV (FormMain.SaveAsCsv after the save dialog): the changes' column names, a
        /// line per file with its alias and name padded to the header's width, a blank line, then
        /// the changes, every value in double quotes.
        /// </summary>
        [Fact]
        public void SavedChangesStartWithTheFilesAndKeepTheRows()
        {
            // Only the second data row differs: its Qty is 3" in the first table (3"" in CSV) and
            // 4 in the second.
            var comparer = ComparisonTests.Compare(
                new[] { "Item,Qty", "1,2", "2,\"3\"\"\"" },
                new[] { "Item,Qty", "1,2", "2,4" },
                new IntList { 0 }, new IntList());
            string fileName = Path.Combine(Path.GetTempPath(), "Consimilo tests " + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (var form = new FormMain())
                {
                    SetField(form, "m_fileName1", "/data/BOM rev A.csv");
                    SetField(form, "m_fileName2", "/data/BOM rev B.xlsx");
                    SetField(form, "m_dataTableChanges", comparer.DataTableChanges);
                    typeof(FormMain).GetMethod("SaveAsCsv", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null)
                        .Invoke(form, new object[] { fileName });
                }

                Assert.Equal(new[]
                {
                    "\"Change\",\"File\",\"Line\",\"Item\",\"Qty\"",
                    "\"File 1\",\"BOM rev A.csv\",\"\",\"\",\"\"",
                    "\"File 2\",\"BOM rev B.xlsx\",\"\",\"\",\"\"",
                    "",
                    "\"Revised\",\"File 1\",\"3\",\"2\",\"3\"\"\"",
                    "\"Revised\",\"File 2\",\"3\",\"2\",\"4\"",
                    "\"\",\"\",\"\",\"\",\"\"",
                }, File.ReadAllLines(fileName));
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Sets a private instance field. GetField gives null for a name that does not exist, and
        /// the test then fails with a NullReferenceException.
        /// </summary>
        private static void SetField(FormMain form, string name, object value) =>
            typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
    }
}
