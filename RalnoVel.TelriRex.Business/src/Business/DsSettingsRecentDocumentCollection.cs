/*
 * Typed DataSet with two unrelated tables. DocumentCollection holds one row per collection Id,
 * with the DateTime it was recorded and an IsPinned flag. Settings holds a DaysToKeepInRecentList
 * integer that defaults to 0. This code only stores these values; it neither prunes rows by age
 * nor sorts them. The nested SettingsDataTable and SettingsRow are separate types from those of
 * the same name in the other settings DataSets.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet of the document collections a user opened lately (SettingsRecentDocumentCollection). Stored as XML in the
    /// user's application data folder.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsSettingsRecentDocumentCollection : DataSet
    {
        public DsSettingsRecentDocumentCollection()
        {
            DataSetName = "DsSettingsRecentDocumentCollection";
            // Both tables are added here, and each property below finds its table by the name
            // passed to the table's base constructor.
            Tables.Add(new DocumentCollectionDataTable());
            // The name "Settings" only has to be unique within this DataSet, so it does not clash
            // with the Settings table of DsSettings.
            Tables.Add(new SettingsDataTable());
        }

        public DocumentCollectionDataTable DocumentCollection
        {
            get { return (DocumentCollectionDataTable)Tables["DocumentCollection"]; }
        }

        public SettingsDataTable Settings
        {
            get { return (SettingsDataTable)Tables["Settings"]; }
        }

        [Serializable]
        public partial class DocumentCollectionDataTable : DataTable
        {
            public DocumentCollectionDataTable()
                : base("DocumentCollection")
            {
                Columns.Add("Id", typeof(System.Guid));
                Columns.Add("DateTime", typeof(System.DateTime));
                // New rows start unpinned until a caller sets IsPinned.
                Columns.Add("IsPinned", typeof(bool)).DefaultValue = false;
                // With Id as the single-column key, adding the same collection a second time
                // throws ConstraintException. To refresh an entry, find it with FindById and
                // update it instead.
                PrimaryKey = new[] { Columns["Id"] };
            }

            protected override DataTable CreateInstance()
            {
                // Keeps the typed class when the table is cloned or copied.
                return new DocumentCollectionDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DocumentCollectionRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DocumentCollectionRow);
            }

            public DocumentCollectionRow NewDocumentCollectionRow()
            {
                return (DocumentCollectionRow)NewRow();
            }

            public void AddDocumentCollectionRow(DocumentCollectionRow row)
            {
                Rows.Add(row);
            }

            public DocumentCollectionRow FindById(System.Guid id)
            {
                // Returns null when the collection Id is not in the table.
                return (DocumentCollectionRow)Rows.Find(new object[] { id });
            }
        }

        public partial class DocumentCollectionRow : DataRow
        {
            internal DocumentCollectionRow(DataRowBuilder builder)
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
                // DateTime has no default, so a row added without it holds DBNull and this getter
                // throws InvalidCastException.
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
                // 0 is what a row from NewSettingsRow holds until it is set. This table has no
                // key, so nothing here stops it from holding several rows.
                Columns.Add("DaysToKeepInRecentList", typeof(int)).DefaultValue = 0;
            }

            protected override DataTable CreateInstance()
            {
                return new SettingsDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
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
                // Nothing prevents a second settings row from being added.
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
                // The cast throws only if the value was set to DBNull, because new rows get the
                // default 0.
                get { return (int)this["DaysToKeepInRecentList"]; }
                set { this["DaysToKeepInRecentList"] = value; }
            }
        }
    }
}
