/*
 * Typed DataSet with one LastDrawing table that maps a (JobId, DrawingTypeId) pair to a DrawingId
 * and the DateTime it was recorded. The composite primary key allows at most one row per pair, and
 * FindByJobIdDrawingTypeId looks rows up by that key. The table overrides CreateInstance,
 * NewRowFromBuilder and GetRowType so that copies of the table and new rows keep their typed
 * classes. Callers create a row with NewLastDrawingRow, fill all four columns, and then add it.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Typed DataSet of the drawing last worked on per job and drawing type (LastDrawing). Stored as XML in the
    /// user's application data folder.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class DsLastDrawing : DataSet
    {
        public DsLastDrawing()
        {
            DataSetName = "DsLastDrawing";
            // The LastDrawing property finds this table by the name passed to base("LastDrawing"),
            // so the two names must match.
            Tables.Add(new LastDrawingDataTable());
        }

        public LastDrawingDataTable LastDrawing
        {
            get { return (LastDrawingDataTable)Tables["LastDrawing"]; }
        }

        [Serializable]
        public partial class LastDrawingDataTable : DataTable
        {
            public LastDrawingDataTable()
                : base("LastDrawing")
            {
                Columns.Add("JobId", typeof(System.Guid));
                Columns.Add("DrawingTypeId", typeof(System.Guid));
                Columns.Add("DrawingId", typeof(System.Guid));
                Columns.Add("DateTime", typeof(System.DateTime));
                // Setting the primary key also makes JobId and DrawingTypeId non-null and unique
                // as a pair, so adding a second row with the same pair throws ConstraintException.
                // FindByJobIdDrawingTypeId passes its values in this same column order.
                PrimaryKey = new[] { Columns["JobId"], Columns["DrawingTypeId"] };
            }

            protected override DataTable CreateInstance()
            {
                // Clone and Copy create the new table through CreateInstance, so the copy stays a
                // LastDrawingDataTable.
                return new LastDrawingDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // NewRow builds every row through this method, which is why the casts to
                // LastDrawingRow elsewhere hold.
                return new LastDrawingRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(LastDrawingRow);
            }

            public LastDrawingRow NewLastDrawingRow()
            {
                return (LastDrawingRow)NewRow();
            }

            public void AddLastDrawingRow(LastDrawingRow row)
            {
                Rows.Add(row);
            }

            public LastDrawingRow FindByJobIdDrawingTypeId(System.Guid jobId, System.Guid drawingTypeId)
            {
                // Rows.Find returns null when no row has this pair; the cast of null is allowed,
                // so callers get null back.
                return (LastDrawingRow)Rows.Find(new object[] { jobId, drawingTypeId });
            }
        }

        public partial class LastDrawingRow : DataRow
        {
            internal LastDrawingRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public System.Guid JobId
            {
                get { return (System.Guid)this["JobId"]; }
                set { this["JobId"] = value; }
            }

            public System.Guid DrawingTypeId
            {
                get { return (System.Guid)this["DrawingTypeId"]; }
                set { this["DrawingTypeId"] = value; }
            }

            public System.Guid DrawingId
            {
                // DrawingId and DateTime have no default value. A row added without them holds
                // DBNull there, and these getters then throw InvalidCastException.
                get { return (System.Guid)this["DrawingId"]; }
                set { this["DrawingId"] = value; }
            }

            public System.DateTime DateTime
            {
                get { return (System.DateTime)this["DateTime"]; }
                set { this["DateTime"] = value; }
            }
        }
    }
}
