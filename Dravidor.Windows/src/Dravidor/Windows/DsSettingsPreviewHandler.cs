/*
 * Keeps, per preview id, a Dock value and a splitter distance in a one-table typed DataSet built
 * in code. Its layout matches DsSettingsDetailsPane. The PreviewHandler table is keyed by Id, and
 * its overrides of GetRowType, NewRowFromBuilder and CreateInstance make its rows, and the rows of
 * its clones, PreviewHandlerRow.
 */
using System;
using System.Data;

namespace Dravidor.Windows
{
    /// <summary>
    /// Saved place of preview panes (SettingsPreviewHandler): the PreviewHandlerDock value and splitter distance, by preview id.
    /// </summary>
    public class DsSettingsPreviewHandler : DataSet
    {
        public DsSettingsPreviewHandler()
        {
            DataSetName = "DsSettingsPreviewHandler";
            Tables.Add(new PreviewHandlerDataTable());
        }

        /// <summary>
        /// The cast holds only while Tables still contains the PreviewHandlerDataTable added in the
        /// constructor.
        /// </summary>
        public PreviewHandlerDataTable PreviewHandler => (PreviewHandlerDataTable)Tables["PreviewHandler"];


        public class PreviewHandlerDataTable : DataTable
        {
            public PreviewHandlerDataTable() : base("PreviewHandler")
            {
            Columns.Add("Id", typeof(string));
            Columns.Add("Dock", typeof(int));
            Columns.Add("SplitterDistance", typeof(int));
            // Id becomes unique and non-null.
            PrimaryKey = new[] { Columns["Id"] };
            }

            public PreviewHandlerRow this[int index] => (PreviewHandlerRow)Rows[index];

            /// <summary>
            /// Returns null when nothing is saved for the preview id.
            /// </summary>
            public PreviewHandlerRow FindById(string id) => (PreviewHandlerRow)Rows.Find(id);

            public PreviewHandlerRow NewPreviewHandlerRow() => (PreviewHandlerRow)NewRow();

            /// <summary>
            /// Throws on a null Id or an Id already in the table.
            /// </summary>
            public void AddPreviewHandlerRow(PreviewHandlerRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(PreviewHandlerRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PreviewHandlerRow(builder);

            /// <summary>
            /// Clone and Copy create the new table through this method, so it stays typed.
            /// </summary>
            protected override DataTable CreateInstance() => new PreviewHandlerDataTable();
        }

        public class PreviewHandlerRow : DataRow
        {
            internal PreviewHandlerRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            public int Dock
            {
                // An unset Dock reads as 0.
                get => IsNull("Dock") ? 0 : (int)this["Dock"];
                set => this["Dock"] = value;
            }

            public int SplitterDistance
            {
                // An unset distance reads as 0 here, not -1 as in DsSettingsSplitContainer.
                get => IsNull("SplitterDistance") ? 0 : (int)this["SplitterDistance"];
                set => this["SplitterDistance"] = value;
            }
        }
    }
}
