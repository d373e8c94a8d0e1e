/*
 * Typed DataSet that pairs an EmailBox table with a Settings table; the two have no relation. Each
 * EmailBox row records one box Id, the DateTime it was recorded and whether it is pinned. The
 * Settings table carries a single DaysToKeepInRecentList integer with a default of 0, and the code
 * here does not use that value to remove old rows. The typed overrides ensure that new rows and
 * copied tables keep their typed classes, so the casts in the accessors hold.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet of the email boxes a user opened lately (SettingsRecentEmailBox). Stored as XML in the
    /// user's application data folder.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsSettingsRecentEmailBox : DataSet
    {
        public DsSettingsRecentEmailBox()
        {
            DataSetName = "DsSettingsRecentEmailBox";
            // The EmailBox and Settings properties cast Tables[name], so each table must be added
            // here under the name its constructor gives.
            Tables.Add(new EmailBoxDataTable());
            Tables.Add(new SettingsDataTable());
        }

        public EmailBoxDataTable EmailBox
        {
            get { return (EmailBoxDataTable)Tables["EmailBox"]; }
        }

        public SettingsDataTable Settings
        {
            get { return (SettingsDataTable)Tables["Settings"]; }
        }

        [Serializable]
        public partial class EmailBoxDataTable : DataTable
        {
            public EmailBoxDataTable()
                : base("EmailBox")
            {
                Columns.Add("Id", typeof(System.Guid));
                Columns.Add("DateTime", typeof(System.DateTime));
                // The default of false means a newly built row is unpinned.
                Columns.Add("IsPinned", typeof(bool)).DefaultValue = false;
                // Id is the sole key, so each email box appears at most once, and adding a
                // duplicate Id throws ConstraintException.
                PrimaryKey = new[] { Columns["Id"] };
            }

            protected override DataTable CreateInstance()
            {
                // Used when the table is cloned or copied.
                return new EmailBoxDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Every row that NewRow returns comes from here, so it is an EmailBoxRow.
                return new EmailBoxRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EmailBoxRow);
            }

            public EmailBoxRow NewEmailBoxRow()
            {
                return (EmailBoxRow)NewRow();
            }

            public void AddEmailBoxRow(EmailBoxRow row)
            {
                Rows.Add(row);
            }

            public EmailBoxRow FindById(System.Guid id)
            {
                // A missing Id gives null instead of an exception.
                return (EmailBoxRow)Rows.Find(new object[] { id });
            }
        }

        public partial class EmailBoxRow : DataRow
        {
            internal EmailBoxRow(DataRowBuilder builder)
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
                // This column has no default; reading it before it is set throws
                // InvalidCastException on DBNull.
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
                // This Settings table has no primary key, so it can end up with more than one row
                // if callers add several.
                Columns.Add("DaysToKeepInRecentList", typeof(int)).DefaultValue = 0;
            }

            protected override DataTable CreateInstance()
            {
                return new SettingsDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // NewRow builds settings rows through this override.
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
                // Rows.Add runs no uniqueness check here, because the table has no key.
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
                // A fresh row yields 0 here; an explicit DBNull makes the cast throw.
                get { return (int)this["DaysToKeepInRecentList"]; }
                set { this["DaysToKeepInRecentList"] = value; }
            }
        }
    }
}
