using System;
using System.Data;
using System.IO;

namespace Dravidor.Data
{
	/// <summary>
	/// Writes a comma-separated file: values in double quotes (a double quote inside a value is
	/// doubled), one record a line. The file is created anew.
	/// </summary>
	public class CsvWriter : StreamWriter
	{
		public CsvWriter(string path)
			: base(path, false)
		{
		}

		/// <summary>
		/// One line with every header quoted.
		/// </summary>
		public void WriteColumnHeaders(string[] headers)
		{
			for (int i = 0; i < headers.Length; i++)
			{
				if (i > 0)
					WriteComma();
				WriteDoubleQuoteValueDoubleQuote(headers[i]);
			}
			WriteLine();
		}

		/// <summary>
		/// One line with every field of the record quoted; a null field gives "".
		/// </summary>
		public void WriteDataRecord(IDataRecord record)
		{
			for (int i = 0; i < record.FieldCount; i++)
			{
				if (i > 0)
					WriteComma();
				WriteDoubleQuoteValueDoubleQuote(record.IsDBNull(i) ? null : record.GetValue(i));
			}
			WriteLine();
		}

		public void WriteComma()
		{
			Write(',');
		}

		public void WriteDoubleQuoteValueDoubleQuote(object value)
		{
			Write('"');
			if (value != null && value != DBNull.Value)
				Write(Convert.ToString(value).Replace("\"", "\"\""));
			Write('"');
		}

		public void WriteDoubleQuoteValueDoubleQuoteComma(object value)
		{
			WriteDoubleQuoteValueDoubleQuote(value);
			WriteComma();
		}

		/// <summary>
		/// The last value of a record: quoted, then the end of the line.
		/// </summary>
		public void WriteLineDoubleQuoteValueDoubleQuote(object value)
		{
			WriteDoubleQuoteValueDoubleQuote(value);
			WriteLine();
		}
	}
}
