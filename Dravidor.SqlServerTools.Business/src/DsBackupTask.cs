/*
 * Defines a typed DataSet holding one BackupTask table, whose columns carry a backup task's
 * connection, destination, retention, compression and schedule settings, and a row class that
 * exposes each column as a typed property. NewBackupTaskRow goes through the overridden
 * NewRowFromBuilder, so every row is a BackupTaskRow and the casts in the indexer and row factory
 * hold. Id and StartTime are the only columns without a default.
 */
using System;
using System.Data;

namespace Dravidor.SqlServerTools.Business
{
	/// <summary>
	/// One backup task per XML file (BackupTask.WriteXml, BackupTaskList): a single BackupTask row.
	/// </summary>
	public class DsBackupTask : DataSet
	{
		public DsBackupTask()
		{
			// DataSetName and Namespace become the root element name and namespace in the
			// DataSet's XML output, so existing files depend on these exact values.
			DataSetName = "DsBackupTask";
			Namespace = "http://tempuri.org/DsBackupTask.xsd";
			Tables.Add(new BackupTaskDataTable());
		}

		/// <summary>
		/// Looks the table up by the name given to its base constructor; if the two names ever
		/// differ, this returns null.
		/// </summary>
		public BackupTaskDataTable BackupTask => (BackupTaskDataTable)Tables["BackupTask"];

		public class BackupTaskDataTable : DataTable
		{
			public BackupTaskDataTable() : base("BackupTask")
			{
				// As the primary key, Id may be neither null nor repeated: adding a row whose Id
				// is unset or already present throws.
				Columns.Add("Id", typeof(Guid));
				AddColumn("Name", string.Empty);
				AddColumn("InstanceName", string.Empty);
				AddColumn("DatabaseName", string.Empty);
				AddColumn("IntegratedSecurity", false);
				AddColumn("UserName", string.Empty);
				AddColumn("Password", string.Empty);
				AddColumn("PasswordHash", string.Empty);
				AddColumn("DestinationFolder", string.Empty);
				// The literal 0 gives an Int32 column through AddColumn, so this and the other
				// numeric settings start at zero.
				AddColumn("DeleteBackupsOlderThanXDays", 0);
				AddColumn("AppendTimestamp", false);
				AddColumn("CompressionType", 0);
				AddColumn("CompressionLevel", 0);
				AddColumn("IsScheduledTask", false);
				// With no default, StartTime stays DBNull on a new row, and reading the StartTime
				// property before it is set throws.
				Columns.Add("StartTime", typeof(DateTime));
				AddColumn("ScheduleFrequency", 0);
				AddColumn("MaxNumberOfBackupsPerDay", 0);
				AddColumn("TaskLogonType", 0);
				AddColumn("TaskPasswordHash", string.Empty);
				PrimaryKey = new[] { Columns["Id"] };
			}

			/// <summary>
			/// The column type comes from the default's runtime type: string.Empty gives string,
			/// false gives bool, 0 gives int; a null default would throw here.
			/// </summary>
			private void AddColumn(string name, object defaultValue)
			{
				Columns.Add(name, defaultValue.GetType()).DefaultValue = defaultValue;
			}

			/// <summary>
			/// An index outside the table's rows throws.
			/// </summary>
			public BackupTaskRow this[int index] => (BackupTaskRow)Rows[index];

			public BackupTaskRow NewBackupTaskRow() => (BackupTaskRow)NewRow();

			public void AddBackupTaskRow(BackupTaskRow row) => Rows.Add(row);

			protected override Type GetRowType() => typeof(BackupTaskRow);

			/// <summary>
			/// NewRow calls this, so every row made by the table is typed.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new BackupTaskRow(builder);

			/// <summary>
			/// Clone and Copy call this, so their result is a BackupTaskDataTable rather than a
			/// plain DataTable.
			/// </summary>
			protected override DataTable CreateInstance() => new BackupTaskDataTable();
		}

		public class BackupTaskRow : DataRow
		{
			/// <summary>
			/// Internal, so rows come only from the table's NewRow path, which fills each defaulted
			/// column and leaves Id and StartTime as DBNull.
			/// </summary>
			internal BackupTaskRow(DataRowBuilder builder) : base(builder) { }

			public Guid Id { get => (Guid)this["Id"]; set => this["Id"] = value; }
			public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
			public string InstanceName { get => (string)this["InstanceName"]; set => this["InstanceName"] = value; }
			public string DatabaseName { get => (string)this["DatabaseName"]; set => this["DatabaseName"] = value; }
			public bool IntegratedSecurity { get => (bool)this["IntegratedSecurity"]; set => this["IntegratedSecurity"] = value; }
			public string UserName { get => (string)this["UserName"]; set => this["UserName"] = value; }
			public string Password { get => (string)this["Password"]; set => this["Password"] = value; }
			public string PasswordHash { get => (string)this["PasswordHash"]; set => this["PasswordHash"] = value; }
			public string DestinationFolder { get => (string)this["DestinationFolder"]; set => this["DestinationFolder"] = value; }
			public int DeleteBackupsOlderThanXDays { get => (int)this["DeleteBackupsOlderThanXDays"]; set => this["DeleteBackupsOlderThanXDays"] = value; }
			public bool AppendTimestamp { get => (bool)this["AppendTimestamp"]; set => this["AppendTimestamp"] = value; }
			public int CompressionType { get => (int)this["CompressionType"]; set => this["CompressionType"] = value; }
			public int CompressionLevel { get => (int)this["CompressionLevel"]; set => this["CompressionLevel"] = value; }
			public bool IsScheduledTask { get => (bool)this["IsScheduledTask"]; set => this["IsScheduledTask"] = value; }
			public DateTime StartTime { get => (DateTime)this["StartTime"]; set => this["StartTime"] = value; }
			public int ScheduleFrequency { get => (int)this["ScheduleFrequency"]; set => this["ScheduleFrequency"] = value; }
			public int MaxNumberOfBackupsPerDay { get => (int)this["MaxNumberOfBackupsPerDay"]; set => this["MaxNumberOfBackupsPerDay"] = value; }
			public int TaskLogonType { get => (int)this["TaskLogonType"]; set => this["TaskLogonType"] = value; }
			public string TaskPasswordHash { get => (string)this["TaskPasswordHash"]; set => this["TaskPasswordHash"] = value; }
		}
	}
}
