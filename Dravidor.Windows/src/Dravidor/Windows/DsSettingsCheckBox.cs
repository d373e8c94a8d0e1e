/*
 * Defines a typed DataSet by hand. Its one table, CheckBox, has a string Id primary key and a bool
 * Checked column, and a row class reads and writes those columns by name. The table overrides
 * GetRowType, NewRowFromBuilder and CreateInstance so that new rows and table copies are
 * CheckBoxRow objects, which the casting accessors depend on.
 */
using System;
using System.Data;

namespace Dravidor.Windows
{
    /// <summary>
    /// Saved state of check boxes (SettingsCheckBox), by check box id.
    /// </summary>
    public class DsSettingsCheckBox : DataSet
    {
        public DsSettingsCheckBox()
        {
            DataSetName = "DsSettingsCheckBox";
            Tables.Add(new CheckBoxDataTable());
        }

        /// <summary>
        /// Looks the table up by name, so the name passed to the base constructor in
        /// CheckBoxDataTable must stay "CheckBox".
        /// </summary>
        public CheckBoxDataTable CheckBox => (CheckBoxDataTable)Tables["CheckBox"];


        public class CheckBoxDataTable : DataTable
        {
            public CheckBoxDataTable() : base("CheckBox")
            {
            Columns.Add("Id", typeof(string));
            Columns.Add("Checked", typeof(bool));
            // With Id as the key, Rows.Find works, Id cannot be null, and adding a second row with
            // the same Id throws a ConstraintException.
            PrimaryKey = new[] { Columns["Id"] };
            }

            public CheckBoxRow this[int index] => (CheckBoxRow)Rows[index];

            public CheckBoxRow FindById(string id) => (CheckBoxRow)Rows.Find(id);

            public CheckBoxRow NewCheckBoxRow() => (CheckBoxRow)NewRow();

            public void AddCheckBoxRow(CheckBoxRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(CheckBoxRow);

            /// <summary>
            /// NewRow calls this, so every row the table builds is a CheckBoxRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CheckBoxRow(builder);

            protected override DataTable CreateInstance() => new CheckBoxDataTable();
        }

        public class CheckBoxRow : DataRow
        {
            internal CheckBoxRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            public bool Checked
            {
                // Casting DBNull to bool throws an InvalidCastException, so call IsCheckedNull
                // first when Checked may be unset.
                get => (bool)this["Checked"];
                set => this["Checked"] = value;
            }

            public bool IsCheckedNull() => IsNull("Checked");
        }
    }
}
