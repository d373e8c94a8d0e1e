using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace RalnoVel.Consimilo
{
    /// <summary>
    /// Parses the lines of a comma-separated file into a table on a background thread: the first
    /// line names the columns (all text), each later line is a row. Values may be in double
    /// quotes, with a doubled double quote inside; empty lines are skipped. Lines with no header
    /// leave DataTable null.
    /// </summary>
    public class CsvReader : BackgroundWorker
    {
        #region Private Variables

        private String[] m_lines;

        #endregion

        #region Public Properties

        /// <summary>
        /// The caller's tag for this run, handed back unchanged.
        /// </summary>
        public String Id { get; private set; }

        public DataTable DataTable { get; private set; }

        #endregion

        #region Constructor

        public CsvReader(String[] lines, String id)
        {
            m_lines = lines;
            Id = id;

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        #endregion

        #region Methods

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            DataTable dataTable = null;
            Int32 count = m_lines.Length;
            for (Int32 i = 0; i < count; i++)
            {
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                String line = m_lines[i];
                if (String.IsNullOrWhiteSpace(line))
                    continue;

                List<String> values = SplitLine(line);
                if (dataTable == null)
                {
                    dataTable = new DataTable();
                    foreach (String value in values)
                    {
                        // A repeated or empty header gets a number so that every column has a name.
                        String name = value;
                        for (Int32 n = 2; name.Length == 0 || dataTable.Columns.Contains(name); n++)
                            name = value + n;
                        dataTable.Columns.Add(name, typeof(String));
                    }
                }
                else
                {
                    DataRow row = dataTable.NewRow();
                    // Values past the last header are dropped; missing ones stay DBNull.
                    for (Int32 j = 0; j < values.Count && j < dataTable.Columns.Count; j++)
                        row[j] = values[j];
                    dataTable.Rows.Add(row);
                }

                ReportProgress(100 * (i + 1) / count);
            }

            DataTable = dataTable;
            e.Result = dataTable;
        }

        private static List<String> SplitLine(String line)
        {
            List<String> values = new List<String>();
            StringBuilder value = new StringBuilder();
            bool inQuotes = false;
            for (Int32 i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (inQuotes)
                {
                    if (c != '"')
                        value.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                    {
                        value.Append('"');
                        i++;
                    }
                    else
                        inQuotes = false;
                }
                else if (c == '"')
                    inQuotes = true;
                else if (c == ',')
                {
                    values.Add(value.ToString());
                    value.Clear();
                }
                else
                    value.Append(c);
            }
            values.Add(value.ToString());
            return values;
        }

        #endregion
    }
}
