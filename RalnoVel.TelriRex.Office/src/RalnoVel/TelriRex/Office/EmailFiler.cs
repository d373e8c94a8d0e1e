/*
 * Runs a batch of mail filings on a BackgroundWorker thread, one MailItemFiler at a time. For each
 * item it works out the target folder from the box and filing settings, builds a file name, and
 * lets the item's EmailFilerMode decide what happens when that file already exists. Progress is
 * reported before and after each item, the second time with the filed Email. After filing, the
 * item can be deleted from Outlook.
 */
using RalnoVel.TelriRex.Business;
using Outlook = Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace RalnoVel.TelriRex.Office
{
    public class EmailFiler : System.ComponentModel.BackgroundWorker
    {
        public IList<MailItemFiler> MailItemFilers { get; private set; }

        /// <summary>
        /// Progress reporting is always on because OnDoWork calls ReportProgress; cancellation can
        /// be turned off.
        /// </summary>
        public EmailFiler(IList<MailItemFiler> mailItemFilers, bool supportsCancellation = true) : base()
        {
            this.MailItemFilers = mailItemFilers;
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = supportsCancellation;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            for (int index = 0; index < MailItemFilers.Count; index++)
            {
                // Cancellation is checked only between items, so the item being filed always
                // finishes.
                if (CancellationPending) return;

                MailItemFiler mailItemFiler = MailItemFilers[index];

                Outlook.MailItem mailItem = mailItemFiler.MailItem;
                EmailToFile emailToFile = mailItemFiler.EmailToFile;
                IEmailBox emailBox = emailToFile.EmailBox;

                string folderPath = Email.GetFolderPath(emailBox.FolderPath, emailToFile.FolderPath, emailToFile.Category, emailToFile.CreateCategorySubfolders);

                // Integer percentage before filing; with 3 items this gives 0, 33 and 66, and the
                // call after filing gives 33, 66 and 100.
                ReportProgress(100 * index / MailItemFilers.Count, mailItem.Subject);

                // This runs for every item reached, before the duplicate check, so it also happens
                // for items that are then skipped or cancelled.
                emailToFile.DeleteFile();

                string fileName = EmailHelper.GenerateFileName(folderPath, mailItem.SenderEmailAddress, mailItem.SenderName, mailItem.Subject, mailItem.ReceivedTime);
                if (File.Exists(fileName))
                {
                    switch (emailToFile.Mode)
                    {
                        // Cancel ends the whole batch, leaving every later item unfiled.
                        case EmailFilerMode.Cancel:
                            return;

                        // This mode files nothing and removes the mail from Outlook only if
                        // DeleteAfterFiling is set.
                        case EmailFilerMode.SkipAndDeleteDuplicates:
                            if (mailItemFiler.EmailToFile.DeleteAfterFiling)
                                mailItem.Delete();
                            continue;

                        case EmailFilerMode.Default:
                        case EmailFilerMode.SkipAndKeepDuplicates:
                            continue;

                        // Filing a duplicate takes a non-clashing name here.
                        case EmailFilerMode.FileDuplicates:
                            fileName = EmailHelper.AvoidFileNameClash(fileName);
                            break;
                    }
                }

                Email email = mailItem.FileEmail(emailToFile, fileName);
                SettingsRecentEmailBox.InvalidateInstanceAndTryAddEmailBox(email.EmailBoxId);
                ReportProgress(100 * (index + 1) / MailItemFilers.Count, email);

                if (email != null)
                {
                    if (emailToFile.DeleteAfterFiling)
                    {
                        mailItem.Delete();
                    }
                }
            }
        }
    }
}
