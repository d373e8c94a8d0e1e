/*
 * Holds saved grid column layouts in two related tables. GridSetting is keyed by string Id, and
 * ColumnSetting is keyed by the pair GridId and Name. The relation GridSetting_ColumnSetting joins
 * ColumnSetting.GridId to GridSetting.Id. A caller first adds a GridSettingRow, then adds its
 * columns through AddColumnSettingRow with that row as parent, and later reads them back with
 * GetColumnSettingRows. Both tables override the row-type hooks, so every row is its typed class.
 */
using System;
using System.Data;

namespace Dravidor.Windows
{
    /// <summary>
    /// Saved column layouts of grids (SettingsGrid): a GridSetting row per grid id and its ColumnSetting rows (name, order, width, visibility).
    /// </summary>
    public class DsSettingsGrid : DataSet
    {
        public DsSettingsGrid()
        {
            DataSetName = "DsSettingsGrid";
            Tables.Add(new GridSettingDataTable());
            // Both tables must be in the DataSet before the relation is created, because the
            // relation uses their columns.
            Tables.Add(new ColumnSettingDataTable());
            // Adding the relation this way also adds a foreign key constraint. While constraints
            // are enforced, a column row whose GridId matches no grid is refused, and deleting a
            // grid deletes its column rows. Nested makes XML written from the DataSet place each
            // grid's columns inside its grid element.
            Relations.Add("GridSetting_ColumnSetting", GridSetting.Columns["Id"], ColumnSetting.Columns["GridId"]).Nested = true;
        }

        public GridSettingDataTable GridSetting => (GridSettingDataTable)Tables["GridSetting"];

        public ColumnSettingDataTable ColumnSetting => (ColumnSettingDataTable)Tables["ColumnSetting"];


        public class GridSettingDataTable : DataTable
        {
            public GridSettingDataTable() : base("GridSetting")
            {
            Columns.Add("Id", typeof(string));
            // A grid row holds only its Id; the layout itself lives in its ColumnSetting rows.
            PrimaryKey = new[] { Columns["Id"] };
            }

            public GridSettingRow this[int index] => (GridSettingRow)Rows[index];

            /// <summary>
            /// Returns null for an unknown grid id.
            /// </summary>
            public GridSettingRow FindById(string id) => (GridSettingRow)Rows.Find(id);

            public GridSettingRow NewGridSettingRow() => (GridSettingRow)NewRow();

            public void AddGridSettingRow(GridSettingRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(GridSettingRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new GridSettingRow(builder);

            protected override DataTable CreateInstance() => new GridSettingDataTable();
        }

        public class GridSettingRow : DataRow
        {
            internal GridSettingRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            public ColumnSettingRow[] GetColumnSettingRows()
            {
                // The indexer returns null when the table has no relation of that name, for
                // example a GridSettingDataTable used outside this DataSet.
                var relation = Table.ChildRelations["GridSetting_ColumnSetting"];
                // GetChildRows returns DataRow[], so each element is cast. A grid with no columns
                // gives an empty array.
                return relation == null ? new ColumnSettingRow[0] : Array.ConvertAll(GetChildRows(relation), r => (ColumnSettingRow)r);
            }
        }

        public class ColumnSettingDataTable : DataTable
        {
            public ColumnSettingDataTable() : base("ColumnSetting")
            {
            Columns.Add("GridId", typeof(string));
            Columns.Add("Name", typeof(string));
            Columns.Add("DisplayIndex", typeof(int));
            Columns.Add("Width", typeof(int));
            Columns.Add("Visible", typeof(bool));
            // The composite key allows one row per column name per grid, so a repeated name for
            // the same grid throws. The same name under two grids is allowed.
            PrimaryKey = new[] { Columns["GridId"], Columns["Name"] };
            }

            public ColumnSettingRow this[int index] => (ColumnSettingRow)Rows[index];

            public ColumnSettingRow NewColumnSettingRow() => (ColumnSettingRow)NewRow();

            public void AddColumnSettingRow(ColumnSettingRow row) => Rows.Add(row);

            /// <summary>
            /// Copies parent.Id into GridId, which is what links the new row to its grid through
            /// the relation.
            /// </summary>
            public ColumnSettingRow AddColumnSettingRow(GridSettingRow parent, string name, int displayIndex, int width, bool visible)
            {
                var row = NewColumnSettingRow();
                row.GridId = parent.Id;
                row.Name = name;
                row.DisplayIndex = displayIndex;
                row.Width = width;
                row.Visible = visible;
                // The composite key and the foreign key are checked here, so the parent grid must
                // already be in GridSetting.
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() => typeof(ColumnSettingRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ColumnSettingRow(builder);

            protected override DataTable CreateInstance() => new ColumnSettingDataTable();
        }

        public class ColumnSettingRow : DataRow
        {
            internal ColumnSettingRow(DataRowBuilder builder) : base(builder) { }

            public string GridId
            {
                get => IsNull("GridId") ? null : (string)this["GridId"];
                set => this["GridId"] = value;
            }

            public string Name
            {
                get => IsNull("Name") ? null : (string)this["Name"];
                set => this["Name"] = value;
            }

            public int DisplayIndex
            {
                // Unset DisplayIndex and Width read as 0.
                get => IsNull("DisplayIndex") ? 0 : (int)this["DisplayIndex"];
                set => this["DisplayIndex"] = value;
            }

            public int Width
            {
                get => IsNull("Width") ? 0 : (int)this["Width"];
                set => this["Width"] = value;
            }

            public bool Visible
            {
                // An unset Visible reads as false, so a column row with only its key set describes
                // a hidden column of width 0 at position 0.
                get => IsNull("Visible") ? false : (bool)this["Visible"];
                set => this["Visible"] = value;
            }
        }
    }
}
