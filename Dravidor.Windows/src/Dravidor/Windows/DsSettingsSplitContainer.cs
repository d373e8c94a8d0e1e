/*
 * Records one splitter distance per split container id in a one-table typed DataSet built in code.
 * The SplitContainer table is keyed by Id. Rows come from NewSplitContainerRow, are stored with
 * AddSplitContainerRow, and are found again by FindById, which returns null for an unknown id.
 * Unlike the sibling settings sets, an unset distance reads as -1 instead of 0.
 */
using System;
using System.Data;

namespace Dravidor.Windows
{
    /// <summary>
    /// Saved splitter distances (SettingsSplitContainer), by split container id.
    /// </summary>
    public class DsSettingsSplitContainer : DataSet
    {
        public DsSettingsSplitContainer()
        {
            DataSetName = "DsSettingsSplitContainer";
            Tables.Add(new SplitContainerDataTable());
        }

        public SplitContainerDataTable SplitContainer => (SplitContainerDataTable)Tables["SplitContainer"];


        public class SplitContainerDataTable : DataTable
        {
            public SplitContainerDataTable() : base("SplitContainer")
            {
            Columns.Add("Id", typeof(string));
            Columns.Add("SplitterDistance", typeof(int));
            // Id becomes unique and non-null, so each container has at most one saved distance.
            PrimaryKey = new[] { Columns["Id"] };
            }

            public SplitContainerRow this[int index] => (SplitContainerRow)Rows[index];

            public SplitContainerRow FindById(string id) => (SplitContainerRow)Rows.Find(id);

            public SplitContainerRow NewSplitContainerRow() => (SplitContainerRow)NewRow();

            /// <summary>
            /// Throws on a null Id or an Id already in the table.
            /// </summary>
            public void AddSplitContainerRow(SplitContainerRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(SplitContainerRow);

            /// <summary>
            /// NewRow calls this, so every row is a SplitContainerRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SplitContainerRow(builder);

            protected override DataTable CreateInstance() => new SplitContainerDataTable();
        }

        public class SplitContainerRow : DataRow
        {
            internal SplitContainerRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            /// <summary>
            /// -1 while none is saved (a row made by GetSettings), which TrySetSplitterDistance refuses,
            /// so the container keeps its own distance: 0 squeezed its first panel to its minimum size.
            /// </summary>
            public int SplitterDistance
            {
                // A value that was actually stored is returned as it is, so a saved 0 still reads
                // as 0.
                get => IsNull("SplitterDistance") ? -1 : (int)this["SplitterDistance"];
                set => this["SplitterDistance"] = value;
            }
        }
    }
}
