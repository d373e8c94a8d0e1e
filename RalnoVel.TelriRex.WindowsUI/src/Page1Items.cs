/*
 * Lets the user choose what goes into the issue being created: drawings (as DWG, PDF or DWF),
 * files related to drawings, documents from each project document collection, and extra
 * attachments. Each tab's data is loaded on demand. The first time a tab needs its data, a
 * Bind...Async method awaits a shared load task on OutIssue, stacks FilterableBindingList views
 * over the loaded list and binds the last view to the grid's BindingSource. Tab changes, finished
 * bindings and debounced current-item changes all lead to OnTabsSelectedIndexChanged and
 * SetStatus, which refresh the preview pane and the shown-of-total status. Before the page is
 * left, BeforePageLeave checks on disk that every selected file exists and asks before an empty
 * transmittal is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla.Core;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;


using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.SqlClient;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class Page1Items : PageBaseOutIssueCreate, IHasPreviewHandler, IShowSelectedItemsOnly
	{
		internal JobList JobList { get; set; }

		/// <summary>
		/// Checkbox and existence columns created in SetUpGridDrawings. They are kept so the
		/// constructor, cell and key handlers can compare column indexes and remove the DWF pair.
		/// </summary>
		private DataGridViewColumn colDwgSelected;
		private DataGridViewColumn colPdfExists;
		private DataGridViewColumn colPdfSelected;
		private DataGridViewColumn colDwfExists;
		private DataGridViewColumn colDwfSelected;
		/// <summary>
		/// Menu text used when DWF options are off. It has no ampersand, so unlike the "DWG, PDF
		/// &amp;&amp; DWF" labels it needs no doubling.
		/// </summary>
		private const string DWG_AND_PDF = @"DWG + PDF";

		/// <summary>
		/// Filter chain for drawings: OutIssue.Drawings feeds m_filterRedundant, then
		/// m_filterDrawingsJobId, then the grid's column auto-filters, then
		/// m_filterDrawingsSelected, which bindDrawings shows. All stay null until
		/// BindUIDrawingsAsync first runs.
		/// </summary>
		private FilterableBindingList<DrawingInfo> m_filterRedundant = null;
		private FilterableBindingList<DrawingInfo> m_filterDrawingsSelected = null;
		private FilterableBindingList<DrawingInfo> m_filterDrawingsJobId = null;
		/// <summary>
		/// Filter chain for related files: OutIssue.RelatedFiles feeds
		/// m_filterRelatedFilesSelected, then m_filterRelatedFilesCurrentRev, then the column
		/// auto-filters (also returned in m_filtersRelatedFiles), then the search-box filter bound
		/// to bindRelatedFiles.
		/// </summary>
		private FilterableBindingList<DrawingRevisionRelatedFileInfo> m_filterRelatedFilesSelected = null;
		private FilterableBindingList<DrawingRevisionRelatedFileInfo> m_filterRelatedFilesCurrentRev = null;
		private FilterableBindingList<DrawingRevisionRelatedFileInfo> m_filterRelatedFilesSearchBox = null;
		private FilterableBindingList<DrawingRevisionRelatedFileInfo>[] m_filtersRelatedFiles = null;

		/// <summary>
		/// Time, in ticks, when the job selection form last closed; HasFormJobsSelectJustHidden
		/// measures from it.
		/// </summary>
		private long m_onFormJobsSelectClosedTicks = 0;
		/// <summary>
		/// Drawing load in progress, shared by concurrent callers of TryLoadDrawingsAsync; set back
		/// to null once it finishes or fails.
		/// </summary>
		private Task m_taskLoadDrawings = null;
		/// <summary>
		/// Option from the job form, remembered between openings. It reopens the form with the last
		/// choice and tells ApplyJobFilter whether to clear drawings outside the chosen jobs.
		/// </summary>
		private bool m_uncheckDrawingsIfNotInSelectedJobs = false;
		/// <summary>
		/// Debounce timer for current-item changes; see OnBindDrawingsCurrentItemChanged.
		/// </summary>
		private Timer m_timerDrawings = new Timer();
		private Task m_taskLoadRelatedFiles = null;
		private Timer m_timerRelatedFiles = new Timer();
		/// <summary>
		/// One document list control per generated document collection tab, keyed by its tab so
		/// tab-dependent code can find it.
		/// </summary>
		private Dictionary<TabPage, CtlOutIssueDocumentList> m_ctlOutIssueDocumentLists = new Dictionary<TabPage, CtlOutIssueDocumentList>();
		/// <summary>
		/// Cached load of the collection tabs, so the tabs are created only once even when several
		/// callers start loading.
		/// </summary>
		private Task m_taskTryLoadDocumentCollectionTabsAsync = null;

		#region [Constructor, OnShown, Bind/Unbind UI, Status]

/// <summary>
/// Builds grid columns and menus before anything is bound. The DWF columns and menu entries are
/// always created and are then removed here when DWF options are disabled, so later code tests the
/// flag before using the DWF columns.
/// </summary>
public Page1Items()
		{
			InitializeComponent();

			// Grids with data binding
			SetUpGridDrawings();
			SetUpGridRelatedFiles();
			SetUpGridOtherAttachments();

			SetGrid(gridDrawings);

			SetUpContextMenuOtherAttachments();

			Prompt = StringsCtw.IssuePageItemsPrompt;

			// With DWF disabled, the DWF columns and menu items are taken out and the combined
			// items are relabelled to DWG + PDF.
			if (!Configuration.Instance.EnableDwfOptions)
			{
				gridDrawings.Columns.Remove(colDwfExists);
				gridDrawings.Columns.Remove(colDwfSelected);

				menuSelectHighlighted.DropDownItems.Remove(menuSelectHighlightedDwf);
				menuClearHighlighted.DropDownItems.Remove(menuClearHighlightedDwf);
				menuSelectAll.DropDownItems.Remove(menuSelectAllDwf);
				menuClearAll.DropDownItems.Remove(menuClearAllDwf);

				menuSelectHighlightedDwgPdfDwf.Text = DWG_AND_PDF;
				menuClearHighlightedDwgPdfDwf.Text = DWG_AND_PDF;
				menuSelectAllDwgPdfDwf.Text = DWG_AND_PDF;
				menuClearAllDwgPdfDwf.Text = DWG_AND_PDF;
			}

			gridRelatedFiles.SetChkShowSelectedItemsOnly(chkRelatedFilesShowSelectedItemsOnly);

			// These CurrentChanged handlers refresh the preview when the current row moves.
			// CurrentItemChanged is wired separately, to the debounced status updates.
			bindDrawings.CurrentChanged += new EventHandler(OnBindDrawingsCurrentChanged);
			bindRelatedFiles.CurrentChanged += new EventHandler(OnBindRelatedFilesCurrentChanged);
			bindOtherAttachments.CurrentChanged += new EventHandler(OnBindOtherAttachmentsCurrentChanged);
		}

		/// <summary>
		/// Picks the help topic from the selected tab. Generated collection tabs are recognised
		/// through the dictionary, and any other tab yields null.
		/// </summary>
		public override string HelpKeyword
		{
			get
			{
				TabPage tab = tabs.SelectedTab;

				if (tab == tabDrawings)
					return @"create-issue-select-drawings-to-send";
				else if (tab == tabRelatedFiles)
					return @"create-issue-select-related-files-to-send";
				else if (m_ctlOutIssueDocumentLists.ContainsKey(tab))
					return @"create-issue-select-documents-to-send";
				else if (tab == tabOtherAttachments)
					return @"create-issue-add-other-attachments-to-send";
				else
					return null;
			}
		}

		private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
		{
			OnTabsSelectedIndexChanged();
		}

		/// <summary>
		/// Runs on every tab change and again at the end of binding. It starts lazy binding for the
		/// tab now shown, then refreshes that tab's preview and status. Being async void, its
		/// callers do not wait for it, so any awaited binding finishes later.
		/// </summary>
		internal async void OnTabsSelectedIndexChanged()
		{
			TabPage tab = tabs.SelectedTab;

			if (tab == tabDrawings)
			{
				// The drawings tab is bound by BindUI, not here. Its preview is refreshed only
				// when data is bound and the preview pane is open.
				if (IsDrawingsBound)
				{
					if (!splitDrawings.Panel2Collapsed)
						ctlPreviewHandlerMenuDrawings.HandlePreview(true);
				}
			}
			else if (tab == tabRelatedFiles)
			{
				// The first visit loads and binds related files. Later visits return early from
				// BindUIRelatedFilesAsync because the source is already bound.
				await BindUIRelatedFilesAsync();
				ctlPreviewHandlerMenuRelatedFiles.HandlePreview(true);
			}
			else if (tab == tabOtherAttachments)
			{
				gridOtherAttachments.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
				ctlPreviewHandlerMenuOtherAttachments.HandlePreview(true);
			}
			else
			{
				CtlOutIssueDocumentList ctl;

				if (m_ctlOutIssueDocumentLists.TryGetValue(tab, out ctl))
				{
					// A collection tab binds its documents on first visit. The preview is
					// refreshed only when the control reports that it is bound and showing its
					// preview.
					await ctl.BindUIDocumentsAsync();
					ctl.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

					if (ctl.IsDocumentsBound)
					{
						if (ctl.IsPreviewVisible)
							ctl.HandlePreview();
					}
				}
			}

			SetStatus();
		}

		/// <summary>
		/// Calls the tab handler directly, because SelectedIndexChanged does not fire for a tab
		/// that is already selected when the page appears.
		/// </summary>
		public override void OnShown()
		{
			base.OnShown();

			OnTabsSelectedIndexChanged();
		}

		public override void BindUI()
		{
			base.BindUI();

			// Drawings load in the background without being awaited. Other attachments are bound
			// at once, since OutIssue already holds them.
			Task task = BindUIDrawingsAsync();
			BindUIOtherAttachments();
		}

		public override void UnbindUI()
		{
			// Unbinds every grid source, including that of each generated collection tab, before
			// the base page unbinds.
			bindDrawings.Unbind(true);
			bindRelatedFiles.Unbind(true);
			bindOtherAttachments.Unbind(true);

			foreach (KeyValuePair<TabPage, CtlOutIssueDocumentList> pair in m_ctlOutIssueDocumentLists)
				pair.Value.bindDocuments.Unbind(true);

			base.UnbindUI();
		}

		/// <summary>
		/// Writes shown-of-total counts for the current tab to the form's status, e.g. 12 visible
		/// out of 40 loaded drawings. Nothing changes while the page is hidden or is not the
		/// current page. On the drawings and related files tabs the status is also left alone until
		/// that data has loaded.
		/// </summary>
		internal void SetStatus()
		{
			if (!Visible)
				return;

			if (!IsCurrentPage)
				return;

			TabPage tab = tabs.SelectedTab;

			if (tab == tabDrawings)
			{
				if (OutIssue.IsDrawingsLoaded)
					FormOutIssueCreate.Status = string.Format(StringsCtw.ShowItemsNofM, bindDrawings.Count, OutIssue.Drawings.Count);
			}
			else if (tab == tabRelatedFiles)
			{
				if (OutIssue.IsRelatedFilesLoaded)
					FormOutIssueCreate.Status = string.Format(StringsCtw.ShowItemsNofM, bindRelatedFiles.Count, OutIssue.RelatedFiles.Count);
			}
			else if (m_ctlOutIssueDocumentLists.ContainsKey(tab))
			{
				CtlOutIssueDocumentList ctl = m_ctlOutIssueDocumentLists[tab];
				// When GetDocumentRevisionList returns null the status is left as it is.
				DocumentRevisionList documentRevisions = OutIssue.GetDocumentRevisionList(ctl.DocumentCollection.Id);

				if (documentRevisions != null)
				{
					FormOutIssueCreate.Status = string.Format(StringsCtw.ShowItemsNofM, ctl.bindDocuments.Count, documentRevisions.Count);
				}
			}
			else
				FormOutIssueCreate.Status = string.Empty;
		}

		#endregion

		#region [Grid Drawings]

		/// <summary>
		/// Adds columns in display order with AutoGenerateColumns off, so only these columns
		/// appear. The DWG checkbox column is relabelled DWG, and the PDF and DWF column pairs are
		/// kept in fields for index lookups.
		/// </summary>
		private void SetUpGridDrawings()
		{
			gridDrawings.BeginInit();

			gridDrawings.AutoGenerateColumns = false;

			// .dwg
			colDwgSelected = GridDrawing.AddColSelected(gridDrawings);
			colDwgSelected.HeaderText = @"DWG";

			// .pdf
			colPdfExists = GridDrawing.AddColPdfExists(gridDrawings);
			colPdfSelected = GridDrawing.AddColPdfSelected(gridDrawings);

			// .dwf
			colDwfExists = GridDrawing.AddColDwfExists(gridDrawings);
			colDwfSelected = GridDrawing.AddColDwfSelected(gridDrawings);

			// Other columns
			GridDrawing.AddColJobNumber(gridDrawings);
			GridDrawing.AddColCategorySort(gridDrawings);
			GridDrawing.AddColNumber(gridDrawings);
			GridDrawing.AddColRev(gridDrawings);
			GridDrawing.AddColAlternativeNumber(gridDrawings);
			GridDrawing.AddColRevisionAlternativeCode(gridDrawings);
			GridDrawing.AddColCurrentRevisionDate(gridDrawings);
			GridDrawing.AddColRevisionStatus(gridDrawings);
			GridDrawing.AddColRevisionDescription(gridDrawings);

			GridDrawing.AddColOutIssueNumbers(gridDrawings);
			GridDrawing.AddColIsRedundant(gridDrawings);

			GridDrawing.AddColTitle1(gridDrawings);
			GridDrawing.AddColTitle2(gridDrawings);
			GridDrawing.AddColTitle3(gridDrawings);
			GridDrawing.AddColTitle4(gridDrawings);
			GridDrawing.AddColTags(gridDrawings);
			GridDrawing.AddColRevisionTags(gridDrawings);
			GridDrawing.AddColNotes(gridDrawings);
			GridDrawing.AddColRevisionNotes(gridDrawings);
			GridDrawing.AddColClassification(gridDrawings);
			GridDrawing.AddColClient(gridDrawings);
			GridDrawing.AddColComment(gridDrawings);
			GridDrawing.AddColDescription(gridDrawings);
			GridDrawing.AddColIdentifier(gridDrawings);
			GridDrawing.AddColLabel(gridDrawings);
			GridDrawing.AddColMultilineText(gridDrawings);
			GridDrawing.AddColRemark(gridDrawings);
			GridDrawing.AddColSubject(gridDrawings);
			GridDrawing.AddColWorkflowStatus(gridDrawings);
			GridDrawing.AddColDrawingTypeName(gridDrawings);

			GridDrawing.AddColDwgFileName(gridDrawings);

			// Data source
			gridDrawings.DataSource = bindDrawings;

			gridDrawings.EndInit();
		}

		/// <summary>
		/// A Type object is assigned as DataSource at design time, so a non-null source is not
		/// enough. The source counts as bound only when IsDataSourceSystemType reports false for
		/// it.
		/// </summary>
		private bool IsDrawingsBound
		{
			get
			{
				if (bindDrawings.DataSource == null)
					return false;
				else
					return !bindDrawings.IsDataSourceSystemType();
			}
		}

		/// <summary>
		/// Loads drawings, or reloads them when reload is true, then rebuilds the whole filter
		/// chain over the loaded list and binds it. Without reload it returns at once if already
		/// bound. While it works, the top panel is disabled and the preview pane collapsed. Both
		/// are restored after the catch, so the tab stays usable after a failure.
		/// </summary>
		private async Task BindUIDrawingsAsync(bool reload = false)
		{
			if (!reload)
			{
				if (IsDrawingsBound)
					return;
			}

			pnlDrawingsTop.Enabled = false;
			gridDrawings.IsLoading = true;
			splitDrawings.Panel2Collapsed = true;

			try
			{
				// Search options
				searchBoxDrawings.AddSearchOptions(gridDrawings);

				// Drawings
				using (new EllipsisAnimator(tabDrawings))
				{
					// The animator is disposed when the load ends, even if the load throws.
					await TryLoadDrawingsAsync(reload);
				}

				// Filters
				m_filterRedundant = new FilterableBindingList<DrawingInfo>(OutIssue.Drawings);
				// Every reload builds new filter lists over OutIssue.Drawings, so the checkbox
				// states are reapplied to them below.
				m_filterDrawingsJobId = new FilterableBindingList<DrawingInfo>(m_filterRedundant);

				// The property list names the columns whose auto-filters make up this stage. The
				// returned list is the auto-filtered view of the job filter's output.
				IList<DrawingInfo> filter = gridDrawings.BindAutoFilterColumns(m_filterDrawingsJobId,
					new IPropertyInfo[]
					{
						DrawingInfo.JobNumberProperty,
						DrawingInfo.CategorySortProperty,
						DrawingInfo.NumberProperty,
						DrawingInfo.CurrentRevisionCodeProperty,
						DrawingInfo.AlternativeNumberProperty,
						DrawingInfo.RevisionAlternativeCodeProperty,
						DrawingInfo.CurrentRevisionDateProperty,
						DrawingInfo.RevisionStatusProperty,
						DrawingInfo.RevisionDescriptionProperty,
						DrawingInfo.OutIssueNumbersProperty,
						DrawingInfo.IsRedundantProperty,
						DrawingInfo.Title1Property,
						DrawingInfo.Title2Property,
						DrawingInfo.Title3Property,
						DrawingInfo.Title4Property,
						DrawingInfo.TagsProperty,
						DrawingInfo.RevisionTagsProperty,
						DrawingInfo.NotesProperty,
						DrawingInfo.RevisionNotesProperty,
						DrawingInfo.ClassificationProperty,
						DrawingInfo.ClientProperty,
						DrawingInfo.CommentProperty,
						DrawingInfo.DescriptionProperty,
						DrawingInfo.IdentifierProperty,
						DrawingInfo.LabelProperty,
						DrawingInfo.MultilineTextProperty,
						DrawingInfo.RemarkProperty,
						DrawingInfo.SubjectProperty,
						DrawingInfo.WorkflowStatusProperty,
						DrawingInfo.DrawingTypeNameProperty,
						DrawingInfo.DwgFileNameProperty,
					});

				m_filterDrawingsSelected = new FilterableBindingList<DrawingInfo>(filter);
				// FilterMethod is set once the lists exist. No filter takes effect until the Apply
				// calls below.
				m_filterDrawingsJobId.FilterMethod = JobIdFilter.FilterJobId;
				m_filterDrawingsSelected.FilterMethod = DrawingInfo.FilterSelectedDrawings;
				CtUIHelper.BindDrawings(m_filterDrawingsSelected, bindDrawings, gridDrawings, searchBoxDrawings);

				// If the job list is not loaded, then load it
				if (JobList == null)
					await TryLoadJobListAsync();

				// Filter redundant drawings
				ApplyRedundantFilter();

				// Filter by job
				ApplyJobFilter();

				// Tick
				SetChkShowSelectedDrawingsOnlyText();

				// Columns
				gridDrawings.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
			}
			catch (Exception ex)
			{
				// The error is shown and execution continues, so the UI below is re-enabled.
				FormMessage.ShowError(ex);
			}

			pnlDrawingsTop.Enabled = true;
			gridDrawings.IsLoading = false;
			splitDrawings.Panel2Collapsed = false;

			// Refreshes preview and status for whichever tab is showing, now that the data is in
			// place.
			OnTabsSelectedIndexChanged();
		}

		/// <summary>
		/// Starts OutIssue's load, or its reload when reload is true, and skips both when data is
		/// already loaded and no reload is asked. A caller arriving while a load runs awaits that
		/// same task instead of starting another, even if it asked for a reload. Errors are shown,
		/// not rethrown, so callers carry on after a failure.
		/// </summary>
		public async Task TryLoadDrawingsAsync(bool reload = false)
		{
			if (!reload)
			{
				if (OutIssue.IsDrawingsLoaded)
					return;
			}

			try
			{
				if (m_taskLoadDrawings == null)
				{
					if (reload)
						m_taskLoadDrawings = OutIssue.ReloadDrawingsAsync();
					else
						m_taskLoadDrawings = OutIssue.LoadDrawingsAsync();
				}

				await m_taskLoadDrawings;
				// Clearing the field after completion lets the next reload start a fresh task.
				m_taskLoadDrawings = null;
			}
			catch (Exception ex)
			{
				m_taskLoadDrawings = null;
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// The task is discarded because BindUIDrawingsAsync shows its own errors.
		/// </summary>
		private void ReloadDrawings(object sender, EventArgs e)
		{
			Task task = BindUIDrawingsAsync(true);
		}

		/// <summary>
		/// Loads the project's jobs and selects all of them. When the saved settings belong to this
		/// project and name a job, the selection narrows to that job alone. Example: with jobs A, B
		/// and C and saved job B, only B stays selected, so ApplyJobFilter later shows only B's
		/// drawings. The filter button appears only after a successful load.
		/// </summary>
		private async Task TryLoadJobListAsync()
		{
			try
			{
				Guid projectId = FormOutIssueCreate.Project.Id;
				JobList = await JobList.GetListAsync(projectId);
				JobList.SelectAll();

				// Show and synchronize the job filter
				btnFilterJobs.Visible = true;

				CtSettings settings = CtSettings.Default;

				if (settings.ProjectId == projectId)
				{
					Guid jobId = settings.JobId;

					if (!jobId.IsEmpty())
					{
						foreach (JobInfo job in JobList)
							job.Selected = (job.Id == jobId);
					}
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// With the redundant toggle checked, the filter is removed and redundant drawings show.
		/// Otherwise only drawings whose IsRedundant is false pass. Does nothing before the first
		/// bind.
		/// </summary>
		private void ApplyRedundantFilter()
		{
			if (m_filterRedundant == null)
				return;

			if (chkShowRedundant.Checked)
				m_filterRedundant.RemoveFilter();
			else
				m_filterRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);
		}

		private void ApplyRedundantFilter(object sender, EventArgs e)
		{
			ApplyRedundantFilter();
		}

		/// <summary>
		/// While "selected only" is on, the list is filtered to selected drawings. Every job
		/// holding a selected drawing is also re-selected in JobList, and the job filter is
		/// reapplied once if any job changed, so the job filter cannot hide selected drawings.
		/// </summary>
		private void ApplySelectedDrawingsFilter()
		{
			if (m_filterDrawingsSelected == null)
				return;

			if (chkDrawingsShowSelectedItemsOnly.Checked)
			{
				m_filterDrawingsSelected.ApplyFilter(string.Empty, true);

				bool mustApplyJobFilter = false;

				foreach (DrawingInfo drawing in OutIssue.Drawings)
				{
					if (!drawing.DwgDwfOrPdfSelected)
						continue;

					JobInfo job = JobList.GetJobInfo(drawing.JobId);

					if (!job.Selected)
					{
						job.Selected = true;
						mustApplyJobFilter = true;
					}
				}

				if (mustApplyJobFilter)
					ApplyJobFilter();
			}
			else
				m_filterDrawingsSelected.RemoveFilter();
		}

		private void ApplySelectedDrawingsFilter(object sender, EventArgs e)
		{
			ApplySelectedDrawingsFilter();
		}

		/// <summary>
		/// The page's "show selected items only" menu item is the one of the related files grid; the
		/// drawings tab toggles its check box instead (ToggleShowSelectedItemsOnly).
		/// </summary>
		ToolStripMenuItem IShowSelectedItemsOnly.MenuShowSelectedItemsOnly => gridRelatedFiles.MenuShowSelectedItemsOnly;

		/// <summary>
		/// Acts only on the drawings tab; related files use the grid's own menu item exposed
		/// through the interface property.
		/// </summary>
		public void ToggleShowSelectedItemsOnly()
		{
			if (tabs.SelectedTab == tabDrawings)
				chkDrawingsShowSelectedItemsOnly.Checked = !chkDrawingsShowSelectedItemsOnly.Checked;
		}

		/// <summary>
		/// Opens the job selection form as a non-modal popup below the button. Nothing happens
		/// before the job list has loaded.
		/// </summary>
		private void FilterJobs(object sender, EventArgs e)
		{
			if (JobList == null)
				return;

			if (HasFormJobsSelectJustHidden)	// Prevents redisplay when clicking on button that has lost the focus
				return;

			// Show
			FormJobsSelect formJobsSelect = new FormJobsSelect(JobList, StringsCtw.ClearDrawingsIfNotInSelectedJobs, m_uncheckDrawingsIfNotInSelectedJobs);

			// PointToScreen with the button's height places the form under the button's
			// bottom-left corner.
			formJobsSelect.Location = btnFilterJobs.PointToScreen(new Point(0, btnFilterJobs.Height));

			formJobsSelect.FormClosed += new FormClosedEventHandler(OnFormJobsSelectClosed);
			formJobsSelect.Show();
		}

		/// <summary>
		/// True within 125 ms of the form closing. TicksPerMillisecond is 10,000, so the tolerance
		/// is 1,250,000 ticks, and a click that arrives inside it is ignored.
		/// </summary>
		private bool HasFormJobsSelectJustHidden
		{
			get
			{
				const long TOLERANCE_TICKS = 125 * TimeSpan.TicksPerMillisecond;

				return (DateTime.Now.Ticks - m_onFormJobsSelectClosedTicks < TOLERANCE_TICKS);
			}
		}

		private void OnFormJobsSelectClosed(object sender, FormClosedEventArgs e)
		{
			// Recorded before the result check, so a cancelled close also suppresses an immediate
			// reopen.
			m_onFormJobsSelectClosedTicks = DateTime.Now.Ticks;

			// If canceled, then quit
			FormJobsSelect form = (FormJobsSelect)sender;

			if (form.DialogResult != DialogResult.OK)
				return;

			// If unchecked, then remember
			m_uncheckDrawingsIfNotInSelectedJobs = form.IsOptionChecked;

			ApplyJobFilter();
		}

		/// <summary>
		/// Filters drawings to the jobs selected in JobList. If the form's option is on, each
		/// loaded drawing outside those jobs first has its DWG, PDF and DWF flags cleared, even
		/// drawings hidden by other filters. Does nothing until JobList exists.
		/// </summary>
		private void ApplyJobFilter()
		{
			if (JobList == null)
				return;

			Guid[] jobIds = JobList.GetSelectedIds();

			if (m_uncheckDrawingsIfNotInSelectedJobs)
			{
				foreach (DrawingInfo drawing in OutIssue.Drawings)
				{
					if (!jobIds.Contains(drawing.JobId))
					{
						drawing.Selected = false;
						drawing.PdfSelected = false;
						drawing.DwfSelected = false;
					}
				}
			}

			// FilterJobId receives the selected ids as the filter value. An empty array, when no
			// job is selected, is passed on as is.
			m_filterDrawingsJobId.ApplyFilter(string.Empty, jobIds);
		}

		/// <summary>
		/// Debounces status updates. Each change stops the timer, re-subscribes the handler
		/// (removing before adding keeps a single subscription) and restarts the 475 ms interval. A
		/// burst of changes, such as ticking ten checkboxes quickly, yields one update 475 ms after
		/// the last change.
		/// </summary>
		private void OnBindDrawingsCurrentItemChanged(object sender, EventArgs e)
		{
			m_timerDrawings.Stop();
			m_timerDrawings.Tick -= new EventHandler(OnDelayedBindDrawingsCurrentItemChanged);

			m_timerDrawings.Tick += new EventHandler(OnDelayedBindDrawingsCurrentItemChanged);
			m_timerDrawings.Interval = 475;
			m_timerDrawings.Start();
		}

		private void OnDelayedBindDrawingsCurrentItemChanged(object sender, EventArgs e)
		{
			m_timerDrawings.Stop();

			SetChkShowSelectedDrawingsOnlyText();

			SetStatus();
		}

		/// <summary>
		/// The toggle shows the selected count reported by OutIssue.Drawings, which is the full
		/// list rather than the filtered view.
		/// </summary>
		private void SetChkShowSelectedDrawingsOnlyText()
		{
			chkDrawingsShowSelectedItemsOnly.Text = OutIssue.Drawings.SelectedDwgDwfOrPdfCount.ToString();
		}

		/// <summary>
		/// On entry, locks the PDF checkbox cell, or the DWF one when DWF is enabled, if the
		/// matching file does not exist, so it cannot be ticked. The existence cell's value is cast
		/// straight to bool.
		/// </summary>
		private void OnGridCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == colPdfSelected.Index)
			{
				if (!(bool)gridDrawings[colPdfExists.Index, e.RowIndex].Value)
					gridDrawings[e.ColumnIndex, e.RowIndex].ReadOnly = true;
			}
			else if (Configuration.Instance.EnableDwfOptions)
			{
				if (e.ColumnIndex == colDwfSelected.Index)
				{
					if (!(bool)gridDrawings[colDwfExists.Index, e.RowIndex].Value)
						gridDrawings[e.ColumnIndex, e.RowIndex].ReadOnly = true;
				}
			}
		}

		/// <summary>
		/// Current drawing of the binding source; null when no row is current.
		/// </summary>
		private DrawingInfo DrawingInfo
		{
			get { return bindDrawings.Current as DrawingInfo; }
		}

		/// <summary>
		/// Space toggles selection. With one row highlighted, a space on a checkbox column is left
		/// to the grid, and anywhere else ToggleCurrent flips the drawing. With several rows, the
		/// ticks are counted: if nothing is ticked, each drawing gets its preferred format;
		/// otherwise the most-ticked format decides between adding and clearing.
		/// </summary>
		private void OnGridDrawingsKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Space)
				return;

			DataGridViewSelectedRowCollection rows = gridDrawings.SelectedRows;

			if (rows.Count == 0)
				return;

			if (rows.Count == 1)
			{
				// Set the checkbox in the current cell instead of the row checkbox
				// This is particularly important when the linked drawing checkbox is set
				int columnIndex = gridDrawings.CurrentCell.ColumnIndex;

				if (columnIndex == colDwgSelected.Index)
					return;		// This will be handled by grid

				if (columnIndex == colPdfSelected.Index)
					return;		// This will be handled by grid

				if (Configuration.Instance.EnableDwfOptions)
				{
					if (columnIndex == colDwfSelected.Index)
						return;		// This will be handled by grid
				}

				ToggleCurrent();
			}
			else
			{
				// Quantize the selection
				int countDwgSelected = 0;
				int countPdfSelected = 0;
				int countDwfSelected = 0;

				// The counts cover only the highlighted rows' bound drawings.
				DrawingInfo[] drawings = gridDrawings.GetSelectedDataBoundItems<DrawingInfo>();

				foreach (DrawingInfo m in drawings)
				{
					if (m.Selected) countDwgSelected++;
					if (m.PdfSelected) countPdfSelected++;
					if (m.DwfSelected) countDwfSelected++;
				}

				/* If none of the selected drawings on its DWG, PDF or DWF version is selected, then turn on everything */
				if (countDwgSelected == 0 && countPdfSelected == 0 && countDwfSelected == 0)
				{
					foreach (DrawingInfo drawing in drawings)
						SelectDwfPdfOrDwf(drawing);
				}
				else
				{
					/* Otherwise turn off what is turned on, if the value is not just a few */
					bool add = false;	// Default
					
					// Example with 10 rows, whose integer half is 5: DWG 3, PDF 1 and DWF 0 give
					// add = 3 < 5, true, so every row gets its preferred format. DWG 7 gives false
					// and every row is cleared. When no count is strictly largest, such as DWG 4
					// and PDF 4, the DWF count decides if DWF is enabled; otherwise add stays
					// false and the rows are cleared.
					if (countDwgSelected > countPdfSelected && countDwgSelected > countDwfSelected)
						add = countDwgSelected < drawings.Length / 2;
					else if (countPdfSelected > countDwgSelected && countPdfSelected > countDwfSelected)
						add = countPdfSelected < drawings.Length / 2;
					else if (Configuration.Instance.EnableDwfOptions)
						add = countDwfSelected < drawings.Length / 2;

					foreach (DrawingInfo drawing in drawings)
						SelectDwfPdfOrDwf(drawing, add);
				}
			}
		}

		/// <summary>
		/// A checkbox edit stays pending until the cell is left. Committing on the dirty
		/// notification writes each tick to the bound DrawingInfo straight away.
		/// </summary>
		private void OnGridDrawingsCurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (!gridDrawings.IsCurrentCellDirty)
				return;

			gridDrawings.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void OnGridDrawingsCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Row -1 is the column header, so only left double-clicks on data rows toggle.
			if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
				return;

			ToggleCurrent();
		}

		/// <summary>
		/// If any of the three formats is ticked, all of them are cleared; otherwise the preferred
		/// format is ticked. A drawing with only DWG ticked is therefore cleared, not switched to
		/// PDF.
		/// </summary>
		private void ToggleCurrent()
		{
			DrawingInfo drawing = DrawingInfo;

			if (drawing == null)
				return;

			if (drawing.DwgDwfOrPdfSelected)
			{
				// Turn off
				drawing.Selected = false;
				drawing.PdfSelected = false;
				drawing.DwfSelected = false;
			}
			else
			{
				// Turn on
				SelectDwfPdfOrDwf(drawing);
			}
		}

		/// <summary>
		/// Turning on ticks one format only: PDF when it exists, then DWF when enabled and present,
		/// else DWG. The other flags are left as they are. Turning off clears all three, whatever
		/// the DWF setting.
		/// </summary>
		private static void SelectDwfPdfOrDwf(DrawingInfo drawing, bool value = true)
		{
			if (value)
			{
				if (drawing.PdfExists)
					drawing.PdfSelected = true;
				else if (Configuration.Instance.EnableDwfOptions && drawing.DwfExists)
					drawing.DwfSelected = true;
				else
					drawing.Selected = true;
			}
			else
			{
				drawing.Selected = false;
				drawing.PdfSelected = false;
				drawing.DwfSelected = false;
			}
		}

		private void OnMenuGridOpening(object sender, CancelEventArgs e)
		{
			bool hasRows = gridDrawings.SelectedRows.Count > 0;

			menuSelectHighlighted.Enabled = hasRows;
			menuClearHighlighted.Enabled = hasRows;
		}

		/// <summary>
		/// Acts on every row the grid currently shows, so drawings hidden by filters keep their
		/// flags. DWF is set only when enabled.
		/// </summary>
		private void SetAll(bool value, bool dwg, bool pdf, bool dwf)
		{
			foreach (DataGridViewRow row in gridDrawings.Rows)
			{
				if (dwg)
					((DrawingInfo)row.DataBoundItem).Selected = value;

				if (pdf)
					((DrawingInfo)row.DataBoundItem).PdfSelected = value;

				if (Configuration.Instance.EnableDwfOptions && dwf)
					((DrawingInfo)row.DataBoundItem).DwfSelected = value;
			}
		}

		/// <summary>
		/// Same as SetAll, but limited to the highlighted rows.
		/// </summary>
		private void SetSelected(bool value, bool dwg, bool pdf, bool dwf)
		{
			foreach (DataGridViewRow item in gridDrawings.SelectedRows)
			{
				if (dwg)
					((DrawingInfo)item.DataBoundItem).Selected = value;

				if (pdf)
					((DrawingInfo)item.DataBoundItem).PdfSelected = value;

				if (Configuration.Instance.EnableDwfOptions && dwf)
					((DrawingInfo)item.DataBoundItem).DwfSelected = value;
			}
		}

		/// <summary>
		/// One handler serves all four menu items and tells the format by the sender; the combined
		/// item sets all three.
		/// </summary>
		private void CheckSelected(object sender, EventArgs e)
		{
			if (sender == menuSelectHighlightedDwg)
				SetSelected(true, true, false, false);
			else if (sender == menuSelectHighlightedPdf)
				SetSelected(true, false, true, false);
			else if (sender == menuSelectHighlightedDwf)
				SetSelected(true, false, false, true);
			else if (sender == menuSelectHighlightedDwgPdfDwf)
				SetSelected(true, true, true, true);
		}

		private void UncheckSelected(object sender, EventArgs e)
		{
			if (sender == menuClearHighlightedDwg)
				SetSelected(false, true, false, false);
			else if (sender == menuClearHighlightedPdf)
				SetSelected(false, false, true, false);
			else if (sender == menuClearHighlightedDwf)
				SetSelected(false, false, false, true);
			else if (sender == menuClearHighlightedDwgPdfDwf)
				SetSelected(false, true, true, true);
		}

		private void CheckAll(object sender, EventArgs e)
		{
			if (sender == menuSelectAllDwg)
				SetAll(true, true, false, false);
			else if (sender == menuSelectAllPdf)
				SetAll(true, false, true, false);
			else if (sender == menuSelectAllDwf)
				SetAll(true, false, false, true);
			else if (sender == menuSelectAllDwgPdfDwf)
				SetAll(true, true, true, true);
		}

		private void UncheckAll(object sender, EventArgs e)
		{
			if (sender == menuClearAllDwg)
				SetAll(false, true, false, false);
			else if (sender == menuClearAllPdf)
				SetAll(false, false, true, false);
			else if (sender == menuClearAllDwf)
				SetAll(false, false, false, true);
			else if (sender == menuClearAllDwgPdfDwf)
				SetAll(false, true, true, true);
		}

		#endregion

		#region [Grid Related Files]

		/// <summary>
		/// Column layout and data source come from GridDrawingRevisionRelatedFile. A blank fill
		/// column is added when none of those columns fills, so the grid's remaining width is taken
		/// up.
		/// </summary>
		private void SetUpGridRelatedFiles()
		{
			gridRelatedFiles.BeginInit();

			// Columns
			gridRelatedFiles.AutoGenerateColumns = false;
			GridDrawingRevisionRelatedFile.AddColumnsAndSetDataSource(gridRelatedFiles, bindRelatedFiles);

			if (!gridRelatedFiles.HasAnyFillColumn())
				gridRelatedFiles.AddBlankFillColumn();

			gridRelatedFiles.EndInit();
		}

		private bool IsRelatedFilesBound
		{
			get
			{
				if (bindRelatedFiles.DataSource == null)
					return false;
				else
					return !bindRelatedFiles.IsDataSourceSystemType();
			}
		}

		/// <summary>
		/// Works like BindUIDrawingsAsync, but for related files. Here the tab refresh runs inside
		/// the try, so it is skipped when binding fails. That nested refresh calls back here
		/// without reload and returns early once the source is bound.
		/// </summary>
		private async Task BindUIRelatedFilesAsync(bool reload = false)
		{
			if (!reload)
			{
				if (IsRelatedFilesBound)
					return;
			}

			pnlRelatedFilesTop.Enabled = false;
			gridRelatedFiles.IsLoading = true;
			splitRelatedFiles.Panel2Collapsed = true;

			try
			{
				// Search options
				searchBoxRelatedFiles.AddSearchOptions(gridRelatedFiles);

				// Related files
				using (new EllipsisAnimator(tabRelatedFiles))
				{
					await TryLoadRelatedFilesAsync(reload);
				}

				// Filters
				m_filterRelatedFilesSelected = gridRelatedFiles.CreateFilter<DrawingRevisionRelatedFileInfo>(OutIssue.RelatedFiles);
				m_filterRelatedFilesCurrentRev = new FilterableBindingList<DrawingRevisionRelatedFileInfo>(m_filterRelatedFilesSelected);

				IList<DrawingRevisionRelatedFileInfo> filterGrid = GridDrawingRevisionRelatedFile.BindAutoFilterColumns(gridRelatedFiles, out m_filtersRelatedFiles, m_filterRelatedFilesCurrentRev);

				m_filterRelatedFilesSearchBox = bindRelatedFiles.BindUI(
					filterGrid,
					DrawingRevisionRelatedFileInfo.CategoryProperty,
					gridRelatedFiles, searchBoxRelatedFiles);

				// Applies the current-revisions checkbox, which starts checked, so the first
				// display shows current revisions only.
				ApplyRelatedFilesCurrentRevFilter();

				// Columns
				gridRelatedFiles.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

				// Selection text
				gridRelatedFiles.UpdateShowSelectedItemsOnlyText();

				OnTabsSelectedIndexChanged();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			pnlRelatedFilesTop.Enabled = true;
			gridRelatedFiles.IsLoading = false;
			splitRelatedFiles.Panel2Collapsed = false;
		}

		/// <summary>
		/// Same task sharing and error handling as TryLoadDrawingsAsync, applied to related files.
		/// </summary>
		public async Task TryLoadRelatedFilesAsync(bool reload = false)
		{
			if (!reload)
			{
				if (OutIssue.IsRelatedFilesLoaded)
					return;
			}

			try
			{
				if (m_taskLoadRelatedFiles == null)
				{
					if (reload)
						m_taskLoadRelatedFiles = OutIssue.ReloadRelatedFilesAsync();
					else
						m_taskLoadRelatedFiles = OutIssue.LoadRelatedFilesAsync();
				}

				await m_taskLoadRelatedFiles;
				m_taskLoadRelatedFiles = null;
			}
			catch (Exception ex)
			{
				m_taskLoadRelatedFiles = null;
				FormMessage.ShowError(ex);
			}
		}

		private void ReloadRelatedFiles(object sender, EventArgs e)
		{
			Task task = BindUIRelatedFilesAsync(true);
		}

		/// <summary>
		/// While the box is checked, only files whose IsCurrentRevision is true pass.
		/// </summary>
		private void ApplyRelatedFilesCurrentRevFilter()
		{
			if (m_filterRelatedFilesCurrentRev == null)
				return;

			if (chkRelatedFilesShowCurrentRevsOnly.Checked)
				m_filterRelatedFilesCurrentRev.ApplyFilter(DrawingRevisionRelatedFileInfo.IsCurrentRevisionProperty.Name, true);
			else
				m_filterRelatedFilesCurrentRev.RemoveFilter();
		}

		private void ApplyRelatedFilesCurrentRevFilter(object sender, EventArgs e)
		{
			ApplyRelatedFilesCurrentRevFilter();
		}

		/// <summary>
		/// Ticks the related files of every drawing that has any format selected. When only current
		/// revisions are shown, older revisions are skipped, so rows that are hidden do not get
		/// ticked. Files already ticked stay ticked and nothing is cleared.
		/// </summary>
		private void SelectRelatedFilesForSelectedDrawings(object sender, EventArgs e)
		{
			Dictionary<Guid, DrawingInfo> selectedDrawings = OutIssue.Drawings.GetSelectedDwgDwfOrPdfDictionary();

			bool showCurrentRevsOnly = chkRelatedFilesShowCurrentRevsOnly.Checked;

			foreach (DrawingRevisionRelatedFileInfo relatedFile in OutIssue.RelatedFiles)
			{
				if (!selectedDrawings.ContainsKey(relatedFile.DrawingId))
					continue;

				if (showCurrentRevsOnly && !relatedFile.IsCurrentRevision)
					continue;

				relatedFile.Selected = true;
			}

			gridRelatedFiles.UpdateShowSelectedItemsOnlyText();
		}

		/// <summary>
		/// Same 475 ms debounce as for drawings; it only updates the status.
		/// </summary>
		private void OnBindRelatedFilesCurrentItemChanged(object sender, EventArgs e)
		{
			m_timerRelatedFiles.Stop();
			m_timerRelatedFiles.Tick -= new EventHandler(OnDelayedBindRelatedFilesCurrentItemChanged);

			m_timerRelatedFiles.Tick += new EventHandler(OnDelayedBindRelatedFilesCurrentItemChanged);
			m_timerRelatedFiles.Interval = 475;
			m_timerRelatedFiles.Start();
		}

		private void OnDelayedBindRelatedFilesCurrentItemChanged(object sender, EventArgs e)
		{
			m_timerRelatedFiles.Stop();

			SetStatus();
		}

		#endregion

		#region [Document collection tabs]

		/// <summary>
		/// Starts the collection tab load once and lets every caller await the same task.
		/// </summary>
		public async Task StartLoadingDocumentCollectionTabsAsync()
		{
			if (m_taskTryLoadDocumentCollectionTabsAsync == null)
				m_taskTryLoadDocumentCollectionTabsAsync = TryLoadDocumentCollectionTabsAsync();

			await m_taskTryLoadDocumentCollectionTabsAsync;
		}

		/// <summary>
		/// Does nothing if collection tabs already exist. If fetching the list fails, the error is
		/// shown and no tabs are added.
		/// </summary>
		private async Task TryLoadDocumentCollectionTabsAsync()
		{
			if (m_ctlOutIssueDocumentLists.Count > 0)
				return;

			DocumentCollectionList documentCollectionList;

			try
			{
				documentCollectionList = await DocumentCollectionList.GetProjectListAsync(OutIssue.ProjectId, false);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				return;
			}

			// Insert a tab for each document collection
			TabControl.TabPageCollection tabPages = tabs.TabPages;

			// Inserting at the loop index puts collection tabs first, in list order, ahead of the
			// fixed tabs. Example: two collections take indexes 0 and 1, and Drawings moves to 2.
			for (int documentCollectionIndex = 0; documentCollectionIndex < documentCollectionList.Count; documentCollectionIndex++)
			{
				// Document collection
				DocumentCollectionInfo documentCollection = documentCollectionList[documentCollectionIndex];

				// Tab
				TabPage tab = new TabPage();
				tab.BackColor = SystemColors.Window;
				// Copies the drawings tab's padding so all tabs share a layout.
				tab.Padding = tabDrawings.Padding;

				// Control
				CtlOutIssueDocumentList ctl = new CtlOutIssueDocumentList(documentCollection, this);
				ctl.BackColor = Color.Transparent;
				ctl.Dock = DockStyle.Fill;
				tab.Controls.Add(ctl);

				// Insert tab
				tabPages.Insert(documentCollectionIndex, tab);

				tab.Text = documentCollection.Name.ToString();
				// Tag keeps the caption text.
				tab.Tag = tab.Text;
				tab.SetImage(imageList, CtUIHelper.GetImage(documentCollection.Icon));

				m_ctlOutIssueDocumentLists[tab] = ctl;
			}
		}

		/// <summary>
		/// Loads each collection's documents in turn, one after another rather than in parallel.
		/// </summary>
		public async Task LoadAllDocumentCollectionsAsync()
		{
			foreach (KeyValuePair<TabPage, CtlOutIssueDocumentList> pair in m_ctlOutIssueDocumentLists)
				await pair.Value.TryLoadDocumentsAsync();
		}

		#endregion

		#region [Grid Other Attachments]

		private void SetUpGridOtherAttachments()
		{
			if (!gridOtherAttachments.HasAnyFillColumn())
				gridOtherAttachments.AddBlankFillColumn();
		}

		/// <summary>
		/// The context menu items are built from the add and delete buttons with their tooltips,
		/// and call the same handlers.
		/// </summary>
		private void SetUpContextMenuOtherAttachments()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			ToolStripItemCollection items = menu.Items;

			items.Add(btnAddOtherAttachment, toolTip, AddOtherAttachment);
			items.Add(btnDeleteOtherAttachment, toolTip, DeleteOtherAttachment);

			gridOtherAttachments.ContextMenuStrip = menu;
		}

		private OtherAttachments Attachments
		{
			get { return OutIssue.OtherAttachments; }
		}

		private void BindUIOtherAttachments()
		{
			bindOtherAttachments.DataSource = Attachments;
		}

		/// <summary>
		/// On first use the dialog starts in the project folder. After that InitialDirectory is no
		/// longer empty and is kept.
		/// </summary>
		private void AddOtherAttachment(object sender, EventArgs e)
		{
			if (dlgOpen.InitialDirectory == string.Empty)
				dlgOpen.InitialDirectory = OutIssue.Project.FolderPath;

			if (dlgOpen.ShowDialog() != DialogResult.OK)
				return;

			// Rebuilds the list instead of appending to it. Existing names, plus picked names not
			// already present, are sorted and re-added. Example: existing b.pdf with picked a.pdf
			// and b.pdf gives a.pdf, b.pdf.
			OtherAttachments attachments = Attachments;

			// Add to a list
			List<string> fileNamesNew = new List<string>();

			foreach (OtherAttachment attachment in attachments)
				fileNamesNew.Add(attachment.FileName);

			foreach (string fileNameToAdd in dlgOpen.FileNames)
			{
				if (!attachments.Contains(fileNameToAdd))
					fileNamesNew.Add(fileNameToAdd);
			}

			// The list is cleared only after its names have been copied out.
			attachments.Clear();

			// Sort
			fileNamesNew.Sort();

			// Insert sorted
			foreach (string fileName in fileNamesNew)
				attachments.AddNew(fileName);

			gridOtherAttachments.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		/// <summary>
		/// Removes the highlighted rows through the binding source, then resizes the columns.
		/// </summary>
		private void DeleteOtherAttachment(object sender, EventArgs e)
		{
			bindOtherAttachments.RemoveSelectedRows(gridOtherAttachments);

			gridOtherAttachments.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		#endregion

		#region [Before page leave]

		/// <summary>
		/// Leaving is blocked if the file check is cancelled, and allowed when anything is
		/// selected. Otherwise the user is asked whether to create an empty transmittal, with Yes
		/// as the default button, and the page is left only on Yes.
		/// </summary>
		public override bool BeforePageLeave()
		{
			if (!CheckFilesExist())
				return false;

			if (HasSelectedItems)
				return true;

			// Prompt to create an empty transmittal
			FormMessage form = new FormMessage();

			form.Caption = StringsCtw.NoItemsSelectedCaption;
			form.InstructionText = StringsCtw.IssueNoTransmittalItemsInstruction;
			form.MessageText = StringsCtw.IssueNoTransmittalItemsMessage;

			// Buttons
			form.IsYesVisible = true;
			form.IsNoVisible = true;

			// Default button
			form.SetAcceptButton(FormMessageStandardButton.Yes);
			form.SetIconWarning();

			// Create an empty transmittal?
			return form.ShowDialog() == DialogResult.Yes;
		}

		/// <summary>
		/// Drawings and related files count only once bound. Documents are judged by OutIssue, and
		/// any other attachment counts as a selected item.
		/// </summary>
		private bool HasSelectedItems
		{
			get
			{
				if (IsDrawingsBound)
				{
					if (OutIssue.Drawings.IsAnySelectedDwgDwfOrPdf)
						return true;
				}

				if (IsRelatedFilesBound)
				{
					if (OutIssue.RelatedFiles.IsAnySelected)
						return true;
				}

				if (OutIssue.HasSelectedDocuments)
					return true;

				if (Attachments.Count > 0)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Runs the existence check in a modal progress form. The worker's result is read after
		/// that dialog closes.
		/// </summary>
		private bool CheckFilesExist()
		{
			string[] fileNames = OutIssue.GetAllSelectedFileNames();

			FilesExistChecker worker = new FilesExistChecker(fileNames);
			FormBackgroundWorker form = new FormBackgroundWorker(worker, StringsCtw.CheckingSelectedFiles);

			form.BackColor = UISettings.TryGetThemeColour();
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog(ParentForm);

			return ReportFilesNotFound(worker.FileNamesNotFound);
		}

		/// <summary>
		/// Returns true to continue, and continues silently when no file is missing. Yes unselects
		/// the missing files, then continues. No continues with the selections unchanged. Cancel or
		/// closing keeps the user on the page. No is the default button.
		/// </summary>
		private bool ReportFilesNotFound(string[] fileNamesNotFound)
		{
			if (fileNamesNotFound.Length == 0)
				return true;

			FormMessage f = new FormMessage();

			if (fileNamesNotFound.Length == 1)
			{
				f.Caption = StringsCtw.FileNotFoundCaption;
				f.InstructionText = StringsCtw.SelectedFileNotFoundOne;
			}
			else
			{
				// For several missing files, the instruction uses a friendly name for the count
				// from NumberHelper.
				string tenFriendlyName = NumberHelper.GetZeroToTenFriendlyName(fileNamesNotFound.Length);

				f.Caption = StringsCtw.FilesNotFoundCaption;
				f.InstructionText = string.Format(StringsCtw.SelectedFileNotFoundMany, tenFriendlyName);
			}

			f.IsYesVisible = true;
			f.IsNoVisible = true;
			f.IsCancelVisible = true;
			f.DetailsText = string.Join(Environment.NewLine, fileNamesNotFound);
			f.SetAcceptButton(FormMessageStandardButton.No);
			f.SetIconInformation();

			switch (f.ShowDialog())
			{
				case DialogResult.Yes:
					OutIssue.UnselectFileNames(fileNamesNotFound);
					return true;
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Checks each file on the worker thread and reports progress with the file's name. A file
		/// whose check throws is counted as missing.
		/// </summary>
		private class FilesExistChecker : BackgroundWorker
		{
			public string[] FileNames { get; private set; }

			public string[] FileNamesNotFound { get; private set; }

			public FilesExistChecker(string[] fileNames)
			{
				FileNames = fileNames;
				WorkerReportsProgress = true;
			}

			protected override void OnDoWork(DoWorkEventArgs e)
			{
				base.OnDoWork(e);

				List<string> fileNamesNotFound = new List<string>();

				for (int index = 0; index < FileNames.Length; index++)
				{
					string fileName = FileNames[index];

					try
					{
						if (!File.Exists(fileName))
							fileNamesNotFound.Add(fileName);
					}
					catch (Exception)
					{
						fileNamesNotFound.Add(fileName);
					}

					// Multiplying before dividing keeps integer progress in step: for 3 files it
					// reports 33, 66 and 100. An empty list skips the loop, so nothing is divided
					// and FileNamesNotFound is empty.
					ReportProgress(100 * (index + 1) / FileNames.Length, fileName);
				}

				FileNamesNotFound = fileNamesNotFound.ToArray();
			}
		}

		#endregion

		#region [IHasPreviewHandler]

		/// <summary>
		/// Supplies the files for whichever preview control asks. For drawings that is the PDF path
		/// and then the DWG path; otherwise it is the current row's single path. Null comes back
		/// when nothing is current or the control is not one of the three. If building the drawing
		/// paths throws, the exception is dumped and null is returned.
		/// </summary>
		string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
		{
			if (ctlPreviewHandler == ctlPreviewHandlerDrawings)
			{
				DrawingInfo drawing = bindDrawings.Current as DrawingInfo;

				if (drawing == null)
					return null;

				try
				{
					return new string[] { drawing.PdfFileName, drawing.DwgFileName };
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
			}
			else if (ctlPreviewHandler == ctlPreviewHandlerRelatedFiles)
			{
				DrawingRevisionRelatedFileInfo file = bindRelatedFiles.Current as DrawingRevisionRelatedFileInfo;

				if (file == null)
					return null;

				return new string[] { file.FilePath };
			}
			else if (ctlPreviewHandler == ctlPreviewHandlerOtherAttachments)
			{
				OtherAttachment attachment = bindOtherAttachments.Current as OtherAttachment;

				if (attachment == null)
					return null;

				return new string[] { attachment.FileName };
			}

			return null;
		}

		/// <summary>
		/// Each preview refreshes when its binding's current row changes.
		/// </summary>
		private void OnBindDrawingsCurrentChanged(object sender, EventArgs e)
		{
			ctlPreviewHandlerMenuDrawings.HandlePreview();
		}

		private void OnBindRelatedFilesCurrentChanged(object sender, EventArgs e)
		{
			ctlPreviewHandlerMenuRelatedFiles.HandlePreview();
		}

		private void OnBindOtherAttachmentsCurrentChanged(object sender, EventArgs e)
		{
			ctlPreviewHandlerMenuOtherAttachments.HandlePreview();
		}

		#endregion
	}
}
