/*
 * Represents one saved backup run as a CSLA child object: its date, full output and BackupResult,
 * read from and written to a BackupLogItem table row. Date acts as the row key, because update and
 * delete find their row by comparing it. OutputOneLine and ResultSort are derived values cached in
 * fields and cleared when Output or Result is set.
 */
using System;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla.Rules.CommonRules;
using Csla;

namespace Dravidor.SqlServerTools.Business
{
    [Serializable]
    public class BackupLogItem : CoreBusinessBase<BackupLogItem>
    {
        #region PropertyInfos

            public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsSsb.Date);
            public static readonly PropertyInfo<string> OutputProperty = RP<string>(p => p.Output, StringsSsb.Output);
            public static readonly PropertyInfo<BackupResult> ResultProperty = RP<BackupResult>(p => p.Result, StringsSsb.Result);
            public static readonly PropertyInfo<MultiValueSortItem> ResultSortProperty = RP<MultiValueSortItem>(p => p.ResultSort, StringsSsb.Result);

        #endregion

		#region Private Variables

			/// <summary>
			/// Defaults to creation time, so a new entry carries the time of its run.
			/// </summary>
			private DateTime m_date= DateTime.Now;
			private string m_output = String.Empty;
            private BackupResult m_result = BackupResult.Success;

			private string m_outputOneLine = null;
            private MultiValueSortItem m_resultSort = null;

		#endregion

		#region Properties

			public DateTime Date 
			{
				get { return GetProperty(DateProperty, m_date); }
			    set { SetProperty(DateProperty, ref m_date, value); }
			}

			public string Output 
			{
				get { return GetProperty(OutputProperty, m_output); }
			    set
			    {
			        SetProperty(OutputProperty, ref m_output, value);
			        m_outputOneLine = null;
			    }
			}

			public string OutputOneLine
			{
                get
                {
                    if (m_outputOneLine == null)
                    {
                        // Turns CRLF into LF and then LF into spaces, e.g. "a\r\nb" becomes "a b".
                        // It reads the field directly.
                        m_outputOneLine = m_output.Replace(Environment.NewLine, "\n");
                        m_outputOneLine = m_outputOneLine.Replace('\n', ' ');
                    }

                    return m_outputOneLine;
                }
			}

			public BackupResult Result 
			{
				get { return GetProperty(ResultProperty, m_result); }
			    set
			    {
			        SetProperty(ResultProperty, ref m_result, value);
			        m_resultSort = null;
			        // Also raises a change for ResultSort, whose cached value is built from the
			        // result.
			        OnPropertyChanged(ResultSortProperty);
			    }
			}

			public MultiValueSortItem ResultSort
			{
				get
				{
				    // Built once from the result and date fields, and reused until Result is set
				    // again.
				    if (m_resultSort == null)
				        m_resultSort = new MultiValueSortItem(m_result, m_date);

				    return m_resultSort;
				}
			}

		#endregion

		#region AddBusinessRules

			protected override void AddBusinessRules()
			{
				base.AddBusinessRules();
			}

		#endregion
		
		#region Factory Methods

			internal static BackupLogItem NewBackupLogItem()
			{
				return DataPortal.CreateChild<BackupLogItem>();
			}

			internal static BackupLogItem GetBackupLogItem(DsBackupLogItem.BackupLogItemRow row)
			{
				return DataPortal.FetchChild<BackupLogItem>(row);
			}

		#endregion

		#region Child DataPortal

            private void Child_Fetch(DsBackupLogItem.BackupLogItemRow row)
            {
                // Sets the fields directly instead of through the property setters.
                m_date = row.Date;
                m_output = row.Output;
                m_result = (BackupResult)row.Result;
            }

            private void Child_Insert(DsBackupLogItem.BackupLogItemDataTable table)
            {
    			var row = table.NewBackupLogItemRow();
    			SetData(row);
    			table.AddBackupLogItemRow(row);
            }

            private void Child_Update(DsBackupLogItem.BackupLogItemDataTable table)
            {
    			foreach (DsBackupLogItem.BackupLogItemRow row in table.Rows)
    			{
    				// Only the first row whose Date matches is updated; if none matches, nothing
    				// is written.
    				if (row.Date != m_date)
    					continue;

    				SetData(row);
    				break;
    			}
            }

			private void SetData(DsBackupLogItem.BackupLogItemRow row)
            {
                // Trims the object's own output as well as the row value.
                m_output = m_output.Trim();
                row.Date = m_date;
			    row.Output = m_output;
                row.Result = (int)m_result;
            }

            private void Child_DeleteSelf(DsBackupLogItem.BackupLogItemDataTable table)
            {
				var rows = table.Rows;

				// Walks from the end so that a row removed from the collection by Delete does not
				// shift the rows still to be visited. It stops at the first match.
				for (var i = rows.Count - 1; i >= 0; i--)
				{
					var row = (DsBackupLogItem.BackupLogItemRow)rows[i];
					if (row.Date != m_date)
						continue;

					row.Delete();
					break;
				}
            }

		#endregion

        #region IBusinessBase Members

            protected override string FriendlyNameSingular
            {
                get { return StringsSsb.BackupLogItem; }
            }

            protected override string FriendlyNamePlural
            {
                get { return StringsSsb.BackupLogItems; }
            }

        #endregion
    }
}
