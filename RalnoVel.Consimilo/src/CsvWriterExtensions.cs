using Dravidor.Data;
using System;
using System.Data;

namespace RalnoVel.Consimilo
{
    /// <summary>
    /// The table-shaped writes of Dravidor.Data.CsvWriter that the comparer's results need.
    /// </summary>
    public static class CsvWriterExtensions
    {
        /// <summary>
        /// Every column name quoted; unlike the string[] overload the line is left open, as the
        /// caller ends it.
        /// </summary>
        public static void WriteColumnHeaders(this CsvWriter csvWriter, DataColumnCollection columns)
        {
            for (Int32 i = 0; i < columns.Count; i++)
            {
                if (i > 0)
                    csvWriter.WriteComma();
                csvWriter.WriteDoubleQuoteValueDoubleQuote(columns[i].ColumnName);
            }
        }

        /// <summary>
        /// One line a row, every value quoted; DBNull gives "".
        /// </summary>
        public static void WriteDataRows(this CsvWriter csvWriter, DataRowCollection rows)
        {
            foreach (DataRow row in rows)
            {
                object[] values = row.ItemArray;
                for (Int32 i = 0; i < values.Length; i++)
                {
                    if (i > 0)
                        csvWriter.WriteComma();
                    csvWriter.WriteDoubleQuoteValueDoubleQuote(values[i]);
                }
                csvWriter.WriteLine();
            }
        }
    }
}
