/*
 * Exports whole tables to one CSV file per table through a BackgroundWorker. OnDoWork runs the
 * export when the worker is started with RunWorkerAsync. RunWorker runs the same export on the
 * caller's thread and hands any exception to Dump instead of throwing. One open connection is
 * shared by all tables. Each table is read with SELECT * through a bracket-quoted name.
 */
using System;
using System.ComponentModel;
using System.IO;
using Microsoft.Data.SqlClient;
using Dravidor.Data;
using static Dravidor.Business.StringsBiz;

namespace Dravidor.SqlClient
{
    public class SqlToCsvDownloader : BackgroundWorker
    {
        public string ConnectionString { get; private set; }
        public string Folder { get; private set; }
        public string[] TableNames { get; private set; }

        public SqlToCsvDownloader(string connectionString, string[] tableNames, string folder)
        {
            ConnectionString = connectionString;
            Folder = folder;
            TableNames = tableNames;
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        public void RunWorker()
        {
            try
            {
                WriteAllTablesToCsv();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            WriteAllTablesToCsv();
        }

        private void WriteAllTablesToCsv()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                // Cancellation is checked only between tables, and returning early skips the final
                // 100% report. Progress is reported before each table is written, so with 4 tables
                // it goes 0, 25, 50, 75, then 100 after all finish.
                for (int i = 0, length = TableNames.Length; i < length; i++)
                {
                    if (CancellationPending)
                        return;
                    string tableName = TableNames[i];
                    if (WorkerReportsProgress)
                        ReportProgress(100 * i / length, tableName);
                    // The table name is used as given, so dbo.Orders becomes dbo.Orders.csv inside
                    // Folder.
                    string filePath = Path.Combine(Folder, tableName + ".csv");
                    using (CsvWriter csvWriter = new CsvWriter(filePath))
                    {
                        using (SqlCommand command = new SqlCommand("SELECT * FROM " + QuoteTableName(tableName), connection))
                        {
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                csvWriter.WriteSqlDataReader(reader);
                            }
                        }
                    }
                }
            }
            if (WorkerReportsProgress)
                ReportProgress(100, TablesExportedSuccessfully);
        }

        /// <summary>
        /// Brackets each dot-separated part after stripping any existing brackets and unescaping
        /// ]], so names that are already quoted are not quoted twice. Example: dbo.[My]]Table]
        /// becomes [dbo].[My]]Table].
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            string[] parts = tableName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
    }
}
