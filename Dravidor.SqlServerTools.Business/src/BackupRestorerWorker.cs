/*
 * Runs BackupRestorer.RestoreBackup on the worker thread. Each output change is forwarded as a
 * progress report with percentage 0, whose user state is the full output text. An exception from
 * RestoreBackup reaches RunWorkerCompleted through the BackgroundWorker.
 */
using System;
using System.ComponentModel;

namespace Dravidor.SqlServerTools.Business
{
    public class BackupRestorerWorker : BackgroundWorker
    {
		#region Properties

			public BackupRestorer BackupRestorer { get; private set; }

		#endregion
    
		#region Constructors

	        public BackupRestorerWorker(RestoreTask restoreTask)
	        {
	            WorkerReportsProgress = true;

	            BackupRestorer = new BackupRestorer(restoreTask);
	        }

		#endregion

		#region Work

			protected override void OnDoWork(DoWorkEventArgs e)
			{
				base.OnDoWork(e);

				BackupRestorer.OutputChanged += OnOutputChanged;
				BackupRestorer.RestoreBackup();
			}

			private void OnOutputChanged(object sender, EventArgs e)
			{
				ReportProgress(0, BackupRestorer.Output);
			}

		#endregion
    }
}
