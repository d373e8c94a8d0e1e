/*
 * A typed DataSet of three linked tables. GridSetting rows are keyed by Id. ColumnSetting rows are
 * keyed by GridId and Name. FilterSetting rows point at a column through GridId and ColumnName.
 * The constructor adds the tables before it adds the relations, because both relations look the
 * tables up by name. Each relation also adds constraints. A child row whose key matches no parent
 * row is rejected when it is added. Deleting a parent row also deletes its child rows. Nested
 * relations make WriteXml write each child row inside its parent's element.
 */
using System;
using System.Data;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Saved filters of auto-filter grid columns (SettingsAutoFilterColumn): a GridSetting row per
    /// grid id, its ColumnSetting rows by column name, and the FilterSetting rows holding each
    /// column's selected values.
    /// </summary>
    public class DsSettingsAutoFilterColumn : DataSet
    {
        public DsSettingsAutoFilterColumn()
        {
            DataSetName = "DsSettingsAutoFilterColumn";
            Tables.Add(new GridSettingDataTable());
            Tables.Add(new ColumnSettingDataTable());
            Tables.Add(new FilterSettingDataTable());
            Relations.Add("GridSetting_ColumnSetting", GridSetting.Columns["Id"], ColumnSetting.Columns["GridId"]).Nested = true;
            // The parent columns are given in the same order as ColumnSetting's primary key
            // (GridId, Name), and each is paired with the FilterSetting column in the same
            // position.
            Relations.Add("ColumnSetting_FilterSetting",
                new[] { ColumnSetting.Columns["GridId"], ColumnSetting.Columns["Name"] },
                new[] { FilterSetting.Columns["GridId"], FilterSetting.Columns["ColumnName"] }).Nested = true;
        }

        public GridSettingDataTable GridSetting => (GridSettingDataTable)Tables["GridSetting"];

        public ColumnSettingDataTable ColumnSetting => (ColumnSettingDataTable)Tables["ColumnSetting"];

        public FilterSettingDataTable FilterSetting => (FilterSettingDataTable)Tables["FilterSetting"];

        public class GridSettingDataTable : DataTable
        {
            public GridSettingDataTable() : base("GridSetting")
            {
                Columns.Add("Id", typeof(string));
                // The primary key lets FindById use Rows.Find. Adding a second row with the same
                // Id throws a ConstraintException.
                PrimaryKey = new[] { Columns["Id"] };
            }

            /// <summary>
            /// Returns null when no row has this Id, because casting a null result still gives
            /// null.
            /// </summary>
            public GridSettingRow FindById(string id) => (GridSettingRow)Rows.Find(id);

            /// <summary>
            /// NewRow builds the row through NewRowFromBuilder, so the cast holds. The row stays
            /// detached until AddGridSettingRow adds it.
            /// </summary>
            public GridSettingRow NewGridSettingRow() => (GridSettingRow)NewRow();

            public void AddGridSettingRow(GridSettingRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(GridSettingRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new GridSettingRow(builder);

            /// <summary>
            /// Clone and Copy call this, so a copied table keeps its typed rows.
            /// </summary>
            protected override DataTable CreateInstance() => new GridSettingDataTable();
        }

        public class GridSettingRow : DataRow
        {
            internal GridSettingRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                // Reads null when the column holds DBNull.
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            /// <summary>
            /// Returns an empty array when the grid has no column rows.
            /// </summary>
            public ColumnSettingRow[] GetColumnSettingRows() =>
                Array.ConvertAll(GetChildRows(Table.ChildRelations["GridSetting_ColumnSetting"]), r => (ColumnSettingRow)r);
        }

        public class ColumnSettingDataTable : DataTable
        {
            public ColumnSettingDataTable() : base("ColumnSetting")
            {
                Columns.Add("GridId", typeof(string));
                Columns.Add("Name", typeof(string));
                // The same column name can appear under several grids, but it can appear only once
                // within one grid.
                PrimaryKey = new[] { Columns["GridId"], Columns["Name"] };
            }

            /// <summary>
            /// Takes the parent row so that GridId always comes from an existing grid. Rows.Add
            /// throws if that grid is not in GridSetting. A null parent throws a
            /// NullReferenceException when parent.Id is read.
            /// </summary>
            public ColumnSettingRow AddColumnSettingRow(GridSettingRow parent, string name)
            {
                var row = (ColumnSettingRow)NewRow();
                // GridId has no typed property, so it is set by column name.
                row["GridId"] = parent.Id;
                row.Name = name;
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

            public string Name
            {
                get => IsNull("Name") ? null : (string)this["Name"];
                set => this["Name"] = value;
            }

            public FilterSettingRow[] GetFilterSettingRows() =>
                Array.ConvertAll(GetChildRows(Table.ChildRelations["ColumnSetting_FilterSetting"]), r => (FilterSettingRow)r);
        }

        public class FilterSettingDataTable : DataTable
        {
            /// <summary>
            /// This table has no primary key, so the same value can be stored twice for one column.
            /// </summary>
            public FilterSettingDataTable() : base("FilterSetting")
            {
                Columns.Add("GridId", typeof(string));
                Columns.Add("ColumnName", typeof(string));
                Columns.Add("Value", typeof(string));
            }

            /// <summary>
            /// Takes the keys as strings rather than a parent row. Rows.Add rejects the pair
            /// (gridId, columnName) unless a ColumnSetting row already has it.
            /// </summary>
            public FilterSettingRow AddFilterSettingRow(string gridId, string columnName, string value)
            {
                var row = (FilterSettingRow)NewRow();
                row["GridId"] = gridId;
                row["ColumnName"] = columnName;
                row.Value = value;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() => typeof(FilterSettingRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FilterSettingRow(builder);

            protected override DataTable CreateInstance() => new FilterSettingDataTable();
        }

        public class FilterSettingRow : DataRow
        {
            internal FilterSettingRow(DataRowBuilder builder) : base(builder) { }

            public string Value
            {
                get => IsNull("Value") ? null : (string)this["Value"];
                set => this["Value"] = value;
            }
        }
    }
}
