/*
 * Builds the schema for the lock record and wraps it in typed accessors. The constructor registers
 * a single FileLock table with three columns. The table's overrides make every row it creates a
 * FileLockRow, so AddFileLockRow can cast the result of NewRow and fill all three fields before
 * appending the row.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet of an Office document's lock (FileLock: the machine, user and time that hold it). Written as
    /// XML to the lock file beside the document (see RalnoVel.TelriRex.Office.OfficeFileLock).
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsFileLock : DataSet
    {
        public DsFileLock()
        {
            DataSetName = "DsFileLock";
            // The table registers itself under the name "FileLock", and the FileLock property
            // below looks it up by that same name.
            Tables.Add(new FileLockDataTable());
        }

        public FileLockDataTable FileLock
        {
            get { return (FileLockDataTable)Tables["FileLock"]; }
        }

        [Serializable]
        public partial class FileLockDataTable : DataTable
        {
            public FileLockDataTable()
                : base("FileLock")
            {
                // These column names are the keys that the FileLockRow properties read and write,
                // so renaming a column on only one side breaks the row accessors.
                Columns.Add("MachineName", typeof(string));
                Columns.Add("UserName", typeof(string));
                Columns.Add("DataAcquired", typeof(DateTime));
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            /// <summary>
            /// Lets DataTable.Clone and Copy produce a FileLockDataTable rather than a plain
            /// DataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new FileLockDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // NewRow goes through this method, which is why AddFileLockRow can cast the result
                // of NewRow to FileLockRow.
                return new FileLockRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(FileLockRow);
            }

            public FileLockRow AddFileLockRow(string MachineName, string UserName, DateTime DataAcquired)
            {
                var row = (FileLockRow)NewRow();
                row.MachineName = MachineName;
                row.UserName = UserName;
                row.DataAcquired = DataAcquired;
                // For example, one call with a machine name, a user name and a time appends a row
                // with all three fields assigned, and Count rises by one.
                Rows.Add(row);
                return row;
            }
        }

        public partial class FileLockRow : DataRow
        {
            internal FileLockRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string MachineName
            {
                // The cast throws if the field holds DBNull, as it does in a row made by NewRow
                // whose fields were never assigned; AddFileLockRow assigns all three fields before
                // adding the row.
                get { return (string)this["MachineName"]; }
                set { this["MachineName"] = value; }
            }

            public string UserName
            {
                get { return (string)this["UserName"]; }
                set { this["UserName"] = value; }
            }

            public DateTime DataAcquired
            {
                get { return (DateTime)this["DataAcquired"]; }
                set { this["DataAcquired"] = value; }
            }
        }
    }
}
