/*
 * Holds the user's options as a typed DataSet: one table named Settings whose columns each carry a
 * default, and a row class whose properties cast the untyped cells. The parameterless constructor
 * builds the schema. Serialization sends only the data, as an XML string under the key
 * DsSettingsXml, and the deserializing constructor rebuilds the schema through this() before it
 * reads that string back. The table overrides make NewRow, ReadXml and Clone create SettingsRow
 * and SettingsDataTable instances, and the casts in the indexer and the Settings property rely on
 * that.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

namespace RalnoVel.TelriRex.WindowsUI.Properties
{
    /// <summary>
    /// The user's options of the program (UISettings), one row, kept as XML in the user's
    /// application-data folder. Column defaults are the defaults of UISettings, so a file written
    /// before a column existed still reads.
    /// </summary>
    [Serializable]
    public class DsSettings : DataSet
    {
        public DsSettings()
        {
            DataSetName = "DsSettings";
            // The table must exist before any ReadXml call, because the XML this dataset exchanges
            // carries no schema of its own.
            Tables.Add(new SettingsDataTable());
        }

        /// <summary>
        /// UISettings is cloned by the data portal on save, and this dataset with it: the rows go
        /// as the XML the file holds, into a dataset of this schema.
        /// </summary>
        protected DsSettings(SerializationInfo info, StreamingContext context) : this()
        {
            // this() has already added the Settings table, so the rows in the string load into its
            // typed columns.
            ReadXml(new StringReader(info.GetString("DsSettingsXml")));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // GetXml writes the rows without a schema, which is why the receiving constructor
            // builds the schema itself first.
            info.AddValue("DsSettingsXml", GetXml());
        }

        /// <summary>
        /// Looks the table up by the name passed to base("Settings"); if the two names differ, this
        /// returns null.
        /// </summary>
        public SettingsDataTable Settings => (SettingsDataTable)Tables["Settings"];

        public class SettingsDataTable : DataTable
        {
            public SettingsDataTable() : base("Settings")
            {
                // Columns are added in this order, which sets their ordinals and the order of the
                // elements GetXml writes.
                AddColumn("ShowStartPageOnStartup", typeof(bool), true);
                AddColumn("PromptToImportDocumentData", typeof(bool), true);
                AddColumn("ShowCategoryInCollectionTabName", typeof(bool), false);
                AddColumn("OpenDocumentFileOnDoubleClick", typeof(bool), true);
                AddColumn("OpenDocumentPdfIfExists", typeof(bool), true);
                AddColumn("OpenDrawingFileOnDoubleClick", typeof(bool), true);
                AddColumn("OpenDrawingPdfIfExists", typeof(bool), true);
                AddColumn("OpenModelFileOnDoubleClick", typeof(bool), true);
                AddColumn("ThemeColour", typeof(int), 0);
                AddColumn("AutoCADCommandLineSwitches", typeof(string), string.Empty);
                AddColumn("DocumentFileFilters", typeof(string), string.Empty);
            }

            private void AddColumn(string name, Type type, object defaultValue)
            {
                // Columns.Add returns the new DataColumn, so its default can be set in the same
                // statement.
                Columns.Add(name, type).DefaultValue = defaultValue;
            }

            /// <summary>
            /// Rows[index] throws IndexOutOfRangeException when no row sits at that index, for
            /// example index 0 on an empty table.
            /// </summary>
            public SettingsRow this[int index] => (SettingsRow)Rows[index];

            /// <summary>
            /// The new row is filled with each column's default but stays detached from the table
            /// until AddSettingsRow adds it.
            /// </summary>
            public SettingsRow NewSettingsRow() => (SettingsRow)NewRow();

            public void AddSettingsRow(SettingsRow row) => Rows.Add(row);

            /// <summary>
            /// Together with NewRowFromBuilder, this override makes every row the table creates a
            /// SettingsRow, so the casts in the indexer and in NewSettingsRow succeed.
            /// </summary>
            protected override Type GetRowType() => typeof(SettingsRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SettingsRow(builder);

            /// <summary>
            /// Clone and Copy call this to create the new table, so the copy is also a
            /// SettingsDataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new SettingsDataTable();
        }

        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder) : base(builder) { }

            public bool ShowStartPageOnStartup
            {
                // Casts the cell directly. Unlike the two string properties, this has no DBNull
                // check, so a DBNull cell throws InvalidCastException, and the same holds for the
                // other bool and int properties.
                get => (bool)this["ShowStartPageOnStartup"];
                set => this["ShowStartPageOnStartup"] = value;
            }

            public bool PromptToImportDocumentData
            {
                get => (bool)this["PromptToImportDocumentData"];
                set => this["PromptToImportDocumentData"] = value;
            }

            public bool ShowCategoryInCollectionTabName
            {
                get => (bool)this["ShowCategoryInCollectionTabName"];
                set => this["ShowCategoryInCollectionTabName"] = value;
            }

            public bool OpenDocumentFileOnDoubleClick
            {
                get => (bool)this["OpenDocumentFileOnDoubleClick"];
                set => this["OpenDocumentFileOnDoubleClick"] = value;
            }

            public bool OpenDocumentPdfIfExists
            {
                get => (bool)this["OpenDocumentPdfIfExists"];
                set => this["OpenDocumentPdfIfExists"] = value;
            }

            public bool OpenDrawingFileOnDoubleClick
            {
                get => (bool)this["OpenDrawingFileOnDoubleClick"];
                set => this["OpenDrawingFileOnDoubleClick"] = value;
            }

            public bool OpenDrawingPdfIfExists
            {
                get => (bool)this["OpenDrawingPdfIfExists"];
                set => this["OpenDrawingPdfIfExists"] = value;
            }

            public bool OpenModelFileOnDoubleClick
            {
                get => (bool)this["OpenModelFileOnDoubleClick"];
                set => this["OpenModelFileOnDoubleClick"] = value;
            }

            public int ThemeColour
            {
                get => (int)this["ThemeColour"];
                set => this["ThemeColour"] = value;
            }

            public string AutoCADCommandLineSwitches
            {
                // A DBNull cell reads as an empty string, so the getter never returns null.
                get => IsNull("AutoCADCommandLineSwitches") ? string.Empty : (string)this["AutoCADCommandLineSwitches"];
                set => this["AutoCADCommandLineSwitches"] = value;
            }

            public string DocumentFileFilters
            {
                get => IsNull("DocumentFileFilters") ? string.Empty : (string)this["DocumentFileFilters"];
                set => this["DocumentFileFilters"] = value;
            }
        }
    }
}
