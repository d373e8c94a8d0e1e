/*
 * Copies a set of stored emails into another email box's folder on a background worker while a
 * progress dialog is shown. CopyEmails first builds an EmailDataDictionary and lets the user
 * settle name clashes, and it stops there if they cancel. OnDoWork then reads each email's chosen
 * filer mode, copies the file, saves a new Email record against the target box and reports it as
 * progress. When the worker completes, the main form reloads that box's email lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class EmailCopier: BackgroundWorker
    {
        #region Public Methods

        public static void CopyEmails(IEmailBox emailBox, Guid[] emailIds)
        {
            EmailDataDictionary emailCopyDataDictionary = new EmailDataDictionary(emailIds);

            // Returns false when the user picks Cancel in a duplicate prompt, and then nothing is
            // copied.
            if (!emailCopyDataDictionary.ResolveFileNameClashes(emailBox))
                return;

            EmailCopier backgroundWorker = new EmailCopier(emailBox, emailCopyDataDictionary);

            backgroundWorker.RunWorkerCompleted += OnRunWorkerCompleted;

            {
                FormBackgroundWorker d = new FormBackgroundWorker(backgroundWorker, StringsCtw.CopyingEmails);
                d.BackColor = Properties.UISettings.TryGetThemeColour();
                d.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                d.ShowDialog();
            }
        }

        private static void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only EmailCopier senders are handled, because their m_emailBox gives the box to
            // reload.
            if (sender is not EmailCopier emailImporter)
                return;

            if (FormMain.InstanceExists)
                FormMain.Instance.TryReloadEmailLists(emailImporter.m_emailBox.Id);
        }

        #endregion

        #region Constructors

        private EmailCopier(IEmailBox emailBox, EmailDataDictionary emailCopyDataDictionary)
        {
            m_emailBox = emailBox;
            m_emailCopyDataDictionary = emailCopyDataDictionary;

            // Both flags must be set before ReportProgress and CancellationPending are used in
            // OnDoWork, since BackgroundWorker throws on ReportProgress without the first.
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            string toDir = m_emailBox.FolderPath;

            System.IO.Directory.CreateDirectory(toDir);

            int i = 0;
            int emailCount = m_emailCopyDataDictionary.Count;
            foreach (KeyValuePair<Guid, EmailData> keyValuePair in m_emailCopyDataDictionary)
            {
                // i is counted before the cancel and null checks, so skipped emails still advance
                // the progress position.
                i++;

                if (CancellationPending)
                    break;

                Guid emailId = keyValuePair.Key;
                EmailData emailData = keyValuePair.Value;

                Email email = emailData.Email;
                if (email == null)
                    continue;

                string fromPath = email.FilePath;
                string fileName = email.FileName;
                // A relative FileName keeps its subfolders under the target folder; otherwise only
                // the source file's own name is used.
                if (!email.IsFileNameRelativePath)
                    fileName = System.IO.Path.GetFileName(fromPath);

                string toPath = System.IO.Path.Combine(toDir, fileName); ;
                {
                    // newFileName is the folder part of toPath. It differs from toDir only when
                    // fileName carries subfolders, and those are created here.
                    var newFileName = System.IO.Path.GetDirectoryName(toPath);

                    if (!toDir.Equals(newFileName, StringComparison.CurrentCultureIgnoreCase))
                        System.IO.Directory.CreateDirectory(newFileName);
                }

                if (System.IO.File.Exists(toPath))
                {
                    // Both Skip modes leave the existing file alone and skip this email; any other
                    // mode goes on to get a clash-free name below.
                    switch (emailData.FilerMode)
                    {
                        case EmailFilerMode.SkipAndDeleteDuplicates:
                        case EmailFilerMode.SkipAndKeepDuplicates:
                            continue;
                    }
                }

                // fileName may be changed if we are renaming
                toPath = EmailHelper.AvoidFileNameClash(toPath);

                System.IO.File.Copy(fromPath, toPath);

                var newEmail = Email.NewEmail(m_emailBox, email);

                newEmail.FileName = toPath;
                newEmail = newEmail.Save();

                // Integer percentage, e.g. the 3rd of 4 emails reports 300 / 4 = 75; the saved
                // Email is passed as the user state.
                ReportProgress(100 * i / emailCount, newEmail);
            }
        }
        

        #endregion

        #region Private Fields

        private IEmailBox m_emailBox;
        private EmailDataDictionary m_emailCopyDataDictionary;
        
        #endregion

    }
}
