/*
 * Keeps the backup log entries for one backup task as a CSLA list that is stored in an XML file
 * beside the task file, with the extension changed to ".log". Fetching reads that file into a
 * typed dataset and builds one child item per row. Saving pushes the children into the same
 * dataset and writes it back to disk. A save therefore relies on the dataset and file name that
 * fetch set.
 */
using System;
using System.IO;

using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;

namespace Dravidor.SqlServerTools.Business
{
	[Serializable()]
	public class BackupLogItems : Dravidor.Business.Csla.CoreBusinessListBase<BackupLogItems, BackupLogItem>
	{
		/// <summary>
		/// Marked not undoable so that CSLA undo snapshots skip the dataset and the file name.
		/// </summary>
		[NotUndoable]
		DsBackupLogItem m_dataset = null;
		[NotUndoable]
		string m_fileName = null;

		public string FileName
		{
			get
			{
				return m_fileName;
			}
		}

		protected override object AddNewCore()
		{
			BackupLogItem item = BackupLogItem.NewBackupLogItem();
			Add(item);
			return item;
		}

		public BackupLogItem GetBackupLogItem(DateTime date)
		{
			foreach (BackupLogItem item in this)
				if (item.Date == date)
					return item;

			return null;
		}

		/// <summary>
		/// Returns the item with the latest date, or null when the list is empty. Because the
		/// comparison is strict, a tie keeps the earlier item.
		/// </summary>
		internal BackupLogItem GetLastRunBackupLogItem()
		{
			BackupLogItem last = null;
			DateTime date = DateTime.MinValue;

			foreach (BackupLogItem item in this)
			{
				if (item.Date > date)
				{
					last = item;
					date = item.Date;
				}
			}

			return last;
		}

		internal void PurgeOldItems()
		{
			DateTime date = DateTime.Today.AddMonths(-6);

			// Walks backwards so that RemoveAt never shifts items that have not been checked yet.
			for (int i = this.Count - 1; i >= 0; i--)
			{
				BackupLogItem item = this[i];
				if (item.Date < date)
					this.RemoveAt(i);
			}
		}

		protected override System.Threading.Tasks.Task<BackupLogItems> SaveAsync(object userState, bool isSync)
		{
			var result = base.SaveAsync(userState, isSync);
			// Reading Result blocks until the base save finishes, and the dataset is taken from
			// the returned list.
			result.Result.m_dataset.WriteXml(m_fileName);
			return result;
		}

		public static string GetFileName(string backupTaskFileName)
		{
			return Path.ChangeExtension(backupTaskFileName, ".log");
		}

		public static BackupLogItems GetBackupLogItems(BackupTask backupTask)
		{
			return GetBackupLogItems(backupTask.FileName);
		}

		public static BackupLogItems GetBackupLogItems(string backupTaskFileName)
		{
			return DataPortal.Fetch<BackupLogItems>(backupTaskFileName);
		}

		private void DataPortal_Fetch(string backupTaskFileName)
		{
			m_fileName = GetFileName(backupTaskFileName);
			m_dataset = new DsBackupLogItem();
			// A missing log file gives an empty list. The dataset still exists, so a later save
			// can create the file.
			if (!File.Exists(m_fileName))
				return;

			m_dataset.ReadXml(m_fileName, System.Data.XmlReadMode.InferSchema);
			DsBackupLogItem.BackupLogItemDataTable items = m_dataset.BackupLogItem;

			this.RaiseListChangedEvents = false;
			foreach (DsBackupLogItem.BackupLogItemRow row in items)
			{
				BackupLogItem item = BackupLogItem.GetBackupLogItem(row);
				Add(item);
			}
			this.RaiseListChangedEvents = true;
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			this.Child_Update(m_dataset.BackupLogItem);
		}
	}
}
