/*
 * Imports .msg email files into an email box on a background worker. The static entry points
 * gather the input in one of four ways: explicit paths, a recursive scan of the box folder, a file
 * picker, or in-memory streams first written to a per-instance temp folder. They then check that
 * the user may add emails and ask for filer options, which give the target folder, import mode,
 * category, tags and notes. OnDoWork moves or copies each file into place, opens it through
 * Outlook interop to build and save an Email record, and reports each save as progress. On
 * completion the main form reloads the target box's lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;
using Csla;
using Dravidor.Business;

// ReSharper disable AssignNullToNotNullAttribute

namespace RalnoVel.TelriRex.WindowsUI
{
    public class EmailImporter: BackgroundWorker
    {
        #region Public Static Properties

        /// <summary>
        /// Open-file dialog filter written as description|pattern pairs, with .msg files first and
        /// then all files.
        /// </summary>
        public static string MsgFileFilter
        {
            get
            {
                string msgFileFilter = "Email messages (*.msg)|*.msg" + "|All files (*.*)|*.*";
                return msgFileFilter;
            }
        }

        public static string LastFolder { get; set; }

        /// <summary>
        /// Returns LastFolder, or the box's folder when LastFolder is null or empty. Any error is
        /// dumped and ignored, and the result is never null.
        /// </summary>
        public static string GetLastFolder(EmailBox? emailBox)
        {
            var lastFolder = LastFolder;
            try
            {
                if (string.IsNullOrEmpty(lastFolder))
                {
                    if (emailBox != null)
                        lastFolder = emailBox.FolderPath;
                }
            }
            catch (Exception ex)
            {
                ex.Dump();
            }

            return string.IsNullOrEmpty(lastFolder) ? string.Empty : lastFolder;
        }

        #endregion

        #region Public Static Methods

        public static void AddEmailFiles(EmailBox emailBox)
        {
            AddEmailFiles(emailBox, null, null);
        }

        public static void AddEmailFiles(EmailBox emailBox, string[] filePaths)
        {
            AddEmailFiles(emailBox, filePaths, null);
        }

        public static void AddEmailFiles(EmailBox emailBox, FileNameMemoryStream[] fileNameMemoryStreams)
        {
            AddEmailFiles(emailBox, null, fileNameMemoryStreams);
        }

        /// <summary>
        /// Imports every .msg file under the box folder, including subfolders but excluding hidden
        /// directories, and leaves the files where they are. It does nothing if the folder is
        /// missing and shows any error.
        /// </summary>
        public static void AddEmailFilesFromFolder(EmailBox emailBox)
        {
            try
            {
                if (!Directory.Exists(emailBox.FolderPath)) 
                    return;

                var list = PathHelper.GetFilesExcludingHiddenDirectories(emailBox.FolderPath, "*.msg", SearchOption.AllDirectories);

                AddEmailFilesFromFolder(emailBox, list.ToArray());
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        public static void AddEmailFilesFromFolder(EmailBox emailBox, string[] filesInDir)
        {
            // An empty scan must end here, because an empty path array passed on would make
            // AddEmailFiles open the file picker instead.
            if (filesInDir.Length == 0)
                return;

            AddEmailFiles(emailBox, filesInDir, null, EmailImportMode.LeaveInOriginalLocation);
        }

        /// <summary>
        /// Common path for the public overloads, each of which supplies at most one of filePaths or
        /// fileNameMemoryStreams; when neither is given, the user picks files. Only the folder
        /// import passes importMode. Otherwise the options dialog is told to enforce moving into
        /// the box folder whenever streams are imported.
        /// </summary>
        private static void AddEmailFiles(EmailBox emailBox, string[]? filePaths, FileNameMemoryStream[]? fileNameMemoryStreams, EmailImportMode? importMode = null)
        {
            if (!emailBox.CanCreate)
            {
                AuthorisationHelperUI.ShowNotAuthorisedToAddMessageBox(StringsCtb.NotAuthorisedAddEmails, emailBox);
                return;
            }

            // PickFiles returns null on Cancel and an empty array when nothing was chosen, and
            // both end the import.
            if ((filePaths == null || filePaths.Length == 0) && fileNameMemoryStreams == null)
            { 
                filePaths = PickFiles(emailBox);
                if (filePaths == null)
                    return;
                if (filePaths.Length == 0)
                    return;
            }

            // With a null array this compares null to 0, which is false, so only an empty stream
            // array returns here.
            if (fileNameMemoryStreams?.Length == 0)
                return;

            EmailFilerOptions? emailFilerOptions = null;
            if (importMode != null)
                emailFilerOptions = AskFilerOptions(emailBox, importMode.Value);
            else emailFilerOptions = AskFilerOptions(emailBox, fileNameMemoryStreams != null);

            // Null means the options dialog was not closed with OK.
            if (emailFilerOptions == null)
                return;

            BackgroundWorker emailImporter;
            // filePaths is null here only when streams were supplied, so each constructor gets the
            // input that was actually given.
            if (filePaths != null)
                emailImporter = new EmailImporter(filePaths, emailFilerOptions);
            else emailImporter = new EmailImporter(fileNameMemoryStreams, emailFilerOptions);

            // The handler reads m_filerOptions from the sender to learn which box to reload.
            emailImporter.RunWorkerCompleted += OnRunWorkerCompleted;

            {
                FormBackgroundWorker d = new FormBackgroundWorker(emailImporter, StringsCtw.ImportingEmails);
                d.BackColor = Properties.UISettings.TryGetThemeColour();
                d.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                d.ShowInactive();
            }
        }

        private static void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (sender is not EmailImporter emailImporter)
                return;

            if (FormMain.InstanceExists)
                FormMain.Instance.TryReloadEmailLists(emailImporter.m_filerOptions.EmailBoxId);
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Lets the user pick files over several rounds and merges each round's selection without
        /// duplicates. After each round a Yes/No/Cancel prompt asks for more: Yes reopens the
        /// picker, No returns the files gathered so far, and Cancel returns null. Closing the
        /// picker without OK before anything is gathered returns an empty array.
        /// </summary>
        private static string[]? PickFiles(EmailBox emailBox)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = GetLastFolder(emailBox);
            openFileDialog.Filter = MsgFileFilter;
            // FilterIndex is 1-based, so 1 selects the .msg entry of MsgFileFilter.
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = true;
            openFileDialog.Title = StringsCtw.SelectEmailFilesTitle;

            var fileNames = new List<string>();
            while (true)
            {
                if (openFileDialog.ShowDialog(FormMain.Instance) != System.Windows.Forms.DialogResult.OK)
                {
                    if (fileNames.Count == 0)
                        return new string[0];
                }

                foreach (var fileName in openFileDialog.FileNames)
                {
                    if (!fileNames.Contains(fileName))
                        fileNames.Add(fileName);
                }

                FormMessage formMessage = new FormMessage();
                formMessage.Caption = StringsCtw.SelectEmailFilesTitle;
                formMessage.InstructionText = StringsCtw.SelectMoreEmailFilesInstructionText;
                formMessage.MessageText = StringsCtw.SelectMoreEmailFilesMessageText;
                formMessage.IsYesVisible = true;
                formMessage.IsNoVisible = true;
                formMessage.IsCancelVisible = true;
                formMessage.SetAcceptButton(FormMessageStandardButton.No);
                formMessage.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.SelectFiles + "...");
                formMessage.SetButtonText(FormMessageStandardButton.No, StringsCtw.NotNow);
                
                formMessage.ShowDialog(FormMain.Instance);
                if (formMessage.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    return null;
                if (formMessage.DialogResult == System.Windows.Forms.DialogResult.No)
                    break;
            }

            return fileNames.ToArray();
        }

        private static EmailFilerOptions? AskFilerOptions(EmailBox? emailBox, bool enforceMoveToEmailBoxFolder)
        {
            FormEmailAdd form = new FormEmailAdd(true, emailBox, enforceMoveToEmailBoxFolder);
            
            return AskFilerOptions(form);
        }

        private static EmailFilerOptions? AskFilerOptions(EmailBox? emailBox, EmailImportMode importMode)
        {
            FormEmailAdd form = new FormEmailAdd(true, emailBox, importMode);
            
            return AskFilerOptions(form);
        }

        /// <summary>
        /// The two overloads above only build FormEmailAdd differently. This one shows the form and
        /// returns its options, or null unless the result is OK.
        /// </summary>
        private static EmailFilerOptions? AskFilerOptions(FormEmailAdd form)
        {
            var result = form.ShowDialog();
            if (result != System.Windows.Forms.DialogResult.OK)
                return null;

            var emailFilerOptions = form.GetEmailFilerOptions();
            return emailFilerOptions;
        }

        #endregion



        #region Public Methods

        /// <summary>
        /// Creates and returns this instance's temp folder; repeated calls give the same path
        /// because TempFolderPath reuses m_id.
        /// </summary>
        public string CreateTempFolder()
        {
            var tempPath = TempFolderPath;
            System.IO.Directory.CreateDirectory(tempPath);
            return tempPath;
        }

        #endregion


        #region Constructors

        private EmailImporter(string[] fileNames, EmailFilerOptions? filerOptions)
        {
            m_filePaths = fileNames;
            m_filerOptions = filerOptions;

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        private EmailImporter(FileNameMemoryStream[] fileNameMemoryStreams, EmailFilerOptions? filerOptions)
        {
            m_filerOptions = filerOptions;

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;

            m_generateNewFileName = true;

            WriteMemoryStreams(fileNameMemoryStreams);
        }

        #endregion


        #region Protected Constructors

        private Guid m_id = Guid.Empty;
        /// <summary>
        /// True only for stream imports, and it makes OnDoWork rename each file after its sender,
        /// subject and received time.
        /// </summary>
        private bool m_generateNewFileName = false;

        /// <summary>
        /// Per-instance folder under the system temp path, named after m_id. A new Guid is made
        /// only while IsEmpty reports m_id as empty, so WriteMemoryStreams and the cleanup in
        /// OnDoWork use the same folder.
        /// </summary>
        private string TempFolderPath
        {
            get
            {
                if (m_id.IsEmpty())
                    m_id = Guid.NewGuid();

                var temp = Path.GetTempPath();
                var tempPath = Path.Combine(temp, m_id.ToString());
                return tempPath;
            }
        }

        /// <summary>
        /// Saves each .msg stream as a file in the temp folder and makes those files the import
        /// list. When no stream qualifies, m_filePaths ends up empty rather than null.
        /// </summary>
        private void WriteMemoryStreams(FileNameMemoryStream[]? fileNameMemoryStreams)
        {
            if (fileNameMemoryStreams == null)
                return;

            fileNameMemoryStreams = fileNameMemoryStreams.FilterByExtension(".msg");

            var inputFileList = new List<string>();

            if (fileNameMemoryStreams.Length != 0)
            {
                var tempPath = CreateTempFolder();

                foreach (var fileNameMemoryStream in fileNameMemoryStreams)
                {
                    string fileName = fileNameMemoryStream.FileName;

                    var justName = Path.GetFileNameWithoutExtension(fileName);
                    // Lower-cased so that a name like Mail.MSG passes the check below and any
                    // renamed copy gets .msg.
                    var extension = Path.GetExtension(fileName).ToLower();

                    if (extension != ".msg")
                        continue;

                    var filePath = Path.Combine(tempPath, fileName);
                    var index = 2;

                    // Streams that share a name get numbered files, e.g. when Mail.msg exists the
                    // next is Mail 2.msg, then Mail 3.msg.
                    while (File.Exists(filePath))
                    {
                        var newFileName = justName + " " + index.ToString() + extension;
                        filePath = Path.Combine(tempPath, newFileName);
                        index++;
                    }
                    using (var stream = File.Create(filePath))
                    {
                        fileNameMemoryStream.MemoryStream.WriteTo(stream);
                    }

                    inputFileList.Add(filePath);

                }
            }

            m_filePaths = inputFileList.ToArray();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Works through m_filePaths in order with one Outlook Application for the whole run. The
        /// outer finally releases it even when an item throws.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            IEmailBox? emailBox = m_filerOptions?.EmailBox;

            if (emailBox == null)
                return;

            // File names already listed for this box; any file whose name is in this list is
            // skipped instead of being imported again.
            var existingFileNames = EmailList.GetList(emailBox.Id, true);

            var outlook = new Microsoft.Office.Interop.Outlook.Application();

            // Target folder built from the box folder together with the chosen folder path,
            // category and subfolder setting.
            var toDir = Email.GetFolderPath(emailBox.FolderPath, m_filerOptions.FolderPath, m_filerOptions.Category, m_filerOptions.CreateCategorySubfolders);

            try
            {
                for (int i = 0; i < m_filePaths.Length; i++)
                {
                    if (CancellationPending)
                        break;

                    string fromPath = m_filePaths[i];
                    string fileName = Path.GetFileName(fromPath);

                    if (existingFileNames.Contains(fileName))
                        continue;

                    // Files stay where they are under LeaveInOriginalLocation or when already in
                    // toDir. Otherwise they are moved or copied (overwriting) into toDir, and
                    // fromPath follows the new location.
                    if (m_filerOptions.ImportMode != EmailImportMode.LeaveInOriginalLocation)
                    {
                        string fromDir = Path.GetDirectoryName(fromPath);
                        if (!PathHelper.IsSameFile(fromDir, toDir))
                        {
                            string toPath = Path.Combine(toDir, fileName);
                            System.IO.Directory.CreateDirectory(toDir);
                            if (m_filerOptions.ImportMode == EmailImportMode.MoveToEmailBoxFolder)
                                System.IO.File.Move(fromPath, toPath);
                            else System.IO.File.Copy(fromPath, toPath, true);

                            fromPath = toPath;
                        }
                    }

                    Microsoft.Office.Interop.Outlook.MailItem? outlookMailItem = null;
                    Microsoft.Office.Interop.Outlook.MailItem? mailItem = null;

                    string? fileNameNew = null;
                    // Stream imports only: the file is copied under a Guid name, and that copy is
                    // opened in Outlook to read the sender, subject and received time. The
                    // original is then moved to the path GenerateFileName builds from them, whose
                    // result is used as the full destination path. The Guid copy is closed and
                    // deleted in the finally below.
                    if (m_generateNewFileName)
                    {
                        var directory = Path.GetDirectoryName(fromPath);

                        string unique = Guid.NewGuid().ToString() + ".msg";
                        fileNameNew = Path.Combine(directory, unique);
                        File.Copy(fromPath, fileNameNew, true);

                        // modifies existing mailItem
                        mailItem = (Microsoft.Office.Interop.Outlook.MailItem)outlook.Session.OpenSharedItem(fileNameNew);
                        string newFile = EmailHelper.GenerateFileName(directory, mailItem.SenderEmailAddress, mailItem.SenderName, mailItem.Subject, mailItem.ReceivedTime);
                        File.Move(fromPath, newFile);
                        fromPath = newFile;
                    }

                    try
                    {
                        // creates new mailItem
                        outlookMailItem = (Microsoft.Office.Interop.Outlook.MailItem)outlook.Session.OpenSharedItem(fromPath);

                        // CreateEmail can return null, and such a file is neither saved nor
                        // reported as progress.
                        var email = outlookMailItem.CreateEmail(emailBox, m_filerOptions.Category, m_filerOptions.Tags, m_filerOptions.Notes);

                        if (email != null)
                        {
                            email.FileName = fromPath;

                            // An empty category is filled by CopyRelativeFolderToCategory before
                            // the save.
                            if (email.Category == string.Empty)
                                email.CopyRelativeFolderToCategory(null);

                            email = email.Save();
                            // Percentage of files handled, e.g. the 2nd of 4 reports 2 * 100 / 4 =
                            // 50.
                            ReportProgress((i + 1) * 100 / m_filePaths.Length, email);
                        }
                    }
                    finally
                    {
                        if (outlookMailItem != null)
                        {
                            // MailItem must be disposed explicitly with indirectly called managed code.
                            outlookMailItem.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                            if (Marshal.IsComObject(outlookMailItem)) Marshal.FinalReleaseComObject(outlookMailItem);
                        }

                        // mailItem is set only on the renaming path, so fileNameNew is also set
                        // whenever this block runs.
                        if (mailItem != null)
                        {
                            mailItem.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                            if (Marshal.IsComObject(mailItem)) Marshal.FinalReleaseComObject(mailItem);
                            File.Delete(fileNameNew);
                        }
                    }
                }

                // Also reached after a cancel, since the loop only breaks. It removes the temp
                // folder and anything left in it.
                var tempPath = TempFolderPath;
                if (Directory.Exists(tempPath))
                    Directory.Delete(tempPath, true);
            }
            finally
            {
                if (Marshal.IsComObject(outlook)) Marshal.FinalReleaseComObject(outlook);
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Files to import, set by the path constructor or by WriteMemoryStreams.
        /// </summary>
        private string[]? m_filePaths;
        /// <summary>
        /// Chosen filer options, also read by OnRunWorkerCompleted to get the box id.
        /// </summary>
        private EmailFilerOptions? m_filerOptions;
        
        #endregion

    }
}
