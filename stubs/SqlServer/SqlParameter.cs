// Stand-in for Microsoft.Data.SqlClient.SqlParameter.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Data.SqlClient
{
	/// <summary>
	/// An unset DbType is worked out from Value on every read, and is String for null; IsDbTypeSet
	/// tells SqlCommand whether one was set.
	/// </summary>
	public sealed class SqlParameter : DbParameter
	{
		DbType? m_dbType;
		string m_parameterName = string.Empty;
		string m_sourceColumn = string.Empty;

		public SqlParameter()
		{
		}

		public SqlParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		/// <summary>
		/// The type set, else the one the value implies.
		/// </summary>
		public override DbType DbType
		{
			get { return m_dbType ?? (Value == null || Value is DBNull ? DbType.String : new Sqlite.SqliteParameter("p", Value).DbType); }
			set { m_dbType = value; }
		}

		internal bool IsDbTypeSet { get { return m_dbType.HasValue; } }

		public override void ResetDbType()
		{
			m_dbType = null;
		}

		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

		public override bool IsNullable { get; set; }

		public override string ParameterName
		{
			get { return m_parameterName; }
			set { m_parameterName = value ?? string.Empty; }
		}

		public override int Size { get; set; }

		public override string SourceColumn
		{
			get { return m_sourceColumn; }
			set { m_sourceColumn = value ?? string.Empty; }
		}

		public override bool SourceColumnNullMapping { get; set; }

		public override object Value { get; set; }
	}
}
