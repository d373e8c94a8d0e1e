using RalnoVel.TelriRex.Office;
using Microsoft.Office.Interop.Word;
using Dravidor.Windows;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WordAddIn
{
    /// <summary>
    /// Checks the lock file of a document when it is opened or closed
    /// </summary>
    public class WordDocumentLockedChecker
    {
        public Microsoft.Office.Interop.Word.Application Application { get; private set; }

        /// <summary>
        /// Checks each document the application opens from now on, and releases its lock when it closes.
        /// </summary>
        public WordDocumentLockedChecker(Microsoft.Office.Interop.Word.Application application)
        {
            Application = application;
            Application.DocumentOpen += OnDocumentOpen;
            Application.DocumentBeforeClose += OnDocumentBeforeClose;
        }

        /// <summary>
        /// Stops checking; locks already written stay until their documents close.
        /// </summary>
        public void Stop()
        {
            Application.DocumentOpen -= OnDocumentOpen;
            Application.DocumentBeforeClose -= OnDocumentBeforeClose;
        }

        /// <summary>
        /// Read-only documents never read or write a lock file.
        /// </summary>
        private void OnDocumentOpen(Microsoft.Office.Interop.Word.Document document)
        {
            if (document.ReadOnly==true)
                return;

            OfficeFileLock officeFileLock = new OfficeFileLock(document.FullName);

            // The path is kept before any Close so the reopen does not touch the closed document.
            string fullName = document.FullName;

            try
            {
                officeFileLock.ReadFile();

                // The file is locked
                if (officeFileLock.HasData)
                {
                    // Not Locked By Current User Only
                    if (!officeFileLock.IsLockedByCurrentMachineName)
                    {
                        // Only a lock from another machine prompts; a lock from this machine falls
                        // through and is rewritten.
                        try
                        {
                            DialogResult result = ShowWarningForm(document, officeFileLock);

                            switch (result)
                            {
                                // Take ownership: falls through to overwrite the other machine's lock.
                                case DialogResult.OK:
                                    break;
                                // Discards changes and reopens read-only; the return skips writing
                                // this machine's lock.
                                case DialogResult.Yes:
                                    // Closing the current document and reopen it
                                    document.Close(WdSaveOptions.wdDoNotSaveChanges);

                                    // Open the document
                                    Application.Documents.Open(FileName : fullName, ReadOnly:true);
                                    return;

                                // Cancel, or the dialog closed any other way, closes the document
                                // without writing a lock.
                                default:
                                    document.Close(WdSaveOptions.wdDoNotSaveChanges);
                                    return;
                            }
                        }
                        catch (Exception ex)
                        {
                            FormMessage.ShowError(ex);
                            return;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure reading the lock is shown, then the lock is still written below.
                FormMessage.ShowError(ex);
            }

            // Not locked, locked by current user or accepted as read-only
            // => We write the information about the current users
            try
            {
                // Reached with no lock, this machine's lock, or ownership taken (OK); the file
                // is overwritten with current values.
                officeFileLock.SetDefaultValues();
                officeFileLock.WriteFile();
            }
            catch (Exception ex1)
            {
                FormMessage.ShowError(ex1);
            }
        }

        /// <summary>
        /// Cancel is never set, so closing always proceeds; the lock is deleted only when this
        /// machine holds it.
        /// </summary>
        private void OnDocumentBeforeClose(Microsoft.Office.Interop.Word.Document document, ref bool Cancel)
        {
            if (document.ReadOnly == true)
                return;

            OfficeFileLock officeFileLock = new OfficeFileLock(document.FullName);

            try
            {
                // Get the previous file information
                officeFileLock.ReadFile();

                // File already opened by someone
                if (officeFileLock.HasData)
                {
                    // Current document has been locked by the current account
                    // => Then we release the lock file
                    if (officeFileLock.IsLockedByCurrentMachineName)
                        officeFileLock.DeleteFile();
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

        }

        /// <summary>
        /// OK is take ownership, Yes is read-only and Cancel is close; Yes is the accept button, so
        /// Enter picks read-only.
        /// </summary>
        private DialogResult ShowWarningForm(Microsoft.Office.Interop.Word.Document document, OfficeFileLock officeFileLock)
        {
            FormMessage formMessage = new FormMessage();
            formMessage.Caption = StringsCto.FileLockCaption;
            formMessage.InstructionText = string.Format(StringsCto.FileLockInstruction, StringsCto.Document, document.Name, officeFileLock.UserName, officeFileLock.MachineName);
            formMessage.MessageText = string.Format(StringsCto.FileLockMessage, officeFileLock.MachineName, officeFileLock.UserName, officeFileLock.DateAcquired.ToFriendlyDateTime(true));
            formMessage.Icon = SystemIcons.Exclamation;
            formMessage.IsOKVisible = true;
            formMessage.IsYesVisible = true;
            formMessage.IsCancelVisible = true;
            formMessage.SetButtonText(FormMessageStandardButton.OK, StringsCto.FileLockTakeOwnership);
            formMessage.SetButtonText(FormMessageStandardButton.Yes, StringsCto.FileLockReadOnly);
            formMessage.SetButtonText(FormMessageStandardButton.Cancel, StringsCto.FileLockCloseDocument);
            formMessage.SetAcceptButton(FormMessageStandardButton.Yes);
            return formMessage.ShowDialog();
        }

	}

	//
	// Used in WordAfterSaveEvent
	//
	public enum WordAfterSaveMode
	{
		/// <summary>
		/// Left when the worker could not classify the save; no event is raised for it.
		/// </summary>
		None,
		UI,
		Auto,
		Save
	}

}
