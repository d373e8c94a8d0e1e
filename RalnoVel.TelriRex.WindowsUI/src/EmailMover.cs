/*
 * Moves email files from their current boxes into one target box on the calling thread, then
 * reassigns their records in one call and refreshes the UI. Each file keeps the relative path
 * found under its old box folder, or only its file name when none is found. Name clashes go
 * through a duplicate prompt. Its answer and the do-not-ask-again choice are kept in fields and
 * reused for later clashes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class EmailMover
    {
        #region Constructors

        /// <summary>
        /// m_filerMode and m_dontAskAgain are set only here and by ShowDuplicateForm, so they carry
        /// over between calls on the same instance.
        /// </summary>
        public EmailMover(EmailBoxInfo toEmailBox, EmailInfo[] emailInfos)
        {
            m_toEmailBox = toEmailBox;
            m_emailInfos = emailInfos;
            m_dontAskAgain = false;
            m_filerMode = EmailFilerMode.Default;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false only when the user cancels a duplicate prompt. In that case files already
        /// moved stay moved, and their records are updated.
        /// </summary>
        public bool TryMoveEmailsToEmailBox()
        {
            var toEmailBoxId = m_toEmailBox.Id;
            var toDir = m_toEmailBox.FolderPath;

            // Maps each handled email id to its path relative to the target folder, for
            // UpdateEmailBoxId at the end.
            var dictionaryFileNames = new Dictionary<Guid, string>();
            bool cancelled = false;

            var emailBoxIdList = new System.Collections.GuidCollector();

            foreach (var emailInfo in m_emailInfos)
            {
                try
                {
                    if (toEmailBoxId == emailInfo.EmailBoxId)
                        continue;

                    // Recorded before the file checks, so a source box is reloaded even if its
                    // email is then skipped.
                    emailBoxIdList.Add(emailInfo.EmailBoxId);

                    string fromPath = emailInfo.FilePath;

                    if (!File.Exists(fromPath))
                    {
                        FormMessage.Show(StringsCtw.FileNotFound, fromPath);
                        continue;
                    }

                    string relativePath = fromPath;
                    FolderTypeAR folderTypeEmailBox;
                    bool found = fromPath.ScanForRelativePath(emailInfo.EmailBoxFolderPath, out folderTypeEmailBox, out relativePath);

                    // When no relative path is found, only the file name part of relativePath is
                    // kept, so the file goes directly into the target folder.
                    if (!found)
                        relativePath = Path.GetFileName(relativePath);

                    string toPath = Path.Combine(toDir, relativePath);

                    // When source and target are the same file, there is no prompt and no move,
                    // but the record is still reassigned.
                    bool isSameFile = PathHelper.IsSameFile(fromPath, toPath);

                    if (!isSameFile)
                    {
                        if (File.Exists(toPath))
                        {
                            ShowDuplicateForm(fromPath);

                            switch (m_filerMode)
                            {
                                // Cancel leaves this email unmoved and unrecorded, and the loop
                                // stops after the switch.
                                case EmailFilerMode.Cancel:
                                    cancelled = true;
                                    break;

                                // Deletes the source file and its Email record, and adds nothing
                                // to the reassignment map.
                                case EmailFilerMode.SkipAndDeleteDuplicates:
                                    File.Delete(fromPath);
                                    Email.DeleteEmail(emailInfo.Id);
                                    continue;

                                case EmailFilerMode.SkipAndKeepDuplicates:
                                    continue;

                                case EmailFilerMode.FileDuplicates:
                                    toPath = EmailHelper.AvoidFileNameClash(toPath);
                                    // fileName may be changed if we are renaming
                                    toPath.ScanForRelativePath(toDir, out folderTypeEmailBox, out relativePath);
                                    break;
                            }

                            if (cancelled)
                                break;
                        }
                    }

                    string toDestination = Path.GetDirectoryName(toPath);

                    // Creates any subfolders of the relative path before the move.
                    System.IO.Directory.CreateDirectory(toDestination);

                    if (!isSameFile)
                        File.Move(fromPath, toPath);

                    // Add throws for an id seen twice, and the catch below shows that error and
                    // goes on.
                    dictionaryFileNames.Add(emailInfo.Id, relativePath);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }

            try
            {
                // Reassigns every recorded email at once, then reloads the box list, the target's
                // lists and each source box's lists.
                Email.UpdateEmailBoxId(toEmailBoxId, dictionaryFileNames);

                if (FormMain.InstanceExists)
                {
                    FormMain.Instance.ReloadEmailBoxList();

                    TryReloadEmailLists(toEmailBoxId);
                    foreach (var emailId in emailBoxIdList.ToArray())
                        TryReloadEmailLists(emailId);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            return !cancelled;
        }

        /// <summary>
        /// Prompts only while m_dontAskAgain is false; otherwise m_filerMode keeps the earlier
        /// answer. On an error the previous mode also stays.
        /// </summary>
        private void ShowDuplicateForm(string oldFilePath)
        {
            if (m_dontAskAgain)
                return;

            try
            {
                FormEmailDuplicate form = new FormEmailDuplicate(oldFilePath, true);
                form.ShowDialog();
                m_filerMode = form.FilerMode;
                m_dontAskAgain = form.DontAskAgain;
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Does nothing without a main form, and the result of the form's reload is discarded.
        /// </summary>
        public static void TryReloadEmailLists(Guid emailBoxId)
        {
            if (!FormMain.InstanceExists)
                return;

            _ = FormMain.Instance.TryReloadEmailLists(emailBoxId);
        }

        #endregion


        #region Private Fields

        private EmailBoxInfo m_toEmailBox;
        private EmailInfo[] m_emailInfos;
        private bool m_dontAskAgain;
        private EmailFilerMode m_filerMode;
        
        #endregion

    }
}
