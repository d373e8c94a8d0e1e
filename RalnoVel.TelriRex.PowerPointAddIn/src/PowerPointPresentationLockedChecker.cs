/*
 * Keeps a lock record per presentation file through OfficeFileLock so that users on different
 * machines are warned before editing the same file. The constructor subscribes to PowerPoint's
 * open and before-close events, and Stop unsubscribes them. On open, the handler reads the record
 * for the presentation's full name; if another machine holds it, the user chooses to take
 * ownership, reopen read-only, or close. Afterwards the record is written for this machine. On
 * close, the record is deleted only if this machine holds it.
 */
using RalnoVel.TelriRex.Office;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Dravidor.Windows;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.PowerPointAddIn
{
    public class PowerPointPresentationLockedChecker
    {
        public Microsoft.Office.Interop.PowerPoint.Application Application { get; private set; }

        /// <summary>
        /// Checks each presentation the application opens from now on, and releases its lock when it closes.
        /// </summary>
        public PowerPointPresentationLockedChecker(Microsoft.Office.Interop.PowerPoint.Application application)
        {
            Application = application;
            Application.AfterPresentationOpen += OnAfterPresentationOpen;
            Application.PresentationBeforeClose += OnPresentationBeforeClose;
        }

        /// <summary>
        /// Stops checking; locks already written stay until their presentations close.
        /// </summary>
        public void Stop()
        {
            Application.AfterPresentationOpen -= OnAfterPresentationOpen;
            Application.PresentationBeforeClose -= OnPresentationBeforeClose;
        }

        private void OnAfterPresentationOpen(Presentation presentation)
        {
            // Read-only presentations are neither checked nor locked, and this also stops the
            // read-only reopen below from looping back into the warning.
            if (presentation.ReadOnly == MsoTriState.msoTrue) return;

            var officeFileLock = new OfficeFileLock(presentation.FullName);
            // The path is kept in a local before any Close, so it is still available when the file
            // is reopened.
            var fileName = presentation.FullName;

            try
            {
                officeFileLock.ReadFile();
                if (officeFileLock.HasData)
                {
                    if (!officeFileLock.IsLockedByCurrentMachineName)
                    {
                        try
                        {
                            var dialogResult = ShowWarningForm(presentation, officeFileLock);

                            switch (dialogResult)
                            {
                                // Taking ownership leaves the switch and falls through to the
                                // write below, so this machine's values replace the other
                                // machine's record.
                                case DialogResult.OK:
                                    break;
                                // Reopens the same path with ReadOnly true, Untitled false and
                                // WithWindow true; that open fires this handler again, which
                                // returns at the read-only check.
                                case DialogResult.Yes:
                                    presentation.Close();

                                    Application.Presentations.Open(fileName, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoTrue);

                                    return;
                                // Cancel, and any other result such as closing the dialog, closes
                                // the presentation without writing a record; the close handler
                                // then leaves the other machine's record alone.
                                default:
                                    presentation.Close();

                                    return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Returning here keeps a failed warning from silently taking over the
                            // other machine's lock.
                            ex.Dump();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read still falls through to the write, so the presentation ends up
                // locked by this machine.
                ex.Dump();
            }

            try
            {
                // Reached when there is no record, when this machine already holds it, or when the
                // user chose OK.
                officeFileLock.SetDefaultValues();
                officeFileLock.WriteFile();
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Cancel is never set, so the close always proceeds.
        /// </summary>
        private void OnPresentationBeforeClose(Presentation presentation, ref bool Cancel)
        {
            if (presentation.ReadOnly == MsoTriState.msoTrue) return;

            var officeFileLock = new OfficeFileLock(presentation.FullName);
            try
            {
                officeFileLock.ReadFile();
                if (officeFileLock.HasData)
                {
                    // A record that another machine has since taken over is left in place.
                    if (officeFileLock.IsLockedByCurrentMachineName)
                        officeFileLock.DeleteFile();
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        /// <summary>
        /// Yes is the accept button, so pressing Enter reopens the presentation read-only rather
        /// than taking ownership.
        /// </summary>
        private DialogResult ShowWarningForm(Presentation presentation, OfficeFileLock officeFileLock)
        {
            var form = new FormMessage();

            form.Caption = StringsCto.FileLockCaption;
            form.InstructionText = string.Format(StringsCto.FileLockInstruction, StringsCto.Presentation, presentation.Name, officeFileLock.UserName, officeFileLock.MachineName);
            form.MessageText = string.Format(StringsCto.FileLockMessage, officeFileLock.MachineName, officeFileLock.UserName, officeFileLock.DateAcquired.ToFriendlyDateTime(true));
            form.Icon = SystemIcons.Exclamation;
            form.IsOKVisible = true;
            form.IsYesVisible = true;
            form.IsCancelVisible = true;
            form.SetButtonText(FormMessageStandardButton.OK, StringsCto.FileLockTakeOwnership);
            form.SetButtonText(FormMessageStandardButton.Yes, StringsCto.FileLockReadOnly);
            form.SetButtonText(FormMessageStandardButton.Cancel, StringsCto.FileLockCloseDocument);
            form.SetAcceptButton(FormMessageStandardButton.Yes);

            return form.ShowDialog();
        }
    }
}
