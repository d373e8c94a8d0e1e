using System;
using System.Data;
using Csla;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// The rows of a GenericTable, one per row of its DataTable. New rows take the table's columns
    /// and the next auto-integer.
    /// </summary>
    [Serializable]
    public class GenericRows : CoreBusinessListBase<GenericRows, GenericRow>
    {
        public GenericTable GenericTable { get { return this.Parent as GenericTable; } }

        /// <summary>
        /// The highest auto-integer of the rows; 0 when there are none.
        /// </summary>
        public long GetMaxAutoInteger()
        {
            long max = 0;
            foreach (var row in this)
            {
                if (row.AutoInteger > max)
                    max = row.AutoInteger;
            }
            return max;
        }

        protected override object AddNewCore()
        {
            var row = GenericRow.NewGenericRow(GenericTable.GenericColumns);
            Add(row);
            row.SetNextAutoInteger();
            return row;
        }

        internal static GenericRows GetGenericRows(GenericColumns genericColumns, DataTable dataTable)
        {
            return DataPortal.FetchChild<GenericRows>(genericColumns, dataTable);
        }

        private void Child_Fetch(GenericColumns genericColumns, DataTable dataTable)
        {
            RaiseListChangedEvents = false;
            foreach (DataRow dataRow in dataTable.Rows)
                Add(GenericRow.GetGenericRow(genericColumns, dataRow));
            RaiseListChangedEvents = true;
        }
    }
}
