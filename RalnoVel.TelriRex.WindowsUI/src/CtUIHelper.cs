using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.SqlClient.WindowsForms;
using Dravidor.SqlClient.Csla;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using LogicNP.CryptoLicensing;
using RalnoVel.TelriRex.Reports;

namespace RalnoVel.TelriRex.WindowsUI
{

    /// <summary>
    /// Class containing helper methods for common UI logic.
    /// </summary> 
    public static class CtUIHelper
    {        
        #region Methods: Binding

        /// <summary>
        /// Binds a list of drawings a binding source, attaches search box and applies filter, with search box in sync.
        /// </summary>
        /// <param name="list">The list of <see cref="DrawingInfo"/> object.</param>
        /// <param name="bindList">The binding source to bind the drawings.</param>
        /// <param name="grid">The grid to bind to the binding source.</param>
        /// <param name="searchBox">The search box to attach to the grid and by which to set the filter on the list.</param>
        public static void BindDrawings(IList<DrawingInfo> list, BindingSource bindList, DataGridView grid, SearchBox searchBox)
        {
            FilterableBindingList<DrawingInfo> filterSearchBox;
            BindDrawings(list, bindList, grid, searchBox, out filterSearchBox);
        }

        /// <summary>
        /// Binds a list of drawing lites (FormDrawingLitesSelect) as the DrawingInfo overload binds
        /// drawings: sorted by category, with the search box on the number.
        /// </summary>
        public static void BindDrawings(IList<DrawingLite> list, BindingSource bindList, DataGridView grid, SearchBox searchBox)
        {
            FilterableBindingList<DrawingLite> filterSearchBox;
            BindDrawings<DrawingLite>(list, SelectableCategoryReadOnlyBase<DrawingLite>.CategorySortProperty, SelectableCategoryReadOnlyBase<DrawingLite>.CategoryOrNoneProperty,
                DrawingLite.NumberProperty, bindList, grid, searchBox, out filterSearchBox);
        }

        /// <summary>
        /// Binds a list of drawings a binding source, attaches search box and applies filter, with search box in sync, optionally returning the search box filter.
        /// </summary>
        /// <param name="list">The list of <see cref="DrawingInfo"/> object.</param>
        /// <param name="bindList">The binding source to bind the drawings.</param>
        /// <param name="grid">The grid to bind to the binding source.</param>
        /// <param name="searchBox">The search box to attach to the grid and by which to set the filter on the list.</param>
        /// <param name="filterSearchBox">The filtered binding list, provided by search box.</param>
        public static void BindDrawings(IList<DrawingInfo> list, BindingSource bindList, DataGridView grid, SearchBox searchBox,
            out FilterableBindingList<DrawingInfo> filterSearchBox)
        {
            // The drawing-specific overload: it sorts by category and passes the category and
            // number properties that DrawingInfo exposes.
            BindDrawings<DrawingInfo>(list, SelectableCategoryReadOnlyBase<DrawingInfo>.CategorySortProperty, SelectableCategoryReadOnlyBase<DrawingInfo>.CategoryOrNoneProperty,
                DrawingInfo.NumberProperty, bindList, grid, searchBox, out filterSearchBox);
        }

        /// <summary>
        /// Binds a list of items to a binding source, attaches search box and applies filter, with search box in sync, optionally returning the search box filter.
        /// </summary>
        /// <param name="list">The list of <see cref="T:IDrawingBase"/> derived object.</param>
        /// <param name="categorySortProperty">The category sort property.</param>
        /// <param name="categoryOrNoneProperty">The category or none property.</param>
        /// <param name="numberProperty">The number property.</param>
        /// <param name="bindList">The binding source to bind the drawings.</param>
        /// <param name="grid">The grid to bind to the binding source.</param>
        /// <param name="searchBox">The search box to attach to the grid and by which to set the filter on the list.</param>
        /// <param name="filterSearchBox">The filtered binding list, provided by search box.</param>
        public static void BindDrawings<T>(IList<T> list, Csla.Core.IPropertyInfo categorySortProperty,
            Csla.Core.IPropertyInfo categoryOrNoneProperty, Csla.Core.IPropertyInfo numberProperty, BindingSource bindList, DataGridView grid, SearchBox searchBox, out FilterableBindingList<T> filterSearchBox)
        {
            // Order matters: the search box gets its options before it is given the filter, and
            // the sort is applied before binding, so the grid's first display is already sorted by
            // category.
            searchBox.AddSearchOptions(grid);
            filterSearchBox = FilterFactory.GetSortedFilter<T>(list);
            searchBox.Filter = filterSearchBox;
            filterSearchBox.ApplySort(categorySortProperty.Name, System.ComponentModel.ListSortDirection.Ascending);
            bindList.DataSource = filterSearchBox;
        }

        #endregion

        #region Methods: Images in combo box

        /// <summary>
        /// Returned for any CommonIcon16 value without a mapped resource, so callers always get a
        /// 16×16 bitmap and never null. One shared instance is returned every time and must not be
        /// disposed by callers.
        /// </summary>
        private static Bitmap s_blank = new Bitmap(16, 16);

        /// <summary>
        /// Gets an instance of the image that corresponds to the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Bitmap GetImage(this CommonIcon16 value)
        {
            switch (value)
            {
                case CommonIcon16.Archive:
                    return Resources.Archive16;
                case CommonIcon16.ArrowDown:
                    return Resources.ArrowDown16;
                case CommonIcon16.ArrowLeft:
                    return Resources.ArrowLeft16;
                case CommonIcon16.ArrowRight:
                    return Resources.ArrowRight16;
                case CommonIcon16.ArrowUp:
                    return Resources.ArrowUp16;
                case CommonIcon16.Audit:
                    return Resources.Audit16;
                case CommonIcon16.Bolt:
                    return Resources.Bolt16;
                case CommonIcon16.Calendar:
                    return Resources.Calendar16;
                case CommonIcon16.Chart:
                    return Resources.Chart16;
                case CommonIcon16.Clock:
                    return Resources.Clock16;
                case CommonIcon16.Cog:
                    return Resources.Cog16;
                case CommonIcon16.Company:
                    return Resources.Company16;
                case CommonIcon16.Consultation:
                    return Resources.Consultation16;
                case CommonIcon16.Contact:
                    return Resources.Contact16;
                case CommonIcon16.Database:
                    return Resources.Database16;
                case CommonIcon16.Document:
                    return Resources.Document16;
                case CommonIcon16.Dollar:
                    return Resources.Dollar16;
                case CommonIcon16.Drawing:
                    return Resources.Drawing16;
                case CommonIcon16.Factory:
                    return Resources.Factory16;
                case CommonIcon16.Folder:
                    return Resources.Folder16;
                case CommonIcon16.GenericObject:
                    return Resources.GenericObject16;
                case CommonIcon16.Hub:
                    return Resources.Hub16;
                case CommonIcon16.Id:
                    return Resources.Id16;
                case CommonIcon16.InIssue:
                    return Resources.InIssue16;
                case CommonIcon16.Invoice:
                    return Resources.Invoice16;
                case CommonIcon16.Jigsaw:
                    return Resources.Jigsaw16;
                case CommonIcon16.Job:
                    return Resources.Job16;
                case CommonIcon16.Key:
                    return Resources.Key16;
                case CommonIcon16.Legal:
                    return Resources.Legal16;
                case CommonIcon16.Linked:
                    return Resources.Linked16;
                case CommonIcon16.List:
                    return Resources.MaterialList16;
                case CommonIcon16.Location:
                    return Resources.Location16;
                case CommonIcon16.Minus:
                    return Resources.Minus16;
                case CommonIcon16.Model:
                    return Resources.Model16;
                case CommonIcon16.Music:
                    return Resources.Music16;
                case CommonIcon16.Newsletter:
                    return Resources.Newsletter16;
                case CommonIcon16.Number:
                    return Resources.Number16;
                case CommonIcon16.OutIssue:
                    return Resources.OutIssue16;
                case CommonIcon16.Padlock:
                    return Resources.PadlockLocked16;
                case CommonIcon16.Paperclip:
                    return Resources.Paperclip16;
                case CommonIcon16.Picture:
                    return Resources.Picture16;
                case CommonIcon16.Plus:
                    return Resources.Plus16;
                case CommonIcon16.Preview:
                    return Resources.Preview16;
                case CommonIcon16.Project:
                    return Resources.Project16;
                case CommonIcon16.Question:
                    return Resources.Help16;
                case CommonIcon16.Report:
                    return Resources.Report16;
                case CommonIcon16.Reset:
                    return Resources.Reset16;
                case CommonIcon16.Schedule:
                    return Resources.Schedule16;
                case CommonIcon16.Search:
                    return Resources.Search16;
                case CommonIcon16.Star:
                    return Resources.Star5Point16;
                case CommonIcon16.Success:
                    return Resources.Success16;
                case CommonIcon16.Support:
                    return Resources.Support16;
                case CommonIcon16.SupportTicket:
                    return Resources.SupportTicket16;
                case CommonIcon16.Unlinked:
                    return Resources.Unlinked16;
                case CommonIcon16.Video:
                    return Resources.Video16;
                case CommonIcon16.View:
                    return Resources.View16;
                case CommonIcon16.Zip:
                    return Resources.Zip16;
                default:
                    return s_blank;
            }
        }

        /// <summary>
        /// Gets an array of <see cref="ImageInfo"/> represeting <see cref="CommonIcon16"/>.
        /// </summary>
        /// <param name="_"></param>
        /// <returns></returns>
        public static CboImagePicker.ImageInfo[] GetList(this CommonIcon16 _)
        {
            List<CboImagePicker.ImageInfo> list = new List<CboImagePicker.ImageInfo>();

            // Every enum value is included, including any that fall back to the blank image.
            // Sorting uses the ImageInfo comparison rather than the enum order.
            foreach (CommonIcon16 value in Enum.GetValues(typeof(CommonIcon16)))
            {
                var info = new CboImagePicker.ImageInfo(GetImage(value), value.GetFriendlyName(), value);
                list.Add(info);
            }
            list.Sort();

            return list.ToArray();
        }

        #endregion

        #region Methods: Reference data load

        /// <summary>
        /// Try to load the bookmark categories while handling exceptions.
        /// </summary>
        /// <param name="ownerId">The operator ID or company ID of the bookmarks to query.</param>
        /// <param name="ctlCategory">The control to load.</param>
        public static async Task TryLoadBookmarkCategoriesAsync(Guid ownerId, CtlVirtualFolderEdit ctlCategory)
        {
            // Errors are reported in a dialog and swallowed, so the control keeps its previous
            // contents and the awaiting caller never sees the exception.
            try
            {
                var values = await BookmarkUsedStringValues.GetArraysAsync(ownerId);
                ctlCategory.SetVirtualFolders(values.Categories);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Try to load the drawing used string value collections while handling exceptions.
        /// </summary>
        /// <param name="projectId">The project ID.</param>
        /// <param name="ctlCategory">The control shared with bookmarks to load.</param>
        /// <param name="cboClassification">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboClient">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboComment">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboDescription">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboIdentifier">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboLabel">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboRemark">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboSubject">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboWorkflowStatus">The <see cref="ComboBox"/> to load.</param>
        public static async Task TryLoadDrawingUsedStringValuesAsync(Guid projectId, CtlVirtualFolderEdit ctlCategory, ComboBox cboClassification,
            ComboBox cboClient, ComboBox cboComment, ComboBox cboDescription, ComboBox cboIdentifier,
            ComboBox cboLabel, ComboBox cboRemark, ComboBox cboSubject, ComboBox cboWorkflowStatus)
        {
            try
            {
                var values = await DrawingUsedStringValues.GetArraysAsync(projectId);

                // The data sources are set with bindings suspended, so the edited object's bound
                // values are not overwritten while each list is replaced.
                ctlCategory.SetVirtualFolders(values.Categories);
                cboClassification.SuspendBindingsAndSetDataSource(values.Classifications);
                cboClient.SuspendBindingsAndSetDataSource(values.Clients);
                cboComment.SuspendBindingsAndSetDataSource(values.Comments);
                cboDescription.SuspendBindingsAndSetDataSource(values.Descriptions);
                cboIdentifier.SuspendBindingsAndSetDataSource(values.Identifiers);
                cboLabel.SuspendBindingsAndSetDataSource(values.Labels);
                cboRemark.SuspendBindingsAndSetDataSource(values.Remarks);
                cboSubject.SuspendBindingsAndSetDataSource(values.Subjects);
                cboWorkflowStatus.SuspendBindingsAndSetDataSource(values.WorkflowStatuses);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Try to load the drawing revision common string value collections while handling exceptions.
        /// </summary>
        /// <param name="projectId">The project ID.</param>
        /// <param name="cboStatus">The <see cref="ComboBox"/> to load.</param>
        /// <param name="cboDescription">The <see cref="ComboBox"/> to load.</param>
        public static async Task TryLoadDrawingRevisionCommonStringsAsync(Guid projectId, ComboBox cboStatus, ComboBox cboDescription)
        {
            try
            {
                var values = await DrawingRevisionCommonStringValues.GetArraysAsync(projectId);

                cboStatus.SuspendBindingsAndSetDataSource(values.Statuses);
                cboDescription.SuspendBindingsAndSetDataSource(values.Descriptions);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Try to load the drawing revision related file common string value collections while handling exceptions.
        /// </summary>
        /// <param name="projectId">The project ID.</param>
        /// <param name="cboCode">The <see cref="ComboBox"/> to load.</param>
        public static async Task TryLoadDrawingRevisionRelatedFileCommonStringsAsync(Guid projectId, ComboBox cboCode)
        {
            try
            {
                var values = await DrawingRevisionRelatedFileCommonStringValues.GetArraysAsync(projectId);

                cboCode.SuspendBindingsAndSetDataSource(values.Codes);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Try to load the out issue common string value collections while handling exceptions.
        /// </summary>
        /// <param name="projectId">The project ID.</param>
        /// <param name="cboCategory">The <see cref="ComboBox"/> to load.</param>
        public static async Task TryLoadIssueCommonStringsAsync(Guid projectId, ComboBox cboCategory)
        {
            try
            {
                var values = await OutIssueCommonStringValues.GetArraysAsync(projectId);
                cboCategory.SuspendBindingsAndSetDataSource(values.Categories);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Try to load the model used string value collections while handling exceptions.
        /// </summary>
        /// <param name="projectId">The project ID.</param>
        /// <param name="ctlCategory">The control shared with bookmarks to load.</param>
        public static async Task TryLoadModelCategoriesAsync(Guid projectId, CtlVirtualFolderEdit ctlCategory)
        {
            try
            {
                var values = await ModelUsedStringValues.GetArraysAsync(projectId);

                ctlCategory.SetVirtualFolders(values.Categories);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion

        #region Methods: Formatting

        /// <summary>
        ///  Formats the message text for copy attribute to all except first.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>Formatted string.</returns>
        public static string FormatCopyToSelectedItems(Csla.Core.IPropertyInfo property)
        {
            // The property's friendly name is placed into the localised message template.
            return string.Format(StringsCtw.CopyToSelectedItems, property.FriendlyName);
        }

        #endregion

        #region Methods: Database

        /// <summary>
        /// Connects to the database specified by the current connection string.
        /// </summary>
        public static void ConnectToDatabase(bool autoLogIn = false)
        {            
            CurrentConnectionString currentConnectionString = null;
            try
            {
                currentConnectionString = ConnectionStringHelper.CurrentConnectionStringInstance;
            }
            catch (Exception errorException)
            {
                errorException.Dump();
            }
            // A null or empty connection string means nothing is configured; the method returns
            // without logging out the current operator.
            if (currentConnectionString == null)
                return;

            if (!currentConnectionString.HasValue)
                return;

            // Log out before testing the connection so that no earlier operator stays
            // authenticated against a database that may now be different or unreachable.
            OperatorPrincipal.LogOut();

            // Each failure step below disconnects, which clears the caches and notifies the main
            // form, so a failed connect never leaves stale data from the previous database.
            if (!SqlUIHelper.TestConnectionStringWithBackgroundWorker(currentConnectionString.FormattedConnectionString,
                currentConnectionString.MachineInstanceDatabase, false,
                UISettings.TryGetThemeColour()))
            {
                DisconnectDatabase();
                return;
            }

            // Returns false while a schema update is pending or refused, or a program update was
            // found, so the log-in form is shown only against an up-to-date database.
            if (!CheckForDatabaseUpdates())
            {
                DisconnectDatabase();
                return;
            }

            // Show login form as modal.
            FormLogIn frm = new FormLogIn(currentConnectionString.Name, autoLogIn);
            if (FormMain.InstanceExists)
            {
                frm.SetAsCentredFormManualStartPosition(FormMain.Instance);
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            
            DialogResult dlgResult = frm.ShowDialog();

            // Cancel can mean change of database (select another instance).
            if (dlgResult != DialogResult.OK)
            {
                // Removing log in status - use explicit to user API to
                // retain any persisted log in details (used by
                // processing messages).
                DisconnectDatabase();

                // Nested call - Retry calling this method again
                // to allow database selection. Otherwise
                // previously OK'd login will persist.
                if (dlgResult == DialogResult.Retry)
                {
                    // Passing FormMain.InstanceExists saves the chosen connection string only once
                    // the main form is running. That method calls ConnectToDatabase again, so
                    // Retry can repeat as often as the user chooses.
                    SelectConnectionStringAndConnectToDatabase(FormMain.InstanceExists, false);
                }

                return;
            }

            // Could add an event to the static connection
            // string to do this automatically, but don't want to
            // reference the WindowsUI from the Business libraries
            // for that event. (Main UI logic is not their responsibility.)
            // Anyway it's nice to be able to control when to initialize these:
            // Connection settings should be resolved by the user by being logged in
            // don't want to attempt resolution before then nec.
            if (FormMain.InstanceExists)
                FormMain.Instance.OnDatabaseConnected();
        }

        /// <summary>
        /// Disconnects the database.
        /// </summary>
        public static void DisconnectDatabase()
        {
            // Removing log in status - use explicit to user API to
            // retain any persisted log in details (used by
            // processing messages).
            OperatorPrincipal.LogOut();

            // Update current connection string
            try
            {
                // A failure here is shown but does not stop the cache clearing below, so the
                // remaining cached data is still invalidated.
                ConnectionStringHelper.InvalidateCurrentConnectionStringInstance();
            }
            catch (Exception errorException)
            {
                FormMessage.ShowError(errorException);
            }
            // Ensure current configuration options are stale
            Configuration.InvalidateCache();
            // Every cached list tied to the old database is invalidated so that the next
            // connection reloads them rather than showing another database's data.
            ListCache.Project.Invalidate();
            ListCache.Job.Invalidate();
            ListCache.Operator.Invalidate();
            BorderList.InvalidateCache();
            Company.InvalidateCache();
            DocumentPropertyTypeList.InvalidateCache();
            DocumentClass.InvalidateCache();
            DocumentCollectionType.InvalidateCache();
            SiteConfigurationFolderList.InvalidateInstance();

            if (FormMain.InstanceExists)
                FormMain.Instance.OnDatabaseDisconnected();
        }

        /// <summary>
        /// Checks for database updates.
        /// </summary>
        /// <returns><see langword="true"/> if there are no updates pending, <see langword="false"/> otherwise.</returns>
        public static bool CheckForDatabaseUpdates()
        {
            try
            {
                DatabaseUpdater updater = DatabaseUpdater.NewDatabaseUpdater("TelriRex");
                // A schema update takes priority; the program-update check is skipped in that
                // case, and the cached settings are invalidated because the update may have
                // changed them.
                if (updater.IsUpdateRequired)
                {
                    FormDatabaseUpdater frm = new FormDatabaseUpdater(updater);
                    frm.ShowDialog();
                    CtSettings.InvalidateCache();
                    return (frm.DialogResult == DialogResult.OK);
                }

                if (updater.IsProgramUpdateRequired)
                {
                    var programUpdater = new CtUpdateChecker();
                    // Waits up to 60000 ms (one minute) for the update check; a null result means
                    // no program update was found, and the connection goes ahead.
                    var result = programUpdater.CheckForProgrammeUpdates(60000);
                    if (result != null)
                    {
                        // Passes false so that nothing is shown when up to date; the connection is
                        // refused whenever an update was found, even if the user declines it.
                        ProcessProgrammeUpdates(result, false);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows Select Database dialog and then connects to current database if changed.
        /// </summary>
        /// <param name="saveCurrentConnectionString">Specific value to save as <see cref="Param_Name.Cooperative.Shared.SelectedDatabases"/> (true), configuration option or none (false).</param> 
        /// <param name="forceReLogIn">Force re-login (ignoring whether same database).</param>
        /// <returns><see langword="true"/> if user chooses a different database to connect to, <see langword="false"/> otherwise.</returns>
        public static bool SelectConnectionStringAndConnectToDatabase(bool saveCurrentConnectionString, bool forceReLogIn = false)
        {
            Guid current = Guid.Empty;

            // Guid.Empty marks "no current connection", so any selected connection counts as a
            // change.
            if (ConnectionStringHelper.CurrentConnectionStringInstance != null)
                current = ConnectionStringHelper.CurrentConnectionStringInstance.Id;

            ConnectionStringInfo selected = CoUIHelper.SelectConnectionString("TelriRex", saveCurrentConnectionString);

            if (selected == null)
                return false;

            // Picking the same database again does nothing unless a re-log-in is forced; the
            // return value then reports false even though the user is still connected.
            if (!forceReLogIn && selected.Id == current)
                return false;

            OperatorPrincipal.LogOut();
            ConnectToDatabase();
            // True only when log-in succeeded on the new connection; a cancelled or failed log-in
            // returns false.
            return OperatorPrincipal.IsAuthenticated;
        }

        #endregion

        #region Methods: Documents management

        /// <summary>
        /// Try to combine fileNames to a temp file.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static string TryCombinePdfs(IEnumerable<string> fileNames)
        {
            return TryCombinePdfs(fileNames, null);
        }

        /// <summary>
        /// Try to combine fileNames to a target file.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="targetFileName"></param>
        /// <returns>The combined file or <see langword="null"/> if there was a problem.</returns>
        public static string TryCombinePdfs(IEnumerable<string> fileNames, string targetFileName)
        {
            try
            {
                // A null target leaves the choice of file name to PdfCombiner; the name it uses is
                // read back from combiner.TargetFileName.
                var combiner = new PdfCombiner(fileNames, targetFileName);

                var backgroundWorker = new FormBackgroundWorker(combiner, StringsCtw.CreatingPdfBinder,
                    combiner.TargetFileName);
                backgroundWorker.BackColor = UISettings.TryGetThemeColour();

                // Returns the file name only when the background worker ends with OK; cancel or
                // failure gives null.
                if (backgroundWorker.ShowDialog() == DialogResult.OK)
                {
                    return combiner.TargetFileName;
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            return null;
        }

        /// <summary>
        /// Try to combine fileNames to a temp file and open it.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static string TryCombinePdfsAndOpen(IEnumerable<string> fileNames)
        {
            return TryCombinePdfsAndOpen(fileNames, null);
        }

        /// <summary>
        /// Try to combine fileNames to a target file and open it.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="targetFileName"></param>
        /// <returns>The combined file or <see langword="null"/> if there was a problem.</returns>
        public static string TryCombinePdfsAndOpen(IEnumerable<string> fileNames, string targetFileName)
        {
            string outputFileName = TryCombinePdfs(fileNames, targetFileName);

            if (outputFileName != null)
                ProcessHelper.TryOpen(outputFileName);

            return outputFileName;
        }

        /// <summary>
        /// Shows a save dialog to the user and tries to combine fileNames to the specified file and open it.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="folder"></param>
        /// <returns>The combined file or <see langword="null"/> if there was a problem.</returns>
        public static string TryCombinePdfsAndOpenWithSaveDialog(IEnumerable<string> fileNames, string folder = null)
        {
            // The default name includes the time down to the second, for example "… 2024-01-31
            // 14.05.09", using dots because colons are not allowed in Windows file names.
            string fileName = string.Format("{0} {1}", StringsBiz.PdfBinder, DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss"));

            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = ".pdf";
            saveDlg.FileName = fileName;
            saveDlg.Filter = "PDF (*.pdf)|*.pdf";
            saveDlg.OverwritePrompt = true;
            // A folder that is missing or empty is ignored, and the dialog uses its own default
            // location.
            if (!string.IsNullOrEmpty(folder) && System.IO.Directory.Exists(folder))
                saveDlg.InitialDirectory = folder;

            if (saveDlg.ShowDialog() != DialogResult.OK)
                return null;

            return TryCombinePdfsAndOpen(fileNames, saveDlg.FileName);
        }

        /// <summary>
        /// Try to combine fileNames to a temp file, open it and print it. Optionally include files that are not pdf as well
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="printNonPdfs"></param>
        /// <returns>The combined file or <see langword="null"/> if there was a problem combining Pdfs.</returns>
        public static string TryCombinePdfsAndPrint(IEnumerable<string> fileNames, bool printNonPdfs = false)
        {
            // The PDFs are combined and printed as one job; the same list is then walked again to
            // print each non-PDF file separately.
            string outputFileName = TryCombinePdfs(fileNames);
            if (outputFileName != null)
                ProcessHelper.TryPrint(outputFileName);

            if (printNonPdfs)
            {
                foreach (var fileName in fileNames)
                {
                    try
                    {
                        // The extension check is case-insensitive, so ".PDF" files are not printed
                        // twice. A failure on one file is reported and the loop moves on to the
                        // next.
                        string ext = System.IO.Path.GetExtension(fileName).ToLower();
                        if (ext != ".pdf")
                            ProcessHelper.TryPrint(fileName);
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
            }
            return outputFileName;
        }

        #endregion

        #region Methods: Custom properties

        /// <summary>
        /// Try to load the display texts.
        /// </summary>
        /// <param name="lblClassification">The classification <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblClient">The client <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblComment">The comment <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblDescription">The description <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblIdentifier">The identifier <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblLabel">The label <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblMultilineText">The multiline text <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblRemark">The remark <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblSubject">The subject <see cref="Control"/> to display with the display name.</param>
        /// <param name="lblWorkflowStatus">The workflow status <see cref="Control"/> to display with the display name.</param>
        /// <param name="appendColon">Appends a colon to the display names after they are loaded.</param>
        public static void TryLoadCustomPropertyDisplayNames(Control lblClassification, Control lblClient, Control lblComment,
            Control lblDescription, Control lblIdentifier, Control lblLabel, Control lblMultilineText, Control lblRemark, Control lblSubject,
            Control lblWorkflowStatus, bool appendColon = true)
        {
            try
            {
                var config = Configuration.Instance;

                SetCustomPropertyDisplayName(lblClassification, config.DrawingClassificationDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblClient, config.DrawingClientDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblComment, config.DrawingCommentDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblDescription, config.DrawingDescriptionDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblIdentifier, config.DrawingIdentifierDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblLabel, config.DrawingLabelDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblMultilineText, config.DrawingMultilineTextDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblRemark, config.DrawingRemarkDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblSubject, config.DrawingSubjectDisplayNameValue, appendColon);
                SetCustomPropertyDisplayName(lblWorkflowStatus, config.DrawingWorkflowStatusDisplayNameValue, appendColon);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        public static void SetCustomPropertyDisplayName(Control ctl, string displayName, bool appendColon = true)
        {
            // An empty configured name keeps the control's existing designer text. A null name is
            // not equal to string.Empty, so it is assigned.
            if (displayName == string.Empty)
                return;

            ctl.Text = displayName;
            if (appendColon)
                ctl.Text += ":";
        }

        #endregion

        #region Methods: DocumentClass

        /// <summary>
        /// Try to get a document class
        /// </summary>
        public static DocumentClassInfo SelectDocumentClass()
        {
            // Null is returned when the dialog is cancelled; otherwise the form's selection is
            // returned.
            var frm = new FormDocumentClassSelect(false, (Guid[])null);

            if (frm.ShowDialog() != DialogResult.OK)
                return null;

            return frm.Selected;
        }

        public static DocumentClassInfo SelectDocumentClass(Guid documentCollectionTypeId, Guid? idToSelect)
        {
            var frm = new FormDocumentClassSelect(documentCollectionTypeId, idToSelect);

            if (frm.ShowDialog() != DialogResult.OK)
                return null;

            return frm.Selected;
        }

        /// <summary>
        /// Tries to get the cached document class and shows the error if it fails
        /// </summary>
        public static async Task<DocumentClass> TryGetCachedDocumentClassAsync(Guid id)
        {
            try
            {
                return await DocumentClass.GetCachedDocumentClassAsync(id);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentClass, ex);
            }

            return null;
        }

        #endregion

        #region Methods: DocumentCollectionType

        /// <summary>
        /// Try to get a document collection type
        /// </summary>
        public static DocumentCollectionTypeInfo SelectDocumentCollectionType()
        {
            var frm = new FormDocumentCollectionTypeSelect(false, (Guid[])null);

            if (frm.ShowDialog() != DialogResult.OK)
                return null;

            return frm.Selected;
        }

        /// <summary>
        /// Tries to get the cached document collection type and shows the error if it fails
        /// </summary>
        public static async Task<DocumentCollectionType> TryGetCachedDocumentCollectionTypeAsync(Guid id)
        {
            try
            {
                return await DocumentCollectionType.GetCachedDocumentCollectionTypeAsync(id);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentCollectionType, ex);
            }

            return null;
        }

        #endregion

        #region Methods: DocumentPropertyTypes

        /// <summary>
        /// Gets the used document property types, or all property types if there is an error
        /// </summary>
        /// <returns>The <see cref="DocumentPropertyTypeEnum"/> array</returns>
        public static async Task<DocumentPropertyTypeEnum[]> TryGetUsedDocumentPropertyTypesOrDefaultAsync()
        {
            try
            {
                return await DocumentPropertyType.GetUsedPropertyTypesAsync();
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentPropertyTypes, ex);
            }

            // Fallback after an error: every enum value is returned, so callers always get a
            // non-null array.
            List<DocumentPropertyTypeEnum> ret = new List<DocumentPropertyTypeEnum>();

            foreach (var type in Enum.GetValues(typeof(DocumentPropertyTypeEnum)))
                ret.Add((DocumentPropertyTypeEnum)type);

            return ret.ToArray();
        }

        public static async Task<DocumentPropertyTypeEnum[]> TryGetAllowableDocumentPropertyTypesAsync(DocumentCollectionType documentCollectionType)
        {
            // Null means "no restriction" for a missing collection type or one without classes; it
            // is different from an empty array.
            if (documentCollectionType == null)
                return null;

            if (documentCollectionType.Classes.Count == 0)
                return null;

            var ret = new List<DocumentPropertyTypeEnum>();

            try
            {
                foreach (var allowableClass in documentCollectionType.Classes)
                {
                    // That helper reports its own errors and returns null, so a class that fails
                    // to load is skipped and the rest are still gathered. Duplicate types across
                    // classes are kept.
                    var documentClass = await TryGetCachedDocumentClassAsync(allowableClass.DocumentClassId);

                    if (documentClass != null)
                    {
                        foreach (var property in documentClass.DocumentProperties)
                            ret.Add(property.Type);

                        foreach (var property in documentClass.OperatorProperties)
                            ret.Add(property.Type);
                    }
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DocumentPropertyTypes, ex);
            }

            return ret.ToArray();
        }
        #endregion

        #region Methods: ProjectAndJobSelect

        public static JobInfo SelectJobInfo()
        {
            FormProjectAndJobSelect frm = new FormProjectAndJobSelect();

            if (frm.ShowDialog() != DialogResult.OK)
                return null;

            return frm.JobInfo;
        }

        public static Guid SelectJobId()
        {
            // Guid.Empty is returned when the user cancels.
            JobInfo job = SelectJobInfo();

            if (job != null)
                return job.Id;
            else
                return Guid.Empty;
        }

#endregion

#region Methods: Licensing



        /// <summary>
        ///     Check the pseudo-random licensing key and verify that it only contains allowed modules.
        /// </summary>
        public async static Task<bool> CheckLicenseAsync<T>(bool showFormProgressBar = false)
        {
            FormProgressBar frmProgressBar = null;

            if (showFormProgressBar)
            {
                frmProgressBar = new FormProgressBar(StringsCtw.CheckingLicense + "...", null, ProgressBarStyle.Marquee);
                frmProgressBar.BackColor = UISettings.TryGetThemeColour();

                if (FormMain.InstanceExists)
                {
                    frmProgressBar.SetAsCentredFormManualStartPosition(FormMain.Instance);
                }
                else
                {
                    frmProgressBar.StartPosition = FormStartPosition.CenterScreen;
                }
         
                frmProgressBar.ShowInactive();
            }

            using (var license = new TelriRexLicense<T>())
            {
                try
                {
                    bool licenseLoaded;

                    LicenseStatus licenseStatus = LicenseStatus.GenericFailure;

                    licenseLoaded = license.Load();

                    // The debugger check ends the application only when the main form exists;
                    // during start-up, before the main form, it falls through and the normal
                    // licence check continues.
                    if (license.Status.HasFlag(LicenseStatus.DebuggerDetected))
                    {
                        if (FormMain.InstanceExists)
                        {
                            FormMessage.ShowError(StringsCtb.LicenseDebuggerDetectedMessage, "TelriRex");
                            Application.Exit();
                            return false;
                        }
                    }

                    // Reset so that a licence that did not load is treated as a failure and never
                    // as the status left over from before Load.
                    licenseStatus = LicenseStatus.GenericFailure;

                    // UpdateLicense runs off the UI thread so the marquee progress bar keeps
                    // animating; the status is captured by the closure and read only after the
                    // await finishes.
                    if (licenseLoaded)
                        await Task.Run(delegate () { licenseStatus = license.UpdateLicense(); });

                    // The progress bar is closed before any licence dialog is shown, so it never
                    // sits over a modal form. On an exception before this point it is not closed
                    // here.
                    if (frmProgressBar != null)
                        frmProgressBar.Close();

                    if (licenseStatus == LicenseStatus.Valid)
                    {
                        // May be called multiple times in development (multiple DB)

                        if (!s_hasShownFormLicense)
                        {
                            // Show an information alert if license is about to expire.
                            if (license.WillLicenseExpireSoon)
                                ShowFormLicense(license, false);

                            // Shown once per process even when this method runs again, for example
                            // after switching database, so a near-expiry warning does not repeat
                            // on every connect.
                            s_hasShownFormLicense = true;
                        }

                        return true;
                    }

                    // Reached on any non-valid status, including when the licence failed to load
                    // (status stays GenericFailure), so the user is given the chance to enter or
                    // fix a licence before it is checked again.
                    ShowFormLicense(license, true);

                    // Is it ok now?
                    try
                    {
                        // Rechecks after the licence form closes; a valid result here lets the
                        // caller continue without a second call. If the recheck throws, the method
                        // falls through and returns false.
                        return (CtBusinessBase.CheckOrUpdateLicense<T>() == LicenseStatus.Valid);
                    }
                    catch (Exception ex)
                    {
                        ex.Dump();
                    }
                 
                }
                catch (Exception ex)
                {
                    // Errors are shown only once the main form exists; earlier, the failure is
                    // silent and the method returns false.
                    if (FormMain.InstanceExists)
                        FormMessage.ShowError(ex);
                }
            }
            return false;
        }

        /// <summary>
        /// License form ONLY ShownOnce if conditions warrant.
        /// </summary>
        static bool s_hasShownFormLicense = false;

        /// <summary>
        /// Shows the form license.
        /// </summary>
        public static void ShowFormLicense()
        {
            using (var license = new TelriRexLicense<FormLicense>())
            {
                ShowFormLicense(license, false);
            }
        }

        /// <summary>
        /// Shows the form license.
        /// </summary>
        public static void ShowFormLicense(ITelriRexLicense license, bool showFormLicenseFirstTime)
        {
            // The first-time form appears only when no licence could be loaded; if the user
            // continues, any partial licence is removed and a time-limited one set up, and the
            // full licence form is skipped.
            if (showFormLicenseFirstTime && !license.CryptoLicense.Load())
            {
                if (ShowFormLicenseFirstTime() == DialogResult.OK)
                { 
                    license.CryptoLicense.Remove();
                    license.SetUpTimeBomb();
                    return;
                }
            }

            FormLicense frm = new FormLicense(license);
            if (FormMain.InstanceExists)
                frm.StartPosition = FormStartPosition.CenterParent;

            frm.ShowDialog();

        }

        /// <summary>
        /// Shows the form license first time.
        /// </summary>
        /// <returns>OK button (continue) or No button (exit).</returns>
        static DialogResult ShowFormLicenseFirstTime()
        {
            FormLicenseFirstTime frm = new FormLicenseFirstTime();

            if (FormMain.InstanceExists)
            {
                frm.SetAsCentredFormManualStartPosition(FormMain.Instance);
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }

            return frm.ShowDialog();
        }

        #endregion

        #region Methods: Software updating
      
        /// <summary>
        /// Opens the appropriate document or PDF file.
        /// </summary>
        public static void OpenDocumentOrPdf(string documentNumber, string filePath, string pdfFilePath)
        {
            // With the setting on, or when the document path is the PDF itself, the PDF opens
            // without asking.
            if (UISettings.Instance.OpenDocumentPdfIfExists || filePath.Equals(pdfFilePath, StringComparison.CurrentCultureIgnoreCase))
            {
                ProcessHelper.TryOpen(pdfFilePath);
                return;
            }

            using (FormMessage frm = new FormMessage())
            {
                frm.Caption = StringsBiz.Open;
                frm.InstructionText = StringsCtw.OpenDocumentOrPdfInstruction;
                frm.MessageText = StringsBiz.Number + ": " + documentNumber;
                frm.IsYesVisible = true;
                frm.IsNoVisible = true;
                frm.IsCancelVisible = true;
                // The "&" before the word makes its first letter the keyboard access key for that
                // button.
                frm.SetButtonText(FormMessageStandardButton.Yes, StringsBiz.Open + " &" + StringsBiz.Document.ToLower());
                frm.SetButtonText(FormMessageStandardButton.No, StringsBiz.Open + " &" + DrawingExtension.Pdf.ToString().ToUpper());

                // Cancel or closing the dialog opens nothing.
                switch (frm.ShowDialog())
                {
                    case DialogResult.Yes:
                        ProcessHelper.TryOpen(filePath);
                        break;
                    case DialogResult.No:
                        ProcessHelper.TryOpen(pdfFilePath);
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the appropriate drawing number or PDF file.
        /// </summary>
        public static void OpenDwgOrPdf(IDrawing drawing, string dwgFileName, string pdfFileName)
        {
            // With this setting on, the PDF opens directly and the drawing is not offered.
            if (UISettings.Instance.OpenDrawingPdfIfExists)
            {
                ProcessHelper.TryOpen(pdfFileName);
                return;
            }

            using (FormMessage frm = new FormMessage())
            {
                frm.Caption = StringsBiz.Open;
                frm.InstructionText = StringsCtw.OpenDwgOrPdfInstruction;
                frm.MessageText = StringsCtb.DrawingNumber + ": " + drawing.Number;
                frm.IsYesVisible = true;
                frm.IsNoVisible = true;
                frm.IsCancelVisible = true;
                frm.SetButtonText(FormMessageStandardButton.Yes, StringsBiz.Open + " &" + DrawingExtension.Dwg.ToString().ToUpper());
                frm.SetButtonText(FormMessageStandardButton.No, StringsBiz.Open + " &" + DrawingExtension.Pdf.ToString().ToUpper());

                switch (frm.ShowDialog())
                {
                    case DialogResult.Yes:
                        ProcessHelper.TryOpen(dwgFileName);
                        break;
                    case DialogResult.No:
                        ProcessHelper.TryOpen(pdfFileName);
                        break;
                }
            }
        }

        public static void ShowNext0Error(string displayName)
        {
            // Set the values that are different from the default.
            using (FormMessage frm = new FormMessage())
            {
                frm.Caption = string.Format(StringsCtw.Next0Caption, displayName).ToTitleCase();
                frm.InstructionText = string.Format(StringsCtw.Next0ErrorInstruction, displayName);
                frm.MessageText = string.Format(StringsCtw.Next0ErrorMessage, displayName);
                frm.IsOKVisible = true;
                frm.SetIconInformation();
                frm.ShowDialog();
            }
        }

        public static void ShowNoUrlMessage(int fileCount, int folderCount)
        {
            using (FormMessage frm = new FormMessage())
            {
                frm.Caption = StringsCtw.DropBookmarkNoUrlFoundCaption;

                // The specific message is used only for exactly one file or exactly one folder;
                // every other mix, including zero of both, gets the general text.
                if (fileCount == 1 && folderCount == 0)
                    frm.InstructionText = StringsCtw.DropBookmarkFileIsNotUrl;
                else if (fileCount == 0 && folderCount == 1)
                    frm.InstructionText = StringsCtw.DropBookmarkFolderDoesNotContainAnyUrl;
                else
                    frm.InstructionText = StringsCtw.DropBookmarkItemsDoNotContainAnyUrl;

                frm.IsOKVisible = true;
                frm.SetAcceptButton(FormMessageStandardButton.OK);
                frm.SetIconInformation();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Processes the result of the check for programme updates.
        /// </summary>
        /// <param name="updateInfo"></param>
        /// <param name="isManualCheckForProgrammeUpdates"></param>
        public static void ProcessProgrammeUpdates(ProgrammeUpdateInfo updateInfo, bool isManualCheckForProgrammeUpdates)
        {
            if (updateInfo == null)
            {
                // An up-to-date result is reported only for a manual check, so automatic checks
                // stay silent.
                if (isManualCheckForProgrammeUpdates)
                    FormMessage.ShowInformation(StringsCtw.CheckForUpdatesUpToDate, StringsWin.CheckForUpdatesCaption);
                return;
            }

            switch (updateInfo.UpdateType)
            {
                case ProgrammeUpdateTypeEnum.NoInstall:
                    // Not modal: the download notice stays open beside the application and does
                    // not block the caller.
                    FormNewVersionDownload no = new FormNewVersionDownload(updateInfo, null);
                    if (FormMain.InstanceExists)
                        no.SetAsCentredFormManualStartPosition(FormMain.Instance);
                    no.Show();
                    break;
                case ProgrammeUpdateTypeEnum.Install:
                    FormNewVersionDownloaded yes = new FormNewVersionDownloaded(updateInfo);

                    if (yes.ShowDialog() != DialogResult.OK)
                        return;

                    // The installer location is opened and the application exits so that the
                    // install can replace the running program; declining returns without exiting.
                    ProcessHelper.TryOpen(updateInfo.Uri);
                    Application.Exit();
                    break;
                default:
                    return;
            }
        }

        #endregion

        #region Methods: Recent database connection tracking

        public static JobInfo SelectProjectAndJob()
        {
            return SelectProjectAndJob(Guid.Empty, Guid.Empty);
        }

        public static JobInfo SelectProjectAndJob(Guid projectIdToSelect, Guid jobIdToSelect)
        {
            // If either ID is empty, both are replaced by the last saved project and job; a
            // failure to read the settings keeps the values passed in.
            if (projectIdToSelect.IsEmpty() || jobIdToSelect.IsEmpty())
            {
                try
                {
                    // Ensure not stale.
                    CtSettings.InvalidateCache();
                    var settings = CtSettings.Default;
                    projectIdToSelect = settings.ProjectId;
                    jobIdToSelect = settings.JobId;
                }
                catch (Exception ex)
                {
                    ex.Dump();
                }
            }

            using (FormProjectAndJobSelect frm = new FormProjectAndJobSelect(projectIdToSelect, jobIdToSelect))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return null;

                return frm.JobInfo;
            }
        }

        #endregion

        #region Methods: Tags

        public static async Task TryLoadDrawingTagsAsync(Guid projectId, CtlTagsEdit ctlTagsEdit)
        {
            try
            {
                var tags = await Drawing.GetTagsAsync(projectId);
                ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DrawingTags, ex);
            }
        }

        public static async Task TryLoadDrawingRevisionTagsAsync(Guid projectId, CtlTagsEdit ctlTagsEdit)
        {
            try
            {
                var tags = await DrawingRevision.GetTagsAsync(projectId);
                ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.DrawingTags, ex);
            }
        }

        public static async Task TryLoadModelTagsAsync(Guid projectId, CtlTagsEdit ctlTagsEdit)
        {
            try
            {
                var tags = await Model.GetTagsAsync(projectId);
                ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.ModelTags, ex);
            }
        }
        #endregion
    }
}
