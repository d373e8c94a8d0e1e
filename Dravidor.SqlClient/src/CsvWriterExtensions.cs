/*
 * Streams a SqlDataReader into a CsvWriter. On the first row it collects the column names and
 * writes them as headers before that row's record; after that each row is passed on as it is read.
 * A result with no rows writes nothing, not even headers.
 */
using Microsoft.Data.SqlClient;
using Dravidor.Data;
using System.Collections.Generic;

namespace Dravidor.SqlClient
{
    public static class CsvWriterExtensions
    {
        public static void WriteSqlDataReader(this CsvWriter csvWriter, SqlDataReader reader)
        {
            bool first = true;
            while (reader.Read())
            {
                if (first)
                {
                    List<string> columnHeaders = new List<string>();
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        string columnHeader = reader.GetName(i);
                        columnHeaders.Add(columnHeader);
                    }
                    csvWriter.WriteColumnHeaders(columnHeaders.ToArray());
                    first = false;
                }
                csvWriter.WriteDataRecord(reader);
            }
        }
    }
}
