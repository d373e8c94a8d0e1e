/*
 * Drives the tabs of the drawing editor: four binding sources hang off the current drawing (its
 * revisions, each revision's related files, each file's out-issue history, and the drawing's own
 * out-issue history), and handlers act on whichever item each source has current. The public and
 * internal helpers at the top let the owner rebind safely: SetInitializing and
 * SetRaiseListChangedEvents hold the sources still, UnbindBindingSources and ResetBindingSources
 * detach or refresh them, and SaveBindingSourceIndexes and LoadBindingSourceIndexes keep the
 * selected rows across a rebind. When the drawing changes, a 200 ms timer later moves the
 * revisions grid to its last row. The command handlers return quietly when nothing is current, and
 * report file problems through FormMessage.ShowError or a file-not-found box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlDrawingEdit : UserControlBase
    {
        /// <summary>
        /// Each DataMember comes from the property registered on the parent item's type, not from a
        /// literal. Revisions and out-issue history are read from Drawing, related files from
        /// DrawingRevision, and file issue history from DrawingRevisionRelatedFile.
        /// </summary>
        public void SetDataMembers()
        {
            bindRevisions              .DataMember = Business.Drawing             .RevisionsProperty            .Name;
            bindRelatedFiles           .DataMember = Business.DrawingRevision     .RelatedFilesProperty         .Name;
            bindRelatedFileOutIssueHistory.DataMember = Business.DrawingRevisionRelatedFile.OutIssueHistoryProperty.Name;
            bindOutIssueHistory        .DataMember = Business.Drawing             .OutIssueHistoryProperty      .Name;
        }

        /// <summary>
        /// With false, all four sources stop raising ListChanged, so bound grids do not redraw
        /// while lists are filled. Setting true again does not refresh anything by itself;
        /// ResetBindingSources does that.
        /// </summary>
        public void SetRaiseListChangedEvents( bool value )
        {
            bindRevisions        .RaiseListChangedEvents = value;
            bindRelatedFiles     .RaiseListChangedEvents = value;
            bindRelatedFileOutIssueHistory.RaiseListChangedEvents = value;
            bindOutIssueHistory  .RaiseListChangedEvents = value;
        }

        /// <summary>
        /// Mono's chained sources read their parent's Current while its new list's position is still
        /// -1 (IndexOutOfRangeException "list position"), so they wait (BeginInit) while the drawing
        /// is bound, and follow it again at EndInit.
        /// </summary>
        public void SetInitializing( bool value )
        {
            // The array gives a parent-to-child order for both BeginInit and EndInit. A call with
            // true has to be matched by a later call with false, or the sources keep waiting.
            foreach ( System.ComponentModel.ISupportInitialize source in new[] { bindRevisions, bindRelatedFiles, bindRelatedFileOutIssueHistory, bindOutIssueHistory } )
                if ( value ) source.BeginInit(); else source.EndInit();
        }

        /// <summary>
        /// The drawing's own out-issue history is always unbound with false, whatever the caller
        /// passes. Only the revision, related-file and file-history sources receive saveObject.
        /// </summary>
        public void UnbindBindingSources( bool saveObject )
        {
            bindRevisions        .Unbind( saveObject );
            bindRelatedFiles     .Unbind( saveObject );
            bindRelatedFileOutIssueHistory.Unbind( saveObject );
            bindOutIssueHistory  .Unbind( false );
        }

        /// <summary>
        /// ResetBindings(false) makes bound controls reread every item. The false says the item
        /// schema is unchanged, so the hand-built grid columns are kept.
        /// </summary>
        public void ResetBindingSources()
        {
            bindRevisions        .ResetBindings( false );
            bindRelatedFiles     .ResetBindings( false );
            bindRelatedFileOutIssueHistory.ResetBindings( false );
            bindOutIssueHistory  .ResetBindings( false );
        }
        //---------------------------------------------------------------------
        #region GridRevisions

        private void SetUpGridRevisions()
        {
            // Once any column exists, the setup has already run, so calling it again adds no
            // duplicate columns.
            if ( gridRevisions.Columns.Count > 0 ) return;

            // Without this, binding to bindRevisions would add a column for every public property
            // of the revision type, not just the ones added below.
            gridRevisions.AutoGenerateColumns = false;

            // Columns appear in the order they are added, so Code is first and Id is last.
            GridDrawingRevision.AddColCode           ( gridRevisions );
            GridDrawingRevision.AddColAlternativeCode( gridRevisions );
            GridDrawingRevision.AddColAsBuilt        ( gridRevisions );
            GridDrawingRevision.AddColIsRedundant    ( gridRevisions );
            GridDrawingRevision.AddColIsSuppressed   ( gridRevisions );
            GridDrawingRevision.AddColStatus         ( gridRevisions );
            GridDrawingRevision.AddColDescription    ( gridRevisions );
            GridDrawingRevision.AddColIssueDrawnBy   ( gridRevisions );
            GridDrawingRevision.AddColIssueCheckedBy ( gridRevisions );
            GridDrawingRevision.AddColIssueApprovedBy( gridRevisions );
            GridDrawingRevision.AddColIssueVerifiedBy( gridRevisions );
            GridDrawingRevision.AddColDate           ( gridRevisions );
            GridDrawingRevision.AddColTags           ( gridRevisions );
            GridDrawingRevision.AddColNotes          ( gridRevisions );
            GridDrawingRevision.AddColId             ( gridRevisions );

            // The data source is attached only after the columns exist and auto-generation is off.
            gridRevisions.DataSource = bindRevisions;
        }

        /// <summary>
        /// A change of drawing does not move the revisions grid at once; it goes through the
        /// delayed timer.
        /// </summary>
        private void OnBindObjectCurrentChanged( object sender, EventArgs e )
        {
            SetBindRevisionsPositionLast();
        }

        private void SetBindRevisionsPositionLast()
        {
            // Restarting the timer on each call debounces it. Several drawing changes within 200
            // ms lead to one position change, 200 ms after the last of them.
            m_timerBindRevisionsPosition.Stop();

            // The handler is removed before it is added, so it stays subscribed exactly once
            // however often this runs. A bare += would run the handler once per earlier call.
            m_timerBindRevisionsPosition.Tick -= OnDelayedSetBindRevisionsPositionLast;
            m_timerBindRevisionsPosition.Tick += OnDelayedSetBindRevisionsPositionLast;
            m_timerBindRevisionsPosition.Interval = 200;
            m_timerBindRevisionsPosition.Start();
        }

        private void OnDelayedSetBindRevisionsPositionLast( object sender, EventArgs e )
        {
            // The timer is stopped on its first tick, so each start gives one move. For example,
            // with three revisions the position becomes 3 - 1 = 2, the last row.
            m_timerBindRevisionsPosition.Stop();
            bindRevisions.Position = bindRevisions.Count - 1;
        }
        #endregion
        //---------------------------------------------------------------------
        #region DrawingTab
        public Business.Drawing Drawing
        {
            get
            {
                // Null when the object source is not created yet, or when its current item is
                // missing or is not a Drawing.
                if ( bindObject == null ) return null;

                return bindObject.Current as Business.Drawing;
            }
        }

        /// <summary>
        /// When title 1 is not custom, the tooltip shows the m_setCustomTitle1 text. When it is
        /// custom, the tooltip shows the default title that the project name would give. Nothing
        /// changes if there is no drawing or no project, and an error while reading Project is only
        /// dumped, leaving the previous tooltip.
        /// </summary>
        private void SetIsCustomTitle1ToolTip()
        {
            Business.Drawing drawing = Drawing;

            if ( drawing == null ) return;

            if ( ! drawing.IsCustomTitle1 )
            {
                toolTip.SetToolTip( chkIsCustomTitle1, m_setCustomTitle1 );
            }
            else
            {
                try
                {
                    Business.Project project = drawing.Project;

                    if ( project != null ) toolTip.SetToolTip( chkIsCustomTitle1, Business.StringsCtb.DefaultTitle + " 1: " + project.Name );
                }
                catch ( Exception ex )
                {
                    ex.Dump();
                }
            }
        }

        private void OnIsCustomTitle1CheckedChanged( object sender, EventArgs e )
        {
            SetIsCustomTitle1ToolTip();
        }

        private void OnIsCustomTitle1Click( object sender, EventArgs e )
        {
            // Focus moves to the title box only when the box is now checked, so the user can type
            // the custom title straight away.
            if ( chkIsCustomTitle1.Checked ) txtTitle1.Focus();
        }

        /// <summary>
        /// Same scheme as title 1, but the default text comes from the drawing's Job instead of its
        /// Project.
        /// </summary>
        private void SetIsCustomTitle2ToolTip()
        {
            Business.Drawing drawing = Drawing;

            if ( drawing == null ) return;

            if ( ! drawing.IsCustomTitle2 )
            {
                toolTip.SetToolTip( chkIsCustomTitle2, m_setCustomTitle2 );
            }
            else
            {
                try
                {
                    Business.Job job = drawing.Job;

                    if ( job != null ) toolTip.SetToolTip( chkIsCustomTitle2, Business.StringsCtb.DefaultTitle + " 2: " + job.Name );
                }
                catch ( Exception ex )
                {
                    ex.Dump();
                }
            }
        }

        private void OnIsCustomTitle2CheckedChanged( object sender, EventArgs e )
        {
            SetIsCustomTitle2ToolTip();
        }

        private void OnIsCustomTitle2Click( object sender, EventArgs e )
        {
            if ( chkIsCustomTitle2.Checked ) txtTitle2.Focus();
        }

        /// <summary>
        /// This and the next three properties pass through to the inner tags-and-notes control, so
        /// callers reach those controls through this one.
        /// </summary>
        public CtlTagsEdit ctlTagsEdit
        {
            get
            {
                return ctlTagsNotesEdit.ctlTagsEdit;
            }
        }

        public BtnButton btnCopyTags
        {
            get
            {
                return ctlTagsNotesEdit.btnCopyTags;
            }
        }

        public TxtTextBox txtNotes
        {
            get
            {
                return ctlTagsNotesEdit.txtNotes;
            }
        }

        public BtnButton btnCopyNotes
        {
            get
            {
                return ctlTagsNotesEdit.btnCopyNotes;
            }
        }


        /// <summary>
        /// The dialog opens at the drawing's folder only if that folder exists. On OK the chosen
        /// path is written to Folder, while the starting point was read from FolderPath. Errors
        /// from either step are shown to the user.
        /// </summary>
        private void BrowseFolder( object sender, EventArgs e )
        {
            Business.Drawing drawing = Drawing;

            if ( drawing == null ) return;

            try
            {
                string folder = drawing.FolderPath;
                
                if ( Directory.Exists( folder ) ) dlgBrowse.SelectedPath = folder;

                if ( dlgBrowse.ShowDialog( this ) == DialogResult.OK ) drawing.Folder = dlgBrowse.SelectedPath;
            }
            catch ( Exception ex )
            {
                FormMessage.ShowError( ex );
            }
        }

        private void TryScanForRelativePath( object sender, EventArgs e )
        {
            Business.Drawing drawing = Drawing;

            if ( drawing == null ) return;

            // Unlike the other handlers, this one has no try/catch, so an exception from the scan
            // leaves the handler.
            drawing.TryScanForRelativePath();
        }
        #endregion
        //---------------------------------------------------------------------
        #region RevisionsTab
        public Business.DrawingRevision CurrentRevision
        {
            // Null when the revisions source has no current row, which the handlers below check
            // before acting.
            get { return bindRevisions.Current as Business.DrawingRevision; }
        }

        private void UseDefaultStatus( object sender, EventArgs e )
        {
            Business.DrawingRevision rev = CurrentRevision;

            if ( rev != null ) rev.UseDefaultStatus();
        }

        private void UseDefaultDescription( object sender, EventArgs e )
        {
            Business.DrawingRevision rev = CurrentRevision;

            if ( rev != null ) rev.UseDefaultDescription();
        }

        /// <summary>
        /// Returns a path only when the file exists on disk. A missing file brings up the not-found
        /// box and an exception brings up the error form; both return null, so callers only need to
        /// test for null.
        /// </summary>
        private string TryGetDwgCurrentOrSupersededFilePath()
        {
            Business.DrawingRevision rev = CurrentRevision;
            if ( rev == null ) return null;

            try
            {
                string filePath = rev.GetDwgCurrentOrSupersededFilePath();
                
                if ( ! File.Exists( filePath ) )
                {
                    UIHelper.ShowFileNotFoundMessageBox( filePath );
                    return null;
                }

                return filePath;
            }
            catch ( Exception ex )
            {
                FormMessage.ShowError( ex );
            }

            return null;
        }

        /// <summary>
        /// PDF counterpart of the DWG lookup above, with the same null-on-failure rule.
        /// </summary>
        private string TryGetPdfCurrentOrSupersededFilePath()
        {
            Business.DrawingRevision rev = CurrentRevision;
            if ( rev == null ) return null;

            try
            {
                string filePath = rev.GetPdfCurrentOrSupersededFilePath();
                
                if ( ! File.Exists( filePath ) )
                {
                    UIHelper.ShowFileNotFoundMessageBox( filePath );
                    return null;
                }

                return filePath;
            }
            catch ( Exception ex )
            {
                FormMessage.ShowError( ex );
            }

            return null;
        }

        private void OpenRevisionDwg( object sender, EventArgs e )
        {
            string path = TryGetDwgCurrentOrSupersededFilePath();
            if ( path != null ) ProcessHelper.TryOpen( path );
        }

        private void OpenRevisionPdf( object sender, EventArgs e )
        {
            string path = TryGetPdfCurrentOrSupersededFilePath();
            if ( path != null ) ProcessHelper.TryOpen( path );
        }

        private void PrintRevisionDwg( object sender, EventArgs e )
        {
            string path = TryGetDwgCurrentOrSupersededFilePath();
            if ( path != null ) ProcessHelper.TryPrint( path );
        }

        private void PrintRevisionPdf( object sender, EventArgs e )
        {
            string path = TryGetPdfCurrentOrSupersededFilePath();
            if ( path != null ) ProcessHelper.TryPrint( path );
        }

        private void OpenRevisionFileLocation( object sender, EventArgs e )
        {
            // The file location is found through the DWG lookup, so the folder opened is that of
            // the DWG file this returns.
            string path = TryGetDwgCurrentOrSupersededFilePath();
            if ( path != null ) ProcessHelper.TryOpenFileLocation( path );
        }

        /// <summary>
        /// The grid's context menu repeats the toolbar commands: the open and print entries carry
        /// the items of the existing drop-down menus, and the file-location entry calls
        /// OpenRevisionFileLocation directly.
        /// </summary>
        private void SetUpContextMenuRevisions()
        {
            ContextMenuStrip menuRevisions = new ContextMenuStrip();
            ToolStripItemCollection items = menuRevisions.Items;

            items.Add( btnOpenRevision, toolTip, menuOpenRevision       .Items );
            items.Add( btnPrintRevision, toolTip, menuPrintRevision      .Items );
            items.Add( btnOpenRevisionFileLocation, toolTip,                         OpenRevisionFileLocation );

            gridRevisions.ContextMenuStrip = menuRevisions;
        }

        private void OnBindRevisionsCurrentChanged(object sender, EventArgs e)
        {
            // Any pending edit in the related-files source is committed before the dependent
            // history source is paused below.
            bindRelatedFiles.EndEdit();
            // Mono's related files keep position -1 from an empty list until their reset, and the
            // issue history would read their Current before it ("list position"): it waits.
            ( (System.ComponentModel.ISupportInitialize) bindRelatedFileOutIssueHistory ).BeginInit();
            // The revision tags editor follows the new current revision, which is null when the
            // list is empty.
            ctlRevTagsEdit.BindUI( CurrentRevision, null );
        }
        #endregion
        #region RelatedFilesTab

        /// <summary>
        /// Null when no related file is current, for example when the selected revision has no
        /// files.
        /// </summary>
        private Business.DrawingRevisionRelatedFile RelatedFile
        {
            get { return bindRelatedFiles.Current as Business.DrawingRevisionRelatedFile; }
        }

        private void AddRelatedFile( object sender, EventArgs e )
        {
            // AddNew creates a blank related file and makes it current, so BrowseRelatedFileName
            // below edits that new item. Mono's AddNew leaves the current row where it was and
            // raises no CurrentChanged for a first row (Windows' does both), so both are done here.
            bindRelatedFiles.SetPosition( bindRelatedFiles.AddNew() );
            OnBindRelatedFilesCurrentChanged( bindRelatedFiles, EventArgs.Empty );

            // If the user cancels the file dialog or no file is current, the blank item made by
            // AddNew is removed, so no unnamed file row is left behind.
            if ( ! BrowseRelatedFileName() ) bindRelatedFiles.RemoveCurrent();
        }

        private void DeleteRelatedFile( object sender, EventArgs e )
        {
            bindRelatedFiles.RemoveSelectedRows( gridRelatedFiles, true );
        }

        private void OpenRelatedFile( object sender, EventArgs e )
        {
            Business.DrawingRevisionRelatedFile file = RelatedFile;

            // The file path is passed on without an existence check; unlike revision files, any
            // failure is left to the ProcessHelper call.
            if ( file != null ) ProcessHelper.TryOpen( file.FilePath );
        }

        private void PrintRelatedFile(object sender, EventArgs e)
        {
            Business.DrawingRevisionRelatedFile file = RelatedFile;

            if ( file != null ) ProcessHelper.TryPrint( file.FilePath );
        }

        private void OpenFileLocationRelatedFile(object sender, EventArgs e)
        {
            Business.DrawingRevisionRelatedFile file = RelatedFile;

            if ( file != null ) ProcessHelper.TryOpenFileLocation( file.FilePath );
        }

        private void BrowseRelatedFileName( object sender, EventArgs e )
        {
            BrowseRelatedFileName();
        }

        /// <summary>
        /// Returns false when no file is current or the dialog is cancelled, and true after
        /// FileName is set. Errors while seeding the dialog are shown but do not stop the dialog
        /// from opening. Note that the dialog is seeded from FilePath but the result is written to
        /// FileName.
        /// </summary>
        private bool BrowseRelatedFileName()
        {
            Business.DrawingRevisionRelatedFile file = RelatedFile;
            if ( file == null ) return false;

            try
            {
                string oldFileName = file.FilePath;

                // Path.GetDirectoryName throws on an empty string under .NET Framework, so an
                // empty path skips seeding and leaves the dialog where it last was.
                if ( oldFileName != string.Empty )
                {
                    string oldFileDirectory = Path.GetDirectoryName( oldFileName );

                    // An existing file opens the dialog in its folder with the file preselected. A
                    // missing file whose folder still exists opens that folder only.
                    if ( File.Exists     ( oldFileName ) )
                    {
                        dlgOpen.InitialDirectory =       oldFileDirectory;
                        dlgOpen.FileName         = Path.GetFileName   ( oldFileName );
                    }
                    else if ( Directory.Exists( oldFileDirectory ) )
                    {
                        dlgOpen.InitialDirectory = oldFileDirectory;
                    }
                }
            }
            catch ( Exception ex )
            {
                FormMessage.ShowError( ex );
            }

            SetDlgOpenFilter();
            
            if ( dlgOpen.ShowDialog( this ) != DialogResult.OK ) return false;

            file.FileName = dlgOpen.FileName;
            return true;
        }

        private void SetDlgOpenFilter()
        {
            // The filter is built only once; later calls keep whichever filter the user last
            // picked.
            if ( dlgOpen.Filter == string.Empty )
            {
                dlgOpen.Filter = "Comma-separated values (*.csv)|*.csv|"
                    + "Drawings (*.dwg)|*.dwg|"
                    + "DXF files (*.dxf)|*.dxf|"
                    + "Excel workbooks (*.xlsx)|*.xlsx|"
                    + "Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct|"
                    + "NC (*.nc; *.nc1)|*.nc;*.nc1|"
                    + "PDF (*.pdf)|*.pdf|"
                    + "Word documents (*.docx)|*.docx|"
                    + "All files (*.*)|*.*";

                // FilterIndex counts from 1, so 9 selects the ninth entry, "All files (*.*)".
                dlgOpen.FilterIndex = 9;
            }
        }

        private void OnGridRelatedFileOutIssueHistoryCellContentClick( object sender, DataGridViewCellEventArgs e )
        {
            // RowIndex is -1 for the header row. Only a click on the issue-number column of a data
            // row opens the out issue, and only while viewing is enabled.
            if ( e.RowIndex < 0 ) return;
            if ( e.ColumnIndex != colRelatedFileIssueNumber.Index ) return;
            if ( ! ViewOutIssueEnabled ) return;

            Business.DrawingRevisionRelatedFileOutIssueHistoryItem item = bindRelatedFileOutIssueHistory.Current as Business.DrawingRevisionRelatedFileOutIssueHistoryItem;
            if ( item == null ) return;

            // The out issue opens in the main form, and nothing happens when that form does not
            // exist.
            if ( FormMain.InstanceExists ) FormMain.Instance.EditOutIssue( item.OutIssueId );
        }

        private void OnBindRelatedFilesCurrentChanged( object sender, EventArgs e )
        {
            // The edit panel is disabled when the revision has no related files, so there are no
            // fields to type into with no item behind them.
            pnlRelatedFilesEdit.Enabled = bindRelatedFiles.Count > 0;

            bindRelatedFileOutIssueHistory.EndEdit();

            // The history grid's columns are resized to fit the rows now shown for the newly
            // current file.
            gridRelatedFileOutIssueHistory.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
        }
        #endregion
        #region TabOutIssueHistory

        public bool ViewOutIssueEnabled
        {
            get
            {
                return m_viewOutIssueEnabled;
            }
            // Turning viewing off also drops the grid's context menu. Turning it back on does not
            // restore the menu; SetUpContextMenuOutIssueHistory has to run again for that.
            set
            {
                m_viewOutIssueEnabled = value;

                if ( ! value )
                {
                    if ( gridOutIssueHistory.ContextMenuStrip != null ) gridOutIssueHistory.ContextMenuStrip = null;
                }
            }
        }

        private void SetUpContextMenuOutIssueHistory()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add( StringsCtw.ViewOutIssue, ViewOutIssue );
            gridOutIssueHistory.ContextMenuStrip = menu;
        }

        /// <summary>
        /// Shared by the context menu, the cell click and the double-click. The enabled check is
        /// made here, so every route obeys ViewOutIssueEnabled.
        /// </summary>
        private void ViewOutIssue()
        {
            if ( ! ViewOutIssueEnabled ) return;

            Business.OutIssueHistoryItem item = bindOutIssueHistory.Current as Business.OutIssueHistoryItem;
            if ( item == null ) return;

            if ( FormMain.InstanceExists ) FormMain.Instance.EditOutIssue( item.OutIssueId );
        }

        /// <summary>
        /// Adapts the parameterless method to the EventHandler signature that the menu item needs.
        /// </summary>
        private void ViewOutIssue( object sender, EventArgs e ) { ViewOutIssue(); }

        private void OnGridOutIssueHistoryCellContentClick( object sender, DataGridViewCellEventArgs e )
        {
            if ( e.RowIndex < 0 ) return;
            if ( e.ColumnIndex != colOutIssueIssueNumber.Index ) return;

            ViewOutIssue();
        }

        /// <summary>
        /// Only left-button double-clicks on a data cell count; header cells report -1 for the row
        /// or column.
        /// </summary>
        private void OnGridOutIssueHistoryCellMouseDoubleClick( object sender, DataGridViewCellMouseEventArgs e )
        {
            if ( e.Button != MouseButtons.Left ) return;
            if ( e.RowIndex < 0 ) return;
            if ( e.ColumnIndex < 0 ) return;

            ViewOutIssue();
        }
        #endregion
        //---------------------------------------------------------------------
        #region Miscellaneous

        internal void SaveBindingSourceIndexes()
        {
            // Used in pairs: save before a rebind, load after it. Each grid then gets back its
            // selected row.
            m_indexRevision              = bindRevisions              .Position;
            m_indexRelatedFile           = bindRelatedFiles           .Position;
            m_indexRelatedFileOutIssueHistory = bindRelatedFileOutIssueHistory.Position;
            m_indexOutIssueHistory       = bindOutIssueHistory        .Position;
        }

        internal void LoadBindingSourceIndexes()
        {
            // Positions are restored parent first. Each child position is then applied to the list
            // that belongs to the parent row just restored.
            bindRevisions              .Position = m_indexRevision;
            bindRelatedFiles           .Position = m_indexRelatedFile;
            bindRelatedFileOutIssueHistory.Position = m_indexRelatedFileOutIssueHistory;
            bindOutIssueHistory        .Position = m_indexOutIssueHistory;
        }

        public override string HelpKeyword
        {
            get
            {
                // Maps the selected tab to a help topic. Any tab not listed here gives null.
                TabPage tab = tabs.SelectedTab;

                if      ( tab == tabDrawing          ) return "drawing-drawing"       ;
                else if ( tab == tabOperators        ) return "drawing-operators"     ;
                else if ( tab == tabFileInfo         ) return "drawing-file-info"     ;
                else if ( tab == tabRevisions        ) return "drawing-revisions"     ;
                else if ( tab == tabOutIssueHistory  ) return "drawing-issues-out"    ;
                else                                   return null                    ;
            }
        }

        protected override void Dispose( bool disposing )
        {
            // components is null when no designer components were created, hence the check before
            // disposing it.
            if ( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }
        #endregion
    }
}
