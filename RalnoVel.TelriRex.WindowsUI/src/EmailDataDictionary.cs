/*
 * Maps email ids to their EmailData. Before a copy, it asks the user how to handle each email
 * whose file name already exists in the target box folder, and it stores each answer in that
 * email's FilerMode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class EmailDataDictionary: Dictionary<Guid, EmailData>
    {
        #region Constructors

        /// <summary>
        /// The indexer is used here, so a repeated id replaces the earlier entry instead of
        /// throwing.
        /// </summary>
        public EmailDataDictionary(Guid[] emailIds)
        {
            var list = emailIds;
            foreach (var emailId in list)
            {
                var emailData = new EmailData(emailId);
                this[emailId] = emailData;
            }
        }

        #endregion

        #region Public Methods

        public bool ResolveFileNameClashes(IEmailBox emailBox)
        {
            bool applyToAll = false;
            EmailFilerMode emailFilerMode = EmailFilerMode.Default;

            string toDir = emailBox.FolderPath;

            foreach (KeyValuePair<Guid, EmailData> keyValuePair in this)
            {
                Guid emailId = keyValuePair.Key;
                EmailData emailData = keyValuePair.Value;

                Email email = emailData.Email;

                string fromPath = email.FilePath;

                string fileName = Path.GetFileName(fromPath);
                string toPath = Path.Combine(toDir, fileName);

                if (!File.Exists(toPath))
                    continue;

                // After the user ticks DontAskAgain, the last chosen mode is applied to every
                // later clash without a prompt.
                if (applyToAll)
                    emailData.FilerMode = emailFilerMode;
                else
                {
                    try
                    {
                        FormEmailDuplicate form = new FormEmailDuplicate(fromPath, false);
                        form.ShowDialog();
                        emailFilerMode = form.FilerMode;
                        // Cancel returns false at once; modes already set on earlier entries stay
                        // as they are.
                        if (emailFilerMode == EmailFilerMode.Cancel)
                            return false;

                        emailData.FilerMode = emailFilerMode;

                        applyToAll = form.DontAskAgain;
                    }
                    catch (Exception ex)
                    {
                        // On an error this email keeps its current mode and the loop goes on with
                        // the next one.
                        FormMessage.ShowError(ex);
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
