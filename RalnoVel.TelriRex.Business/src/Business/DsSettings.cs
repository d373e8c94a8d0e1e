/*
 * Typed DataSet with a single Settings table that holds a project id, a job id, six operator code
 * strings and the UpdateItemsOnDwgSave flag. The table has no primary key, so nothing here stops
 * it from holding more than one row. Every string column defaults to an empty string and the flag
 * defaults to false. ProjectId and JobId have no default and stay DBNull until they are set, which
 * is why the row offers IsProjectIdNull and IsJobIdNull. Rows are made either with NewSettingsRow
 * plus AddSettingsRow(row), or in one step with the overload that takes a value for every column.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet of the program settings of one user (CtSettings): current project and job, operator codes. Stored as XML in the
    /// user's application data folder.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsSettings : DataSet
    {
        public DsSettings()
        {
            DataSetName = "DsSettings";
            // The Settings property finds this table by its name, so the name given in
            // SettingsDataTable's constructor must stay "Settings".
            Tables.Add(new SettingsDataTable());
        }

        public SettingsDataTable Settings
        {
            get { return (SettingsDataTable)Tables["Settings"]; }
        }

        [Serializable]
        public partial class SettingsDataTable : DataTable
        {
            public SettingsDataTable()
                : base("Settings")
            {
                Columns.Add("ProjectId", typeof(System.Guid));
                Columns.Add("JobId", typeof(System.Guid));
                // Columns.Add returns the new column, so the default is set in the same statement.
                // DataTable.NewRow copies each column default into the new row, so a fresh row has
                // empty codes instead of DBNull.
                Columns.Add("CheckedByOperatorCode", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("ApprovedByOperatorCode", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("DesignedByOperatorCode", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("VerifiedByOperatorCode", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("DirectedByOperatorCode", typeof(string)).DefaultValue = string.Empty;
                Columns.Add("AuthorisedByOperatorCode", typeof(string)).DefaultValue = string.Empty;
                // A new row has UpdateItemsOnDwgSave false unless a caller sets it.
                Columns.Add("UpdateItemsOnDwgSave", typeof(bool)).DefaultValue = false;
            }

            protected override DataTable CreateInstance()
            {
                // Keeps the typed class when the table is cloned or copied.
                return new SettingsDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // NewRow creates rows through this override, so each one is a SettingsRow.
                return new SettingsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SettingsRow);
            }

            public SettingsRow NewSettingsRow()
            {
                return (SettingsRow)NewRow();
            }

            public void AddSettingsRow(SettingsRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Fills every column of a fresh row and adds it in one call. Because the table has no
            /// key, this never rejects a row as a duplicate; calling it twice leaves two rows.
            /// </summary>
            public SettingsRow AddSettingsRow(System.Guid projectId, System.Guid jobId, string checkedByOperatorCode, string approvedByOperatorCode, string designedByOperatorCode, string verifiedByOperatorCode, string directedByOperatorCode, string authorisedByOperatorCode, bool updateItemsOnDwgSave)
            {
                // The row starts with the column defaults, but each one is overwritten below with
                // the arguments.
                var row = NewSettingsRow();
                row.ProjectId = projectId;
                row.JobId = jobId;
                row.CheckedByOperatorCode = checkedByOperatorCode;
                row.ApprovedByOperatorCode = approvedByOperatorCode;
                row.DesignedByOperatorCode = designedByOperatorCode;
                row.VerifiedByOperatorCode = verifiedByOperatorCode;
                row.DirectedByOperatorCode = directedByOperatorCode;
                row.AuthorisedByOperatorCode = authorisedByOperatorCode;
                row.UpdateItemsOnDwgSave = updateItemsOnDwgSave;
                // The row is added only after all columns are set, so it never enters the table
                // half-filled.
                Rows.Add(row);
                return row;
            }
        }

        public partial class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public System.Guid ProjectId
            {
                // A row whose ProjectId was never set holds DBNull, and this cast throws
                // InvalidCastException. Check IsProjectIdNull first.
                get { return (System.Guid)this["ProjectId"]; }
                set { this["ProjectId"] = value; }
            }

            public bool IsProjectIdNull()
            {
                return IsNull("ProjectId");
            }

            public System.Guid JobId
            {
                // As with ProjectId, call IsJobIdNull before reading a job id that may never have
                // been set.
                get { return (System.Guid)this["JobId"]; }
                set { this["JobId"] = value; }
            }

            public bool IsJobIdNull()
            {
                return IsNull("JobId");
            }

            public string CheckedByOperatorCode
            {
                // The empty-string default covers new rows only. If a column was later set to
                // DBNull, this cast throws.
                get { return (string)this["CheckedByOperatorCode"]; }
                set { this["CheckedByOperatorCode"] = value; }
            }

            public string ApprovedByOperatorCode
            {
                get { return (string)this["ApprovedByOperatorCode"]; }
                set { this["ApprovedByOperatorCode"] = value; }
            }

            public string DesignedByOperatorCode
            {
                get { return (string)this["DesignedByOperatorCode"]; }
                set { this["DesignedByOperatorCode"] = value; }
            }

            public string VerifiedByOperatorCode
            {
                get { return (string)this["VerifiedByOperatorCode"]; }
                set { this["VerifiedByOperatorCode"] = value; }
            }

            public string DirectedByOperatorCode
            {
                get { return (string)this["DirectedByOperatorCode"]; }
                set { this["DirectedByOperatorCode"] = value; }
            }

            public string AuthorisedByOperatorCode
            {
                get { return (string)this["AuthorisedByOperatorCode"]; }
                set { this["AuthorisedByOperatorCode"] = value; }
            }

            public bool UpdateItemsOnDwgSave
            {
                // The cast throws on DBNull; rows from NewSettingsRow start with false here.
                get { return (bool)this["UpdateItemsOnDwgSave"]; }
                set { this["UpdateItemsOnDwgSave"] = value; }
            }
        }
    }
}
