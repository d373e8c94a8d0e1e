/*
 * Keeps one row per form id with its left, top, width, height and window state as ints, in a typed
 * DataSet written by hand with a single Form table. NewFormRow returns a detached row. The row is
 * stored only after AddFormRow, and FindById finds it again by the Id primary key. The table
 * overrides keep rows and copies typed as FormRow and FormDataTable.
 */
using System;
using System.Data;

namespace Dravidor.Windows
{
    /// <summary>
    /// Saved size and place of each form (SettingsForm), by form id.
    /// </summary>
    public class DsSettingsForm : DataSet
    {
        public DsSettingsForm()
        {
            DataSetName = "DsSettingsForm";
            Tables.Add(new FormDataTable());
        }

        /// <summary>
        /// Found by the table name "Form", which the FormDataTable constructor sets.
        /// </summary>
        public FormDataTable Form => (FormDataTable)Tables["Form"];


        public class FormDataTable : DataTable
        {
            public FormDataTable() : base("Form")
            {
            Columns.Add("Id", typeof(string));
            Columns.Add("Left", typeof(int));
            Columns.Add("Top", typeof(int));
            Columns.Add("Width", typeof(int));
            Columns.Add("Height", typeof(int));
            Columns.Add("WindowState", typeof(int));
            // Id becomes unique and non-null, so FindById matches at most one row.
            PrimaryKey = new[] { Columns["Id"] };
            }

            public FormRow this[int index] => (FormRow)Rows[index];

            /// <summary>
            /// Returns null when nothing is saved for the id.
            /// </summary>
            public FormRow FindById(string id) => (FormRow)Rows.Find(id);

            public FormRow NewFormRow() => (FormRow)NewRow();

            /// <summary>
            /// Throws if the row's Id is null or is already present.
            /// </summary>
            public void AddFormRow(FormRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(FormRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FormRow(builder);

            /// <summary>
            /// Clone and Copy create the new table through this method, so copies stay
            /// FormDataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new FormDataTable();
        }

        public class FormRow : DataRow
        {
            internal FormRow(DataRowBuilder builder) : base(builder) { }

            public string Id
            {
                get => IsNull("Id") ? null : (string)this["Id"];
                set => this["Id"] = value;
            }

            public int Left
            {
                // Every int getter maps an unset column to 0, so a row holding only an Id reads as
                // a 0 by 0 form at 0,0 with WindowState 0.
                get => IsNull("Left") ? 0 : (int)this["Left"];
                set => this["Left"] = value;
            }

            public int Top
            {
                get => IsNull("Top") ? 0 : (int)this["Top"];
                set => this["Top"] = value;
            }

            public int Width
            {
                get => IsNull("Width") ? 0 : (int)this["Width"];
                set => this["Width"] = value;
            }

            public int Height
            {
                get => IsNull("Height") ? 0 : (int)this["Height"];
                set => this["Height"] = value;
            }

            public int WindowState
            {
                // WindowState is stored as a plain int. This class does not interpret it.
                get => IsNull("WindowState") ? 0 : (int)this["WindowState"];
                set => this["WindowState"] = value;
            }
        }
    }
}
