/*
 * Edits many drawings of one project side by side. A filterable grid lists the drawings, and the
 * CtlDrawingEdit panel edits whichever row is current in the shared binding source bindObject. A
 * preview pane shows that drawing's files. While two or more rows are selected, edits in the panel
 * spread to the other selected drawings, either at once (copy buttons, committed name selections)
 * or through a timer that fires 475 ms after the last key or click; both routes end in
 * DoActionToSelectedItems and CopyValue. OnShown loads the drawings, BindUI wraps them in a sorted
 * search filter and opens an edit level, and RebindUIAsync later applies or cancels that edit,
 * saves, and rebinds while keeping sort, search and row positions.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDrawingsEdit : FormBaseEditCollection, IHasPreviewHandler, IOpenShortcut
    {
        #region . ActionType .

        /// <summary>
        /// Kinds of bulk change that DoActionToSelectedItems applies to each selected drawing other
        /// than the current one. The first copies the field named by m_valueToCopy; the other three
        /// insert, delete or rename a folder at a given index in each drawing's Category.
        /// </summary>
        private enum ActionType
        {
            CopyValue,
            CategoryFolderInsert,
            CategoryFolderDelete,
            CategoryFolderRename
        }

        #endregion

        #region . NumberToGenerate .

        /// <summary>
        /// Field that GenerateNumbers fills with a running sequence. GetNumber and SetNumber map
        /// each member to the matching Drawing property, so adding a member needs a case in both.
        /// </summary>
        private enum NumberToGenerate
        {
            AlternativeNumber,
            Title3,
            Title4
        }

        #endregion

        #region . ValueToCopy .

        /// <summary>
        /// Field to copy from the current drawing to the other selected ones, held in m_valueToCopy
        /// and read by CopyValue. A member ending in Value reads the combo's selected item, while
        /// its plain twin reads what was typed into the control, so the handler that fired decides
        /// which source wins. Members starting with Rev write to each drawing's current revision
        /// rather than to the drawing.
        /// </summary>
        private enum ValueToCopy
        {
            /// <summary>
            /// Resting state between copies. CopyValue has no case for it, so a copy that runs with
            /// None changes nothing.
            /// </summary>
            None,
            Category,
            AlternativeNumber,
            Title1,
            Title2,
            Title3,
            Title3Value,
            Title4,
            Title4Value,
            SheetNumber,
            SheetTotal,
            DrawingTypeId,
            ScaleFactor,
            ScaleFactorValue,
            Tags,
            Notes,
            DrawnBy,
            DrawnByValue,
            DrawnDate,
            DrawnCertification,
            DrawnSignature,
            CheckedBy,
            CheckedByValue,
            CheckedDate,
            CheckedCertification,
            CheckedSignature,
            ApprovedBy,
            ApprovedByValue,
            ApprovedDate,
            ApprovedCertification,
            ApprovedSignature,
            DesignedBy,
            DesignedByValue,
            DesignedDate,
            DesignedCertification,
            DesignedSignature,
            VerifiedBy,
            VerifiedByValue,
            VerifiedDate,
            VerifiedCertification,
            VerifiedSignature,
            DirectedBy,
            DirectedByValue,
            DirectedDate,
            DirectedCertification,
            DirectedSignature,
            AuthorisedBy,
            AuthorisedByValue,
            AuthorisedDate,
            AuthorisedCertification,
            AuthorisedSignature,
            Classification,
            ClassificationValue,
            Client,
            ClientValue,
            Comment,
            CommentValue,
            Description,
            DescriptionValue,
            Identifier,
            IdentifierValue,
            Label,
            LabelValue,
            MultilineText,
            Remark,
            RemarkValue,
            Subject,
            SubjectValue,
            WorkflowStatus,
            WorkflowStatusValue,
            RevAlternativeCode,
            RevAsBuilt,
            RevIsSuppressed,
            RevStatus,
            RevStatusValue,
            RevDescription,
            RevDescriptionValue,
            RevIssueDrawnBy,
            RevIssueCheckedBy,
            RevIssueApprovedBy,
            RevIssueVerifiedBy,
            RevDate,
            RevTags,
            RevNotes
        }

        #endregion

        #region . Variables .

        /// <summary>
        /// Project whose drawings are loaded. Every public constructor sets it, and OnShown passes
        /// it both to Drawings.GetDrawingsAsync and to the panel's TryLoadListsAsync.
        /// </summary>
        private Guid m_projectId = Guid.Empty;
        /// <summary>
        /// Job to narrow the load to. It stays Guid.Empty unless a job constructor set it, and it
        /// is passed to GetDrawingsAsync as it stands.
        /// </summary>
        private Guid m_jobId = Guid.Empty;
        /// <summary>
        /// Ids of the drawings to load, or null when no list was given; passed to GetDrawingsAsync
        /// unchanged.
        /// </summary>
        private Guid[] m_drawingIds = null;
        /// <summary>
        /// The loaded collection. A successful save replaces it with the object SaveAsync returns.
        /// It supplies the total in the count label and the drawings for ReportContext.
        /// </summary>
        private Drawings m_drawings = null;
        /// <summary>
        /// Search filter of the previous binding. RebindUIAsync keeps it only when rebinding, so
        /// that BindUI can carry the old sort and search over to the new list. When it is null,
        /// BindUI sorts by category instead.
        /// </summary>
        private FilterableBindingList<Drawing> m_oldFilterSearchBox = null;
        /// <summary>
        /// Sorted, filterable view over the grid's rows, used both as bindObject's data source and
        /// as the search box's filter. Its order is the display order that GetSelectedItems(true)
        /// follows.
        /// </summary>
        private FilterableBindingList<Drawing> m_filterSearchBox = null;
        /// <summary>
        /// Per-column auto-filter lists returned by grid.BindAutoFilterColumns. They are kept so
        /// their change handlers can be unsubscribed before the next bind creates new ones.
        /// </summary>
        private FilterableBindingList<Drawing>[] m_filters = null;
        /// <summary>
        /// Format text read from lblCount in the constructor, before SetLblCountText first
        /// overwrites it. {0} is the number of visible rows and {1} the number of loaded drawings.
        /// </summary>
        private string m_lblCountText = null;
        /// <summary>
        /// Debounce timer for typed edits. Each key-up restarts it, and its single tick copies the
        /// pending field once.
        /// </summary>
        private Timer m_timer = new Timer();
        /// <summary>
        /// Field the next copy will write. It is set just before an immediate copy or a timer
        /// start, and reset to None whenever a debounced copy is cancelled or skipped.
        /// </summary>
        private ValueToCopy m_valueToCopy = ValueToCopy.None;
        /// <summary>
        /// Report menu built at most once by SetUpMenuCreateReport. It stays null until a report
        /// context yields at least one report menu item.
        /// </summary>
        private ContextMenuStrip menuCreateReport = null;

        #endregion

        #region . Constructors .

        /// <summary>
        /// Shared setup behind every public constructor. It lays out the designer controls, binds
        /// the edit panel to bindObject, hooks change tracking and every copy handler, and builds
        /// the grid columns. No data is loaded here; that waits for OnShown.
        /// </summary>
        protected FormDrawingsEdit() : base()
        {
            InitializeComponent();
            // The edit panel binds to the same bindObject and error provider as the grid, so the
            // row that is current in the grid is the drawing the panel edits and validates.
            ctlDrawingEdit.SetBindingSource(bindObject, ewiProvider, true);
            // Changes of the current revision row go to the base form's OnCurrentItemChanged, the
            // same handler the related-files hooks below use.
            ctlDrawingEdit.bindRevisions.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);

            // Hack!
            //
            // We need to find a way to track changes that are only committed after the row  that
            // the user has been editing has been validated (and the application controls the hand
            // off to it from a different tab page).

            ctlDrawingEdit.bindRelatedFiles.CurrentItemChanged += new EventHandler(OnCurrentItemChanged);
            // Mono raises CurrentItemChanged only while the list's CurrencyManager edits the current
            // row (Dravidor.Windows FollowCurrentItemChanges: again after each move, not after an EndEdit; Windows'
            // on every change of the current row), so OK follows their changes from here too.
            ctlDrawingEdit.bindRevisions.ListChanged += OnCurrentItemChanged;
            ctlDrawingEdit.bindRelatedFiles.ListChanged += OnCurrentItemChanged;

            // Each change of current drawing goes through OnCurrentChanged. It commits pending
            // edits of the revision and drawing rows, then refreshes the count label, the preview
            // and the tags editor.
            bindObject.CurrentChanged += OnCurrentChanged;
            // Adds event subscriptions only, linking every copy button and edit-control event in
            // the panel to this form's copy handlers. It runs once, from this constructor.
            this.SetUpControls();
            // Columns are added before SetGrid, so the grid handed to the base form already
            // carries its fixed column set and its bindObject data source.
            this.SetUpGridColumns();
            SetGrid(grid);
            // Must run before any call to SetLblCountText. That method replaces lblCount.Text with
            // the formatted count, and the "{0} of {1}" pattern would otherwise be lost for later
            // refreshes.
            m_lblCountText = lblCount.Text;
            ApplyVisible = true;
            splitPreview.DisableAutoSizeSplitterWidth();
        }

        /// <summary>
        /// Opens every drawing of the project: jobId stays Guid.Empty and drawingIds stays null.
        /// </summary>
        public FormDrawingsEdit(Guid projectId) : this()
        {
            m_projectId = projectId;
        }

        /// <summary>
        /// Narrows the load to one job of the project; drawingIds stays null.
        /// </summary>
        public FormDrawingsEdit(Guid projectId, Guid jobId) : this(projectId)
        {
            m_jobId = jobId;
        }

        /// <summary>
        /// Loads only the listed drawings of the project; jobId stays Guid.Empty.
        /// </summary>
        public FormDrawingsEdit(Guid projectId, Guid[] drawingIds) : this(projectId)
        {
            m_drawingIds = drawingIds;
        }

        /// <summary>
        /// Used by the private static ShowDialog, which receives Guid.Empty or null from the public
        /// overloads for the arguments they were not given.
        /// </summary>
        private FormDrawingsEdit(Guid projectId, Guid jobId, Guid[] drawingIds) : this(projectId)
        {
            m_jobId = jobId;
            m_drawingIds = drawingIds;
        }

        #endregion

        #region . Methods .

        /// <summary>
        /// Fixed help keyword of this form, the same string on every call.
        /// </summary>
        public override string HelpKeyword
        {
            get { return "multiple-drawings-editor"; }
        }

        /// <summary>
        /// Loads the data once the form is visible. The drawings and the panel's lookup lists are
        /// awaited, and only then is the collection bound and the grid split unlocked. Exceptions
        /// from either load are caught here: the form shows the error and closes before anything is
        /// bound, so the code after the catch never runs against missing data.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BeforeLoading();

            try
            {
                // Drawings are fetched first, then the panel's lists for the same project. A
                // failure in either one skips all of the binding below.
                m_drawings = await Drawings.GetDrawingsAsync(m_projectId, m_jobId, m_drawingIds);
                await ctlDrawingEdit.TryLoadListsAsync(m_projectId);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                Close();
                return;
            }

            // Collection has to be set before BindUI, which reads it back through the Drawings
            // property and casts it.
            Collection = m_drawings;
            BindUI();
            ctlDrawingEdit.OnShown();
            AfterLoading();
            // The designer starts the grid/preview split disabled with a fixed splitter, so it
            // cannot be used before the grid has rows. It is released only after a successful
            // load.
            split.IsSplitterFixed = false;
            split.Enabled = true;

            // Sets the preview paddings and splitter width for the current orientation and
            // collapse state directly, without waiting for a size change of the panel.
            OnSplitPreviewPanel1ClientSizeChanged();
        }

        /// <summary>
        /// Cancels any pending debounced copy. Stopping the timer and removing its tick handler
        /// keep OnDelayedCopyValueToSelectedItems from running against a form that is closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            m_timer.Stop();
            m_timer.Tick -= OnDelayedCopyValueToSelectedItems;
        }

        /// <summary>
        /// Opens every drawing of the project; passes Guid.Empty as the job.
        /// </summary>
        public static DialogResult ShowDialog(Guid projectId)
        {
            return ShowDialog(projectId, Guid.Empty);
        }

        /// <summary>
        /// Opens the drawings of one job; passes null as the id list.
        /// </summary>
        public static DialogResult ShowDialog(Guid projectId, Guid jobId)
        {
            return ShowDialog(projectId, jobId, null);
        }

        /// <summary>
        /// Opens the listed drawings; passes Guid.Empty as the job.
        /// </summary>
        public static DialogResult ShowDialog(Guid projectId, Guid[] drawingIds)
        {
            return ShowDialog(projectId, Guid.Empty, drawingIds);
        }

        /// <summary>
        /// Creates, shows and disposes the form in one call. The result is read inside the using
        /// block, before the form is disposed.
        /// </summary>
        private static DialogResult ShowDialog(Guid projectId, Guid jobId, Guid[] drawingIds)
        {
            using (FormDrawingsEdit form = new FormDrawingsEdit(projectId, jobId, drawingIds))
            {
                DialogResult result = form.ShowDialog();
                return result;
            }
        }

        /// <summary>
        /// Typed view of the base Collection. The cast throws if Collection ever holds anything
        /// other than a Drawings object.
        /// </summary>
        public Drawings Drawings
        {
            get { return (Drawings)Collection; }
        }

        /// <summary>
        /// Drawing at bindObject's current position. It is null when the list is empty or has no
        /// current position, and callers such as GenerateNumbers and GetFileNames check for that.
        /// </summary>
        private Drawing Current
        {
            get { return bindObject.Current as Drawing; }
        }

        /// <summary>
        /// Binds the drawings to the grid, search box and editor. It runs on first show and again
        /// after each rebind. It first detaches handlers from the previous filter lists so repeated
        /// binds do not stack subscriptions. It then opens an edit level on the collection, which a
        /// later ApplyEdit or CancelEdit in RebindUIAsync closes. Finally it builds a new sorted
        /// filter over the grid's rows that inherits sort and search from m_oldFilterSearchBox.
        /// </summary>
        protected override void BindUI()
        {
            if (m_filterSearchBox != null)
            {
                m_filterSearchBox.FilterChanging -= OnFilterOrSortChanging;
                m_filterSearchBox.SortChanging -= OnFilterOrSortChanging;
            }
            FilterableBindingList.UnsubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);

            Drawings drawings = Drawings;
            // Opens the edit level that RebindUIAsync later commits with ApplyEdit or rolls back
            // with CancelEdit.
            drawings.BeginEdit();
            // Binds the collection to the grid with an auto-filter drop-down for each listed
            // property. The returned list is what the grid shows. m_filters receives the column
            // filter lists so their handlers can be removed on the next bind.
            IList<Drawing> results = grid.BindAutoFilterColumns(drawings, out m_filters, new IPropertyInfo[]
                {
                    SelectableCategoryBusinessBase<Drawing>.CategorySortProperty,
                    Drawing.NumberSortProperty,
                    Drawing.CurrentRevisionCodeProperty,
                    Drawing.AlternativeNumberSortProperty,
                    Drawing.RevisionAlternativeCodeProperty,
                    Drawing.RevisionStatusProperty,
                    Drawing.JobNumberProperty,
                    Drawing.Title1Property,
                    Drawing.Title2Property,
                    Drawing.Title3Property,
                    Drawing.Title4Property,
                    Drawing.SheetNumberProperty,
                    Drawing.SheetTotalProperty,
                    Drawing.DrawingTypeNameProperty,
                    Drawing.ScaleFactorDisplayProperty,
                    Drawing.DrawnByProperty,
                    Drawing.DrawnDateProperty,
                    Drawing.DrawnCertificationProperty,
                    Drawing.DrawnSignatureProperty,
                    Drawing.CheckedByProperty,
                    Drawing.CheckedDateOrNullProperty,
                    Drawing.CheckedCertificationProperty,
                    Drawing.CheckedSignatureProperty,
                    Drawing.ApprovedByProperty,
                    Drawing.ApprovedDateOrNullProperty,
                    Drawing.ApprovedCertificationProperty,
                    Drawing.ApprovedSignatureProperty,
                    Drawing.DesignedByProperty,
                    Drawing.DesignedDateOrNullProperty,
                    Drawing.DesignedCertificationProperty,
                    Drawing.DesignedSignatureProperty,
                    Drawing.VerifiedByProperty,
                    Drawing.VerifiedDateOrNullProperty,
                    Drawing.VerifiedCertificationProperty,
                    Drawing.VerifiedSignatureProperty,
                    Drawing.DirectedByProperty,
                    Drawing.DirectedDateOrNullProperty,
                    Drawing.DirectedCertificationProperty,
                    Drawing.DirectedSignatureProperty,
                    Drawing.AuthorisedByProperty,
                    Drawing.AuthorisedDateOrNullProperty,
                    Drawing.AuthorisedCertificationProperty,
                    Drawing.AuthorisedSignatureProperty,
                    Drawing.TagsProperty,
                    Drawing.NotesProperty,
                    Drawing.ClassificationProperty,
                    Drawing.ClientProperty,
                    Drawing.CommentProperty,
                    Drawing.DescriptionProperty,
                    Drawing.IdentifierProperty,
                    Drawing.LabelProperty,
                    Drawing.MultilineTextProperty,
                    Drawing.RemarkProperty,
                    Drawing.SubjectProperty,
                    Drawing.WorkflowStatusProperty,
                    Drawing.IsRedundantProperty
                });
            // Search options come from the grid's columns, which exist by now because
            // SetUpGridColumns ran in the constructor.
            searchBox.AddSearchOptions(grid);

            // The search filter wraps the grid's filtered list, so search text and column filters
            // narrow the same rows.
            m_filterSearchBox = FilterFactory.GetSortedFilter(results);
            // With no previous filter (first bind, or a pass where RebindUIAsync did not keep it),
            // the new list is sorted by category ascending instead.
            if (m_oldFilterSearchBox != null)
            {
                // Carries the previous sort column and direction to the new list, so a rebind does
                // not reorder the grid under the user.
                if (m_oldFilterSearchBox.IsSorted)
                    m_filterSearchBox.ApplySort(m_oldFilterSearchBox.SortProperty, m_oldFilterSearchBox.SortDirection);
                // The previous search is reapplied only if the box still holds non-blank text. A
                // box holding "  A1 " reapplies "A1" on the old filter properties; a box holding
                // only spaces leaves the new list unfiltered.
                if (m_oldFilterSearchBox.IsFiltered)
                {
                    String text = searchBox.Text.Trim();
                    if (text != String.Empty)
                        m_filterSearchBox.ApplyFilter(m_oldFilterSearchBox.FilterProperties, text);
                }
            }
            else
                m_filterSearchBox.ApplySort
                (
                    SelectableCategoryBusinessBase<Drawing>.CategorySortProperty.Name,
                    ListSortDirection.Ascending
                );
            // With bindObject pointing at the filter, the grid, the editor and the count label all
            // see the same filtered, sorted rows.
            bindObject.DataSource = m_filterSearchBox;
            searchBox.Filter = m_filterSearchBox;

            // Sort and filter changes on the search list and on every column list call
            // OnFilterOrSortChanging, which commits the current edit before the rows move.
            m_filterSearchBox.FilterChanging += OnFilterOrSortChanging;
            m_filterSearchBox.SortChanging += OnFilterOrSortChanging;
            FilterableBindingList.SubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);

            // The panel's data members are set only once bindObject has its new data source.
            ctlDrawingEdit.SetDataMembers();
            // Builds the report menu on the first bind that has a report context. Later calls
            // return early because the menu already exists.
            SetUpMenuCreateReport();
        }

        /// <summary>
        /// Sort and filter changes are handled like a change of current row. Pending edits are
        /// ended, and the count label follows the new number of visible rows.
        /// </summary>
        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        /// <summary>
        /// Fills the count pattern with visible and total rows. With 40 drawings loaded and a
        /// search leaving 12, the label reads "12 of 40". It also shows the view icon; BringToFront
        /// changes that icon's place in the docking order of the right-docked toolbar controls so
        /// it stays beside the count.
        /// </summary>
        private void SetLblCountText()
        {
            lblCount.Text = String.Format(m_lblCountText, bindObject.Count, m_drawings.Count);
            lblCount.Visible = true;
            lblViewIcon.Visible = true;
            lblViewIcon.BringToFront();
        }

        /// <summary>
        /// Stops list-change notifications from the grid's source and the panel's sources while
        /// RebindUIAsync swaps data. EnableListChangedEvents must follow; RebindUIAsync calls it in
        /// its finally block, so an exception cannot leave them off.
        /// </summary>
        protected virtual void DisableListChangedEvents()
        {
            bindObject.RaiseListChangedEvents = false;
            ctlDrawingEdit.SetRaiseListChangedEvents(false);
        }

        /// <summary>
        /// Counterpart of DisableListChangedEvents, switching the same sources back on.
        /// </summary>
        protected virtual void EnableListChangedEvents()
        {
            bindObject.RaiseListChangedEvents = true;
            ctlDrawingEdit.SetRaiseListChangedEvents(true);
        }

        /// <summary>
        /// Detaches the panel's sources first, then bindObject, passing saveObject to each so they
        /// know whether the pending edits are being kept.
        /// </summary>
        protected virtual void UnbindBindingSources(Boolean saveObject)
        {
            ctlDrawingEdit.UnbindBindingSources(saveObject);
            bindObject.Unbind(saveObject);
        }

        /// <summary>
        /// Makes bound controls re-read their values. The false argument tells the grid's source
        /// that only values changed, not the list's shape.
        /// </summary>
        protected virtual void ResetBindingSources()
        {
            bindObject.ResetBindings(false);
            ctlDrawingEdit.ResetBindingSources();
        }

        /// <summary>
        /// Saves or cancels all edits, and rebinds when asked or when the save fails. List
        /// notifications stay off until the finally block. The current filter and the panel's row
        /// positions are captured before unbinding and restored afterwards. Returns true when the
        /// save or cancel succeeded, so a caller can tell a failed save from one that worked.
        /// </summary>
        protected override async Task<Boolean> RebindUIAsync(Boolean saveObject, Boolean rebind)
        {
            BeforeRebindUI(saveObject);
            Boolean completed = false;
            DisableListChangedEvents();

            try
            {
                // The filter is kept only for a rebind so BindUI can restore its sort and search.
                // Otherwise null is stored, and any following bind starts from the category sort.
                m_oldFilterSearchBox = rebind ? bindObject.DataSource as FilterableBindingList<Drawing> : null;
                // Row positions of the panel's lists are stored before unbinding, and
                // LoadBindingSourceIndexes puts them back after a rebind.
                ctlDrawingEdit.SaveBindingSourceIndexes();
                UnbindBindingSources(saveObject);

                if (saveObject)
                {
                    Drawings drawings = Drawings;
                    // Commits the edit level opened by BeginEdit in BindUI before the collection
                    // is saved.
                    drawings.ApplyEdit();
                    try
                    {
                        // SaveAsync returns a new collection object. Collection, m_drawings and
                        // the local variable are all pointed at it, so later binds, the count
                        // label and ReportContext see the saved data.
                        Collection = m_drawings = drawings = await Drawings.SaveAsync();
                        completed = true;
                        // The saved collection is passed to ObjectEventHelper only after SaveAsync
                        // returned without an exception.
                        ObjectEventHelper.Instance.OnObjectSaved(this, drawings);
                    }
                    catch (Exception ex)
                    {
                        // On failure completed stays false. The finally block then rebinds the UI
                        // even when no rebind was asked for, so the form is bound again after the
                        // unbinding above.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    // Rolls the collection back to its state at the BeginEdit in BindUI.
                    Collection.CancelEdit();
                    completed = true;
                }
            }
            finally
            {
                // BindUI runs for a requested rebind or to restore bindings after a failed save. A
                // successful save or cancel without rebind leaves the sources unbound.
                if (rebind || !completed)
                    BindUI();
                // Notifications come back on before ResetBindingSources, so the reset reaches the
                // bound controls.
                EnableListChangedEvents();
                if (rebind || !completed)
                {
                    // After the reset, the panel's lists move back to the row positions stored
                    // before unbinding.
                    ResetBindingSources();
                    ctlDrawingEdit.LoadBindingSourceIndexes();
                }
                // AfterRebindUI runs on every path, including a failed save, and receives the
                // outcome.
                AfterRebindUI(saveObject, completed);
            }

            return completed;
        }

        /// <summary>
        /// Opens each selected drawing's DWG file. Nothing happens when no row is selected or the
        /// form is disposed, because GetSelectedItems returns null then.
        /// </summary>
        private void OpenDwg(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryOpen(drawing.DwgFileName);
        }

        /// <summary>
        /// Menu handler forwarding to the parameterless overload, which the keyboard shortcut in
        /// OnKeyDown also calls.
        /// </summary>
        private void OpenDwgInNewAutoCADInstance(object sender, EventArgs e)
        {
            OpenDwgInNewAutoCADInstance();
        }

        /// <summary>
        /// Needs the main form to exist, otherwise it does nothing. With a selection, each
        /// drawing's DWG gets its own StartAutoCAD call. With no selection, one instance starts
        /// with no file.
        /// </summary>
        private void OpenDwgInNewAutoCADInstance()
        {
            if(!FormMain.InstanceExists)
                return;

            List<Drawing> drawings = GetSelectedItems();
            if (drawings != null && drawings.Count > 0)
                foreach (Drawing drawing in drawings)
                    FormMain.Instance.StartAutoCAD(drawing.DwgFileName);
            else
                FormMain.Instance.StartAutoCAD(null);
        }

        /// <summary>
        /// Opens each selected drawing's PDF file, one call per drawing.
        /// </summary>
        private void OpenPdf(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryOpen(drawing.PdfFileName);
        }

        /// <summary>
        /// Opens each selected drawing's DWF file, one call per drawing.
        /// </summary>
        private void OpenDwf(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryOpen(drawing.DwfFileName);
        }

        /// <summary>
        /// Opens each selected drawing's PDF when one exists and its DWG otherwise. Each drawing
        /// has its own try block, so an error on one is shown and the remaining drawings still
        /// open.
        /// </summary>
        void IOpenShortcut.Open()
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
            {
                try
                {
                    if (drawing.PdfExists)
                        ProcessHelper.TryOpen(drawing.PdfFileName);
                    else
                        ProcessHelper.TryOpen(drawing.DwgFileName);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// The three print handlers differ only in which file name they pass to
        /// ProcessHelper.TryPrint. Each returns at once when GetSelectedItems gives null.
        /// </summary>
        private void PrintDwg(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryPrint(drawing.DwgFileName);
        }

        private void PrintPdf(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryPrint(drawing.PdfFileName);
        }

        private void PrintDwf(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryPrint(drawing.DwfFileName);
        }

        /// <summary>
        /// Collects one file per selected drawing, its PDF if present and its DWG otherwise, in the
        /// order GetSelectedItems returns them, and passes the list to TryCombinePdfsAndPrint.
        /// </summary>
        private void CreatePdfBinderAndPrint(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            List<String> files = new List<String>();
            foreach (Drawing drawing in drawings)
            {
                if (drawing.PdfExists)
                    files.Add(drawing.PdfFileName);
                else
                    files.Add(drawing.DwgFileName);
            }
            CtUIHelper.TryCombinePdfsAndPrint(files, true);
        }

        /// <summary>
        /// Opens the folder of each selected drawing's DWG file, one call per drawing.
        /// </summary>
        private void OpenFileLocation(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            foreach (Drawing drawing in drawings)
                ProcessHelper.TryOpenFileLocation(drawing.DwgFileName);
        }

        /// <summary>
        /// Builds a binder only from PDFs that exist; selected drawings without a PDF are left out.
        /// Selecting five drawings of which three have PDFs gives a binder of those three. The save
        /// dialog starts in the project folder when that folder can be found.
        /// </summary>
        private void CreatePdfBinder(object sender, EventArgs e)
        {
            List<Drawing> drawings = GetSelectedItems();
            if (drawings == null)
                return;
            // The query is lazy: PdfExists is checked when the helper enumerates it, not here.
            IEnumerable<String> files = drawings.Where(d => d.PdfExists).Select(d => d.PdfFileName);
            String folder = TryGetProjectFolder();
            CtUIHelper.TryCombinePdfsAndOpenWithSaveDialog(files, folder);
        }

        /// <summary>
        /// Returns the project's folder path, or null when the lookup throws. The exception is
        /// dumped rather than shown, so a failed lookup does not stop the binder from being built.
        /// </summary>
        private String TryGetProjectFolder()
        {
            String folder;
            try
            {
                FolderAF af = ProjectBase.GetProjectFolder(Drawings.ProjectId);
                folder = af.FolderPath;
            }
            catch (Exception ex)
            {
                ex.Dump();
                folder = null;
            }
            return folder;
        }

        /// <summary>
        /// The three generate handlers differ only in which field GenerateNumbers fills.
        /// </summary>
        private void GenerateAlternativeNumbers(object sender, EventArgs e)
        {
            GenerateNumbers(NumberToGenerate.AlternativeNumber);
        }

        private void GenerateTitle3Numbers(object sender, EventArgs e)
        {
            GenerateNumbers(NumberToGenerate.Title3);
        }

        private void GenerateTitle4Numbers(object sender, EventArgs e)
        {
            GenerateNumbers(NumberToGenerate.Title4);
        }

        /// <summary>
        /// Reads the field being numbered from a drawing, which seeds the number dialog. The final
        /// String.Empty is reached only for a value outside the three members.
        /// </summary>
        private String GetNumber(Drawing drawing, NumberToGenerate numberToGenerate)
        {
            switch (numberToGenerate)
            {
                case NumberToGenerate.AlternativeNumber:
                    return drawing.AlternativeNumber;
                case NumberToGenerate.Title3:
                    return drawing.Title3;
                case NumberToGenerate.Title4:
                    return drawing.Title4;
            }
            return String.Empty;
        }

        /// <summary>
        /// Writes a generated number into the matching field. A value outside the three members
        /// leaves the drawing unchanged.
        /// </summary>
        private void SetNumber(Drawing drawing, NumberToGenerate numberToGenerate, String number)
        {
            switch (numberToGenerate)
            {
                case NumberToGenerate.AlternativeNumber:
                    drawing.AlternativeNumber = number;
                    break;
                case NumberToGenerate.Title3:
                    drawing.Title3 = number;
                    break;
                case NumberToGenerate.Title4:
                    drawing.Title4 = number;
                    break;
            }
        }

        /// <summary>
        /// Numbers the selected drawings in display order, starting from the value the user
        /// confirms. The current drawing's field seeds the dialog. The first drawing in display
        /// order receives the confirmed number itself, and each later one receives the generator's
        /// next number: with three drawings, the first gets the typed number and the second and
        /// third the next two generated values. A cancelled dialog or an empty number changes
        /// nothing.
        /// </summary>
        private void GenerateNumbers(NumberToGenerate numberToGenerate)
        {
            Drawing currentDrawing = Current;
            if (currentDrawing == null)
                return;

            // Sorted selection: rows come in the order m_filterSearchBox shows them, not the order
            // they were clicked, so the numbers run down the grid.
            List<Drawing> selectedDrawings = GetSelectedItems(true);
            // A single selected drawing leaves nothing to number beyond itself.
            if (selectedDrawings.Count <= 1)
                return;

            String startNumber = GetNumber(currentDrawing, numberToGenerate);

            FormNumberGenerator form = new FormNumberGenerator(startNumber);
            if (form.ShowDialog(this) != DialogResult.OK)
                return;

            startNumber = form.Number;

            if (startNumber == String.Empty)
            {
                return;
            }

            NumberGenerator generator = new NumberGenerator(startNumber);
            // True only for the first pass, so the first drawing in display order receives
            // startNumber exactly as confirmed.
            Boolean skip = true;

            // Note that the generator will have moved to the next number because, by default,
            // the generator will skip the first number returned.  (Because we pass startNumber
            // into the constructor.)

            foreach (Drawing selectedDrawing in selectedDrawings)
            {
                if (skip)
                    skip = false;
                else
                    startNumber = generator.GetNextNumber();

                // A null or empty number from the generator shows a message and stops the loop.
                // Drawings numbered before that point keep their new values.
                if (String.IsNullOrEmpty(startNumber))
                {
                    String msg = StringsBiz.NumberGenerationFailed;
                    const String caption = "TelriRex";
                    const MessageBoxButtons buttons = MessageBoxButtons.OK;
                    const MessageBoxIcon icon = MessageBoxIcon.Asterisk;
                    MessageBox.Show(msg, caption, buttons, icon);
                    break;
                }

                SetNumber(selectedDrawing, numberToGenerate, startNumber);
            }

            // Resizes the colNumber column, when present, to fit its displayed cells.
            DataGridViewColumn column = grid.Columns["colNumber"];
            if (column != null)
                column.SetAutoSizeModeNotSetAndWidthPlusMargin(DataGridViewAutoSizeColumnMode.DisplayedCells);
        }

        /// <summary>
        /// Copy button handlers. Each copies its field from the current drawing to the other
        /// selected drawings at once, with no timer and without the two-row check of
        /// CopyValueToSelectedItems. The Rev ones write to each drawing's current revision.
        /// </summary>
        private void CopyCategory(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Category); }
        private void CopyAlternativeNumber(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.AlternativeNumber); }
        private void CopyTitle1(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title1); }
        private void CopyTitle2(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title2); }
        private void CopyTitle3(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title3); }
        private void CopyTitle4(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Title4); }
        private void CopySheetTotal(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.SheetTotal); }
        private void CopyDrawingTypeId(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DrawingTypeId); }
        private void CopyScaleFactor(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ScaleFactor); }
        private void CopyDrawnBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DrawnBy); }
        private void CopyDrawnDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DrawnDate); }
        private void CopyDrawnCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DrawnCertification); }
        private void CopyDrawnSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DrawnSignature); }
        private void CopyCheckedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.CheckedBy); }
        private void CopyCheckedDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.CheckedDate); }
        private void CopyCheckedCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.CheckedCertification); }
        private void CopyCheckedSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.CheckedSignature); }
        private void CopyApprovedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ApprovedBy); }
        private void CopyApprovedDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ApprovedDate); }
        private void CopyApprovedCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ApprovedCertification); }
        private void CopyApprovedSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ApprovedSignature); }
        private void CopyDesignedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DesignedBy); }
        private void CopyDesignedDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DesignedDate); }
        private void CopyDesignedCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DesignedCertification); }
        private void CopyDesignedSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DesignedSignature); }
        private void CopyVerifiedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.VerifiedBy); }
        private void CopyVerifiedDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.VerifiedDate); }
        private void CopyVerifiedCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.VerifiedCertification); }
        private void CopyVerifiedSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.VerifiedSignature); }
        private void CopyDirectedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DirectedBy); }
        private void CopyDirectedDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DirectedDate); }
        private void CopyDirectedCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DirectedCertification); }
        private void CopyDirectedSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DirectedSignature); }
        private void CopyAuthorisedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.AuthorisedBy); }
        private void CopyAuthorisedDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.AuthorisedDate); }
        private void CopyAuthorisedCertification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.AuthorisedCertification); }
        private void CopyAuthorisedSignature(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.AuthorisedSignature); }
        private void CopyTags(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Tags); }
        private void CopyNotes(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Notes); }
        private void CopyClassification(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Classification); }
        private void CopyClient(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Client); }
        private void CopyComment(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Comment); }
        private void CopyDescription(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Description); }
        private void CopyIdentifier(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Identifier); }
        private void CopyLabel(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Label); }
        private void CopyMultilineText(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.MultilineText); }
        private void CopyRemark(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Remark); }
        private void CopySubject(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.Subject); }
        private void CopyWorkflowStatus(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.WorkflowStatus); }
        private void CopyRevAlternativeCode(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevAlternativeCode); }
        private void CopyRevAsBuilt(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevAsBuilt); }
        private void CopyRevIsSuppressed(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevIsSuppressed); }
        private void CopyRevStatus(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevStatus); }
        private void CopyRevDescription(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevDescription); }
        private void CopyRevIssueDrawnBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevIssueDrawnBy); }
        private void CopyRevIssueCheckedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevIssueCheckedBy); }
        private void CopyRevIssueApprovedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevIssueApprovedBy); }
        private void CopyRevIssueVerifiedBy(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevIssueVerifiedBy); }
        private void CopyRevDate(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevDate); }
        private void CopyRevTags(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevTags); }
        private void CopyRevNotes(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.RevNotes); }

        /// <summary>
        /// Debounced copy. Each call cancels any pending copy; then, with two or more rows
        /// selected, it remembers the field and restarts a 475 ms timer. Typing "A12" with keys 100
        /// ms apart copies once, about 475 ms after the "2" key is released, instead of three
        /// times. With fewer than two rows, the pending copy stays cancelled and m_valueToCopy
        /// stays None.
        /// </summary>
        private void CopyValueToSelectedItems(ValueToCopy valueToCopy)
        {
            m_valueToCopy = ValueToCopy.None;
            m_timer.Stop();
            if (grid.SelectedRows.Count < 2)
                return;

            m_valueToCopy = valueToCopy;
            // Removing before adding means repeated calls never stack Tick handlers, so one tick
            // copies once.
            m_timer.Tick -= OnDelayedCopyValueToSelectedItems;
            m_timer.Tick += OnDelayedCopyValueToSelectedItems;
            m_timer.Interval = 475;
            m_timer.Start();
        }

        /// <summary>
        /// The Windows Forms timer repeats until stopped, so it is stopped first; the remembered
        /// field is then copied once.
        /// </summary>
        private void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
        {
            m_timer.Stop();
            CopyValueToSelectedItemsNow();
        }

        /// <summary>
        /// Immediate copy of the given field. It sets m_valueToCopy directly and does not check the
        /// selection count; DoActionToSelectedItems returns on an empty selection, and with one
        /// selected row the loop skips the current drawing.
        /// </summary>
        private void CopyValueToSelectedItemsNow(ValueToCopy valueToCopy)
        {
            m_valueToCopy = valueToCopy;
            CopyValueToSelectedItemsNow();
        }

        /// <summary>
        /// Copies whatever m_valueToCopy holds. The timer tick uses this overload because the field
        /// was stored when the timer started.
        /// </summary>
        private void CopyValueToSelectedItemsNow() 
        {
            DoActionToSelectedItems(ActionType.CopyValue);
        }

        /// <summary>
        /// Applies one action to every selected drawing except the current one, which is the source
        /// of the change. folderIndex and folderName matter only to the category folder actions.
        /// The delete handler passes no name, so folderName is null for it.
        /// </summary>
        private void DoActionToSelectedItems(ActionType action, int folderIndex = -1, String folderName = null)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            // Current is read once before the loop, so every item is compared against the same
            // source drawing even if events fire during the changes.
            Drawing current = Current;
            try
            {
                // Events are suspended while many drawings change and resumed in the finally
                // block, so a throwing copy still resumes them.
                SuspendCurrentItemAndListChangedEvents();
                foreach (Drawing item in items)
                {
                    // The current drawing is skipped because it already holds the value that is
                    // being spread.
                    if (items == null || item == current)
                        continue;

                    switch (action)
                    {
                        case ActionType.CopyValue:
                            CopyValue(current, item);
                            break;
                        case ActionType.CategoryFolderInsert:
                            item.Category = CtlVirtualFolderEdit.InsertFolder(item.Category, folderIndex, folderName);
                            break;
                        case ActionType.CategoryFolderDelete:
                            item.Category = CtlVirtualFolderEdit.DeleteFolder(item.Category, folderIndex, folderName);
                            break;
                        case ActionType.CategoryFolderRename:
                            item.Category = CtlVirtualFolderEdit.RenameFolder(item.Category, folderIndex, folderName);
                            break;
                    }
                }
            }
            finally
            {
                ResumeCurrentItemAndListChangedEvents();
            }
        }

        /// <summary>
        /// Writes one field, chosen by m_valueToCopy, into the target drawing. Most cases read the
        /// edit control on ctlDrawingEdit or its operators panel, which shows the current drawing,
        /// rather than reading the source drawing. Title1, Title2, Tags and RevTags read the source
        /// drawing or its current revision instead. Rev cases write into the target's current
        /// revision, so the target needs one for them, and the source needs one for RevTags.
        /// </summary>
        private void CopyValue(Drawing from, Drawing to)
        {
            CtlDrawingEdit c = ctlDrawingEdit;
            CtlDrawingOperatorsEdit o = ctlDrawingEdit.ctlDrawingOperators;
            DrawingRevision fromRevision = from.CurrentRevision;
            DrawingRevision toRevision = to.CurrentRevision;
            switch (m_valueToCopy)
            {
                case ValueToCopy.Category:
                    // The category is taken from the category control's committed value.
                    to.Category = c.ctlCategory.Value;
                    break;
                case ValueToCopy.AlternativeNumber:
                    to.AlternativeNumber = c.txtAlternativeNumber.Text;
                    break;
                case ValueToCopy.Title1:
                    // The custom-title flag is copied before the text, so the target gets the same
                    // kind of title as the source together with its wording.
                    to.IsCustomTitle1 = from.IsCustomTitle1;
                    to.Title1 = from.Title1;
                    break;
                case ValueToCopy.Title2:
                    to.IsCustomTitle2 = from.IsCustomTitle2;
                    to.Title2 = from.Title2;
                    break;
                case ValueToCopy.Title3:
                    // Title3 takes the typed text. Title3Value below takes the selected item's
                    // value, and the handler that fired picks between them.
                    to.Title3 = c.cboTitle3.Text;
                    break;
                case ValueToCopy.Title3Value:
                    to.Title3 = c.cboTitle3.StringValue();
                    break;
                case ValueToCopy.Title4:
                    to.Title4 = c.cboTitle4.Text;
                    break;
                case ValueToCopy.Title4Value:
                    to.Title4 = c.cboTitle4.StringValue();
                    break;
                case ValueToCopy.SheetNumber:
                    // The numeric control's value is cast to int, which truncates any fraction.
                    to.SheetNumber = (int)c.ctlSheetNumber.Value;
                    break;
                case ValueToCopy.SheetTotal:
                    to.SheetTotal = (int)c.ctlSheetTotal.Value;
                    break;
                case ValueToCopy.DrawingTypeId:
                    // The unboxing cast needs SelectedValue to hold a Guid, so a drawing type has
                    // to be selected in the combo.
                    to.DrawingTypeId = (Guid)c.cboDrawingType.SelectedValue;
                    break;
                case ValueToCopy.ScaleFactor:
                    // ScaleFactor reads the number typed into the text box. ScaleFactorValue below
                    // reads the combo's selected item, which must unbox to a Double.
                    to.ScaleFactor = c.txtScaleFactor.DoubleValue;
                    break;
                case ValueToCopy.ScaleFactorValue:
                    to.ScaleFactor = (Double)c.cboScaleFactor.SelectedValue;
                    break;
                case ValueToCopy.Tags:
                    // Tags are assigned from the source drawing's property rather than from a
                    // control.
                    to.Tags = from.Tags;
                    break;
                case ValueToCopy.Notes:
                    // Notes come from the panel's notes text box as typed.
                    to.Notes = c.txtNotes.Text;
                    break;
                case ValueToCopy.Classification:
                    to.Classification = c.cboClassification.Text;
                    break;
                case ValueToCopy.ClassificationValue:
                    to.Classification = c.cboClassification.StringValue();
                    break;
                case ValueToCopy.Client:
                    to.Client = c.cboClient.Text;
                    break;
                case ValueToCopy.ClientValue:
                    to.Client = c.cboClient.StringValue();
                    break;
                case ValueToCopy.Comment:
                    to.Comment = c.cboComment.Text;
                    break;
                case ValueToCopy.CommentValue:
                    to.Comment = c.cboComment.StringValue();
                    break;
                case ValueToCopy.Description:
                    to.Description = c.cboDescription.Text;
                    break;
                case ValueToCopy.DescriptionValue:
                    to.Description = c.cboDescription.StringValue();
                    break;
                case ValueToCopy.Identifier:
                    to.Identifier = c.cboIdentifier.Text;
                    break;
                case ValueToCopy.IdentifierValue:
                    to.Identifier = c.cboIdentifier.StringValue();
                    break;
                case ValueToCopy.Label:
                    to.Label = c.cboLabel.Text;
                    break;
                case ValueToCopy.LabelValue:
                    to.Label = c.cboLabel.StringValue();
                    break;
                case ValueToCopy.MultilineText:
                    to.MultilineText = c.txtMultilineText.Text;
                    break;
                case ValueToCopy.Remark:
                    to.Remark = c.cboRemark.Text;
                    break;
                case ValueToCopy.RemarkValue:
                    to.Remark = c.cboRemark.StringValue();
                    break;
                case ValueToCopy.Subject:
                    to.Subject = c.cboSubject.Text;
                    break;
                case ValueToCopy.SubjectValue:
                    to.Subject = c.cboSubject.StringValue();
                    break;
                case ValueToCopy.WorkflowStatus:
                    to.WorkflowStatus = c.cboWorkflowStatus.Text;
                    break;
                case ValueToCopy.WorkflowStatusValue:
                    to.WorkflowStatus = c.cboWorkflowStatus.StringValue();
                    break;
                case ValueToCopy.DrawnBy:
                    // For operator names, the plain case takes the text box and the Value case
                    // takes the combo's selection.
                    to.DrawnBy = o.txtDrawnBy.Text;
                    break;
                case ValueToCopy.DrawnByValue:
                    to.DrawnBy = o.cboDrawnBy.StringValue();
                    break;
                case ValueToCopy.DrawnDate:
                    // The drawn date has no check box, so the picker value is copied as it stands.
                    to.DrawnDate = o.ctlDrawnDate.Value;
                    break;
                case ValueToCopy.DrawnCertification:
                    to.DrawnCertification = o.txtDrawnCertification.Text;
                    break;
                case ValueToCopy.DrawnSignature:
                    to.DrawnSignature = o.txtDrawnSignature.Text;
                    break;
                case ValueToCopy.CheckedBy:
                    to.CheckedBy = o.txtCheckedBy.Text;
                    break;
                case ValueToCopy.CheckedByValue:
                    to.CheckedBy = o.cboCheckedBy.StringValue();
                    break;
                case ValueToCopy.CheckedCertification:
                    to.CheckedCertification = o.txtCheckedCertification.Text;
                    break;
                case ValueToCopy.CheckedSignature:
                    to.CheckedSignature = o.txtCheckedSignature.Text;
                    break;
                case ValueToCopy.ApprovedBy:
                    to.ApprovedBy = o.txtApprovedBy.Text;
                    break;
                case ValueToCopy.ApprovedByValue:
                    to.ApprovedBy = o.cboApprovedBy.StringValue();
                    break;
                case ValueToCopy.ApprovedCertification:
                    to.ApprovedCertification = o.txtApprovedCertification.Text;
                    break;
                case ValueToCopy.ApprovedSignature:
                    to.ApprovedSignature = o.txtApprovedSignature.Text;
                    break;
                case ValueToCopy.DesignedBy:
                    to.DesignedBy = o.txtDesignedBy.Text;
                    break;
                case ValueToCopy.DesignedByValue:
                    to.DesignedBy = o.cboDesignedBy.StringValue();
                    break;
                case ValueToCopy.DesignedCertification:
                    to.DesignedCertification = o.txtDesignedCertification.Text;
                    break;
                case ValueToCopy.DesignedSignature:
                    to.DesignedSignature = o.txtDesignedSignature.Text;
                    break;
                case ValueToCopy.VerifiedBy:
                    to.VerifiedBy = o.txtVerifiedBy.Text;
                    break;
                case ValueToCopy.VerifiedByValue:
                    to.VerifiedBy = o.cboVerifiedBy.StringValue();
                    break;
                case ValueToCopy.VerifiedCertification:
                    to.VerifiedCertification = o.txtVerifiedCertification.Text;
                    break;
                case ValueToCopy.VerifiedSignature:
                    to.VerifiedSignature = o.txtVerifiedSignature.Text;
                    break;
                case ValueToCopy.DirectedBy:
                    to.DirectedBy = o.txtDirectedBy.Text;
                    break;
                case ValueToCopy.DirectedByValue:
                    to.DirectedBy = o.cboDirectedBy.StringValue();
                    break;
                case ValueToCopy.DirectedCertification:
                    to.DirectedCertification = o.txtDirectedCertification.Text;
                    break;
                case ValueToCopy.DirectedSignature:
                    to.DirectedSignature = o.txtDirectedSignature.Text;
                    break;
                case ValueToCopy.AuthorisedBy:
                    to.AuthorisedBy = o.txtAuthorisedBy.Text;
                    break;
                case ValueToCopy.AuthorisedByValue:
                    to.AuthorisedBy = o.cboAuthorisedBy.StringValue();
                    break;
                case ValueToCopy.AuthorisedCertification:
                    to.AuthorisedCertification = o.txtAuthorisedCertification.Text;
                    break;
                case ValueToCopy.AuthorisedSignature:
                    to.AuthorisedSignature = o.txtAuthorisedSignature.Text;
                    break;
                case ValueToCopy.RevAlternativeCode:
                    // Rev cases write into the target's current revision only; its earlier
                    // revisions are not touched.
                    toRevision.AlternativeCode = c.txtRevAlternativeCode.Text;
                    break;
                case ValueToCopy.RevAsBuilt:
                    toRevision.AsBuilt = c.chkRevAsBuilt.Checked;
                    break;
                case ValueToCopy.RevIsSuppressed:
                    // This case sets IsPublicIssue from chkRevIsPublicIssue;
                    // btnCopyRevIsPublicIssue and the check box's click both lead here.
                    toRevision.IsPublicIssue = c.chkRevIsPublicIssue.Checked;
                    break;
                case ValueToCopy.RevStatus:
                    toRevision.Status = c.cboRevStatus.Text;
                    break;
                case ValueToCopy.RevStatusValue:
                    toRevision.Status = c.cboRevStatus.StringValue();
                    break;
                case ValueToCopy.RevDescription:
                    toRevision.Description = c.cboRevDescription.Text;
                    break;
                case ValueToCopy.RevDescriptionValue:
                    toRevision.Description = c.cboRevDescription.StringValue();
                    break;
                case ValueToCopy.RevIssueDrawnBy:
                    toRevision.IssueDrawnBy = c.txtRevIssueDrawnBy.Text;
                    break;
                case ValueToCopy.RevIssueCheckedBy:
                    toRevision.IssueCheckedBy = c.txtRevIssueCheckedBy.Text;
                    break;
                case ValueToCopy.RevIssueApprovedBy:
                    toRevision.IssueApprovedBy = c.txtRevIssueApprovedBy.Text;
                    break;
                case ValueToCopy.RevIssueVerifiedBy:
                    toRevision.IssueVerifiedBy = c.txtRevIssueVerifiedBy.Text;
                    break;
                case ValueToCopy.RevDate:
                    toRevision.Date = c.ctlRevDate.Value;
                    break;
                case ValueToCopy.RevTags:
                    // Revision tags are copied from the source drawing's current revision rather
                    // than from a control.
                    toRevision.Tags = fromRevision.Tags;
                    break;
                case ValueToCopy.RevNotes:
                    toRevision.Notes = c.txtRevNotes.Text;
                    break;
                case ValueToCopy.CheckedDate:
                    // Optional dates copy the has-date flag from the check box, and the date only
                    // when the box is ticked. Unticking leaves the target's previous date value in
                    // place, with its flag cleared.
                    to.HasCheckedDate = o.chkCheckedDate.Checked;
                    if (o.chkCheckedDate.Checked)
                        to.CheckedDate = o.ctlCheckedDate.Value;
                    break;
                case ValueToCopy.ApprovedDate:
                    to.HasApprovedDate = o.chkApprovedDate.Checked;
                    if (o.chkApprovedDate.Checked)
                        to.ApprovedDate = o.ctlApprovedDate.Value;
                    break;
                case ValueToCopy.DesignedDate:
                    to.HasDesignedDate = o.chkDesignedDate.Checked;
                    if (o.chkDesignedDate.Checked)
                        to.DesignedDate = o.ctlDesignedDate.Value;
                    break;
                case ValueToCopy.VerifiedDate:
                    to.HasVerifiedDate = o.chkVerifiedDate.Checked;
                    if (o.chkVerifiedDate.Checked)
                        to.VerifiedDate = o.ctlVerifiedDate.Value;
                    break;
                case ValueToCopy.DirectedDate:
                    to.HasDirectedDate = o.chkDirectedDate.Checked;
                    if (o.chkDirectedDate.Checked)
                        to.DirectedDate = o.ctlDirectedDate.Value;
                    break;
                case ValueToCopy.AuthorisedDate:
                    to.HasAuthorisedDate = o.chkAuthorisedDate.Checked;
                    if (o.chkAuthorisedDate.Checked)
                        to.AuthorisedDate = o.ctlAuthorisedDate.Value;
                    break;
            }
        }

        /// <summary>
        /// Category commits are debounced. Folder insert, delete and rename are applied at once to
        /// the other selected drawings' categories, using the folder index and name carried by the
        /// event.
        /// </summary>
        private void OnCategoryValueCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.Category); }
        private void OnCategoryFolderInserted(object sender, VirtualFolderEventArgs e) { DoActionToSelectedItems(ActionType.CategoryFolderInsert, e.FolderIndex, e.FolderName); }
        private void OnCategoryFolderDeleted(object sender, VirtualFolderEventArgs e) { DoActionToSelectedItems(ActionType.CategoryFolderDelete, e.FolderIndex); }
        private void OnCategoryFolderRenamed(object sender, VirtualFolderEventArgs e) { DoActionToSelectedItems(ActionType.CategoryFolderRename, e.FolderIndex, e.FolderName); }

        /// <summary>
        /// Typed fields copy through the 475 ms timer, so only the last key-up in a burst triggers
        /// a copy.
        /// </summary>
        private void OnAlternativeNumberKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.AlternativeNumber); }

        /// <summary>
        /// Toggling the custom-title check box copies both the flag and the title, as the Title1
        /// case in CopyValue does.
        /// </summary>
        private void OnIsCustomTitle1Click(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title1); }
        private void OnTitle1KeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title1); }
        private void OnIsCustomTitle2Click(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title2); }
        private void OnTitle2KeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title2); }
        private void OnTitle3KeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title3); }
        /// <summary>
        /// A committed combo selection copies the selected item's value rather than the typed text.
        /// </summary>
        private void OnTitle3SelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title3Value); }
        private void OnTitle4KeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title4); }
        private void OnTitle4SelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.Title4Value); }

        /// <summary>
        /// Key-ups and spin clicks on the sheet number share one debounce, so clicking from 3 up to
        /// 7 quickly copies 7 once.
        /// </summary>
        private void OnSheetNumberKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.SheetNumber); }
        private void OnSheetNumberUpDownClicked(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.SheetNumber); }

        private void OnSheetTotalKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.SheetTotal); }
        private void OnSheetTotalUpDownClicked(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.SheetTotal); }
        private void OnDrawingTypeSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.DrawingTypeId); }

        private void OnScaleFactorSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.ScaleFactorValue); }
        private void OnScaleFactorKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.ScaleFactor); }

        /// <summary>
        /// Operator name selections copy at once, unlike the other combos, while typing in the
        /// matching text box is debounced.
        /// </summary>
        private void OnDrawnBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DrawnByValue); }
        private void OnDrawnByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DrawnBy); }
        /// <summary>
        /// CloseUp debounces a date picked from the drop-down. Validated copies at once when focus
        /// leaves the picker.
        /// </summary>
        private void OnDrawnDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.DrawnDate); }
        private void OnDrawnDateValidated(object sender, EventArgs e)
        {
            // The sender has to be a DateTimePicker, or the cast throws. It is hidden and shown
            // again before the value is copied.
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.DrawnDate);
        }
        private void OnDrawnCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DrawnCertification); }
        private void OnDrawnSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DrawnSignature); }

        private void OnCheckedBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.CheckedByValue); }
        private void OnCheckedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.CheckedBy); }
        /// <summary>
        /// The Checked date check box's click is wired to this handler too, so ticking or unticking
        /// it also copies the has-date flag.
        /// </summary>
        private void OnCheckedDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.CheckedDate); }
        private void OnCheckedDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.CheckedDate);
        }
        private void OnCheckedCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.CheckedCertification); }
        private void OnCheckedSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.CheckedSignature); }

        private void OnApprovedBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.ApprovedByValue); }
        private void OnApprovedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.ApprovedBy); }
        /// <summary>
        /// Shared by the Approved date check box and the picker's drop-down, as for the Checked
        /// date.
        /// </summary>
        private void OnApprovedDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.ApprovedDate); }
        private void OnApprovedDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.ApprovedDate);
        }
        private void OnApprovedCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.ApprovedCertification); }
        private void OnApprovedSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.ApprovedSignature); }

        private void OnDesignedBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DesignedByValue); }
        private void OnDesignedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DesignedBy); }
        private void OnDesignedDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.DesignedDate); }
        private void OnDesignedDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.DesignedDate);
        }
        private void OnDesignedCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DesignedCertification); }
        private void OnDesignedSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DesignedSignature); }

        private void OnVerifiedBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.VerifiedByValue); }
        private void OnVerifiedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.VerifiedBy); }
        private void OnVerifiedDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.VerifiedDate); }
        private void OnVerifiedDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.VerifiedDate);
        }
        private void OnVerifiedCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.VerifiedCertification); }
        private void OnVerifiedSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.VerifiedSignature); }

        private void OnDirectedBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.DirectedByValue); }
        private void OnDirectedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DirectedBy); }
        private void OnDirectedDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.DirectedDate); }
        private void OnDirectedDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.DirectedDate);
        }
        private void OnDirectedCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DirectedCertification); }
        private void OnDirectedSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.DirectedSignature); }

        private void OnAuthorisedBySelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItemsNow(ValueToCopy.AuthorisedByValue); }
        private void OnAuthorisedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.AuthorisedBy); }
        private void OnAuthorisedDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.AuthorisedDate); }
        private void OnAuthorisedDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.AuthorisedDate);
        }
        private void OnAuthorisedCertificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.AuthorisedCertification); }
        private void OnAuthorisedSignatureKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.AuthorisedSignature); }

        /// <summary>
        /// Tag changes are replayed as the same operation on each other selected drawing, rather
        /// than copying the whole list, so those drawings keep their own other tags. Adding "North"
        /// to the current drawing adds "North" to every other selected drawing.
        /// </summary>
        private void OnTagAdded(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            Drawing current = Current;
            foreach (Drawing item in items)
            {
                if (items == null || item == current)
                    continue;
                item.AddTag(e.Tag);
            }
        }

        /// <summary>
        /// Replays an edit from OldTag to NewTag on each other selected drawing.
        /// </summary>
        private void OnTagEdited(object sender, TagEditedEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            Drawing current = Current;
            foreach (Drawing item in items)
            {
                if (items == null || item == current)
                    continue;
                item.EditTag(e.OldTag, e.NewTag);
            }
        }

        /// <summary>
        /// Removes the same tag from each other selected drawing.
        /// </summary>
        private void OnTagRemoved(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            Drawing current = Current;
            foreach (Drawing item in items)
            {
                if (items == null || item == current)
                    continue;
                item.RemoveTag(e.Tag);
            }
        }

        /// <summary>
        /// Moves the same tag up on each other selected drawing, within that drawing's own list.
        /// </summary>
        private void OnTagMovedUp(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            Drawing current = Current;
            foreach (Drawing item in items)
            {
                if (items == null || item == current)
                    continue;
                item.MoveTagUp(e.Tag);
            }
        }

        /// <summary>
        /// Moves the same tag down on each other selected drawing, within that drawing's own list.
        /// </summary>
        private void OnTagMovedDown(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            Drawing current = Current;
            foreach (Drawing item in items)
            {
                if (items == null || item == current)
                    continue;
                item.MoveTagDown(e.Tag);
            }
        }

        /// <summary>
        /// Notes typing is debounced like the other text boxes.
        /// </summary>
        private void OnNotesKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Notes); }

        /// <summary>
        /// Each of the following combos has two routes: typing is copied as text, and a committed
        /// selection as the item's value, both debounced.
        /// </summary>
        private void OnClassificationKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Classification); }
        private void OnClassificationSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.ClassificationValue); }

        private void OnClientKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Client); }
        private void OnClientSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.ClientValue); }

        private void OnCommentKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Comment); }
        private void OnCommentSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.CommentValue); }

        private void OnDescriptionKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Description); }
        private void OnDescriptionSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.DescriptionValue); }

        private void OnIdentifierKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Identifier); }
        private void OnIdentifierSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.IdentifierValue); }

        private void OnLabelKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Label); }
        private void OnLabelSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.LabelValue); }

        private void OnMultilineTextKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.MultilineText); }

        private void OnRemarkKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Remark); }
        private void OnRemarkSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.RemarkValue); }

        private void OnSubjectKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.Subject); }
        private void OnSubjectSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.SubjectValue); }

        private void OnWorkflowStatusKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.WorkflowStatus); }
        private void OnWorkflowStatusSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.WorkflowStatusValue); }

        private void OnRevAlternativeCodeKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevAlternativeCode); }
        /// <summary>
        /// The as-built and public-issue check boxes copy on click through the same timer as
        /// key-ups.
        /// </summary>
        private void OnRevAsBuiltClick(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevAsBuilt); }
        private void OnRevIsSuppressedClick(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevIsSuppressed); }

        private void OnRevStatusKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevStatus); }
        private void OnRevStatusSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevStatusValue); }

        private void OnRevDescriptionKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevDescription); }
        private void OnRevDescriptionSelectionChangeCommitted(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevDescriptionValue); }

        private void OnRevIssueDrawnByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevIssueDrawnBy); }
        private void OnRevIssueCheckedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevIssueCheckedBy); }
        private void OnRevIssueApprovedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevIssueApprovedBy); }
        private void OnRevIssueVerifiedByKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevIssueVerifiedBy); }
        
        /// <summary>
        /// The revision date follows the same CloseUp and Validated pattern as the operator dates.
        /// </summary>
        private void OnRevDateCloseUp(object sender, EventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevDate); }
        private void OnRevDateValidated(object sender, EventArgs e)
        {
            DateTimePicker control = (DateTimePicker)sender;
            control.Visible = false;
            control.Visible = true;
            CopyValueToSelectedItemsNow(ValueToCopy.RevDate);
        }

        /// <summary>
        /// Revision tag changes go to each other drawing's current revision. The drawing that owns
        /// the revision shown in the editor is skipped, so ctlDrawingEdit.CurrentRevision has to be
        /// set when these events fire.
        /// </summary>
        private void OnRevisionTagAdded(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            DrawingRevision revision = ctlDrawingEdit.CurrentRevision;
            foreach (Drawing item in items)
            {
                if (items == null || item == revision.Drawing)
                    continue;
                item.CurrentRevision.AddTag(e.Tag);
            }
        }

        /// <summary>
        /// Replays the revision tag edit from OldTag to NewTag on each other drawing's current
        /// revision.
        /// </summary>
        private void OnRevisionTagEdited(object sender, TagEditedEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            DrawingRevision revision = ctlDrawingEdit.CurrentRevision;
            foreach (Drawing item in items)
            {
                if (items == null || item == revision.Drawing)
                    continue;
                item.CurrentRevision.EditTag(e.OldTag, e.NewTag);
            }
        }

        /// <summary>
        /// Removes the tag from each other selected drawing's current revision.
        /// </summary>
        private void OnRevisionTagRemoved(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            DrawingRevision revision = ctlDrawingEdit.CurrentRevision;
            foreach (Drawing item in items)
            {
                if (items == null || item == revision.Drawing)
                    continue;
                item.CurrentRevision.RemoveTag(e.Tag);
            }
        }

        /// <summary>
        /// Moves the tag up in each other selected drawing's current revision.
        /// </summary>
        private void OnRevisionTagMovedUp(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            DrawingRevision revision = ctlDrawingEdit.CurrentRevision;
            foreach (Drawing item in items)
            {
                if (items == null || item == revision.Drawing)
                    continue;
                item.CurrentRevision.MoveTagUp(e.Tag);
            }
        }

        /// <summary>
        /// Moves the tag down in each other selected drawing's current revision.
        /// </summary>
        private void OnRevisionTagMovedDown(object sender, TagEventArgs e)
        {
            List<Drawing> items = GetSelectedItems();
            if (items == null)
                return;

            DrawingRevision revision = ctlDrawingEdit.CurrentRevision;
            foreach (Drawing item in items)
            {
                if (items == null || item == revision.Drawing)
                    continue;
                item.CurrentRevision.MoveTagDown(e.Tag);
            }
        }

        /// <summary>
        /// Revision notes typing is debounced.
        /// </summary>
        private void OnRevNotesKeyUp(object sender, KeyEventArgs e) { CopyValueToSelectedItems(ValueToCopy.RevNotes); }

        #endregion

        #region . Helpers .

        /// <summary>
        /// Unsorted selection, for commands where the order of files does not matter to the loop.
        /// </summary>
        private List<Drawing> GetSelectedItems()
        {
            return GetSelectedItems(false);
        }

        /// <summary>
        /// Returns the drawings behind the selected grid rows, or null when the form is disposed or
        /// nothing is selected. Unsorted, the list follows grid.SelectedRows. Sorted, it follows
        /// m_filterSearchBox: for display order D1, D2, D3, D4 with D4 and D2 selected, the result
        /// is [D2, D4].
        /// </summary>
        private List<Drawing> GetSelectedItems(Boolean sortItems)
        {
            if (IsDisposed)
                return null;

            DataGridViewSelectedRowCollection selectedRows = grid.SelectedRows;
            if (selectedRows.Count == 0)
                return null;

            List<Drawing> input = new List<Drawing>();
            foreach (DataGridViewRow row in selectedRows)
                input.Add((Drawing)row.DataBoundItem);

            if (!sortItems)
                return input;

            List<Drawing> output = new List<Drawing>();
            foreach (Drawing drawing in m_filterSearchBox)
            {
                // Each match is removed from the input, so the list searched for the next drawing
                // shrinks as the walk goes on.
                Int32 index = input.IndexOf(drawing);
                if (index < 0)
                    continue;
                output.Add(drawing);
                input.RemoveAt(index);
            }
            return output;
        }

        /// <summary>
        /// Copy button state is re-evaluated on every selection change.
        /// </summary>
        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            SetCopyButtonsEnabled();
        }

        /// <summary>
        /// Copy and generate buttons are enabled only while more than one row is selected, the same
        /// limit CopyValueToSelectedItems applies, since a single row leaves no other drawing to
        /// copy to.
        /// </summary>
        private void SetCopyButtonsEnabled()
        {
            Boolean selected = grid.SelectedRows.Count > 1;
            CtlDrawingOperatorsEdit o = ctlDrawingEdit.ctlDrawingOperators;

            ctlDrawingEdit.btnCopyCategory.Enabled = selected;
            ctlDrawingEdit.btnCopyAlternativeNumber.Enabled = selected;
            ctlDrawingEdit.btnGenerateAlternativeNumbers.Enabled = selected;
            ctlDrawingEdit.btnCopyTitle1.Enabled = selected;
            ctlDrawingEdit.btnCopyTitle2.Enabled = selected;
            ctlDrawingEdit.btnGenerateTitle3Numbers.Enabled = selected;
            ctlDrawingEdit.btnCopyTitle3.Enabled = selected;
            ctlDrawingEdit.btnGenerateTitle4Numbers.Enabled = selected;
            ctlDrawingEdit.btnCopyTitle4.Enabled = selected;
            ctlDrawingEdit.btnCopySheetTotal.Enabled = selected;
            ctlDrawingEdit.btnCopyDrawingTypeId.Enabled = selected;
            ctlDrawingEdit.btnCopyScaleFactor.Enabled = selected;
            ctlDrawingEdit.btnCopyTags.Enabled = selected;
            ctlDrawingEdit.btnCopyNotes.Enabled = selected;
            ctlDrawingEdit.btnCopyClassification.Enabled = selected;
            ctlDrawingEdit.btnCopyClient.Enabled = selected;
            ctlDrawingEdit.btnCopyComment.Enabled = selected;
            ctlDrawingEdit.btnCopyDescription.Enabled = selected;
            ctlDrawingEdit.btnCopyIdentifier.Enabled = selected;
            ctlDrawingEdit.btnCopyLabel.Enabled = selected;
            ctlDrawingEdit.btnCopyMultilineText.Enabled = selected;
            ctlDrawingEdit.btnCopyRemark.Enabled = selected;
            ctlDrawingEdit.btnCopySubject.Enabled = selected;
            ctlDrawingEdit.btnCopyWorkflowStatus.Enabled = selected;

            o.btnCopyDrawnBy.Enabled = selected;
            o.btnCopyDrawnDate.Enabled = selected;
            o.btnCopyDrawnCertification.Enabled = selected;
            o.btnCopyDrawnSignature.Enabled = selected;

            o.btnCopyCheckedBy.Enabled = selected;
            o.btnCopyCheckedDate.Enabled = selected;
            o.btnCopyCheckedCertification.Enabled = selected;
            o.btnCopyCheckedSignature.Enabled = selected;

            o.btnCopyApprovedBy.Enabled = selected;
            o.btnCopyApprovedDate.Enabled = selected;
            o.btnCopyApprovedCertification.Enabled = selected;
            o.btnCopyApprovedSignature.Enabled = selected;

            o.btnCopyDesignedBy.Enabled = selected;
            o.btnCopyDesignedDate.Enabled = selected;
            o.btnCopyDesignedCertification.Enabled = selected;
            o.btnCopyDesignedSignature.Enabled = selected;

            o.btnCopyVerifiedBy.Enabled = selected;
            o.btnCopyVerifiedDate.Enabled = selected;
            o.btnCopyVerifiedCertification.Enabled = selected;
            o.btnCopyVerifiedSignature.Enabled = selected;

            o.btnCopyDirectedBy.Enabled = selected;
            o.btnCopyDirectedDate.Enabled = selected;
            o.btnCopyDirectedCertification.Enabled = selected;
            o.btnCopyDirectedSignature.Enabled = selected;

            ctlDrawingEdit.btnCopyRevAlternativeCode.Enabled = selected;
            ctlDrawingEdit.btnCopyRevAsBuilt.Enabled = selected;
            ctlDrawingEdit.btnCopyRevIsPublicIssue.Enabled = selected;
            ctlDrawingEdit.btnCopyRevStatus.Enabled = selected;
            ctlDrawingEdit.btnCopyRevDescription.Enabled = selected;
            ctlDrawingEdit.btnCopyRevIssueDrawnBy.Enabled = selected;
            ctlDrawingEdit.btnCopyRevIssueCheckedBy.Enabled = selected;
            ctlDrawingEdit.btnCopyRevIssueApprovedBy.Enabled = selected;
            ctlDrawingEdit.btnCopyRevIssueVerifiedBy.Enabled = selected;
            ctlDrawingEdit.btnCopyRevDate.Enabled = selected;
            ctlDrawingEdit.btnCopyRevNotes.Enabled = selected;
        }

        /// <summary>
        /// Moves to the next row and puts the caret at the end of the focused text box, so typing
        /// continues there after the row changes.
        /// </summary>
        private void MoveNext()
        {
            bindObject.MoveNext();
            MoveCaretToEnd();
        }

        /// <summary>
        /// Button handler for the same move that Alt+Down triggers.
        /// </summary>
        private void MoveNext(object sender, EventArgs e)
        {
            MoveNext();
        }

        /// <summary>
        /// Moves to the previous row with the same caret handling as MoveNext.
        /// </summary>
        private void MovePrevious()
        {
            bindObject.MovePrevious();
            MoveCaretToEnd();
        }

        private void MovePrevious(object sender, EventArgs e)
        {
            MovePrevious();
        }

        /// <summary>
        /// The launch shortcut is checked on key-down. Setting SuppressKeyPress keeps the key from
        /// reaching the focused control as a character.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (ControlExtensions.IsLaunchAutoCADShortcut(e))
            {
                OpenDwgInNewAutoCADInstance();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Alt+Down and Alt+Up move between rows on key-up, matching the keys named in the move
        /// buttons' tooltips.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Alt)
            {
                if (e.KeyCode == Keys.Down)
                    MoveNext();
                else if (e.KeyCode == Keys.Up)
                    MovePrevious();
            }
        }

        /// <summary>
        /// Only the alternative-number and two title text boxes are handled. A SelectionStart past
        /// the end of the text puts the caret after the last character.
        /// </summary>
        private void MoveCaretToEnd()
        {
            if(ctlDrawingEdit.txtAlternativeNumber.Focused)
                ctlDrawingEdit.txtAlternativeNumber.SelectionStart = Int32.MaxValue;
            else if (ctlDrawingEdit.txtTitle1.Focused)
                ctlDrawingEdit.txtTitle1.SelectionStart = Int32.MaxValue;
            else if (ctlDrawingEdit.txtTitle2.Focused)
                ctlDrawingEdit.txtTitle2.SelectionStart = Int32.MaxValue;
        }

        /// <summary>
        /// Builds the report menu once. While there is no data source, report context or report
        /// item it returns without building, leaving the field null so a later BindUI can try
        /// again.
        /// </summary>
        private void SetUpMenuCreateReport()
        {
            if (this.menuCreateReport != null)
                return;
            if (bindObject.DataSource == null)
                return;
            ReportContext context = ReportContext;
            if (context == null)
                return;
            ToolStripMenuItem[] menuItems = CoUIHelper.CreateReportMenuItems(context, this.CreateReport);
            if (menuItems == null)
                return;
            if (menuItems.Length <= 0)
                return;
            this.menuCreateReport = new ContextMenuStrip();
            this.menuCreateReport.Items.AddRange(menuItems);
        }

        /// <summary>
        /// Context over all loaded drawings plus the ids of the rows selected at the moment it is
        /// read; null before loading.
        /// </summary>
        protected virtual ReportContext ReportContext
        {
            get
            {
                if (m_drawings == null)
                    return null;
                Guid[] ids = GetSelectedIds();
                return new ReportContext(m_drawings, ids);
            }
        }

        private Guid[] GetSelectedIds()
        {
            return grid.GetSelectedIds();
        }

        /// <summary>
        /// The clicked item's Tag carries its ReportLink. The context is built at click time, so
        /// the report covers the selection as it is then.
        /// </summary>
        private void CreateReport(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            ReportLink link = (ReportLink)menuItem.Tag;
            FormReportCreate form = new FormReportCreate(link.TemplateType, ReportContext);
            form.ShowDialog();
        }

        /// <summary>
        /// Subscribes this form to the panel's buttons and edit events. It runs once from the
        /// constructor, and nothing unsubscribes these handlers.
        /// </summary>
        private void SetUpControls()
        {
            CtlDrawingOperatorsEdit o = ctlDrawingEdit.ctlDrawingOperators;

            ctlDrawingEdit.btnCopyCategory.Click += CopyCategory;
            ctlDrawingEdit.btnCopyAlternativeNumber.Click += CopyAlternativeNumber;
            ctlDrawingEdit.btnGenerateAlternativeNumbers.Click += GenerateAlternativeNumbers;
            ctlDrawingEdit.btnCopyTitle1.Click += CopyTitle1;
            ctlDrawingEdit.btnCopyTitle2.Click += CopyTitle2;
            ctlDrawingEdit.btnGenerateTitle3Numbers.Click += GenerateTitle3Numbers;
            ctlDrawingEdit.btnCopyTitle3.Click += CopyTitle3;
            ctlDrawingEdit.btnGenerateTitle4Numbers.Click += GenerateTitle4Numbers;
            ctlDrawingEdit.btnCopyTitle4.Click += CopyTitle4;
            ctlDrawingEdit.btnCopySheetTotal.Click += CopySheetTotal;
            ctlDrawingEdit.btnCopyDrawingTypeId.Click += CopyDrawingTypeId;
            ctlDrawingEdit.btnCopyScaleFactor.Click += CopyScaleFactor;
            ctlDrawingEdit.btnCopyTags.Click += CopyTags;
            ctlDrawingEdit.btnCopyNotes.Click += CopyNotes;
            ctlDrawingEdit.btnCopyClassification.Click += CopyClassification;
            ctlDrawingEdit.btnCopyClient.Click += CopyClient;
            ctlDrawingEdit.btnCopyComment.Click += CopyComment;
            ctlDrawingEdit.btnCopyDescription.Click += CopyDescription;
            ctlDrawingEdit.btnCopyIdentifier.Click += CopyIdentifier;
            ctlDrawingEdit.btnCopyLabel.Click += CopyLabel;
            ctlDrawingEdit.btnCopyMultilineText.Click += CopyMultilineText;
            ctlDrawingEdit.btnCopyRemark.Click += CopyRemark;
            ctlDrawingEdit.btnCopySubject.Click += CopySubject;
            ctlDrawingEdit.btnCopyWorkflowStatus.Click += CopyWorkflowStatus;

            o.btnCopyDrawnBy.Click += CopyDrawnBy;
            o.btnCopyDrawnDate.Click += CopyDrawnDate;
            o.btnCopyDrawnCertification.Click += CopyDrawnCertification;
            o.btnCopyDrawnSignature.Click += CopyDrawnSignature;

            o.btnCopyCheckedBy.Click += CopyCheckedBy;
            o.btnCopyCheckedDate.Click += CopyCheckedDate;
            o.btnCopyCheckedCertification.Click += CopyCheckedCertification;
            o.btnCopyCheckedSignature.Click += CopyCheckedSignature;

            o.btnCopyApprovedBy.Click += CopyApprovedBy;
            o.btnCopyApprovedDate.Click += CopyApprovedDate;
            o.btnCopyApprovedCertification.Click += CopyApprovedCertification;
            o.btnCopyApprovedSignature.Click += CopyApprovedSignature;

            o.btnCopyDesignedBy.Click += CopyDesignedBy;
            o.btnCopyDesignedDate.Click += CopyDesignedDate;
            o.btnCopyDesignedCertification.Click += CopyDesignedCertification;
            o.btnCopyDesignedSignature.Click += CopyDesignedSignature;

            o.btnCopyVerifiedBy.Click += CopyVerifiedBy;
            o.btnCopyVerifiedDate.Click += CopyVerifiedDate;
            o.btnCopyVerifiedCertification.Click += CopyVerifiedCertification;
            o.btnCopyVerifiedSignature.Click += CopyVerifiedSignature;

            o.btnCopyDirectedBy.Click += CopyDirectedBy;
            o.btnCopyDirectedDate.Click += CopyDirectedDate;
            o.btnCopyDirectedCertification.Click += CopyDirectedCertification;
            o.btnCopyDirectedSignature.Click += CopyDirectedSignature;

            o.btnCopyAuthorisedBy.Click += CopyAuthorisedBy;
            o.btnCopyAuthorisedDate.Click += CopyAuthorisedDate;
            o.btnCopyAuthorisedCertification.Click += CopyAuthorisedCertification;
            o.btnCopyAuthorisedSignature.Click += CopyAuthorisedSignature;

            ctlDrawingEdit.btnCopyRevAlternativeCode.Click += CopyRevAlternativeCode;
            ctlDrawingEdit.btnCopyRevAsBuilt.Click += CopyRevAsBuilt;
            // The public-issue copy button leads to the RevIsSuppressed case of CopyValue.
            ctlDrawingEdit.btnCopyRevIsPublicIssue.Click += CopyRevIsSuppressed;
            ctlDrawingEdit.btnCopyRevStatus.Click += CopyRevStatus;
            ctlDrawingEdit.btnCopyRevDescription.Click += CopyRevDescription;
            ctlDrawingEdit.btnCopyRevIssueDrawnBy.Click += CopyRevIssueDrawnBy;
            ctlDrawingEdit.btnCopyRevIssueCheckedBy.Click += CopyRevIssueCheckedBy;
            ctlDrawingEdit.btnCopyRevIssueApprovedBy.Click += CopyRevIssueApprovedBy;
            ctlDrawingEdit.btnCopyRevIssueVerifiedBy.Click += CopyRevIssueVerifiedBy;
            ctlDrawingEdit.btnCopyRevDate.Click += CopyRevDate;
            ctlDrawingEdit.btnCopyRevTags.Click += CopyRevTags;
            ctlDrawingEdit.btnCopyRevNotes.Click += CopyRevNotes;

            // From here on, edit events feed the debounced or immediate copy paths, and tag
            // editors feed the replay handlers.
            ctlDrawingEdit.ctlCategory.ValueCommitted += OnCategoryValueCommitted;
            ctlDrawingEdit.ctlCategory.FolderInserted += OnCategoryFolderInserted;
            ctlDrawingEdit.ctlCategory.FolderDeleted += OnCategoryFolderDeleted;
            ctlDrawingEdit.ctlCategory.FolderRenamed += OnCategoryFolderRenamed;
            ctlDrawingEdit.txtAlternativeNumber.KeyUp += OnAlternativeNumberKeyUp;
            ctlDrawingEdit.chkIsCustomTitle1.Click += OnIsCustomTitle1Click;
            ctlDrawingEdit.txtTitle1.KeyUp += OnTitle1KeyUp;
            ctlDrawingEdit.chkIsCustomTitle2.Click += OnIsCustomTitle2Click;
            ctlDrawingEdit.txtTitle2.KeyUp += OnTitle2KeyUp;
            ctlDrawingEdit.cboTitle3.KeyUp += OnTitle3KeyUp;
            ctlDrawingEdit.cboTitle3.SelectionChangeCommitted += OnTitle3SelectionChangeCommitted;
            ctlDrawingEdit.cboTitle4.KeyUp += OnTitle4KeyUp;
            ctlDrawingEdit.cboTitle4.SelectionChangeCommitted += OnTitle4SelectionChangeCommitted;
            ctlDrawingEdit.ctlSheetNumber.KeyUp += OnSheetNumberKeyUp;
            ctlDrawingEdit.ctlSheetNumber.UpDownClicked += OnSheetNumberUpDownClicked;
            ctlDrawingEdit.ctlSheetTotal.KeyUp += OnSheetTotalKeyUp;
            ctlDrawingEdit.ctlSheetTotal.UpDownClicked += OnSheetTotalUpDownClicked;
            ctlDrawingEdit.cboDrawingType.SelectionChangeCommitted += OnDrawingTypeSelectionChangeCommitted;
            ctlDrawingEdit.cboScaleFactor.SelectionChangeCommitted += OnScaleFactorSelectionChangeCommitted;
            ctlDrawingEdit.txtScaleFactor.KeyUp += OnScaleFactorKeyUp;
            ctlDrawingEdit.ctlTagsEdit.TagAdded += OnTagAdded;
            ctlDrawingEdit.ctlTagsEdit.TagEdited += OnTagEdited;
            ctlDrawingEdit.ctlTagsEdit.TagRemoved += OnTagRemoved;
            ctlDrawingEdit.ctlTagsEdit.TagMovedUp += OnTagMovedUp;
            ctlDrawingEdit.ctlTagsEdit.TagMovedDown += OnTagMovedDown;
            ctlDrawingEdit.txtNotes.KeyUp += OnNotesKeyUp;
            ctlDrawingEdit.cboClassification.KeyUp += OnClassificationKeyUp;
            ctlDrawingEdit.cboClassification.SelectionChangeCommitted += OnClassificationSelectionChangeCommitted;
            ctlDrawingEdit.cboClient.KeyUp += OnClientKeyUp;
            ctlDrawingEdit.cboClient.SelectionChangeCommitted += OnClientSelectionChangeCommitted;
            ctlDrawingEdit.cboComment.KeyUp += OnCommentKeyUp;
            ctlDrawingEdit.cboComment.SelectionChangeCommitted += OnCommentSelectionChangeCommitted;
            ctlDrawingEdit.cboDescription.KeyUp += OnDescriptionKeyUp;
            ctlDrawingEdit.cboDescription.SelectionChangeCommitted += OnDescriptionSelectionChangeCommitted;
            ctlDrawingEdit.cboIdentifier.KeyUp += OnIdentifierKeyUp;
            ctlDrawingEdit.cboIdentifier.SelectionChangeCommitted += OnIdentifierSelectionChangeCommitted;
            ctlDrawingEdit.cboLabel.KeyUp += OnLabelKeyUp;
            ctlDrawingEdit.cboLabel.SelectionChangeCommitted += OnLabelSelectionChangeCommitted;
            ctlDrawingEdit.txtMultilineText.KeyUp += OnMultilineTextKeyUp;
            ctlDrawingEdit.cboRemark.KeyUp += OnRemarkKeyUp;
            ctlDrawingEdit.cboRemark.SelectionChangeCommitted += OnRemarkSelectionChangeCommitted;
            ctlDrawingEdit.cboSubject.KeyUp += OnSubjectKeyUp;
            ctlDrawingEdit.cboSubject.SelectionChangeCommitted += OnSubjectSelectionChangeCommitted;
            ctlDrawingEdit.cboWorkflowStatus.KeyUp += OnWorkflowStatusKeyUp;
            ctlDrawingEdit.cboWorkflowStatus.SelectionChangeCommitted += OnWorkflowStatusSelectionChangeCommitted;
            ctlDrawingEdit.txtRevAlternativeCode.KeyUp += OnRevAlternativeCodeKeyUp;
            ctlDrawingEdit.chkRevAsBuilt.Click += OnRevAsBuiltClick;
            ctlDrawingEdit.chkRevIsPublicIssue.Click += OnRevIsSuppressedClick;
            ctlDrawingEdit.cboRevStatus.KeyUp += OnRevStatusKeyUp;
            ctlDrawingEdit.cboRevStatus.SelectionChangeCommitted += OnRevStatusSelectionChangeCommitted;
            ctlDrawingEdit.cboRevDescription.KeyUp += OnRevDescriptionKeyUp;
            ctlDrawingEdit.cboRevDescription.SelectionChangeCommitted += OnRevDescriptionSelectionChangeCommitted;
            ctlDrawingEdit.txtRevIssueDrawnBy.KeyUp += OnRevIssueDrawnByKeyUp;
            ctlDrawingEdit.txtRevIssueCheckedBy.KeyUp += OnRevIssueCheckedByKeyUp;
            ctlDrawingEdit.txtRevIssueApprovedBy.KeyUp += OnRevIssueApprovedByKeyUp;
            ctlDrawingEdit.txtRevIssueVerifiedBy.KeyUp += OnRevIssueVerifiedByKeyUp;
            ctlDrawingEdit.ctlRevDate.CloseUp += OnRevDateCloseUp;
            ctlDrawingEdit.ctlRevDate.Validated += OnRevDateValidated;
            ctlDrawingEdit.txtRevNotes.KeyUp += OnRevNotesKeyUp;
            ctlDrawingEdit.ctlRevTagsEdit.TagAdded += OnRevisionTagAdded;
            ctlDrawingEdit.ctlRevTagsEdit.TagEdited += OnRevisionTagEdited;
            ctlDrawingEdit.ctlRevTagsEdit.TagRemoved += OnRevisionTagRemoved;
            ctlDrawingEdit.ctlRevTagsEdit.TagMovedUp += OnRevisionTagMovedUp;
            ctlDrawingEdit.ctlRevTagsEdit.TagMovedDown += OnRevisionTagMovedDown;

            o.cboDrawnBy.SelectionChangeCommitted += OnDrawnBySelectionChangeCommitted;
            o.txtDrawnBy.KeyUp += OnDrawnByKeyUp;
            o.ctlDrawnDate.CloseUp += OnDrawnDateCloseUp;
            o.ctlDrawnDate.Validated += OnDrawnDateValidated;
            o.txtDrawnCertification.KeyUp += OnDrawnCertificationKeyUp;
            o.txtDrawnSignature.KeyUp += OnDrawnSignatureKeyUp;

            o.cboCheckedBy.SelectionChangeCommitted += OnCheckedBySelectionChangeCommitted;
            o.txtCheckedBy.KeyUp += OnCheckedByKeyUp;
            // The check box click shares the CloseUp handler, so toggling the date on or off is
            // copied too.
            o.chkCheckedDate.Click += OnCheckedDateCloseUp;
            o.ctlCheckedDate.CloseUp += OnCheckedDateCloseUp;
            o.ctlCheckedDate.Validated += OnCheckedDateValidated;
            o.txtCheckedCertification.KeyUp += OnCheckedCertificationKeyUp;
            o.txtCheckedSignature.KeyUp += OnCheckedSignatureKeyUp;

            o.cboApprovedBy.SelectionChangeCommitted += OnApprovedBySelectionChangeCommitted;
            o.txtApprovedBy.KeyUp += OnApprovedByKeyUp;
            o.chkApprovedDate.Click += OnApprovedDateCloseUp;
            o.ctlApprovedDate.CloseUp += OnApprovedDateCloseUp;
            o.ctlApprovedDate.Validated += OnApprovedDateValidated;
            o.txtApprovedCertification.KeyUp += OnApprovedCertificationKeyUp;
            o.txtApprovedSignature.KeyUp += OnApprovedSignatureKeyUp;

            o.cboDesignedBy.SelectionChangeCommitted += OnDesignedBySelectionChangeCommitted;
            o.txtDesignedBy.KeyUp += OnDesignedByKeyUp;
            o.chkDesignedDate.Click += OnDesignedDateCloseUp;
            o.ctlDesignedDate.CloseUp += OnDesignedDateCloseUp;
            o.ctlDesignedDate.Validated += OnDesignedDateValidated;
            o.txtDesignedCertification.KeyUp += OnDesignedCertificationKeyUp;
            o.txtDesignedSignature.KeyUp += OnDesignedSignatureKeyUp;

            o.cboVerifiedBy.SelectionChangeCommitted += OnVerifiedBySelectionChangeCommitted;
            o.txtVerifiedBy.KeyUp += OnVerifiedByKeyUp;
            o.chkVerifiedDate.Click += OnVerifiedDateCloseUp;
            o.ctlVerifiedDate.CloseUp += OnVerifiedDateCloseUp;
            o.ctlVerifiedDate.Validated += OnVerifiedDateValidated;
            o.txtVerifiedCertification.KeyUp += OnVerifiedCertificationKeyUp;
            o.txtVerifiedSignature.KeyUp += OnVerifiedSignatureKeyUp;

            o.cboDirectedBy.SelectionChangeCommitted += OnDirectedBySelectionChangeCommitted;
            o.txtDirectedBy.KeyUp += OnDirectedByKeyUp;
            o.chkDirectedDate.Click += OnDirectedDateCloseUp;
            o.ctlDirectedDate.CloseUp += OnDirectedDateCloseUp;
            o.ctlDirectedDate.Validated += OnDirectedDateValidated;
            o.txtDirectedCertification.KeyUp += OnDirectedCertificationKeyUp;
            o.txtDirectedSignature.KeyUp += OnDirectedSignatureKeyUp;

            o.cboAuthorisedBy.SelectionChangeCommitted += OnAuthorisedBySelectionChangeCommitted;
            o.txtAuthorisedBy.KeyUp += OnAuthorisedByKeyUp;
            o.chkAuthorisedDate.Click += OnAuthorisedDateCloseUp;
            o.ctlAuthorisedDate.CloseUp += OnAuthorisedDateCloseUp;
            o.ctlAuthorisedDate.Validated += OnAuthorisedDateValidated;
            o.txtAuthorisedCertification.KeyUp += OnAuthorisedCertificationKeyUp;
            o.txtAuthorisedSignature.KeyUp += OnAuthorisedSignatureKeyUp;
        }

        /// <summary>
        /// Builds a fixed column set inside BeginInit and EndInit, so the changes apply as one
        /// batch. AutoGenerateColumns is false, so the grid adds no column per property of its own.
        /// </summary>
        private void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();
            grid.AutoGenerateColumns = false;
            GridDrawing.AddColCategorySort(grid);
            GridDrawing.AddColNumberSort(grid);
            GridDrawing.AddColRev(grid);
            GridDrawing.AddColAlternativeNumberSort(grid);
            GridDrawing.AddColRevisionAlternativeCode(grid);
            GridDrawing.AddColRevisionStatus(grid);
            GridDrawing.AddColJobNumber(grid);
            GridDrawing.AddColTitle1(grid);
            GridDrawing.AddColTitle2(grid);
            GridDrawing.AddColTitle3(grid);
            GridDrawing.AddColTitle4(grid);
            GridDrawing.AddColSheetNumber(grid);
            GridDrawing.AddColSheetTotal(grid);
            GridDrawing.AddColDrawingTypeName(grid);
            GridDrawing.AddColScaleFactor(grid);
            GridDrawing.AddColDrawnBy(grid);
            GridDrawing.AddColDrawnDate(grid);
            GridDrawing.AddColDrawnCertification(grid);
            GridDrawing.AddColDrawnSignature(grid);
            GridDrawing.AddColCheckedBy(grid);
            GridDrawing.AddColCheckedDate(grid);
            GridDrawing.AddColCheckedCertification(grid);
            GridDrawing.AddColCheckedSignature(grid);
            GridDrawing.AddColApprovedBy(grid);
            GridDrawing.AddColApprovedDate(grid);
            GridDrawing.AddColApprovedCertification(grid);
            GridDrawing.AddColApprovedSignature(grid);
            GridDrawing.AddColDesignedBy(grid);
            GridDrawing.AddColDesignedDate(grid);
            GridDrawing.AddColDesignedCertification(grid);
            GridDrawing.AddColDesignedSignature(grid);
            GridDrawing.AddColVerifiedBy(grid);
            GridDrawing.AddColVerifiedDate(grid);
            GridDrawing.AddColVerifiedCertification(grid);
            GridDrawing.AddColVerifiedSignature(grid);
            GridDrawing.AddColDirectedBy(grid);
            GridDrawing.AddColDirectedDate(grid);
            GridDrawing.AddColDirectedCertification(grid);
            GridDrawing.AddColDirectedSignature(grid);
            GridDrawing.AddColAuthorisedBy(grid);
            GridDrawing.AddColAuthorisedDate(grid);
            GridDrawing.AddColAuthorisedCertification(grid);
            GridDrawing.AddColAuthorisedSignature(grid);
            GridDrawing.AddColTags(grid);
            GridDrawing.AddColNotes(grid);
            GridDrawing.AddColClassification(grid);
            GridDrawing.AddColClient(grid);
            GridDrawing.AddColComment(grid);
            GridDrawing.AddColDescription(grid);
            GridDrawing.AddColIdentifier(grid);
            GridDrawing.AddColLabel(grid);
            GridDrawing.AddColMultilineText(grid);
            GridDrawing.AddColRemark(grid);
            GridDrawing.AddColSubject(grid);
            GridDrawing.AddColWorkflowStatus(grid);
            GridDrawing.AddColIsRedundant(grid);
            // The grid shares bindObject with the editor, so selecting a row makes it the drawing
            // being edited.
            grid.DataSource = bindObject;
            ((ISupportInitialize)grid).EndInit();
        }

        /// <summary>
        /// DWF items are removed from the toolbar menus first, so the clones made below lack them
        /// as well.
        /// </summary>
        protected override void SetUpContextMenu()
        {
            if (!Configuration.Instance.EnableDwfOptions)
            {
                menuOpen.Items.Remove(menuOpenDwf);
                menuPrint.Items.Remove(menuPrintDwf);
            }

            // The grid's context menu mirrors the toolbar. Its Open and Print submenus are cloned
            // from the drop-down menus as they stand at this point, so later changes to those
            // menus do not carry over.
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripItemCollection items = menu.Items;
            ToolStripMenuItem openItem = items.Add(btnOpen, toolTip, (EventHandler)null, true);
            openItem.DropDownItems.AddRangeClone(menuOpen.Items);
            ToolStripMenuItem printItem = items.Add(btnPrint, toolTip, (EventHandler)null, true);
            printItem.DropDownItems.AddRangeClone(menuPrint.Items);
            items.Add(btnOpenFileLocation, toolTip, new EventHandler(OpenFileLocation));
            items.Add("-");
            items.Add(btnCreatePdfBinder, toolTip, new EventHandler(CreatePdfBinder));
            grid.ContextMenuStrip = menu;
        }

        /// <summary>
        /// Preview files for the current drawing, PDF first and then DWG. Returns null with no
        /// current drawing, or when reading the file names throws; in that case the exception is
        /// dumped.
        /// </summary>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            Drawing drawing = Current;
            if (drawing == null)
                return null;

            try
            {
                return new String[] { drawing.PdfFileName, drawing.DwgFileName };
            }
            catch (Exception ex)
            {
                ex.Dump();
                return null;
            }
        }

        protected void OnCurrentChanged(object sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        /// <summary>
        /// Commits the revision row and then the drawing row before anything reads the current
        /// drawing. It then refreshes the count, the preview and the tags and notes editor for the
        /// new current drawing.
        /// </summary>
        protected void OnCurrentChanged()
        {
            ctlDrawingEdit.bindRevisions.EndEdit();
            bindObject.EndEdit();
            SetLblCountText();
            ctlPreviewHandlerMenu.HandlePreview();
            ctlDrawingEdit.ctlTagsNotesEdit.BindUI(Current, false, bindObject);
        }

        private void OnSplitPreviewPanel1ClientSizeChanged(object sender, EventArgs e)
        {
            OnSplitPreviewPanel1ClientSizeChanged();
        }

        /// <summary>
        /// Sets paddings and splitter width according to the layout of the preview split.
        /// Collapsed: Panel1 gets 10 px of right padding. Stacked (horizontal): Panel1 gets 12 left
        /// and 10 right, Panel2 gets 12 left while keeping its right and bottom, and the splitter
        /// is 5 wide; the designer's Panel2 padding (0,0,12,1) becomes (12,0,12,1). Side by side:
        /// Panel1 gets 12 left only, Panel2 gets 0 left, and the splitter is 4 wide.
        /// </summary>
        private void OnSplitPreviewPanel1ClientSizeChanged()
        {
            if (splitPreview.Panel2Collapsed)
            {
                splitPreview.Panel1.Padding = new Padding(12, 0, 10, 0);
            }
            else if (splitPreview.Orientation == Orientation.Horizontal)
            {
                splitPreview.Panel1.Padding = new Padding(12, 0, 10, 0);
                Padding padding = splitPreview.Panel2.Padding;
                splitPreview.Panel2.Padding = new Padding(12, 0, padding.Right, padding.Bottom);
                splitPreview.SplitterWidth = 5;
            }
            else
            {
                splitPreview.Panel1.Padding = new Padding(12, 0, 0, 0);
                Padding padding = splitPreview.Panel2.Padding;
                splitPreview.Panel2.Padding = new Padding(0, 0, padding.Right, padding.Bottom);
                splitPreview.SplitterWidth = 4;
            }
        }

        #endregion
    }
}
