using System;
using System.Data;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Base of the tables of the report DataSets (BoltReports.DsData, MaterialListing.DsData):
    /// rows of type TRow, read by index or enumerated.
    /// </summary>
    public abstract class TypedDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        protected TypedDataTable(string tableName)
        {
            TableName = tableName;
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        protected DataColumn AddColumn(string name, Type type)
        {
            return Columns.Add(name, type);
        }

        /// <summary>
        /// Makes Id the primary key, so rows of other tables can be related to it.
        /// </summary>
        protected DataColumn AddIdColumn()
        {
            var column = AddColumn("Id", typeof(Guid));
            PrimaryKey = new[] { column };
            return column;
        }

        protected abstract TRow NewTypedRow(DataRowBuilder builder);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return NewTypedRow(builder);
        }

        /// <summary>
        /// Also makes GetChildRows hand back arrays of TRow.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataTable CreateInstance()
        {
            return (DataTable)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>
    /// Base of the typed rows; a null cell reads as the type's default.
    /// </summary>
    public abstract class TypedDataRow : DataRow
    {
        protected TypedDataRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        protected T Get<T>(string columnName)
        {
            var value = this[columnName];
            return value is DBNull ? default(T) : (T)value;
        }
    }
}
