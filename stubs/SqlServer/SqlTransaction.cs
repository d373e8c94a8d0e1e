// Stand-in for Microsoft.Data.SqlClient.SqlTransaction over a SQLite transaction.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
	/// <summary>
	/// Commit, Rollback and Dispose each report to the connection, so committing then disposing
	/// reports twice.
	/// </summary>
	public sealed class SqlTransaction : DbTransaction
	{
		readonly SqlConnection m_connection;

		internal SqlTransaction(SqlConnection connection, SqliteTransaction inner)
		{
			m_connection = connection;
			Inner = inner;
		}

		internal SqliteTransaction Inner { get; private set; }

		protected override DbConnection DbConnection { get { return m_connection; } }

		public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

		public override void Commit()
		{
			Inner.Commit();
			m_connection.TransactionEnded(this);
		}

		public override void Rollback()
		{
			Inner.Rollback();
			m_connection.TransactionEnded(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inner.Dispose();
				m_connection.TransactionEnded(this);
			}
			base.Dispose(disposing);
		}
	}
}
