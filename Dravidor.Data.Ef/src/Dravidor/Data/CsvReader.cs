using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Dravidor.Data
{
	/// <summary>
	/// Reads the lines of a comma-separated file into a table: the first line names the columns
	/// (all text), each later line is a row. Values may be in double quotes, with a doubled double
	/// quote inside; empty lines are skipped. A record must stay on one line: see
	/// <see cref="SanitiseCellsWithNewLineCharacters"/>.
	/// </summary>
	public class CsvReader
	{
		readonly string[] m_lines;

		public CsvReader(string[] lines)
		{
			m_lines = lines;
		}

		public DataTable RunWorker()
		{
			var table = new DataTable();
			bool isHeader = true;
			foreach (var line in m_lines)
			{
				if (string.IsNullOrWhiteSpace(line))
					continue;
				var values = SplitLine(line);
				if (isHeader)
				{
					foreach (var value in values)
					{
						// A repeated or empty header gets a number so that every column has a name.
						var name = value;
						for (int n = 2; name.Length == 0 || table.Columns.Contains(name); n++)
							name = value + n;
						table.Columns.Add(name, typeof(string));
					}
					isHeader = false;
					continue;
				}
				var row = table.NewRow();
				// Values past the last header are dropped; missing ones stay null.
				for (int i = 0; i < values.Count && i < table.Columns.Count; i++)
					row[i] = values[i];
				table.Rows.Add(row);
			}
			return table;
		}

		static List<string> SplitLine(string line)
		{
			var values = new List<string>();
			var value = new StringBuilder();
			bool inQuotes = false;
			for (int i = 0; i < line.Length; i++)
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

		/// <summary>
		/// Rewrites the file with every line break inside a quoted value replaced by the given
		/// text, so that each record takes one line.
		/// </summary>
		public static void SanitiseCellsWithNewLineCharacters(string fileName, string replacement)
		{
			var text = File.ReadAllText(fileName);
			var result = new StringBuilder(text.Length);
			bool inQuotes = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '"')
					inQuotes = !inQuotes;
				if (inQuotes && (c == '\r' || c == '\n'))
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						i++;
					result.Append(replacement);
				}
				else
					result.Append(c);
			}
			File.WriteAllText(fileName, result.ToString());
		}

		/// <summary>
		/// Copies the file to a new temporary file and sanitises the copy (line breaks in values
		/// become spaces); returns the copy's path. The caller deletes it.
		/// </summary>
		public static string CopyToTempFileAndSanitiseCellsWithNewLineCharacters(string fileName)
		{
			var tempFileName = Path.GetTempFileName();
			File.Copy(fileName, tempFileName, true);
			SanitiseCellsWithNewLineCharacters(tempFileName, " ");
			return tempFileName;
		}
	}
}
