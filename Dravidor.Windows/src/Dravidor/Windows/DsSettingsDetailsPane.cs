/*
 * Stores, per pane id, a Dock value and a splitter distance in a typed DataSet written by hand.
 * Its only table, DetailsPane, is keyed by string Id. The table overrides make every row it builds
 * a DetailsPaneRow, which the indexer, FindById and NewDetailsPaneRow cast to. Callers create a
 * row with NewDetailsPaneRow, fill it, and store it with AddDetailsPaneRow.
 */
using System;
using System.Data;

namespace Dravidor.Windows
{
    /// <summary>
    /// Saved place of details panes (SettingsDetailsPane): the DetailsPaneDock value and splitter distance, by pane id.
    /// </summary>
    public class DsSettingsDetailsPane : DataSet
    {
        public DsSettingsDetailsPane()
        {
            DataSetName = "DsSettingsDetailsPane";
            Tables.Add(new DetailsPaneDataTable());
        }

        public DetailsPaneDataTable DetailsPane => (DetailsPaneDataTable)Tables["DetailsPane"];


        public class DetailsPaneDataTable : DataTable
        {
            public DetailsPaneDataTable() : base("DetailsPane")
            {
            Columns.Add("Id", typeof(string));
            Columns.Add("Dock", typeof(int));
            Columns.Add("SplitterDistance", typeof(int));
            // Making Id the primary key also makes it unique and forbids null values in it.
            PrimaryKey = new[] { Columns["Id"] };
            }

            public DetailsPaneRow this[int index] => (DetailsPaneRow)Rows[index];

            /// <summary>
            /// Rows.Find requires the primary key. An id with no row returns null.
            /// </summary>
            public DetailsPaneRow FindById(string id) => (DetailsPaneRow)Rows.Find(id);

            public DetailsPaneRow NewDetailsPaneRow() => (DetailsPaneRow)NewRow();

            /// <summary>
            /// Throws if the row's Id is null or already in the table.
            /// </summary>
            public void AddDetailsPaneRow(DetailsPaneRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(DetailsPaneRow);

            /// <summary>
            /// NewRow calls this, so even an untyped NewRow call returns a DetailsPaneRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DetailsPaneRow(builder);

            protected override DataTable CreateInstance() => new DetailsPaneDataTable();
        }

        public class DetailsPaneRow : DataRow
        {
            internal DetailsPaneRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            public int Dock
            {
                // An unset Dock reads as 0, the same as a stored 0, so a reader cannot tell the
                // two apart.
                get => IsNull("Dock") ? 0 : (int)this["Dock"];
                set => this["Dock"] = value;
            }

            public int SplitterDistance
            {
                // An unset SplitterDistance also reads as 0.
                get => IsNull("SplitterDistance") ? 0 : (int)this["SplitterDistance"];
                set => this["SplitterDistance"] = value;
            }
        }
    }
}
