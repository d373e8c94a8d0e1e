/*
 * Compares two tables of rows matched by key and builds a report table of removed, revised and
 * added rows, plus tables of rows whose keys repeat within one input. It runs as a background
 * worker: OnDoWork calls Compare, which first builds the report columns and a map from source
 * column to report column. Compare then keys every row of both tables, walks table one for
 * removals and revisions, and walks table two for additions. The key lists, key lookups and column
 * map built early in Compare are shared by the later helpers, so they must exist before
 * AddChangesRow or the comparison loops run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;

namespace RalnoVel.Consimilo
{
    public class DataTableComparer : BackgroundWorker
    {
        #region Private Variables

        private DataTable m_dataTable1;
        private DataTable m_dataTable2;

        /// <summary>
        /// Source column indexes whose values form a row's key; when null or empty, every
        /// comparable column contributes to the key.
        /// </summary>
        private IntList m_indexIdColumns;
        /// <summary>
        /// Column indexes left out of keys and cell comparison; it must be non-null, since every
        /// key and comparison step calls Contains on it.
        /// </summary>
        private IntList m_indexNonComparableColumns;
        /// <summary>
        /// When true, the excluded columns still appear in the report, though they are never
        /// compared.
        /// </summary>
        private bool m_includeNonComparableColumns;

        /// <summary>
        /// Maps a source column index to its column in DataTableChanges; built in Compare and read
        /// by AddChangesRow and the revision remapping.
        /// </summary>
        private IndexIndexDictionary m_indexIndexDictionary;

        #endregion

        #region Public Properties

        /// <summary>
        /// Change, File and Line columns followed by the mapped data columns, with a blank row
        /// after each change group.
        /// </summary>
        public DataTable DataTableChanges { get; private set; }

        /// <summary>
        /// Null unless table one has repeated keys; then a copy of its schema holding each group of
        /// clashing rows.
        /// </summary>
        public DataTable DataTableIdConflicts1 { get; private set; }

        public DataTable DataTableIdConflicts2 { get; private set; }

        /// <summary>
        /// Keyed by report row; values are report column indexes of the cells that differ, with one
        /// list shared by the old and new row of a pair.
        /// </summary>
        public Dictionary<DataRow, List<Int32>> CellsRevised { get; private set; }

        /// <summary>
        /// Used as sets: each report row for an added or removed row maps to itself.
        /// </summary>
        public Dictionary<DataRow, DataRow> RowsAdded { get; private set; }

        public Dictionary<DataRow, DataRow> RowsRemoved { get; private set; }

        #endregion

        #region Constructor

        public DataTableComparer(DataTable dataTable1, DataTable dataTable2, IntList indexIdColumns, IntList indexNonComparableColumns, bool includeNonComparableColumnType)
        {
            m_dataTable1 = dataTable1;
            m_dataTable2 = dataTable2;

            m_indexIdColumns = indexIdColumns;
            m_indexNonComparableColumns = indexNonComparableColumns;
            m_includeNonComparableColumns = includeNonComparableColumnType;

            CellsRevised = new Dictionary<DataRow, List<Int32>>();
            RowsAdded = new Dictionary<DataRow, DataRow>();
            RowsRemoved = new Dictionary<DataRow, DataRow>();

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs on the worker thread after the DoWork handlers; the report table becomes e.Result
        /// for RunWorkerCompleted.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            e.Result = Compare();
        }

        private DataTable Compare()
        {
            DataTableChanges = new DataTable();
            m_indexIndexDictionary = new IndexIndexDictionary();

            // setup row changes data table
            DataColumnCollection dataColumnCollection = DataTableChanges.Columns;
            dataColumnCollection.Add(StringsCon.Change);
            dataColumnCollection.Add(StringsCon.File);
            dataColumnCollection.Add(StringsCon.Line);

            // Report columns come from table two, yet AddChangesRow applies the same map to rows
            // of table one, so both tables are expected to share column order.
            DataColumnCollection columns2 = m_dataTable2.Columns;
            int count = columns2.Count;
            for (Int32 i = 0; i < count; i++)
            {
                if (!m_includeNonComparableColumns && m_indexNonComparableColumns.Contains(i))
                    continue;

                // Example: with four source columns and column 1 non-comparable and excluded, the
                // map is 0 to 3, 2 to 4 and 3 to 5, since the first three report columns are
                // fixed.
                m_indexIndexDictionary.Add(i, dataColumnCollection.Count);

                DataColumn dataColumn = columns2[i];
                dataColumnCollection.Add(dataColumn.ColumnName);
            }

            // setup comparison tables

            DataRowCollection dataRowCollection1 = m_dataTable1.Rows;
            DataRowCollection dataRowCollection2 = m_dataTable2.Rows;
            Int32 count1 = dataRowCollection1.Count;
            Int32 count2 = dataRowCollection2.Count;

            KeyRowDictionary keyRowDictionary1 = new KeyRowDictionary();
            KeyRowDictionary keyRowDictionary2 = new KeyRowDictionary();

            KeyRowListDictionary keyClashesDictionary1 = new KeyRowListDictionary();
            KeyRowListDictionary keyClashesDictionary2 = new KeyRowListDictionary();

            // Parallel to the row collections: keys1[i] is the key of row i, or null when the row
            // has no key, so the loops below can read keys by row position.
            StringList keys1 = new StringList();
            StringList keys2 = new StringList();

            CollectKeys(dataRowCollection1, keyRowDictionary1, keyClashesDictionary1, keys1);
            CollectKeys(dataRowCollection2, keyRowDictionary2, keyClashesDictionary2, keys2);

            // Rows sharing a key are still compared; the lookup holds only the first row with each
            // key, and the clashes are reported separately.
            if (keyClashesDictionary1.Count > 0)
            {
                DataTableIdConflicts1 = m_dataTable1.Clone();
                keyClashesDictionary1.CopyToDataTable(DataTableIdConflicts1);
            }

            if (keyClashesDictionary2.Count > 0)
            {
                DataTableIdConflicts2 = m_dataTable2.Clone();
                keyClashesDictionary2.CopyToDataTable(DataTableIdConflicts2);
            }

            //
            // do the comparison
            //
            DataRowCollection rows = DataTableChanges.Rows;
            Int32 progress = 0;
            // Each row of either table advances progress by one; e.g. three rows and one row give
            // 25, 50, 75 and 100. With both tables empty the loops never run, so a total of zero
            // is never divided by.
            Int32 total = count1 + count2;
            for (int i = 0; i < count1; i++)
            {
                String key = keys1[i];

                // Rows whose key is null take no part in the comparison but still count toward
                // progress.
                if (key != null)
                {
                    DataRow dataRow1 = dataRowCollection1[i];
                    DataRow dataRow2;

                    // missing from new file so the row has been deleted
                    if (!keyRowDictionary2.TryGetValue(key, out dataRow2))
                    {
                        DataRow row = AddChangesRow(StringsCon.Removed, m_dataTable1.TableName, dataRowCollection1.IndexOf(dataRow1), dataRow1);
                        RowsRemoved.Add(row, row);

                        AddBlankRow();
                    }
                    else
                    {
                        // same key, look to see if cell changes have been made
                        List<Int32> columnIndexes = GetRevisedCellIndexes(dataRow1, dataRow2);
                        // Cell indexes come back in source column space and are rewritten in place
                        // to report columns; non-comparable columns never appear in them, so each
                        // lookup finds an entry.
                        if (columnIndexes != null && columnIndexes.Count > 0)
                        {
                            for (int j = 0; j < columnIndexes.Count; j++)
                                columnIndexes[j] = m_indexIndexDictionary[columnIndexes[j]];

                            // The old row from table one is written first and the new row from
                            // table two directly after it, both pointing at the same index list.
                            DataRow row = AddChangesRow(StringsCon.Revised, m_dataTable1.TableName, dataRowCollection1.IndexOf(dataRow1), dataRow1);
                            CellsRevised[row] = columnIndexes;
                            row = AddChangesRow(StringsCon.Revised, m_dataTable2.TableName, dataRowCollection2.IndexOf(dataRow2), dataRow2);
                            CellsRevised[row] = columnIndexes;

                            AddBlankRow();
                        }
                    }
                }

                ReportProgress(100 * ++progress / total);
            }

            for (int i = 0; i < count2; i++)
            {
                String key = keys2[i];

                if (key != null)
                {
                    DataRow dataRow1 = dataRowCollection2[i];

                    // Only rows whose key is absent from table one are reported here; matching
                    // keys were handled in the first loop.
                    if (!keyRowDictionary1.ContainsKey(key))
                    {
                        DataRow row = AddChangesRow(StringsCon.Added, m_dataTable2.TableName, dataRowCollection2.IndexOf(dataRow1), dataRow1);
                        RowsAdded.Add(row, row);

                        AddBlankRow();
                    }
                }

                ReportProgress(100 * ++progress / total);
            }

            return DataTableChanges;
        }

        /// <summary>
        /// Keys every row in order; the first row with a key goes into the lookup, and any later
        /// row with that key is recorded, together with the first, as a clash.
        /// </summary>
        private void CollectKeys(DataRowCollection rows, KeyRowDictionary keyRowDictionary, KeyRowListDictionary keyClashesDictionary, StringList keys)
        {
            foreach (DataRow row in rows)
            {
                String key = GetRowKey(row);
                if (key != null)
                {
                    DataRow dataRow;

                    if (keyRowDictionary.TryGetValue(key, out dataRow))
                        keyClashesDictionary.Add(key, dataRow, row);
                    else
                        keyRowDictionary.Add(key, row);
                }

                // Added even when null so the list stays aligned with row positions.
                keys.Add(key);
            }
        }

        /// <summary>
        /// Compares cells by position over the length of row one, skipping non-comparable columns;
        /// returns source column indexes, or an empty list when nothing differs.
        /// </summary>
        private List<Int32> GetRevisedCellIndexes(DataRow row1, DataRow row2)
        {
            object[] itemArray1 = row1.ItemArray;
            object[] itemArray2 = row2.ItemArray;

            List<Int32> indexes = new List<Int32>();
            Int32 length = itemArray1.Length;

            for (int i = 0; i < length; i++)
            {
                if (m_indexNonComparableColumns.Contains(i))
                    continue;

                // Object.Equals on the boxed values, so a DBNull cell matches only another DBNull.
                if (!itemArray1[i].Equals(itemArray2[i]))
                    indexes.Add(i);
            }

            return indexes;
        }

        /// <summary>
        /// Writes the change label, table name and line number, then copies each mapped cell into
        /// its report column; unmapped source columns are dropped.
        /// </summary>
        private DataRow AddChangesRow(String change, String file, Int32 rowIndex, DataRow row1)
        {
            object[] itemArray1 = row1.ItemArray;

            // append the values to the result table
            DataRow newRow = DataTableChanges.NewRow();
            newRow[0] = change;
            newRow[1] = file;
            newRow[2] = rowIndex + 2;
            Int32 length = itemArray1.Length;
            for (int i = 0; i < length; i++)
            {
                Int32 value;
                if (!m_indexIndexDictionary.TryGetValue(i, out value))
                    continue;

                newRow[value] = row1[i];
            }

            DataTableChanges.Rows.Add(newRow);

            return newRow;
        }

        private void AddBlankRow()
        {
            DataTableChanges.Rows.Add(DataTableChanges.NewRow());
        }

        /// <summary>
        /// Joins the trimmed, non-empty values of the key columns with "|"; e.g. id columns 0 and 2
        /// over values "A", "x", " 7 " give "A|7". Returns null when every key value is blank.
        /// </summary>
        private String GetRowKey(DataRow row)
        {
            StringBuilder stringBuilder = new StringBuilder();
            object[] itemArray = row.ItemArray;
            Int32 length = itemArray.Length;
            for (int i = 0; i < length; i++)
            {
                if (m_indexNonComparableColumns.Contains(i))
                    continue;

                String value = itemArray[i].ToString().Trim();
                // With no id columns given, every comparable column is part of the key.
                if ((m_indexIdColumns != null && m_indexIdColumns.Count > 0) && !m_indexIdColumns.Contains(i))
                    continue;

                // DBNull prints as an empty string, so null cells are skipped like blank ones.
                if (value == String.Empty)
                    continue;

                if (stringBuilder.Length > 0)
                    stringBuilder.Append("|");

                stringBuilder.Append(value);
            }

            if (stringBuilder.Length == 0)
                return null;

            String key = stringBuilder.ToString();
            return key;
        }

        #endregion

        #region Nested Classes

        private class KeyRowDictionary : Dictionary<String, DataRow>
        { }

        private class IndexIndexDictionary : Dictionary<Int32, Int32>
        { }

        private class StringList : List<String>
        { }

        private class RowList : List<DataRow>
        { }

        /// <summary>
        /// Groups rows that share a key, with each row listed once per key.
        /// </summary>
        private class KeyRowListDictionary : Dictionary<String, RowList>
        {
            public void Add(String key, DataRow row1, DataRow row2)
            {
                RowList rowList;
                if (!TryGetValue(key, out rowList))
                {
                    rowList = new RowList();
                    Add(key, rowList);
                }

                // Example: rows r1, r2 and r3 with key K give calls (r1, r2) and (r1, r3); r1 is
                // skipped the second time, leaving r1, r2, r3.
                if (!rowList.Contains(row1))
                    rowList.Add(row1);

                if (!rowList.Contains(row2))
                    rowList.Add(row2);
            }

            /// <summary>
            /// Copies rows by value because a DataRow belongs to its own table; each key's group is
            /// followed by a blank separator row.
            /// </summary>
            public void CopyToDataTable(DataTable dataTable)
            {
                if (Count == 0)
                    return;

                DataRowCollection rows = dataTable.Rows;

                foreach (RowList rowList in Values)
                {
                    for (Int32 i = 0, rMax = rowList.Count - 1; i <= rMax; i++)
                    {
                        DataRow row1 = rowList[i];
                        DataRow row2 = dataTable.NewRow();
                        row2.ItemArray = row1.ItemArray;
                        rows.Add(row2);
                    }

                    rows.Add(dataTable.NewRow());
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Column index list used for the id and non-comparable column sets.
    /// </summary>
    public class IntList : List<Int32>
    { }
}
