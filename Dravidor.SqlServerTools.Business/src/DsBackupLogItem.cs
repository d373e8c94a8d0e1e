/*
 * A typed DataSet holding a backup run log: one BackupLogItem table with a date, output text and
 * integer result per row, whose typed rows come from the overridden row factory.
 */
using System;
using System.Collections;
using System.Data;

namespace Dravidor.SqlServerTools.Business
{
	/// <summary>
	/// The log of a backup task, one XML file beside the task's (BackupLogItems): a BackupLogItem row per run.
	/// </summary>
	public class DsBackupLogItem : DataSet
	{
		public DsBackupLogItem()
		{
			DataSetName = "DsBackupLogItem";
			Namespace = "http://tempuri.org/DsBackupLogItem.xsd";
			Tables.Add(new BackupLogItemDataTable());
		}

		public BackupLogItemDataTable BackupLogItem => (BackupLogItemDataTable)Tables["BackupLogItem"];

		public class BackupLogItemDataTable : DataTable, IEnumerable
		{
			public BackupLogItemDataTable() : base("BackupLogItem")
			{
				// Date has no default and the table has no primary key, so rows may repeat and
				// Date stays DBNull until it is set.
				Columns.Add("Date", typeof(DateTime));
				Columns.Add("Output", typeof(string)).DefaultValue = string.Empty;
				Columns.Add("Result", typeof(int)).DefaultValue = 0;
			}

			public BackupLogItemRow this[int index] => (BackupLogItemRow)Rows[index];

			public BackupLogItemRow NewBackupLogItemRow() => (BackupLogItemRow)NewRow();

			public void AddBackupLogItemRow(BackupLogItemRow row) => Rows.Add(row);

			/// <summary>
			/// DataTable is not itself enumerable; this passes on the enumerator of Rows so that
			/// foreach walks the log rows, each one a BackupLogItemRow typed as object.
			/// </summary>
			public IEnumerator GetEnumerator() => Rows.GetEnumerator();

			protected override Type GetRowType() => typeof(BackupLogItemRow);

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new BackupLogItemRow(builder);

			protected override DataTable CreateInstance() => new BackupLogItemDataTable();
		}

		public class BackupLogItemRow : DataRow
		{
			internal BackupLogItemRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// Reading Date while it is still DBNull throws InvalidCastException.
			/// </summary>
			public DateTime Date { get => (DateTime)this["Date"]; set => this["Date"] = value; }
			public string Output { get => (string)this["Output"]; set => this["Output"] = value; }
			public int Result { get => (int)this["Result"]; set => this["Result"] = value; }
		}
	}
}
