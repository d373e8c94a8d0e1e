/*
 * Typed DataSet holding a Project table of projects opened lately, plus a one-column Settings
 * table. Each Project row is keyed by project Id and records a DateTime and an IsPinned flag. The
 * Settings table holds DaysToKeepInRecentList, which defaults to 0. The two tables are
 * independent, and this code keeps no link between them and applies no age limit. FindById gives
 * keyed access to a project row, while the settings table has no key and must be read by position
 * or enumeration.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet of the projects a user opened lately (SettingsRecentProject). Stored as XML in the
    /// user's application data folder.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsSettingsRecentProject : DataSet
    {
        public DsSettingsRecentProject()
        {
            DataSetName = "DsSettingsRecentProject";
            // Each table's constructor fixes its name, and the Project and Settings properties
            // rely on those names.
            Tables.Add(new ProjectDataTable());
            Tables.Add(new SettingsDataTable());
        }

        public ProjectDataTable Project
        {
            get { return (ProjectDataTable)Tables["Project"]; }
        }

        public SettingsDataTable Settings
        {
            get { return (SettingsDataTable)Tables["Settings"]; }
        }

        [Serializable]
        public partial class ProjectDataTable : DataTable
        {
            public ProjectDataTable()
                : base("Project")
            {
                Columns.Add("Id", typeof(System.Guid));
                Columns.Add("DateTime", typeof(System.DateTime));
                // New project rows default to unpinned.
                Columns.Add("IsPinned", typeof(bool)).DefaultValue = false;
                // Rows.Add rejects a second row with an existing project Id with
                // ConstraintException; FindById uses this key.
                PrimaryKey = new[] { Columns["Id"] };
            }

            protected override DataTable CreateInstance()
            {
                // Ensures that a clone or copy of the table is still a ProjectDataTable.
                return new ProjectDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Rows come from here, which lets NewProjectRow cast NewRow's result safely.
                return new ProjectRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ProjectRow);
            }

            public ProjectRow NewProjectRow()
            {
                return (ProjectRow)NewRow();
            }

            public void AddProjectRow(ProjectRow row)
            {
                Rows.Add(row);
            }

            public ProjectRow FindById(System.Guid id)
            {
                // A project that is not in the table yields null.
                return (ProjectRow)Rows.Find(new object[] { id });
            }
        }

        public partial class ProjectRow : DataRow
        {
            internal ProjectRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public System.Guid Id
            {
                get { return (System.Guid)this["Id"]; }
                set { this["Id"] = value; }
            }

            public System.DateTime DateTime
            {
                // The DateTime cell is DBNull until assigned, and the getter throws in that case.
                get { return (System.DateTime)this["DateTime"]; }
                set { this["DateTime"] = value; }
            }

            public bool IsPinned
            {
                get { return (bool)this["IsPinned"]; }
                set { this["IsPinned"] = value; }
            }
        }

        [Serializable]
        public partial class SettingsDataTable : DataTable
        {
            public SettingsDataTable()
                : base("Settings")
            {
                // The default of 0 fills new settings rows; nothing in this table enforces a
                // single row.
                Columns.Add("DaysToKeepInRecentList", typeof(int)).DefaultValue = 0;
            }

            protected override DataTable CreateInstance()
            {
                return new SettingsDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // New settings rows are built here as SettingsRow.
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
        }

        public partial class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int DaysToKeepInRecentList
            {
                // The cast fails only if the cell was explicitly set to DBNull.
                get { return (int)this["DaysToKeepInRecentList"]; }
                set { this["DaysToKeepInRecentList"] = value; }
            }
        }
    }
}
