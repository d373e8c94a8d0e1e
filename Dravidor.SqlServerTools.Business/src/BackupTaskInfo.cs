/*
 * A read-only summary of one backup task: its id, the XML file it came from, the names it targets
 * and the date and result of its last run. The internal constructor sets the identity fields first
 * and then calls TrySetLastBackupLogItem. That method looks up the log items for FileName and
 * takes the last run from them, so FileName must be assigned before the call.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;

namespace Dravidor.SqlServerTools.Business
{
	[Serializable]
	public class BackupTaskInfo : ReadOnlyBaseHasId<BackupTaskInfo>
	{
		#region csla

		public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsSsb.BackupTask);

		public static readonly PropertyInfo<string> InstanceNameProperty = RP<string>(p => p.InstanceName, StringsBiz.InstanceName);
		public static readonly PropertyInfo<string> DatabaseNameProperty = RP<string>(p => p.DatabaseName, StringsBiz.DatabaseName);
		public static readonly PropertyInfo<string> DestinationFolderProperty = RP<string>(p => p.DestinationFolder, StringsBiz.DestinationFolder);
		public static readonly PropertyInfo<DateTime?> LastRunDateProperty = RP<DateTime?>(p => p.LastRunDate, StringsSsb.LastRunDate);
		public static readonly PropertyInfo<DateTime?> LastRunResultProperty = RP<DateTime?>(p => p.LastRunResult, StringsSsb.LastRunResult);

		#endregion //csla

		#region constructors

		public BackupTaskInfo()
		{ }

		internal BackupTaskInfo(Guid id, string fileName, string name, string instanceName, string databaseName, string destinationFolder)
		{
			Id = id;
			FileName = fileName;
			Name = name;
			InstanceName = instanceName;
			DatabaseName = databaseName;
			DestinationFolder = destinationFolder;
			// FileName is assigned above, so the log lookup here can find this task's log items.
			TrySetLastBackupLogItem();
		}

		#endregion //constructors

		#region properties

		#region implementation ReadOnlyBaseHasId<T>

		protected override string FriendlyNameSingular
		{
			get { return StringsSsb.BackupTask; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsSsb.BackupTasks; }
		}

		#endregion //implementation ReadOnlyBaseHasId<T>

		public string FileName { get; private set; }
		public string Name { get; private set; }
		public string InstanceName { get; private set; }
		public string DatabaseName { get; private set; }
		public string DestinationFolder { get; private set; }
		public DateTime? LastRunDate { get; private set; }
		public string LastRunResult { get; private set; }

		#endregion //properties

		#region methods

		/// <summary>
		/// This can be called again after construction to refresh the last-run values; it raises
		/// change notifications for both so that bound views update.
		/// </summary>
		public void TrySetLastBackupLogItem()
		{
			try
			{
				var list = BackupLogItems.GetBackupLogItems(FileName);
				var lastRunBackupLogItem = list.GetLastRunBackupLogItem();
				// With no last-run log item, the date is null and the result shows the Never text
				// rather than staying empty.
				if (lastRunBackupLogItem == null)
				{
					LastRunDate = null;
					LastRunResult = StringsSsb.Never;
				}
				else
				{
					LastRunDate = lastRunBackupLogItem.Date;
					LastRunResult = lastRunBackupLogItem.Result.GetFriendlyName();
				}

				OnPropertyChanged(LastRunDateProperty);
				OnPropertyChanged(LastRunResultProperty);

			}
			catch (Exception e)
			{
				// Any failure while reading the log is only dumped, so the last-run properties
				// keep their previous values, which are null right after construction.
				e.Dump();
			}
		}

		public override string ToString()
		{
			return Name;
		}

		#endregion //methods
	}
}
