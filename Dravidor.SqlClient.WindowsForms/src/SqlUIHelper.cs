/*
 * Tests a SQL connection string and reports the outcome to the user, either synchronously with
 * message boxes or through a modal progress dialog that drives a background worker. Both paths
 * rely on SqlHelper.TestConnectionString throwing when the connection cannot be made. The nested
 * worker runs that call off the UI thread, and the dialog's result decides the returned value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Dravidor.Windows;

namespace Dravidor.SqlClient.WindowsForms
{
	public static class SqlUIHelper
	{
		#region Connection String

		public static bool TestConnectionString(string connectionString, bool showSuccessMessage = true)
		{
			try
			{
				SqlHelper.TestConnectionString(connectionString);

				if (showSuccessMessage)
					FormMessage.ShowInformation(StringsWin.ConnectionSuccessfulText, StringsWin.ConnectionSuccessfulCaption);

				// Reached only when the test threw nothing; any exception goes to the error
				// message and yields false.
				return true;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(StringsWin.ConnectionFailedText, StringsWin.ConnectionFailedCaption, ex);
				return false;
			}
		}

		public static bool TestConnectionStringWithBackgroundWorker(string connectionString, string machineInstanceDatabase, bool showSuccessMessage = true, Color? backColor = null)
		{
			var worker = new TestConnectionStringBackgroundWorker(connectionString);

			// Passing null here is how the dialog is told to skip the success message.
			var successMessage = showSuccessMessage ? StringsWin.ConnectionSuccessfulText : null;

			var form = new FormBackgroundWorker(worker, StringsWin.Connecting + "...", machineInstanceDatabase, successMessage, StringsWin.ConnectionFailedText, StringsWin.ConnectionFailedCaption);

			if (backColor.HasValue)
				form.BackColor = backColor.Value;

			// Only an OK dialog result counts as success; closing with any other result returns
			// false.
			return form.ShowDialog() == DialogResult.OK;
		}

		private class TestConnectionStringBackgroundWorker : System.ComponentModel.BackgroundWorker
		{
			private string m_connectionString;

			public TestConnectionStringBackgroundWorker(string connectionString)
				: base()
			{
				m_connectionString = connectionString;

				WorkerReportsProgress = false;
				WorkerSupportsCancellation = true;
			}

			protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
			{
				// Runs any attached DoWork handlers before the connection test itself.
				base.OnDoWork(e);

				// An exception thrown here is caught by BackgroundWorker and surfaces in
				// RunWorkerCompleted's Error rather than crashing the worker thread.
				SqlHelper.TestConnectionString(m_connectionString);
			}
		}

		#endregion
	}
}
