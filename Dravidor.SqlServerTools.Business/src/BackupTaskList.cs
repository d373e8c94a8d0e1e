/*
 * Builds the list of backup tasks by reading every XML file in the top level of BackupTask.Folder
 * through the CSLA data portal. GetList and GetListAsync both lead to DataPortal_Fetch. That
 * method turns the first row of each file's BackupTask table into one BackupTaskInfo.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Threading.Tasks;

namespace Dravidor.SqlServerTools.Business
{
	[Serializable]
	public class BackupTaskList : ReadOnlyListBaseHasId<BackupTaskList, BackupTaskInfo>
	{
		#region methods

		/// <summary>
		/// This is a linear scan that returns the first item with a matching Id, or null when none
		/// matches.
		/// </summary>
		public BackupTaskInfo GetBackupTaskInfo(Guid id)
		{
			foreach (BackupTaskInfo item in this)
				if (item.Id == id)
					return item;
			return null;
		}

		#endregion //methods

		#region factory methods

		public static BackupTaskList GetList()
		{
			return DataPortal.Fetch<BackupTaskList>();
		}

		public static async Task<BackupTaskList> GetListAsync()
		{
			return await DataPortal.FetchAsync<BackupTaskList>();
		}

		#endregion //factory methods

		#region DataPortal

		public BackupTaskList()
		{
		}

		private void DataPortal_Fetch()
		{
			// Change events are muted and the read-only flag is lifted so that Add is allowed
			// while loading. Both are restored once the loop ends.
			this.RaiseListChangedEvents = false;
			base.IsReadOnly = false;

			var folder = BackupTask.Folder;
			// A missing folder yields an empty list rather than an error.
			if (System.IO.Directory.Exists(folder))
			{
				var list = PathHelper.GetFilesExcludingHiddenDirectories(folder, "*.xml", System.IO.SearchOption.TopDirectoryOnly);

				foreach (string file in list)
				{
					var ds = new DsBackupTask();
					
					ds.ReadXml(file, System.Data.XmlReadMode.InferSchema);
					var table = ds.BackupTask;
					// Only the first row of each file is used, so each file is expected to hold at
					// least one row.
					var row = table[0];

					var item = new BackupTaskInfo(row.Id, file, row.Name, row.InstanceName, row.DatabaseName, row.DestinationFolder);
					Add(item);
				}
			}

			base.IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		#endregion //DataPortal
	}
}
