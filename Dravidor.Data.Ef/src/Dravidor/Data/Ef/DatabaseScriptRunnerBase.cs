using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Runs a .sql script against the database of a context, batch by batch: a line holding only
	/// GO ends a batch, as in SQL Server's tools. Reports progress in percent of the batches run.
	/// </summary>
	public abstract class DatabaseScriptRunnerBase : BackgroundWorker
	{
		static readonly Regex s_go = new Regex(@"^[ \t]*GO[ \t]*(?:--.*)?$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

		protected DatabaseScriptRunnerBase(string fileName, bool continueOnError)
		{
			FileName = fileName;
			ContinueOnError = continueOnError;
			WorkerReportsProgress = true;
			WorkerSupportsCancellation = true;
		}

		public string FileName { get; private set; }

		/// <summary>
		/// With true a failing batch is recorded in <see cref="Errors"/> and the next one runs;
		/// with false the first failure ends the run.
		/// </summary>
		public bool ContinueOnError { get; private set; }

		public List<Exception> Errors { get; } = new List<Exception>();

		protected abstract DbContext NewDbContext();

		protected override void OnDoWork(DoWorkEventArgs e)
		{
			base.OnDoWork(e);

			var batches = SplitBatches(File.ReadAllText(FileName));
			using (var context = NewDbContext())
			{
				var errors = RunBatches(context, batches, ContinueOnError, (index, count) =>
				{
					if (CancellationPending)
						return false;
					ReportProgress((index + 1) * 100 / count);
					return true;
				});
				Errors.AddRange(errors);
				e.Cancel = CancellationPending;
			}
			e.Result = Errors.Count;
		}

		/// <summary>
		/// The batches of a script: the text between lines that hold only GO, blank ones left out.
		/// </summary>
		public static List<string> SplitBatches(string script)
		{
			var batches = new List<string>();
			foreach (var batch in s_go.Split(script))
			{
				if (batch.Trim().Length > 0)
					batches.Add(batch);
			}
			return batches;
		}

		/// <summary>
		/// Runs every batch of the script on the context's connection.
		/// </summary>
		public static List<Exception> RunScript(DbContext context, string script, bool continueOnError)
		{
			return RunBatches(context, SplitBatches(script), continueOnError, null);
		}

		/// <summary>
		/// Runs the batches in order on one open connection. After each batch the callback gets
		/// its index and the count, and returning false stops the run.
		/// </summary>
		static List<Exception> RunBatches(DbContext context, List<string> batches, bool continueOnError, Func<int, int, bool> batchDone)
		{
			var errors = new List<Exception>();
			var connection = context.Database.GetDbConnection();
			var wasClosed = connection.State == ConnectionState.Closed;
			if (wasClosed)
				connection.Open();
			try
			{
				for (int i = 0; i < batches.Count; i++)
				{
					try
					{
						using (var command = connection.CreateCommand())
						{
							command.CommandText = batches[i];
							var timeout = context.Database.GetCommandTimeout();
							if (timeout.HasValue)
								command.CommandTimeout = timeout.Value;
							var transaction = context.Database.CurrentTransaction;
							if (transaction != null)
								command.Transaction = transaction.GetDbTransaction();
							command.ExecuteNonQuery();
						}
					}
					catch (DbException exception)
					{
						if (!continueOnError)
							throw;
						errors.Add(exception);
					}
					if (batchDone != null && !batchDone(i, batches.Count))
						break;
				}
			}
			finally
			{
				if (wasClosed)
					connection.Close();
			}
			return errors;
		}
	}
}
