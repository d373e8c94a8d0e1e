using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Inserts, updates, deletes and stored procedure calls queued on a context and written
	/// together, in the order given, by <see cref="SaveChanges"/>, in one transaction.
	/// </summary>
	public class BatchProcessor
	{
		readonly DbContextBase m_context;
		readonly List<Action<List<EntityEntry>>> m_commands = new List<Action<List<EntityEntry>>>();

		internal BatchProcessor(DbContextBase context)
		{
			m_context = context;
		}

		public void AppendInsertCommand(object entity)
		{
			m_commands.Add(entries =>
			{
				var entry = m_context.Entry(entity);
				entry.State = EntityState.Added;
				entries.Add(entry);
			});
		}

		/// <summary>
		/// Writes every column of the row; the LastChanged it holds must still be the stored one.
		/// </summary>
		public void AppendUpdateCommand(object entity)
		{
			m_commands.Add(entries =>
			{
				var entry = m_context.Entry(entity);
				entry.State = EntityState.Modified;
				entries.Add(entry);
			});
		}

		public void AppendDeleteCommand<T>(object primaryKey) where T : class
		{
			m_commands.Add(entries =>
			{
				Flush(entries);
				m_context.Database.ExecuteSqlRaw(m_context.DeleteByPKSql(typeof(T), primaryKey), primaryKey);
			});
		}

		/// <summary>
		/// Calls the procedure with the values as its parameters, in order.
		/// </summary>
		public void AppendStoredProcedureCommand(string storedProcedureName, params object[] parameters)
		{
			m_commands.Add(entries =>
			{
				Flush(entries);
				var sql = storedProcedureName + " " + string.Join(", ", parameters.Select((p, i) => "{" + i + "}"));
				m_context.Database.ExecuteSqlRaw(sql, parameters);
			});
		}

		/// <summary>
		/// Writes the queued commands and empties the queue; nothing is written if one fails.
		/// </summary>
		public void SaveChanges()
		{
			var commands = m_commands.ToList();
			m_commands.Clear();
			if (commands.Count == 0)
				return;

			var ownTransaction = m_context.Database.CurrentTransaction == null && System.Transactions.Transaction.Current == null
				? m_context.Database.BeginTransaction()
				: null;
			var entries = new List<EntityEntry>();
			try
			{
				foreach (var command in commands)
					command(entries);
				Flush(entries);
				if (ownTransaction != null)
					ownTransaction.Commit();
			}
			finally
			{
				foreach (var entry in entries)
					entry.State = EntityState.Detached;
				if (ownTransaction != null)
					ownTransaction.Dispose();
			}
		}

		/// <summary>
		/// Saves the rows queued so far, so that a command that follows sees them, and detaches
		/// them again.
		/// </summary>
		void Flush(List<EntityEntry> entries)
		{
			if (entries.Count == 0)
				return;
			m_context.SaveChanges();
			foreach (var entry in entries)
				entry.State = EntityState.Detached;
			entries.Clear();
		}
	}
}
