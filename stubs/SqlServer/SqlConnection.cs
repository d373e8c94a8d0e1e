// Stand-in for Microsoft.Data.SqlClient.SqlConnection: a connection to the SQLite file that
// stands for the SQL Server database the connection string names (see DataFolder).
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
	public sealed class SqlConnection : DbConnection
	{
		string m_databaseName = "master";
		string m_fileName;
		bool m_enlist = true;
		SqliteConnection m_own;
		SharedTransaction m_shared;
		SqlTransaction m_transaction;

		public SqlConnection()
		{
		}

		public SqlConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Set: a SQL Server connection string (its Initial Catalog or Database names the
		/// database) or the SQLite form this property gives back. Get: the SQLite connection
		/// string of the database file.
		/// </summary>
		public override string ConnectionString
		{
			get { return m_fileName == null ? string.Empty : DataFolder.ToSqliteConnectionString(m_fileName); }
			set
			{
				if (State != ConnectionState.Closed)
					throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
				DataFolder.Parse(value ?? string.Empty, out m_databaseName, out m_fileName, out m_enlist);
			}
		}

		public override string Database { get { return m_databaseName; } }

		public override string DataSource { get { return m_fileName; } }

		public override string ServerVersion { get { return "SQLite " + (m_own ?? m_shared?.Connection)?.ServerVersion; } }

		public override ConnectionState State
		{
			get { return m_own != null || m_shared != null ? ConnectionState.Open : ConnectionState.Closed; }
		}

		/// <summary>
		/// The SQLite connection the commands run on.
		/// </summary>
		internal SqliteConnection InnerConnection
		{
			get
			{
				var connection = m_own ?? m_shared?.Connection;
				if (connection == null)
					throw new InvalidOperationException("The connection is not open.");
				return connection;
			}
		}

		/// <summary>
		/// The SQLite transaction the commands must run in: the connection's own, or that of the
		/// ambient transaction it joined.
		/// </summary>
		internal SqliteTransaction InnerTransaction
		{
			get { return m_transaction != null ? m_transaction.Inner : m_shared?.Transaction; }
		}

		/// <summary>
		/// Inside a TransactionScope every connection to the same database joins one SQLite
		/// connection and transaction, committed or rolled back with the scope; outside one the
		/// connection has its own.
		/// </summary>
		public override void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("The connection is already open.");
			if (m_fileName == null)
				throw new InvalidOperationException("The ConnectionString property has not been initialized.");
			var ambient = System.Transactions.Transaction.Current;
			if (ambient != null && m_enlist)
			{
				m_shared = SharedTransaction.Join(ambient, m_fileName);
			}
			else
			{
				var connection = DataFolder.OpenSqliteConnection(m_fileName);
				m_own = connection;
			}
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		public override void Close()
		{
			if (State == ConnectionState.Closed)
				return;
			if (m_transaction != null)
			{
				m_transaction.Dispose();
				m_transaction = null;
			}
			if (m_own != null)
				m_own.Dispose();
			m_own = null;
			m_shared = null;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("The SQL Server stand-in does not change databases on an open connection.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (m_shared != null)
				throw new InvalidOperationException("The connection is enlisted in an ambient transaction.");
			if (m_transaction != null)
				throw new InvalidOperationException("SqlConnection does not support parallel transactions.");
			m_transaction = new SqlTransaction(this, InnerConnection.BeginTransaction(isolationLevel));
			return m_transaction;
		}

		internal void TransactionEnded(SqlTransaction transaction)
		{
			if (m_transaction == transaction)
				m_transaction = null;
		}

		public new SqlCommand CreateCommand()
		{
			return new SqlCommand(null, this);
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}
	}
}
