using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace RalnoVel.Consimilo.Tests
{
    /// <summary>
    /// Consimilo's compare job as FormMain joins it: each file's lines through CsvReader, then
    /// DataTableComparer with the id and non-comparable columns ticked on the Options tab.
    /// </summary>
    public class ComparisonTests
    {
        // Columns: 0 Drawing number, 1 Item, 2 Member, 3 Qty, 4 Rev, 5 Remark.
        private static readonly string[] File1 =
        {
            "Drawing number,Item,Member,Qty,Rev,Remark",
            "D1,1,B1,2,A,first",
            "D1,2,\"B2, left\",3,A,",
            "D1,3,B3,1,A,",
            "D2,1,C1,5,A,\"say \"\"hi\"\"\"",
        };

        private static readonly string[] File2 =
        {
            "Drawing number,Item,Member,Qty,Rev,Remark",
            "D1,1,B1,2,B,changed remark",
            "D1,2,\"B2, left\",4,B,",
            "D2,1,C1,5,B,\"say \"\"hi\"\"\"",
            "D3,1,E1,7,B,",
        };

        private static readonly IntList IdColumns = new IntList { 0, 1, 2 };
        private static readonly IntList NonComparableColumns = new IntList { 4, 5 };

        [Fact]
        public void ComparingTwoFilesListsRevisedRemovedAndAddedRowsByKey()
        {
            var comparer = Compare(File1, File2);

            // Change, File, Line, then the file's columns; a blank row after each entry.
            var rows = comparer.DataTableChanges.Rows.Cast<DataRow>()
                .Select(r => string.Join(",", r.ItemArray.Select(v => v.ToString()))).ToArray();
            Assert.Equal(new[]
            {
                "Revised,File 1,3,D1,2,B2, left,3,A,",
                "Revised,File 2,3,D1,2,B2, left,4,B,",
                ",,,,,,,,",
                "Removed,File 1,4,D1,3,B3,1,A,",
                ",,,,,,,,",
                "Added,File 2,5,D3,1,E1,7,B,",
                ",,,,,,,,",
            }, rows);

            // Only Qty differs among the comparable columns: changes column 3 + 3.
            var revised = comparer.DataTableChanges.Rows[0];
            Assert.Equal(new[] { 6 }, comparer.CellsRevised[revised]);
            Assert.Same(comparer.CellsRevised[revised], comparer.CellsRevised[comparer.DataTableChanges.Rows[1]]);
            Assert.True(comparer.RowsRemoved.ContainsKey(comparer.DataTableChanges.Rows[3]));
            Assert.True(comparer.RowsAdded.ContainsKey(comparer.DataTableChanges.Rows[5]));
            Assert.Null(comparer.DataTableIdConflicts1);
            Assert.Null(comparer.DataTableIdConflicts2);
        }

        /// <summary>
        /// FormMain warns about duplicate ids when a conflicts table comes back: one file's table
        /// holds every row of each clashing key and a blank row; the first row of the key is the
        /// one compared.
        /// </summary>
        [Fact]
        public void DuplicateKeysComeBackAsConflictsOfTheirFile()
        {
            var file2 = File2.Concat(new[] { "D2,1,C1,6,B,again" }).ToArray();

            var comparer = Compare(File1, file2);

            Assert.Null(comparer.DataTableIdConflicts1);
            var conflicts = comparer.DataTableIdConflicts2.Rows.Cast<DataRow>()
                .Select(r => string.Join(",", r.ItemArray.Select(v => v.ToString()))).ToArray();
            Assert.Equal(new[] { "D2,1,C1,5,B,say \"hi\"", "D2,1,C1,6,B,again", ",,,,," }, conflicts);
            Assert.DoesNotContain(comparer.DataTableChanges.Rows.Cast<DataRow>(), r => r[3].ToString() == "D2");

            var both = Compare(File1.Concat(new[] { "D1,3,B3,9,A," }).ToArray(), file2);
            Assert.NotNull(both.DataTableIdConflicts1);
            Assert.NotNull(both.DataTableIdConflicts2);
        }

        internal static DataTableComparer Compare(string[] lines1, string[] lines2, IntList idColumns = null, IntList nonComparableColumns = null)
        {
            var table1 = Run(new CsvReader(lines1, "1")).DataTable;
            var table2 = Run(new CsvReader(lines2, "2")).DataTable;
            // FormMain names the tables after the aliases before it compares.
            table1.TableName = "File 1";
            table2.TableName = "File 2";
            return Run(new DataTableComparer(table1, table2, idColumns ?? IdColumns, nonComparableColumns ?? NonComparableColumns, true));
        }

        private static T Run<T>(T worker) where T : BackgroundWorker
        {
            RunWorkerCompletedEventArgs result = null;
            using (var done = new ManualResetEventSlim())
            {
                worker.RunWorkerCompleted += (sender, e) => { result = e; done.Set(); };
                worker.RunWorkerAsync();
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            }
            Assert.Null(result.Error);
            return worker;
        }
    }
}
