// Stand-in for Microsoft.Data.SqlClient.SqlCommand: the SQL Server text is translated (TSql) and
// runs on the connection's SQLite database.
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
	/// <summary>
	/// Every Execute call makes a new SqliteCommand on the connection's inner SQLite connection and
	/// transaction, with the text translated by TSql and the parameters copied across.
	/// ExecuteReader hands that command to the SqlDataReader, which disposes it.
	/// </summary>
	public sealed class SqlCommand : DbCommand
	{
		readonly SqlParameterCollection m_parameters = new SqlParameterCollection();
		string m_commandText = string.Empty;

		public SqlCommand()
		{
		}

		public SqlCommand(string cmdText)
		{
			CommandText = cmdText;
		}

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public override string CommandText
		{
			get { return m_commandText; }
			set { m_commandText = value ?? string.Empty; }
		}

		public override int CommandTimeout { get; set; } = 30;

		public override CommandType CommandType { get; set; } = CommandType.Text;

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new SqlConnection Connection { get; set; }

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (SqlConnection)value; }
		}

		public new SqlParameterCollection Parameters { get { return m_parameters; } }

		protected override DbParameterCollection DbParameterCollection { get { return m_parameters; } }

		public new SqlTransaction Transaction { get; set; }

		protected override DbTransaction DbTransaction
		{
			get { return Transaction; }
			set { Transaction = (SqlTransaction)value; }
		}

		/// <summary>
		/// Does nothing in this stub, unlike SqlClient, where Cancel tries to stop a running
		/// command.
		/// </summary>
		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		public new SqlParameter CreateParameter()
		{
			return new SqlParameter();
		}

		protected override DbParameter CreateDbParameter()
		{
			return CreateParameter();
		}

		public override int ExecuteNonQuery()
		{
			using (var command = CreateSqliteCommand())
				return command.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			using (var command = CreateSqliteCommand())
				return command.ExecuteScalar();
		}

		public new SqlDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new SqlDataReader ExecuteReader(CommandBehavior behavior)
		{
			var command = CreateSqliteCommand();
			try
			{
				return new SqlDataReader(command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection), command,
					(behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
			}
			catch
			{
				command.Dispose();
				throw;
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		/// <summary>
		/// The SQLite command of this one: the translated text, the parameters, and the
		/// transaction the connection is in.
		/// </summary>
		SqliteCommand CreateSqliteCommand()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			var connection = Connection.InnerConnection;
			var transaction = Connection.InnerTransaction;
			var text = CommandType == CommandType.StoredProcedure
				? "EXEC " + CommandText + " " + string.Join(", ", m_parameters.Items.Select(p => ParameterNameInText(p) + " = " + ParameterNameInText(p)))
				: CommandText;

			var command = connection.CreateCommand();
			command.Transaction = transaction;
			command.CommandTimeout = CommandTimeout;
			command.CommandText = new TSql(connection, transaction).Translate(text);
			foreach (var parameter in m_parameters.Items)
			{
				var sqliteParameter = new SqliteParameter { ParameterName = ParameterNameInText(parameter), Value = parameter.Value ?? DBNull.Value };
				var sqlParameter = parameter as SqlParameter;
				if (sqlParameter == null || sqlParameter.IsDbTypeSet)
					sqliteParameter.DbType = parameter.DbType;
				if (parameter.Size > 0)
					sqliteParameter.Size = parameter.Size;
				command.Parameters.Add(sqliteParameter);
			}
			return command;
		}

		static string ParameterNameInText(DbParameter parameter)
		{
			var name = parameter.ParameterName;
			return name.StartsWith("@", StringComparison.Ordinal) ? name : "@" + name;
		}
	}
}
