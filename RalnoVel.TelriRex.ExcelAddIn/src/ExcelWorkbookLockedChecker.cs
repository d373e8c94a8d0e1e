using System;
using Microsoft.Office.Interop.Excel;
using Dravidor.Office;
using RalnoVel.TelriRex.Office;

namespace RalnoVel.TelriRex.ExcelAddIn
{
    /// <summary>
    /// Keeps a lock file beside each workbook it opens for editing, so a second user is warned. The
    /// lock is written on open and removed on close only by the machine that holds it.
    /// </summary>
    public class ExcelWorkbookLockedChecker
    {
        /// <summary>
        /// Returns the Excel application this instance is connected to.
        /// </summary>
        public Application Application { get; private set; }

        /// <summary>
        /// Checks each workbook the application opens from now on, and releases its lock when it closes.
        /// </summary>
        public ExcelWorkbookLockedChecker(Application application)
        {
            Application = application;
            Application.WorkbookOpen += OnWorkbookOpen;
            Application.WorkbookBeforeClose += OnWorkbookBeforeClose;
        }

        /// <summary>
        /// Stops checking; locks already written stay until their workbooks close.
        /// </summary>
        public void Stop()
        {
            Application.WorkbookOpen -= OnWorkbookOpen;
            Application.WorkbookBeforeClose -= OnWorkbookBeforeClose;
        }

#region	Private Methods
		
		//-----------------------------------------------------------------------------------------------------------------
		//	Workbook_Open
		//-----------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Is called when a workbook is opened and checks if locked
		/// </summary>
		private void OnWorkbookOpen(Workbook workbook)
		{
			// A read-only workbook can't conflict with the holder of the lock, so it neither
			// checks nor writes a lock file.
			if (workbook.ReadOnly)
			{
				return;
			}

            OfficeFileLock officeFileLock = new OfficeFileLock(workbook.FullName);
            // The path is kept before any Close, because the workbook object can't be relied on
            // once the workbook is closed and the reopen still needs it.
            string fullName = workbook.FullName;

			//	Try to check for text file
			try
			{
				// A failure while reading is logged and then treated as "no lock", so the workbook
				// goes on to take the lock below.
				officeFileLock.ReadFile();

                if (officeFileLock.HasData)
                {
					//	Document already has a lock file, check get status
					if (officeFileLock.IsLockedByCurrentMachineName)
					{
						//	Locked by current machine, this machine has potentially crashed. Don't want to cause any user conflict so we'll just take over
					}
					else
					{
						//	Locked by another user - someone else has the document open or it has been forced shut without correctly closing
						//	Need to inform user and decide what to do
						try
						{
                            System.Windows.Forms.DialogResult result = ShowWarningForm(workbook, officeFileLock);

							// OK is "take ownership": it leaves the switch and falls through to
							// overwrite the other user's lock. Every other result returns before
							// the lock is written.
							switch (result)
							{
								case System.Windows.Forms.DialogResult.OK:
									break;
								case System.Windows.Forms.DialogResult.Yes:
                                    //- Close and reopen as ReadOnly
                                    workbook.Close(System.Type.Missing, System.Type.Missing, System.Type.Missing);
                                    // The third argument is ReadOnly = true. The reopened workbook
                                    // raises the open event again and leaves at the ReadOnly
                                    // check, so it writes no lock of its own.
                                    this.Application.Workbooks.Open(fullName, System.Type.Missing, true, //- Updatelinks, ReadOnly
                                                                    System.Type.Missing, System.Type.Missing, //- Format, Password
                                                                    System.Type.Missing, System.Type.Missing, //- WriteResPassword, IgnoreReadonlyRecommended
                                                                    System.Type.Missing, System.Type.Missing, //- Origin, Delimiter
                                                                    System.Type.Missing, System.Type.Missing, //- Editable, Notify
                                                                    System.Type.Missing, System.Type.Missing, //- Converter, AddToMru
                                                                    System.Type.Missing, System.Type.Missing); //- Local, CorruptLoad
									return;
								// Cancel, or closing the dialog any other way, closes the workbook
								// without taking the lock.
								default:
                                    //- Close
                                    workbook.Close(System.Type.Missing, System.Type.Missing, System.Type.Missing);
									return;
							}
						}
						catch (Exception ex)
						{
							// If the dialog or the close/reopen fails, the method returns without
							// writing a lock, so a foreign lock is never replaced by mistake.
							ex.Dump();
							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			//	Lock document - write lock file. No text file or No locked or locked by current machine
			try
			{
                //- Save lock file
                officeFileLock.SetDefaultValues();
                // This line is reached when there is no lock file, when the lock is this machine's
                // own, when the user took ownership, or after a read error.
                officeFileLock.WriteFile();
            }
            catch (Exception ex)
			{
				ex.Dump();
			}
		}

		//-----------------------------------------------------------------------------------------------------------------
		//	Workbook_BeforeClose
		//-----------------------------------------------------------------------------------------------------------------
		private void OnWorkbookBeforeClose(Workbook workbook, ref bool Cancel)
		{
			// A read-only workbook wrote no lock on open, so there is nothing of its own to
			// remove.
			if (workbook.ReadOnly)
			{
				return;
			}

            OfficeFileLock officeFileLock = new OfficeFileLock(workbook.FullName);

			//- Check for text file (we're not going to bother checking if we can delete it first)
			try
			{
                officeFileLock.ReadFile();

                if (officeFileLock.HasData)
                {
                    // The file is deleted only when this machine holds the lock. A lock taken over
                    // by another user is left in place.
                    if (officeFileLock.IsLockedByCurrentMachineName)
                    {
                        //- Delete lock file
                        officeFileLock.DeleteFile();
                    }
                }
            }
            catch (Exception ex)
			{
				ex.Dump();
			}
		}

        private System.Windows.Forms.DialogResult ShowWarningForm(Microsoft.Office.Interop.Excel.Workbook workbook, OfficeFileLock officeFileLock)
        {
            Dravidor.Windows.FormMessage formMessage = new Dravidor.Windows.FormMessage();

            formMessage.Caption = StringsCto.FileLockCaption;
            formMessage.InstructionText = string.Format(StringsCto.FileLockInstruction,
                            StringsCto.Workbook, workbook.Name, officeFileLock.UserName, officeFileLock.MachineName);
            // The date the lock was taken lets the user tell an active session from a stale lock
            // left by a crash.
            formMessage.MessageText = string.Format(StringsCto.FileLockMessage, officeFileLock.MachineName, officeFileLock.UserName, officeFileLock.DateAcquired.ToFriendlyDateTime(true));
            formMessage.Icon = System.Drawing.SystemIcons.Exclamation;
            formMessage.IsOKVisible = true;
            formMessage.IsYesVisible = true;
            formMessage.IsCancelVisible = true;
            formMessage.SetButtonText(Dravidor.Windows.FormMessageStandardButton.OK, StringsCto.FileLockTakeOwnership);
            formMessage.SetButtonText(Dravidor.Windows.FormMessageStandardButton.Yes, StringsCto.FileLockReadOnly);
            formMessage.SetButtonText(Dravidor.Windows.FormMessageStandardButton.Cancel, StringsCto.FileLockCloseDocument);
            // Yes (open read-only) is the default button, so pressing Enter is the choice that
            // can't overwrite the other user's lock.
            formMessage.SetAcceptButton(Dravidor.Windows.FormMessageStandardButton.Yes);

            return formMessage.ShowDialog();
        }
		
#endregion	//	Private Methods
	}
}
