/*
 * Runs BackupCreator.CreateBackup on the worker thread. Each output change is forwarded as a
 * progress report with percentage 0, whose user state is the full output text. An exception from
 * CreateBackup reaches RunWorkerCompleted through the BackgroundWorker.
 */
using System;
using System.ComponentModel;

namespace Dravidor.SqlServerTools.Business
{
    public class BackupCreatorWorker : BackgroundWorker
    {
		#region Properties

			public BackupCreator BackupCreator { get; private set; }
			public object Tag { get; set; }

		#endregion
    
		#region Constructors

	        public BackupCreatorWorker(Guid id)
	        {
	            WorkerReportsProgress = true;

	            BackupCreator = new BackupCreator(id);
	        }

		#endregion

		#region Work

			protected override void OnDoWork(DoWorkEventArgs e)
			{
				base.OnDoWork(e);

				BackupCreator.OutputChanged += OnOutputChanged;
				BackupCreator.CreateBackup();
			}

			private void OnOutputChanged(object sender, EventArgs e)
			{
				ReportProgress(0, BackupCreator.Output);
			}

		#endregion
    }
}
