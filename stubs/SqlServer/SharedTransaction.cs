// Stand-in for SQL Server's enlistment in System.Transactions: the connections opened to one
// database inside one transaction share a SQLite connection and its transaction, which commits or
// rolls back with the transaction.
using System;
using System.Collections.Generic;
using System.Transactions;
using Microsoft.Data.Sqlite;

namespace Microsoft.Data.SqlClient
{
	sealed class SharedTransaction : IEnlistmentNotification
	{
		static readonly Dictionary<Tuple<Transaction, string>, SharedTransaction> s_open = new Dictionary<Tuple<Transaction, string>, SharedTransaction>();

		readonly Tuple<Transaction, string> m_key;

		SharedTransaction(Tuple<Transaction, string> key, SqliteConnection connection)
		{
			m_key = key;
			Connection = connection;
			Transaction = connection.BeginTransaction(System.Data.IsolationLevel.Serializable);
		}

		public SqliteConnection Connection { get; private set; }

		public SqliteTransaction Transaction { get; private set; }

		/// <summary>
		/// The shared connection of the database file in the transaction, opened and enlisted on
		/// first use.
		/// </summary>
		public static SharedTransaction Join(Transaction transaction, string fileName)
		{
			if (transaction.TransactionInformation.Status != TransactionStatus.Active)
				throw new TransactionException("The transaction is not active.");
			var key = Tuple.Create(transaction, fileName);
			lock (s_open)
			{
				SharedTransaction shared;
				if (s_open.TryGetValue(key, out shared))
					return shared;
				var connection = DataFolder.OpenSqliteConnection(fileName);
				try
				{
					shared = new SharedTransaction(key, connection);
					transaction.EnlistVolatile(shared, EnlistmentOptions.None);
				}
				catch
				{
					connection.Dispose();
					throw;
				}
				s_open.Add(key, shared);
				return shared;
			}
		}

		void IEnlistmentNotification.Prepare(PreparingEnlistment preparingEnlistment)
		{
			// The commit is done here so that a failing commit still aborts the transaction.
			try
			{
				Transaction.Commit();
				End();
				preparingEnlistment.Prepared();
			}
			catch (Exception exception)
			{
				End();
				preparingEnlistment.ForceRollback(exception);
			}
		}

		void IEnlistmentNotification.Commit(Enlistment enlistment)
		{
			enlistment.Done();
		}

		void IEnlistmentNotification.Rollback(Enlistment enlistment)
		{
			End();
			enlistment.Done();
		}

		void IEnlistmentNotification.InDoubt(Enlistment enlistment)
		{
			End();
			enlistment.Done();
		}

		/// <summary>
		/// Rolls back what is not committed yet and closes the connection.
		/// </summary>
		void End()
		{
			lock (s_open)
			{
				if (Connection == null)
					return;
				s_open.Remove(m_key);
				Transaction.Dispose();
				Connection.Dispose();
				Connection = null;
			}
		}
	}
}
