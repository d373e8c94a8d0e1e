/*
 * Typed DataSet with one OperatorPassword table that stores a PasswordHash string for each pair of
 * MachineInstanceDatabase and operator Id. The pair is the primary key, so each operator has at
 * most one stored entry per database string, and FindByMachineInstanceDatabaseId looks it up. The
 * code here only stores and reads the PasswordHash string; it does not compute or check it.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet: The operator passwords a user chose to remember, per database (SettingsOperatorPassword). Stored as XML in the
    /// user's application data folder.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsSettingsOperatorPassword : DataSet
    {
        public DsSettingsOperatorPassword()
        {
            DataSetName = "DsSettingsOperatorPassword";
            Tables.Add(new OperatorPasswordDataTable());
        }

        public OperatorPasswordDataTable OperatorPassword
        {
            get { return (OperatorPasswordDataTable)Tables["OperatorPassword"]; }
        }

        [Serializable]
        public partial class OperatorPasswordDataTable : DataTable
        {
            public OperatorPasswordDataTable()
                : base("OperatorPassword")
            {
                // Because this column has an empty-string default, a row added without a database
                // value still has a key. All such rows share the empty first key part and differ
                // only by Id.
                Columns.Add("MachineInstanceDatabase", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("Id", typeof(System.Guid));
                Columns.Add("PasswordHash", typeof(string)).DefaultValue = string.Empty;
                // Adding a second row with the same (MachineInstanceDatabase, Id) pair throws
                // ConstraintException. String key matching follows the table's CaseSensitive
                // setting, which defaults to false, so database strings that differ only in case
                // count as the same key.
                PrimaryKey = new[] { Columns["MachineInstanceDatabase"], Columns["Id"] };
            }

            protected override DataTable CreateInstance()
            {
                // Keeps the typed class when the table is cloned or copied.
                return new OperatorPasswordDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new OperatorPasswordRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(OperatorPasswordRow);
            }

            public OperatorPasswordRow NewOperatorPasswordRow()
            {
                return (OperatorPasswordRow)NewRow();
            }

            public void AddOperatorPasswordRow(OperatorPasswordRow row)
            {
                Rows.Add(row);
            }

            public OperatorPasswordRow FindByMachineInstanceDatabaseId(string machineInstanceDatabase, System.Guid id)
            {
                // Returns null when no row has the pair; the argument order must match the key
                // order, database string first and then Id.
                return (OperatorPasswordRow)Rows.Find(new object[] { machineInstanceDatabase, id });
            }
        }

        public partial class OperatorPasswordRow : DataRow
        {
            internal OperatorPasswordRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string MachineInstanceDatabase
            {
                get { return (string)this["MachineInstanceDatabase"]; }
                set { this["MachineInstanceDatabase"] = value; }
            }

            public System.Guid Id
            {
                // Id is part of the key and so cannot be null in an added row, but a detached row
                // that was never given an Id throws here.
                get { return (System.Guid)this["Id"]; }
                set { this["Id"] = value; }
            }

            public string PasswordHash
            {
                get { return (string)this["PasswordHash"]; }
                set { this["PasswordHash"] = value; }
            }
        }
    }
}
