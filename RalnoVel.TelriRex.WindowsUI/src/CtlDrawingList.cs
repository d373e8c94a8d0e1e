/*
 * Shows one project's drawings in a grid beside a category tree, a details pane and a file
 * preview, and runs file, edit and report actions on the selected rows. The constructor first
 * trims menu items by configuration, then wires bindings, columns and context menus, which are
 * built by cloning those trimmed menus, so the order of those steps matters. BindUIAsync loads or
 * takes a drawing list and passes it through a chain of filters (redundant, tree, grid selection,
 * auto-filter columns) into the binding source. Current and GetSelectedItems read that chain, and
 * the actions, drag and drop, clipboard and reports all work from them. Save and delete
 * notifications from other views either refresh the bindings in place or rebuild the whole chain.
 */
namespace RalnoVel.TelriRex.WindowsUI
{
	using Csla.Windows;
	using Dravidor.Business;
	using Dravidor.Business.Csla;
	using Dravidor.Windows;
	using Dravidor.Windows.Base;
	using Dravidor.Windows.Csla;
	using RalnoVel.TelriRex.Business;
	using RalnoVel.TelriRex.WindowsUI.Properties;
	using Dravidor.Cooperative.Business;
	using Dravidor.Cooperative.WindowsUI;
	using CtR = RalnoVel.TelriRex.Reports;
	using System.Windows.Forms;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// Drawing summary description.
	/// </summary>
	public class CtlDrawingList : UserControlBaseOnObjectXyz, IHasPreviewHandler, IHasReportContext
	{
		/// <summary>
		/// Created in the constructor from the report button and tooltip. BindUIAsync re-attaches
		/// its menu to the grid after every rebind, because the grid's data source changes each
		/// time.
		/// </summary>
		ReportHelper m_reportHelper;
		/// <summary>
		/// First stage of the filter chain, wrapping DrawingList directly. It stays null until the
		/// first BindUIAsync, so ApplyIsRedundantFilter checks it. The footer total is read from
		/// its Count.
		/// </summary>
		FilterableBindingList<DrawingInfo> m_filterIsRedundant;
		/// <summary>
		/// Second stage, returned by the category tree when it loads over the redundant filter. The
		/// tree menu's editor entry takes its ids from here, not from the grid selection.
		/// </summary>
		FilterableBindingList<DrawingInfo> m_filterTree;
		/// <summary>
		/// Drag-start area around a right-button press on a grid row, centred on the press point.
		/// Rectangle.Empty means no drag is pending. Any other press and every mouse-up reset it.
		/// </summary>
		Rectangle m_dragBoxFromMouseDown;

		/// <summary>
		/// Actions routed through DoAction, which asks once for confirmation and then dispatches to
		/// the matching handler. Each value needs a case in DoAction and a verb in GetVerb.
		/// </summary>
		private enum ActionToDo
		{
			Edit,
			OpenDwg,
			OpenDwgInNewInstance,
			OpenDwgWith,
			OpenPdf,
			OpenDwf,
			Open,
			PrintDwg,
			PrintPdf,
			PrintDwf,
		}

		/// <summary>
		/// The id of the project we are using, for loading or searching the category tree.
		/// </summary>
		/// <value>The project id.</value>
		public Guid ProjectId { get; private set; }

		/// <summary>
		/// Gets the drawing list.
		/// </summary>
		/// <value>The drawing list.</value>
		public DrawingList DrawingList { get; private set; }

		private Project m_project = null;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CtlDrawingList"/> class.
		/// </summary>
		public CtlDrawingList() : base()
		{
			// InitializeComponent must run first, because every step below uses the controls and
			// menus it creates.
			InitializeComponent();
			// Menu trimming happens before SetUpContextMenus, which clones menuOpen, menuPrint and
			// menuMore, so removed items never reach the grid menu. Errors in this block are only
			// logged, and construction continues.
			try
			{
				if (!Configuration.Instance.EnableDwfOptions)
				{
					this.menuOpen.Items.Remove(this.menuOpenDwf);
					this.menuPrint.Items.Remove(this.menuPrintDwf);
				}
				// With this setting on, the grid's own double-click handling is turned off and a
				// double-click is handled by OnGridCellMouseDoubleClick, which runs Open through
				// DoAction.
				if (UISettings.Instance.OpenDrawingFileOnDoubleClick)
				{
					this.grid.HandleCellMouseDoubleClick = false;
					this.grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
				}
				SetUpSteelDetailerReports(); // KiSS and Bolt
			}
			catch (Exception ex) { ex.Dump(); }

			// These set-up calls are outside the try block, so an exception here propagates out of
			// the constructor.
			SetUpBindings();
			SetUpGridColumns();
			SetUpContextMenus();
			SetUpTreeContextMenu();

			SetGrid(this.grid);
			m_reportHelper = new ReportHelper(btnCreateReport, toolTip);
			grid.ColumnHeadersHeight = grid.RowTemplate.Height;
			// A middle-click on a tree node opens that category in a new window, through
			// OnTreeMouseUp.
			this.ctlCategoryTree.tree.MouseUp += OnTreeMouseUp;
		}

		/// <summary>
		/// Both labels follow bindList's current item. Each change of current item also refreshes
		/// the preview through OnCurrentChanged.
		/// </summary>
		private void SetUpBindings()
		{
			this.txtNumber.BindText(this.bindList, DrawingInfo.NumberProperty);
			this.txtCategory.BindText(this.bindList, SelectableCategoryReadOnlyBase<DrawingInfo>.CategoryTreeProperty);
			this.bindList.CurrentChanged += OnCurrentChanged;
		}

		/// <summary>
		/// The details pane and the saved checkbox states are set up at load, not in the
		/// constructor. If loading changes chkShowRedundant, its CheckedChanged handler runs
		/// ApplyIsRedundantFilter, which returns early when no list has been bound yet.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetUpDetailsPane();
			SettingsCheckBox.TryLoadIsChecked(this.chkShowRedundant);
			SettingsCheckBox.TryLoadIsChecked(this.chkShowTree);
		}

		public override string HelpKeyword
		{
			get { return "drawing"; }
		}

		/// <summary>
		/// True from just after the tree's BeforeBindUI until the finally block of BindUIAsync,
		/// including when loading fails.
		/// </summary>
		public bool IsLoading { get; private set; }

		/// <summary>
		/// Binds from an already-loaded list so no reload is needed. A non-empty tree path is
		/// selected after binding, so the tree must already hold the nodes built from that list.
		/// </summary>
		public async Task BindUIAsync(DrawingList clonedDrawingList, string treeNodeFullPathToSelect)
		{
			// The project id is taken from the list itself, so the control switches to the project
			// of the list it was given.
			await this.BindUIAsync(clonedDrawingList.ProjectId, clonedDrawingList);
			if (!String.IsNullOrEmpty(treeNodeFullPathToSelect))
				this.ctlCategoryTree.tree.SelectNode(treeNodeFullPathToSelect);
		}

		/// <summary>
		/// Rebuilds the whole filter chain: redundant filter, then tree filter, then the grid's
		/// selection filter, then auto-filter columns, then the binding source. Each stage wraps
		/// the one before it, so the order cannot change. Controls are disabled while loading and
		/// are always re-enabled in the finally block, even when loading fails.
		/// </summary>
		public async Task BindUIAsync(Guid projectId, DrawingList clonedDrawingList = null, bool awaitSecondaryData = false)
		{
			// ProjectId is set before anything can throw, so later reloads, deletes and reports
			// target this project even if the load fails.
			this.ProjectId = projectId;
			// The top details panel is collapsed to zero height while loading, so its height is
			// saved here and put back in the finally block.
			int pnlDetailsTopHeight = this.pnlDetailsTop.Height;
			try
			{
				this.ctlCategoryTree.BeforeBindUI(this.bindList, this.grid);
				this.IsLoading = true;
				// The current item is read before the list is replaced so the same drawing can be
				// re-selected by Id afterwards.
				DrawingInfo selectedItem = this.Current;
				// The toolbar and grid area are disabled, so no action can run against a
				// half-built chain.
				this.pnlTop.Enabled = false;
				this.splitPreview.Enabled = false;
				this.grid.IsLoading = true;
				this.pnlDetailsTop.Height = 0;
				this.pnlDetailsBottom.Visible = false;
				// The preview is unloaded while the list is replaced. A later change of current
				// item loads it again through OnCurrentChanged.
				this.ctlPreviewHandler.UnloadPreviewHandler();

				// A list passed in by the caller is used as it stands. Reusing its existing
				// selection is left to the caller.
				if (clonedDrawingList != null)
					this.DrawingList = clonedDrawingList;
				else
				{
					// The old list is kept so its item selection can be copied onto the freshly
					// loaded list.
					DrawingList oldDrawingList = this.DrawingList;
					// The busy animation is shown on the parent control. The using block ends it,
					// and it also ends when a load throws.
					using (new EllipsisAnimator(this.Parent))
					{
						// The list is loaded from the project's configuration, which is fetched
						// first from the id.
						var projectConfig = await ProjectConfig.GetProjectConfigAsync(projectId);
						this.DrawingList = await DrawingList.GetListAsync(projectConfig);
						// Secondary data is awaited inside the busy animation only when the caller
						// asks for it, as Reload does. Otherwise it loads later without being
						// awaited.
						if (awaitSecondaryData) await TryLoadSecondaryDataAsync();
					}
					// Runs after the animation ends. On the very first load oldDrawingList is
					// still null.
					this.DrawingList.SelectItems(oldDrawingList);
				}
				// A new redundant filter is built on every bind, so the earlier filter objects and
				// every stage wrapped around them are dropped.
				this.m_filterIsRedundant = new FilterableBindingList<DrawingInfo>(DrawingList);
				// The tree is not loaded here because LoadTree on the next line builds it with the
				// binding source. The filter is applied again after binding, which keeps the list
				// filtered by the current checkbox state once the chain is connected.
				ApplyIsRedundantFilter(false);
				this.m_filterTree = this.ctlCategoryTree.LoadTree(this.bindList, this.m_filterIsRedundant);
				// Third stage, created by the grid over the tree filter.
				FilterableBindingList<DrawingInfo> filterSelected = this.grid.CreateFilter(this.m_filterTree);
				IList<DrawingInfo> filterAuto = GridDrawing.BindAutoFilterColumns(this.grid, filterSelected);
				// The binding source is connected to the outermost stage, so Current, the labels,
				// the details pane and the grid all see drawings after every filter.
				this.bindList.BindUI(filterAuto, DrawingInfo.JobNumberProperty, this.grid, this.searchBox);
				ApplyIsRedundantFilter(false);
				// The footer total counts drawings after the redundant filter only. It ignores the
				// tree, search and auto filters.
				this.gridFooter.Total = this.m_filterIsRedundant.Count;
				// The report menu is re-attached to the rebuilt grid source.
				this.m_reportHelper.SetUpMenuAndClickEvent(this.grid);
				this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

				this.ctlCategoryTree.AfterBindUI(this.bindList, this.grid);
				// Restores the selection by Id because the item objects may belong to the replaced
				// list.
				if (selectedItem != null) this.bindList.SetPosition(selectedItem.Id);
				// Not awaited, so the grid appears before out-issue numbers and secondary data
				// arrive. This method shows its own errors.
				if (!awaitSecondaryData) TryLoadSecondaryDataAsync();
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			finally
			{
				// Undoes the loading state. AutoSizePnlDetailsTop then recalculates the top panel
				// height from txtCategory, so it replaces the restored saved height.
				this.pnlDetailsBottom.Visible = true;
				this.pnlDetailsTop.Height = pnlDetailsTopHeight;
				this.grid.IsLoading = false;
				this.splitPreview.Enabled = true;
				this.pnlTop.Enabled = true;
				this.IsLoading = false;
				this.AutoSizePnlDetailsTop();
			}
		}

		/// <summary>
		/// Fills extra columns after the main list is shown. The bindings are then reset so the
		/// grid redraws, and column widths may only grow.
		/// </summary>
		private async Task TryLoadSecondaryDataAsync()
		{
			// Returns when called before any list has been loaded.
			if (this.DrawingList == null) return;
			try
			{
				// Out-issue numbers load first. If they throw, the other secondary data is skipped
				// and the error is shown.
				await this.DrawingList.LoadOutIssueNumbersAsync();
				await this.DrawingList.LoadDrawingSecondaryDataAsync();
				// ResetBindings(false) redraws values only, because the columns and property set
				// are unchanged.
				this.bindList.ResetBindings(false);
				this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
		}

		/// <summary>
		/// When the checkbox is unchecked, only drawings whose IsRedundant is false are kept. When
		/// it is checked, the filter is removed. It does nothing before the first bind creates the
		/// filter.
		/// </summary>
		private void ApplyIsRedundantFilter(bool loadTree = true)
		{
			if (this.m_filterIsRedundant == null) return;

			// Example: with the box unchecked, a list of 10 drawings of which 3 are redundant
			// passes 7 on, and LoadTree sets the footer total to 7.
			if (this.chkShowRedundant.Checked)
				this.m_filterIsRedundant.RemoveFilter();
			else
				this.m_filterIsRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);

			// BindUIAsync passes false because it builds the tree itself right after. The checkbox
			// handler uses the default true to rebuild the tree from the newly filtered list.
			if (loadTree) LoadTree();
		}

		/// <summary>
		/// Handler for chkShowRedundant.CheckedChanged.
		/// </summary>
		private void ApplyRedundantFilter(Object sender, EventArgs e)
		{
			ApplyIsRedundantFilter();
		}

		/// <summary>
		/// Reloads only the tree from the redundant-filtered list and keeps the existing binding
		/// chain. It assumes BindUIAsync has already run.
		/// </summary>
		private void LoadTree()
		{
			// The footer total is refreshed here as well, because it comes from the redundant
			// filter.
			this.gridFooter.Total = this.m_filterIsRedundant.Count;
			this.ctlCategoryTree.LoadTree(this.m_filterIsRedundant);
		}

		/// <summary>
		/// Null when bindList has no current item, for example when every drawing is filtered out.
		/// </summary>
		private DrawingInfo Current
		{
			get { return this.bindList.Current as DrawingInfo; }
		}

		/// <summary>
		/// Returns the selected grid rows ordered by drawing number, so actions, reports and
		/// attachments follow number order rather than selection order.
		/// </summary>
		private DrawingInfo[] GetSelectedItems()
		{
			// Rows come from the grid selection, not from bindList.Current, so the current row is
			// included only when it is selected. Example: selecting number 20 and then 10 returns
			// 10, then 20.
			var selectedItems = grid.GetSelectedDataBoundItems<DrawingInfo>();
			var reportRows =
				from d in selectedItems
				orderby d.Number
				select d;

			return reportRows.ToArray();
		}

		private Guid[] GetSelectedIds()
		{
			var reportRows = this.GetSelectedItems();
			// Ids keep the same number order as GetSelectedItems.
			return reportRows.GetIds();
		}

		/// <summary>
		/// Maps each action to the verb shown in the confirmation dialog. Any action not listed
		/// gets an empty verb.
		/// </summary>
		private string GetVerb(ActionToDo action)
		{
			switch (action)
			{
				case ActionToDo.Edit: return Dravidor.Business.StringsBiz.Edit;
				// All open actions share one verb, so the dialog text does not tell DWG, PDF or
				// DWF apart.
				case ActionToDo.OpenDwg:
				case ActionToDo.OpenDwgInNewInstance:
				case ActionToDo.OpenPdf:
				case ActionToDo.OpenDwf:
				case ActionToDo.Open: return Dravidor.Business.StringsBiz.Open;
				case ActionToDo.OpenDwgWith: return Dravidor.Business.StringsBiz.OpenWith;
				case ActionToDo.PrintDwg:
				case ActionToDo.PrintPdf:
				case ActionToDo.PrintDwf: return Dravidor.Business.StringsBiz.Print;
				default: return String.Empty;
			}
		}

		/// <remarks>
		/// Edit(), OpenDwg(), OpenDwgInNewInstance(), OpenPdf(), OpenDwf() and PrintDwg() all call this method, 
		/// so that if several drawings are selected, the user is asked only once.
		/// </remarks>
		private void DoAction(ActionToDo action)
		{
			// Both the whole selection and the current row are read, because the dialog lets the
			// user choose between them.
			DrawingInfo[] drawings = this.GetSelectedItems();
			DrawingInfo drawing = this.Current;
			string verb = this.GetVerb(action);
			// Yes acts on all selected drawings and No on the current one only. Any other result
			// returns without acting.
			DialogResult DialogResult = UIHelper.ShowConfirmMultipleItems(verb, drawings.Length, StringsScb.Drawings, drawing);
			switch (DialogResult)
			{
				case DialogResult.Yes:
					break;
				case DialogResult.No:
					// If no row is current, this array holds a single null. The handlers below do
					// not check for null.
					drawings = new DrawingInfo[] { drawing };
					break;
				default:
					return;
			}
			// Each handler receives the chosen array and loops over it.
			switch (action)
			{
				case ActionToDo.Edit:
					this.Edit(drawings);
					break;
				case ActionToDo.OpenDwg:
					this.OpenDwgs(drawings);
					break;
				case ActionToDo.OpenDwgInNewInstance:
					this.OpenDwgsInNewInstance(drawings);
					break;
				case ActionToDo.OpenDwgWith:
					this.OpenDwgsWith(drawings);
					break;
				case ActionToDo.OpenPdf:
					this.OpenPdfs(drawings);
					break;
				case ActionToDo.OpenDwf:
					this.OpenDwfs(drawings);
					break;
				case ActionToDo.Open:
					this.Open(drawings);
					break;
				case ActionToDo.PrintDwg:
					this.PrintDwgs(drawings);
					break;
				case ActionToDo.PrintPdf:
					this.PrintPdfs(drawings);
					break;
				case ActionToDo.PrintDwf:
					this.PrintDwfs(drawings);
					break;
			}
		}

		private void Edit(DrawingInfo[] drawings)
		{
			// Each drawing opens its own editor through FormMain.
			if (drawings.Length == 0) return;
			foreach (DrawingInfo drawing in drawings)
				FormMain.Instance.EditDrawing(drawing.Id);
		}

		private void Edit(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.Edit);
		}

		/// <summary>
		/// Unlike Edit, this skips DoAction's confirmation and sends every selected id, in number
		/// order, to one editor.
		/// </summary>
		private void EditWithMultipleDrawingsEditor(Object sender, EventArgs e)
		{
			var selectedItems = this.GetSelectedItems();
			var selectedIds = selectedItems.GetIds();
			FormMain.Instance.EditDrawings(this.ProjectId, selectedIds);
		}

		/// <summary>
		/// Reads the tree-filtered list, so the search box, grid selection and auto-filter columns
		/// do not narrow it. The redundant filter still applies.
		/// </summary>
		private void EditByCategoryWithMultipleDrawingsEditor(Object sender, EventArgs e)
		{
			var selectedIds = this.m_filterTree.GetIds();
			FormMain.Instance.EditDrawings(this.ProjectId, selectedIds);
		}

		private void OpenDwg(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.OpenDwg);
		}

		private void OpenDwgs(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryOpen(drawing.DwgFileName);
		}

		/// <summary>
		/// Both this menu handler and the Ctrl+Shift+O shortcut reach DoAction with
		/// OpenDwgInNewInstance.
		/// </summary>
		private void OpenDwgInNewAutoCADInstance(Object sender, EventArgs e)
		{
			this.OpenDwgInNewAutoCADInstance();
		}

		private void OpenDwgInNewAutoCADInstance()
		{
			DoAction(ActionToDo.OpenDwgInNewInstance);
		}

		/// <summary>
		/// With nothing selected, AutoCAD is started without a file, so the action still opens an
		/// empty instance.
		/// </summary>
		private void OpenDwgsInNewInstance(DrawingInfo[] drawings)
		{
			// Does nothing when the main form is not available.
			if (FormMain.Instance == null) return;
			if (drawings.Length > 0)
			{
				foreach (DrawingInfo drawing in drawings)
					FormMain.Instance.StartAutoCAD(drawing.DwgFileName);
			}
			else
				FormMain.Instance.StartAutoCAD();
		}

		private void OpenPdf(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.OpenPdf);
		}

		private void OpenPdfs(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryOpen(drawing.PdfFileName);
		}

		private void OpenDwf(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.OpenDwf);
		}

		private void OpenDwfs(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryOpen(drawing.DwfFileName);
		}

		private void OpenDwgWith(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.OpenDwgWith);
		}

		/// <summary>
		/// TryOpenAs is used so the user can pick the program, matching the menu's Open With
		/// tooltip.
		/// </summary>
		private void OpenDwgsWith(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryOpenAs(drawing.DwgFileName);
		}

		/// <summary>
		/// Opening through CtUIHelper is used only when a PDF exists, since it lets the choice fall
		/// between DWG and PDF. A failure on one drawing is shown and the loop moves on to the
		/// rest.
		/// </summary>
		private void Open(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
			{
				try
				{
					if (drawing.PdfExists)
						CtUIHelper.OpenDwgOrPdf(drawing, drawing.DwgFileName, drawing.PdfFileName);
					else
						ProcessHelper.TryOpen(drawing.DwgFileName);
				}
				catch (Exception ex) { FormMessage.ShowError(ex); }
			}
		}

		/// <summary>
		/// Drawings are deleted one at a time. The first failure stops the loop, and drawings
		/// already deleted stay deleted. The list reloads whether or not the deletes succeeded.
		/// </summary>
		private async void Delete(Object sender, EventArgs e)
		{
			// Uses the grid selection in grid order, not GetSelectedItems, and skips DoAction. The
			// delete confirmation is the only prompt.
			DrawingInfo[] drawings = this.grid.GetSelectedDataBoundItems<DrawingInfo>();
			if (!UIHelper.ShowConfirmDeleteMessageBox<DrawingInfo>(drawings))
				return;
			try
			{
				foreach (DrawingInfo drawing in drawings)
				{
					// Each delete is awaited before the next, so its notification and window close
					// follow that drawing alone.
					await Drawing.DeleteDrawingAsync(drawing.Id);
					// Raised with this control as sender, so this control's own OnObjectDeleted
					// ignores it and the list is reloaded only once, below.
					ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Drawing), drawing.Id);
					// Any open window for the deleted drawing is closed.
					FormMain.Close(drawing.Id);
				}
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			// Not awaited, so the handler returns while the reload runs. BindUIAsync shows its own
			// errors.
			Task ignored = this.BindUIAsync(this.ProjectId);
		}

		private void EmailFile(Object sender, EventArgs e)
		{
			DrawingInfo[] drawings = this.GetSelectedItems();
			// Returns without showing the dialog when nothing is selected.
			if (drawings.Length == 0) return;
			// The OK, Yes and Retry buttons are reused as DWG only, PDF only and DWG and PDF. The
			// switch below relies on that mapping.
			bool includeDwg = false;
			bool includePdf = false;
			FormMessage formType = new FormMessage();
			formType.Caption = StringsCtw.EmailDrawingsCaption;
			formType.InstructionText = StringsCtw.EmailDrawingsInstruction;
			formType.IsOKVisible = true;
			formType.IsYesVisible = true;
			formType.IsRetryVisible = true;
			formType.IsCancelVisible = true;
			formType.SetButtonText(FormMessageStandardButton.OKButton, StringsCtw.DwgOnly);
			formType.SetButtonText(FormMessageStandardButton.YesButton, StringsCtw.PdfOnly);
			formType.SetButtonText(FormMessageStandardButton.RetryButton, StringsCtw.DwgAndPdf);
			// PDF only is the default button.
			formType.SetAcceptButton(FormMessageStandardButton.YesButton);
			switch (formType.ShowDialog())
			{
				case DialogResult.OK:
					includeDwg = true;
					break;
				case DialogResult.Yes:
					includePdf = true;
					break;
				case DialogResult.Retry:
					includeDwg = true;
					includePdf = true;
					break;
				case DialogResult.Cancel:
					return;
			}
			// Attachments from all drawings are collected first, then a single mail window is
			// shown.
			MapiHelper mapiHelper = new MapiHelper();
			try
			{
				foreach (DrawingInfo drawing in drawings)
				{
					// Files that are missing are skipped, so the mail may go out with fewer
					// attachments, or with none.
					if (includeDwg && File.Exists(drawing.DwgFileName)) mapiHelper.AddAttachment(drawing.DwgFileName);
					if (includePdf && drawing.PdfExists) mapiHelper.AddAttachment(drawing.PdfFileName);
				}
				mapiHelper.SendMailPopup(null, null);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
		}

		private async void Reload(object sender, EventArgs e)
		{
			// Awaits the secondary data inside the busy animation, so the grid is complete when
			// the animation ends.
			await this.BindUIAsync(this.ProjectId, awaitSecondaryData: true);
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// The button and row check is done first. Open then goes through DoAction, so the user
			// is still asked when several rows are selected.
			if (e.IsMouseButtonLeftAndRowIndexData())
				DoAction(ActionToDo.Open);
		}

		private void PrintDwg(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.PrintDwg);
		}

		private void PrintDwgs(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryPrint(drawing.DwgFileName);
		}

		private void PrintPdf(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.PrintPdf);
		}

		private void PrintPdfs(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryPrint(drawing.PdfFileName);
		}

		private void PrintDwf(Object sender, EventArgs e)
		{
			DoAction(ActionToDo.PrintDwf);
		}

		private void PrintDwfs(DrawingInfo[] drawings)
		{
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryPrint(drawing.DwfFileName);
		}

		/// <summary>
		/// Only drawings that have a PDF are put into the binder. Drawings without one are left out
		/// without any notice.
		/// </summary>
		private void CreatePdfBinderAndPrint(Object sender, EventArgs e)
		{
			var drawings = this.GetSelectedItems();
			var pdfs =
				from d in drawings
				where d.PdfExists
				select d.PdfFileName;
			string folder = this.TryGetProjectFolder();
			CtUIHelper.TryCombinePdfsAndPrint(pdfs, true);
		}

		private void OpenFileLocation(Object sender, EventArgs e)
		{
			var drawings = this.GetSelectedItems();
			foreach (DrawingInfo drawing in drawings)
				ProcessHelper.TryOpenFileLocation(drawing.DwgFileName);
		}

		private void CreatePdfBinder(Object sender, EventArgs e)
		{
			var drawings = this.GetSelectedItems();
			var pdfs =
				from d in drawings
				where d.PdfExists
				select d.PdfFileName;
			string folder = this.TryGetProjectFolder();
			// The project folder, or null, is passed as the save dialog's starting folder.
			CtUIHelper.TryCombinePdfsAndOpenWithSaveDialog(pdfs, folder);
		}

		/// <summary>
		/// Returns null if the project folder cannot be found, and the save dialog then opens
		/// without a starting folder.
		/// </summary>
		private string TryGetProjectFolder()
		{
			FolderAF folder;
			try
			{
				// Any exception from the lookup is caught and turned into null.
				folder = ProjectBase.GetProjectFolder(this.ProjectId);
				return folder.FolderPath;
			}
			catch { return null; }
		}

		public ReportContext ReportContext
		{
			get
			{
				// The report context gets both the full drawing list and the selected items in
				// number order.
				object[] objects = this.GetSelectedItems();
				return new ReportContext(this.DrawingList, objects);
			}
		}

		private void DuplicateViewInNewWindow(System.Object sender, System.EventArgs e)
		{
			this.DuplicateViewInNewWindow();
		}

		/// <summary>
		/// The root node and a missing node both give an empty path, so the new window shows the
		/// whole list.
		/// </summary>
		private void DuplicateViewInNewWindow(TreeNode node = null)
		{
			// The menu handler passes no node, so the tree's selected node is used. The
			// middle-click handler passes the node under the mouse.
			if (node == null) node = this.ctlCategoryTree.tree.SelectedNode;
			string treeNodeFullPathToSelect = String.Empty;
			if (node != null && node != ctlCategoryTree.tree.Nodes[0])
				treeNodeFullPathToSelect = node.FullPath;
			// FullPath is the same form that the list overload of BindUIAsync passes to
			// SelectNode.
			FormMain.Instance.ShowDrawingList(this.DrawingList, treeNodeFullPathToSelect);
		}

		private async void AddNewTagToSelectedDrawings(Object sender, EventArgs e)
		{
			// Uses the grid's own selected ids, not GetSelectedItems, so no number order is
			// applied.
			var drawingIds = this.grid.GetSelectedIds();
			if (drawingIds.Length == 0) return;
			// Tags are limited to 100 characters by the edit form.
			var form = new FormStringEdit(StringsCtw.AddNewTagCaption, String.Empty, 100);
			if (form.ShowDialog() != DialogResult.OK) return;
			String tag = form.Value;
			try
			{
				// The list is rebound only after the tag call succeeds. A failure shows the error
				// and leaves the grid as it was.
				await Drawing.AddNewTagAsync(tag, drawingIds);
				Task ignored = this.BindUIAsync(this.ProjectId);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
		}

		private void RevDownDrawings(object sender, EventArgs e)
		{
			// Works on a whole job picked in the dialog, not on the selected drawings. Closing the
			// dialog or picking nothing returns before any work.
			FormJobSelect formSelectJob = new FormJobSelect(this.ProjectId);
			if (formSelectJob.ShowDialog() != DialogResult.OK) return;
			if (formSelectJob.Selected == null) return;
			DrawingRevDown.TryRevDown(formSelectJob.Selected.Id);
			// Rebinds after TryRevDown returns, without checking its result.
			Task ignored = this.BindUIAsync(this.ProjectId);
		}

		private void MoveDwgFiles(object sender, EventArgs e)
		{
			// Get Destination Job.
			FormJobSelect formSelectJob = new FormJobSelect(this.ProjectId);
			if (formSelectJob.ShowDialog() != DialogResult.OK) return;
			if (formSelectJob.Selected == null) return;
			// The move happens inside FormDrawingsMove. This control only rebinds when that form
			// returns OK.
			FormDrawingsMove form = new FormDrawingsMove(formSelectJob.Selected.Id);
			if (form.ShowDialog() != DialogResult.OK) return;
			Task ignored = this.BindUIAsync(this.ProjectId);
		}

		private void UpdateJobId(Object sender, EventArgs e)
		{
			Guid[] ids = this.grid.GetSelectedIds();
			if (ids.Length == 0) return;
			FormJobSelect form = new FormJobSelect(this.ProjectId);
			if (form.ShowDialog() != DialogResult.OK) return;
			JobInfo selectedItem = form.Selected;
			if (selectedItem == null) return;
			try
			{
				// Moves all selected records to the chosen job in one call. Errors are shown.
				Drawing.UpdateJobId(selectedItem.Id, ids);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
		}

		private void ShowDrawingTemplates(Object sender, EventArgs e)
		{
			FormMain.Instance.ShowDrawingTemplateList(this.ProjectId);
		}

		/// <summary>
		/// Caches the project after the first successful load. A failed load returns null and is
		/// tried again on the next call.
		/// </summary>
		private async Task<Project> TryGetProjectAsync()
		{
			try
			{
				if (m_project == null)
					m_project = await Project.GetProjectAsync(this.ProjectId);
				return m_project;
			}
			catch (Exception ex) { ex.Dump(); return null; }
		}

		/// <summary>
		/// Removes the steel-detailing items from the More menu unless they are enabled. This must
		/// run before SetUpContextMenus, which copies that menu.
		/// </summary>
		private void SetUpSteelDetailerReports()
		{
			if (Configuration.Instance.EnableSteelDetailerOptions)
				return;
			var items = this.menuMore.Items;
			items.Remove(this.menuMore_4); // Separator.
			items.Remove(this.menuCreateBoltReport);
			items.Remove(this.menuCreateKissReport);
			items.Remove(this.menuCreatePaySheetReport);
			items.Remove(this.menuCreateMarkNumberTrackingSheet);
		}

		private void CreateBoltReport(Object sender, EventArgs e)
		{
			// Started without awaiting. The async method catches its own errors and clears its
			// status.
			Task ignored = this.TryCreateBoltReportAsync();
		}

		private async Task TryCreateBoltReportAsync()
		{
			// The status spinner is added to the footer before any work and removed at the end.
			var ctl = this.AddStatus(CtR.StringsCtr.CreatingBoltReport);
			try
			{
				// The project is loaded again for each report run.
				var project = await Project.GetProjectAsync(this.ProjectId);
				Guid[] drawingIds = this.GetSelectedIds();
				string fileName = default;
				// The report is built on a worker thread so the UI stays responsive. The project
				// and the ids are read beforehand on the UI thread.
				await Task.Run(() => { fileName = CtR.BoltReports.Data.CreateXlsx(project, drawingIds); });
				ProcessHelper.TryOpen(fileName);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			// Always runs, because exceptions are caught above. This keeps the spinner from being
			// left in the footer.
			this.RemoveStatus(ctl);
		}

		/// <summary>
		/// Each running report adds its own status control, so several can show at once.
		/// </summary>
		private CtlStatus AddStatus(string status)
		{
			var ctl = new CtlStatus();
			ctl.Dock = DockStyle.Left;
			ctl.SetStatusAndShowProgressSpinner(status);
			this.gridFooter.Controls.Add(ctl);
			ctl.BringToFront();
			return ctl;
		}

		/// <summary>
		/// Must get the control returned by AddStatus, because only that one is removed.
		/// </summary>
		private void RemoveStatus(CtlStatus ctl)
		{
			ctl.ClearStatusAndHideProgressSpinner();
			this.gridFooter.Controls.Remove(ctl);
		}

		private void CreateKissReport(Object sender, EventArgs e)
		{
			Task ignored = this.TryCreateKissReportAsync();
		}

		private async Task TryCreateKissReportAsync()
		{
			var ctl = this.AddStatus(CtR.StringsCtr.CreatingKissReport);
			try
			{
				var project = await Project.GetProjectAsync(this.ProjectId);
				DrawingInfo[] drawings = this.GetSelectedItems();
				string[] fileNames = default;
				// This builder gets the selected drawings themselves, not their ids, and may
				// return several files.
				await Task.Run(() => { fileNames = CtR.MaterialListing.Data.CreateKissReport(project, drawings); });
				// Each distinct folder is opened only once, even when several report files share
				// it.
				if (fileNames != null && fileNames.Length > 0)
				{
					List<String> folders = new List<string>();
					foreach (String fileName in fileNames)
					{
						String folder = Path.GetDirectoryName(fileName);
						// Example: files C:\a\1.xlsx, C:\a\2.xlsx and C:\b\3.xlsx open folders
						// C:\a and C:\b once each.
						if (folders.Contains(folder)) continue;
						ProcessHelper.TryOpenFileLocation(folder);
						folders.Add(folder);
					}
				}
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			this.RemoveStatus(ctl);
		}

		private void CreateItemNumberPaySheetReport(Object sender, EventArgs e)
		{
			Task ignored = this.TryCreateItemNumberPaySheetReportAsync();
		}

		private async Task TryCreateItemNumberPaySheetReportAsync()
		{
			// Both dialogs run before the status control is added, so leaving the options dialog
			// also ends without touching the footer.
			var formOptions = new FormMaterialListPaySheetOptionEdit();
			if (formOptions.ShowDialog() != DialogResult.OK) return;
			var formType = new FormMessage { IsYesVisible = true, IsNoVisible = true, IsCancelVisible = true, };
			formType.Caption = CtR.StringsCtr.ReportType.ToTitleCase();
			formType.InstructionText = CtR.StringsCtr.SelectMaterialListPaySheetReportTypeInstruction;
			formType.SetButtonText(FormMessageStandardButton.YesButton, CtR.StringsCtr.Detail);
			formType.SetButtonText(FormMessageStandardButton.NoButton, CtR.StringsCtr.Summary);
			formType.SetAcceptButton(FormMessageStandardButton.YesButton);
			// Yes means a Detail report and No means a Summary report. Cancel, or closing the
			// dialog, stops before any status is shown.
			if (formType.ShowDialog() == DialogResult.Cancel) return;
			CtR.MaterialListing.Data.ReportType reportType = (formType.DialogResult == DialogResult.Yes) ?
				CtR.MaterialListing.Data.ReportType.Detail : CtR.MaterialListing.Data.ReportType.Summary;
			var ctl = this.AddStatus(CtR.StringsCtr.CreatingPaySheetReport);
			try
			{
				var project = await Project.GetProjectAsync(this.ProjectId);
				Guid[] drawingIds = this.GetSelectedIds();
				string fileName = default;
				// The options chosen in the first dialog are read on the worker thread after that
				// dialog has closed.
				await Task.Run(() => { fileName = CtR.MaterialListing.Data.CreatePaySheetCsv(formOptions.MaterialListPaySheetOption, project, drawingIds, reportType); });
				ProcessHelper.TryOpen(fileName);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			this.RemoveStatus(ctl);
		}

		private void CreateMarkNumberTrackingSheetReport(Object sender, EventArgs e)
		{
			Task ignored = this.TryCreateMarkNumberTrackingSheetAsync();
		}

		private async Task TryCreateMarkNumberTrackingSheetAsync()
		{
			var ctl = this.AddStatus(CtR.StringsCtr.CreatingMarkNumberTrackingSheet);
			try
			{
				var project = await Project.GetProjectAsync(this.ProjectId);
				Guid[] drawingIds = this.GetSelectedIds();
				string fileName = default;
				await Task.Run(() => { fileName = CtR.MaterialListing.Data.CreateMarkNumberTrackingSheet(project, drawingIds: drawingIds); });
				// Both the new file and its folder are opened.
				ProcessHelper.TryOpen(fileName);
				ProcessHelper.TryOpenFileLocation(fileName);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
			this.RemoveStatus(ctl);
		}

		/// <summary>
		/// Passes through the category tree's Category value.
		/// </summary>
		public string Category
		{
			get { return this.ctlCategoryTree.Category; }
		}

		/// <summary>
		/// Empties the tree menu and puts the items back after an inserted editor item and a
		/// separator, so that the new entry comes first.
		/// </summary>
		private void SetUpTreeContextMenu()
		{
			ContextMenuStrip ctlCategoryTreeMenu = this.ctlCategoryTree.menu;
			ToolStripItemCollection items = ctlCategoryTreeMenu.Items;

			// Remove all ToolStripItems into collection ...
			ToolStripItem[] array = new ToolStripItem[items.Count];
			// Copying to an array first lets the original items be added back after Clear.
			items.CopyTo(array, 0);
			items.Clear();

			// Add items back in desired order ...
			ToolStripItem itemOpenTree = items.Add(StringsCtw.OpenMultipleDrawingsEditor, this.btnEdit.Image, new EventHandler(this.EditByCategoryWithMultipleDrawingsEditor));
			// A "-" entry is added as a separator between the new item and the original ones.
			ToolStripItem ignored1 = items.Add("-");
			items.AddRange(array);
		}

		private void OnShowTreeCheckedChanged(Object sender, EventArgs e)
		{
			// Collapsing Panel1 hides the tree. The checkbox state is restored from settings in
			// OnLoad.
			this.splitTree.Panel1Collapsed = !this.chkShowTree.Checked;
			// Set splitDetails.Panel1.Padding.Left so that the image aligns perfectly with the breadcrumb files button.
			int left = this.chkShowTree.Checked ? 1 : 0;
			Padding padding = this.splitDetails.Panel1.Padding;
			this.splitDetails.Panel1.Padding = new Padding(left, padding.Top, padding.Right, padding.Bottom);
		}

		private void OnTreeMouseUp(Object sender, MouseEventArgs e)
		{
			// Only the middle button acts. A click on empty space finds no node and does nothing.
			if (e.Button == MouseButtons.Middle)
			{
				TreeNode node = this.ctlCategoryTree.tree.GetNodeAt(e.X, e.Y);
				if (node != null) this.DuplicateViewInNewWindow(node);
			}
		}

		private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A middle-click only moves the current cell. A right-click inside a row starts
			// tracking a possible drag. Any other press clears that tracking.
			if (e.Button == MouseButtons.Middle && e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				// Moving the current cell changes which drawing is current, which also updates the
				// labels and preview.
				grid.CurrentCell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			}
			else if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
			{
				// Remember the point where the mouse down occurred. The DragSize indicates the size that the mouse can move before a drag event should be started.                
				Size dragSize = SystemInformation.DragSize;

				// Create a rectangle using the DragSize, with the mouse position being at the center of the rectangle.
				m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
				m_dragBoxFromMouseDown.Dump();
			}
			else
				m_dragBoxFromMouseDown = Rectangle.Empty;
		}

		private void OnGridMouseMove(Object sender, MouseEventArgs e)
		{
			// Dragging starts only once the mouse, with the right button held, leaves the tracking
			// rectangle set on mouse down. An empty rectangle means no drag is pending.
			if (e.Button == MouseButtons.Right)
			{
				// If the mouse moves outside the rectangle, start the drag.
				if (m_dragBoxFromMouseDown != Rectangle.Empty && !m_dragBoxFromMouseDown.Contains(e.X, e.Y))
				{
					var selectedItems = this.GetSelectedItems();
					var current = this.Current;
					// If the row under the mouse is not part of the selection, only that row is
					// dragged.
					if (!selectedItems.Contains(current)) selectedItems = new[] { current };
					List<string> files = new List<string>();
					foreach (var item in selectedItems)
					{
						var dwgFileName = item.DwgFileName;
						var pdfFileName = item.PdfFileName;
						// The DWG path is added without checking that the file exists. The PDF is
						// added only when it exists.
						files.Add(dwgFileName);
						if (item.PdfExists) files.Add(pdfFileName);
					}
					// The paths are offered as a file drop that allows Copy only.
					DataObject obj = new DataObject(DataFormats.FileDrop, files.ToArray());
					// DoDragDrop returns only once the drop finishes or is cancelled.
					this.grid.DoDragDrop(obj, DragDropEffects.Copy);
				}
			}
		}

		private void OnGridMouseUp(Object sender, MouseEventArgs e)
		{
			// Any button release ends tracking, so a later right-button move needs a new press
			// before it can start a drag.
			m_dragBoxFromMouseDown = Rectangle.Empty;
		}

		private void CopyDwgFileToClipboard(Object sender, EventArgs e)
		{
			this.CopyFileToClipboard(true, false);
		}

		private void CopyPdfFileToClipboard(Object sender, EventArgs e)
		{
			this.CopyFileToClipboard(false, true);
		}

		private void CopyDwgAndPdfFileToClipboard(Object sender, EventArgs e)
		{
			this.CopyFileToClipboard(true, true);
		}

		/// <summary>
		/// Adds only the files that exist. If none are found, an empty file list is still placed on
		/// the clipboard.
		/// </summary>
		private void CopyFileToClipboard(bool dwg, bool pdf)
		{
			// Example: with DWG + PDF chosen and two drawings, where the first has both files and
			// the second only a DWG, three paths are placed.
			var selectedItems = this.GetSelectedItems();
			var items = new System.Collections.Specialized.StringCollection();
			try
			{
				foreach (var item in selectedItems)
				{
					var dwgFileName = item.DwgFileName;
					var pdfFileName = item.PdfFileName;
					if (dwg)
					{
						if (File.Exists(dwgFileName)) items.Add(dwgFileName);
					}
					if (pdf)
					{
						if (item.PdfExists) items.Add(pdfFileName);
					}
				}
				Clipboard.SetFileDropList(items);
			}
			catch (Exception ex) { FormMessage.ShowError(ex); }
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Handled here so the shortcut works regardless of which child control has focus.
			if (ControlExtensions.IsOpenShortcut(keyData))
			{
				DoAction(ActionToDo.Open);
				return true;
			}
			else if (keyData == (Keys.O | Keys.Shift | Keys.Control))
			{
				// Ctrl+Shift+O is compared as an exact combination, so extra modifiers fall
				// through to the base class.
				DoAction(ActionToDo.OpenDwgInNewInstance);
				return true;
			}
			else
				return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Indirectly bind to drawing.
		/// </summary>
		private void SetUpDetailsPane()
		{
			// Every entry is added to pnlDetailsBottom and bound to bindList. The file path rows
			// pass LinkType.Document, OutIssueNumbers takes a caption from StringsCtb, and Notes
			// passes multiline: true.
			DetailsPaneHelper DetailsPaneHelper = new DetailsPaneHelper();
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.JobNumberProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.CurrentRevisionCodeProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.AlternativeNumberProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.RevisionAlternativeCodeProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.CurrentRevisionDateProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.IsRedundantProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.Title1Property, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.Title2Property, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.Title3Property, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.Title4Property, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.SheetNumberProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.SheetTotalProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.ClassificationProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.ClientProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.CommentProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.DescriptionProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.IdentifierProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.LabelProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.MultilineTextProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.RemarkProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.SubjectProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.WorkflowStatusProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.DrawingTypeNameProperty, false, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.DwgFileNameProperty, linkType: LinkType.Document, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.BorderPathProperty, linkType: LinkType.Document, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.OutIssueNumbersProperty, StringsCtb.OutIssues, 0);
			DetailsPaneHelper.Add(this.pnlDetailsBottom, this.bindList, DrawingInfo.NotesProperty, multiline: true, 0);
		}

		private void OnTxtCategorySizeChanged(Object sender, EventArgs e)
		{
			// Keeps the top panel just tall enough for the category label, which is auto-sized and
			// can change height with its text.
			this.AutoSizePnlDetailsTop();
		}

		private void AutoSizePnlDetailsTop()
		{
			// Example: a label at Y 32 with height 15 and bottom margin 0 gives a panel height of
			// 47.
			this.pnlDetailsTop.Height = this.txtCategory.Location.Y + this.txtCategory.Height + this.txtCategory.Margin.Bottom;
		}

		#endregion

		#region IHasPreviewHandler implementation

		/// <summary>
		/// The PDF path is listed before the DWG path, so the preview tries the PDF first.
		/// </summary>
		string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
		{
			// Returns null when no drawing is current.
			var current = this.Current;
			if (current == null) return null;
			try
			{
				return new string[] { current.PdfFileName, current.DwgFileName };
			}
			catch (Exception ex) { ex.Dump(); return null; }
		}

		/// <remarks>
		/// We have to wait until current has changed so that it is the same as the control.
		/// </remarks>
		private void OnCurrentChanged(object sender, EventArgs e)
		{
			this.ctlPreviewHandlerMenu.HandlePreview();
		}

		#endregion

		/// <summary>
		/// If a saved drawing changes category, the tree needs a full rebind. Otherwise the cached
		/// item is updated in place and only the bindings are refreshed. Saves from other projects
		/// are ignored.
		/// </summary>
		public override void OnObjectSaved(object obj)
		{
			// Only Drawing and Drawings objects are handled, and saves of any other type are
			// ignored.
			if (obj is Drawing drawing)
			{
				if (this.DrawingList != null)
				{
					if (drawing.ProjectId != this.ProjectId) return;
					// A saved drawing that is not in the list causes no change in this branch.
					var oldItem = this.DrawingList.GetItem(drawing.Id);
					if (oldItem != null)
					{
						// Category is compared before OnObjectSaved updates the cached item,
						// because afterwards both values would match.
						bool reloadTree = drawing.Category != oldItem.Category;
						oldItem.OnObjectSaved(drawing);
						if (reloadTree)
						{
							Task ignored = this.BindUIAsync(this.ProjectId);
						}
						else
							this.bindList.ResetBindings(metadataChanged: false);
						return;
					}
				}
			}
			if (obj is Drawings drawings)
			{
				// A save of Drawings for this project always rebinds the whole list.
				if (drawings.ProjectId != this.ProjectId) return;
				Task ignored = this.BindUIAsync(this.ProjectId);
			}
		}

		/// <summary>
		/// A deletion is ignored when it comes from this control, or when the deleted drawing is
		/// not in the list.
		/// </summary>
		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			if (sender == this) return;
			if (this.DrawingList == null) return;
			// Deletions of other types are ignored.
			if (type == typeof(Drawing))
			{
				var oldItem = this.DrawingList.GetItem(id);
				if (oldItem != null)
				{
					Task ignored = this.BindUIAsync(this.ProjectId);
				}
			}
		}

		private void SetUpGridColumns()
		{
			// The column set includes the job number column, and a blank fill column is added
			// after the data columns.
			GridDrawing.AddColumnsAndSetDataSource(this.grid, this.bindList, addColJobNumber: true);
			this.grid.AddBlankFillColumn();
		}

		/// <summary>
		/// Builds the grid context menu from copies of the toolbar buttons and menus, then refills
		/// the Edit button's menu from the same entries. Items removed earlier, such as DWF or
		/// steel items, are therefore missing here too.
		/// </summary>
		private void SetUpContextMenus()
		{
			ContextMenuStrip ctx = new ContextMenuStrip();
			ToolStripItemCollection items = ctx.Items;
			// The Edit entry has no click handler of its own. Its two sub-items carry the
			// handlers.
			var menuEditToolStripMenuItem = items.Add(this.btnEdit, this.toolTip, null, true); // The edit toolstripmenuitem.
			var menuEditToolStripMenuItemSelectedDrawings = menuEditToolStripMenuItem.DropDownItems.Add(StringsCtw.SelectedDrawings, new EventHandler(this.Edit));
			var menuEditToolStripMenuItemDrawingsEditor = menuEditToolStripMenuItem.DropDownItems.Add(StringsCtw.OpenMultipleDrawingsEditor, new EventHandler(this.EditWithMultipleDrawingsEditor));
			menuEditToolStripMenuItemSelectedDrawings.ToolTipText = StringsCtw.EditSelectedDrawingsInPropertyWindows;
			menuEditToolStripMenuItemDrawingsEditor.ToolTipText = StringsCtw.MultipleDrawingsEditorToolTipText;
			items.Add("-");
			items.Add(this.btnReload, this.toolTip, new EventHandler(this.Reload));
			items.Add("-");
			var menuOpenToolStripMenuItem = items.Add(this.btnOpen, this.toolTip, null, true); // The open toolstripmenuitem.
			// AddRangeClone copies the items, so menuOpen and menuPrint keep their own entries for
			// the toolbar buttons.
			menuOpenToolStripMenuItem.DropDownItems.AddRangeClone(this.menuOpen.Items);
			var menuPrintToolStripMenuItem = items.Add(this.btnPrint, this.toolTip, null, true); // The print toolstripmenuitem.
			menuPrintToolStripMenuItem.DropDownItems.AddRangeClone(this.menuPrint.Items);
			items.Add(this.btnOpenFileLocation, this.toolTip, new EventHandler(this.OpenFileLocation));
			items.Add("-");
			items.Add(this.btnEmailFile, this.toolTip, new EventHandler(this.EmailFile));
			items.Add("-");
			items.Add(this.btnCreatePdfBinder, this.toolTip, new EventHandler(this.CreatePdfBinder));
			items.Add("-");
			items.AddRangeClone(this.menuMore.Items);
			items.Add("-");
			items.Add(this.btnDelete, this.toolTip, new EventHandler(this.Delete));
			items.Add("-");
			this.grid.MoveMenuItemsFrom(ctx);
			// menuEdit ends with only the two sub-items built above, cloned so the toolbar Edit
			// button and the grid menu offer the same choices.
			this.menuEdit.Items.Clear();
			this.menuEdit.Items.AddRangeClone(menuEditToolStripMenuItem.DropDownItems);
		}

		#region Component Designer generated code

		/// <summary>
		/// Holds the binding source, tooltip and context menus created with it, so that Dispose can
		/// release them.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The component container is disposed first, then the base class disposes the control and
		/// its children.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: toolbar at the top, footer at the bottom, and the tree, grid, details
		/// pane and preview nested in split containers. It also wires the menu, button and mouse
		/// events to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new Panel();
			this.pnlMainSplit = new Panel();
			this.splitTree = new SpltContainer();
			this.ctlCategoryTree = new CtlCategoryTree();
			this.splitPreview = new SpltContainer();
			this.splitDetails = new SpltContainer();
			this.grid = new GridSelectable();
			this.pnlDetails = new PnlDetailsPane();
			this.pnlDetailsWindow = new Panel();
			this.pnlDetailsBottom = new Panel();
			this.pnlDetailsTop = new Panel();
			this.txtNumber = new LblLabel();
			this.txtCategory = new LblLabel();
			this.ctlPreviewHandler = new CtlPreviewHandler();
			this.gridFooter = new GridFooter();
			this.bindList = new BindingSource(this.components);
			this.pnlTop = new Panel();
			this.chkShowRedundant = new ChkLightweight();
			this.btnEmailFile = new BtnLightweight();
			this.btnEdit = new BtnDropDown();
			this.menuEdit = new ContextMenuStrip(this.components);
			this.btnCreateReport = new BtnDropDown();
			this.btnReload = new BtnLightweight();
			this.pnlTopRight = new Panel();
			this.ctlDetailsPaneMenu = new CtlDetailsPaneMenu();
			this.chkShowTree = new ChkLightweight();
			this.btnMenuMore = new BtnDropDown();
			this.menuMore = new ContextMenuStrip(this.components);
			this.menuDuplicateViewInNewWindow = new ToolStripMenuItem();
			this.menuMore_0 = new ToolStripSeparator();
			this.menuAddNewTagToSelectedDrawings = new ToolStripMenuItem();
			this.menuMore_1 = new ToolStripSeparator();
			this.menuRevDownDrawings = new ToolStripMenuItem();
			this.menuMore_2 = new ToolStripSeparator();
			this.menuCopyFile = new ToolStripMenuItem();
			this.menuCopyDwgFileToClipboard = new ToolStripMenuItem();
			this.menuCopyPdfFileToClipboard = new ToolStripMenuItem();
			this.menuCopyDwgAndPdfFileToClipboard = new ToolStripMenuItem();
			this.menuMoveDwgFiles = new ToolStripMenuItem();
			this.menuUpdateJobId = new ToolStripMenuItem();
			this.menuMore_3 = new ToolStripSeparator();
			this.menuViewDrawingTemplates = new ToolStripMenuItem();
			this.menuMore_4 = new ToolStripSeparator();
			this.menuCreateBoltReport = new ToolStripMenuItem();
			this.menuCreateKissReport = new ToolStripMenuItem();
			this.menuCreatePaySheetReport = new ToolStripMenuItem();
			this.menuCreateMarkNumberTrackingSheet = new ToolStripMenuItem();
			this.ctlPreviewHandlerMenu = new CtlPreviewHandlerMenu();
			this.btnDelete = new BtnLightweight();
			this.btnOpenFileLocation = new BtnLightweight();
			this.btnOpen = new BtnDropDown();
			this.menuOpen = new ContextMenuStrip(this.components);
			this.menuOpenDwg = new ToolStripMenuItem();
			this.menuOpenDwgInNewAutoCADInstance = new ToolStripMenuItem();
			this.menuOpenDwgWith = new ToolStripMenuItem();
			this.menuOpen_0 = new ToolStripSeparator();
			this.menuOpenPdf = new ToolStripMenuItem();
			this.menuOpenDwf = new ToolStripMenuItem();
			this.btnCreatePdfBinder = new BtnLightweight();
			this.btnPrint = new BtnDropDown();
			this.menuPrint = new ContextMenuStrip(this.components);
			this.menuPrintDwg = new ToolStripMenuItem();
			this.menuPrintPdf = new ToolStripMenuItem();
			this.menuPrintDwf = new ToolStripMenuItem();
			this.menuPrint_0 = new ToolStripSeparator();
			this.menuCreatePdfBinderAndPrint = new ToolStripMenuItem();
			this.searchBox = new SearchBox();
			this.toolTip = new ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlMainSplit.SuspendLayout();
			((ISupportInitialize)(this.splitTree)).BeginInit();
			this.splitTree.Panel1.SuspendLayout();
			this.splitTree.Panel2.SuspendLayout();
			this.splitTree.SuspendLayout();
			((ISupportInitialize)(this.splitPreview)).BeginInit();
			this.splitPreview.Panel1.SuspendLayout();
			this.splitPreview.Panel2.SuspendLayout();
			this.splitPreview.SuspendLayout();
			((ISupportInitialize)(this.splitDetails)).BeginInit();
			this.splitDetails.Panel1.SuspendLayout();
			this.splitDetails.Panel2.SuspendLayout();
			this.splitDetails.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlDetailsWindow.SuspendLayout();
			this.pnlDetailsTop.SuspendLayout();
			((ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.menuMore.SuspendLayout();
			this.menuOpen.SuspendLayout();
			this.menuPrint.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlMainSplit);
			this.pnlMain.Controls.Add(this.gridFooter);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(800, 600);
			this.pnlMain.TabIndex = 1;
			// 
			// pnlMainSplit
			// 
			this.pnlMainSplit.Controls.Add(this.splitTree);
			this.pnlMainSplit.Dock = DockStyle.Fill;
			this.pnlMainSplit.Location = new Point(0, 29);
			this.pnlMainSplit.Name = "pnlMainSplit";
			this.pnlMainSplit.Padding = new Padding(6, 3, 6, 0);
			this.pnlMainSplit.Size = new Size(800, 548);
			this.pnlMainSplit.TabIndex = 1;
			// 
			// splitTree
			// 
			this.splitTree.Dock = DockStyle.Fill;
			this.splitTree.FixedPanel = FixedPanel.Panel1;
			this.splitTree.Location = new Point(6, 3);
			this.splitTree.Name = "splitTree";
			this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
			this.splitTree.Panel2.Controls.Add(this.splitPreview);
			this.splitTree.Size = new Size(788, 545);
			this.splitTree.SplitterDistance = 230;
			this.splitTree.TabIndex = 1;
			// 
			// ctlCategoryTree
			// 
			this.ctlCategoryTree.CtlBreadcrumb = null;
			this.ctlCategoryTree.Dock = DockStyle.Fill;
			this.ctlCategoryTree.Location = new Point(0, 0);
			this.ctlCategoryTree.Name = "ctlCategoryTree";
			this.ctlCategoryTree.Size = new Size(230, 545);
			this.ctlCategoryTree.TabIndex = 2;
			// 
			// splitPreview
			// 
			this.splitPreview.Dock = DockStyle.Fill;
			this.splitPreview.Location = new Point(0, 0);
			this.splitPreview.Name = "splitPreview";
			this.splitPreview.Panel1.Controls.Add(this.splitDetails);
			this.splitPreview.Panel2.Controls.Add(this.ctlPreviewHandler);
			this.splitPreview.Size = new Size(554, 545);
			this.splitPreview.SplitterDistance = 369;
			this.splitPreview.TabIndex = 0;
			// 
			// splitDetails
			// 
			this.splitDetails.Dock = DockStyle.Fill;
			this.splitDetails.Location = new Point(0, 0);
			this.splitDetails.Name = "splitDetails";
			this.splitDetails.Orientation = Orientation.Horizontal;
			this.splitDetails.Panel1.Controls.Add(this.grid);
			this.splitDetails.Panel2.Controls.Add(this.pnlDetails);
			this.splitDetails.Size = new Size(369, 545);
			this.splitDetails.SplitterDistance = 363;
			this.splitDetails.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new Size(369, 363);
			this.grid.TabIndex = 0;
			this.grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.OnGridCellMouseDown);
			this.grid.MouseMove += new MouseEventHandler(this.OnGridMouseMove);
			this.grid.MouseUp += new MouseEventHandler(this.OnGridMouseUp);
			// 
			// pnlDetails
			// 
			this.pnlDetails.BackColor = SystemColors.ControlDark;
			this.pnlDetails.Controls.Add(this.pnlDetailsWindow);
			this.pnlDetails.Dock = DockStyle.Fill;
			this.pnlDetails.Location = new Point(0, 0);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Padding = new Padding(1);
			this.pnlDetails.Size = new Size(369, 178);
			this.pnlDetails.TabIndex = 0;
			// 
			// pnlDetailsWindow
			// 
			this.pnlDetailsWindow.BackColor = SystemColors.Window;
			this.pnlDetailsWindow.Controls.Add(this.pnlDetailsBottom);
			this.pnlDetailsWindow.Controls.Add(this.pnlDetailsTop);
			this.pnlDetailsWindow.Dock = DockStyle.Fill;
			this.pnlDetailsWindow.Location = new Point(1, 1);
			this.pnlDetailsWindow.Name = "pnlDetailsWindow";
			this.pnlDetailsWindow.Size = new Size(367, 176);
			this.pnlDetailsWindow.TabIndex = 0;
			// 
			// pnlDetailsBottom
			// 
			this.pnlDetailsBottom.AutoScroll = true;
			this.pnlDetailsBottom.Dock = DockStyle.Fill;
			this.pnlDetailsBottom.Location = new Point(0, 50);
			this.pnlDetailsBottom.Name = "pnlDetailsBottom";
			this.pnlDetailsBottom.Padding = new Padding(0, 3, 0, 0);
			this.pnlDetailsBottom.Size = new Size(367, 126);
			this.pnlDetailsBottom.TabIndex = 2;
			// 
			// pnlDetailsTop
			// 
			this.pnlDetailsTop.Controls.Add(this.txtNumber);
			this.pnlDetailsTop.Controls.Add(this.txtCategory);
			this.pnlDetailsTop.Dock = DockStyle.Top;
			this.pnlDetailsTop.Location = new Point(0, 0);
			this.pnlDetailsTop.Name = "pnlDetailsTop";
			this.pnlDetailsTop.Size = new Size(367, 50);
			this.pnlDetailsTop.TabIndex = 1;
			// 
			// txtNumber
			// 
			this.txtNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtNumber.AutoEllipsis = true;
			this.txtNumber.Font = new Font("Segoe UI", 12F);
			this.txtNumber.Location = new Point(2, 5);
			this.txtNumber.Margin = new Padding(3);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new Size(362, 21);
			this.txtNumber.TabIndex = 0;
			this.txtNumber.Text = "(Number)";
			this.txtNumber.UseMnemonic = false;
			// 
			// txtCategory
			// 
			this.txtCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtCategory.AutoEllipsis = true;
			this.txtCategory.AutoSize = true;
			this.txtCategory.Location = new Point(3, 32);
			this.txtCategory.Margin = new Padding(3, 3, 3, 0);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new Size(63, 15);
			this.txtCategory.TabIndex = 1;
			this.txtCategory.Text = "(Category)";
			this.txtCategory.UseMnemonic = false;
			this.txtCategory.SizeChanged += new EventHandler(this.OnTxtCategorySizeChanged);
			// 
			// ctlPreviewHandler
			// 
			this.ctlPreviewHandler.Dock = DockStyle.Fill;
			this.ctlPreviewHandler.Location = new Point(0, 0);
			this.ctlPreviewHandler.Name = "ctlPreviewHandler";
			this.ctlPreviewHandler.Size = new Size(181, 545);
			this.ctlPreviewHandler.TabIndex = 1;
			// 
			// gridFooter
			// 
			this.gridFooter.BindingSource = this.bindList;
			this.gridFooter.DataGridView = this.grid;
			this.gridFooter.Dock = DockStyle.Bottom;
			this.gridFooter.Location = new Point(0, 577);
			this.gridFooter.Name = "gridFooter";
			this.gridFooter.Size = new Size(800, 23);
			this.gridFooter.TabIndex = 100;
			this.gridFooter.Total = 0;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingInfo);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.chkShowRedundant);
			this.pnlTop.Controls.Add(this.btnEmailFile);
			this.pnlTop.Controls.Add(this.btnEdit);
			this.pnlTop.Controls.Add(this.btnCreateReport);
			this.pnlTop.Controls.Add(this.btnReload);
			this.pnlTop.Controls.Add(this.pnlTopRight);
			this.pnlTop.Controls.Add(this.btnDelete);
			this.pnlTop.Controls.Add(this.btnOpenFileLocation);
			this.pnlTop.Controls.Add(this.btnOpen);
			this.pnlTop.Controls.Add(this.btnCreatePdfBinder);
			this.pnlTop.Controls.Add(this.btnPrint);
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(6, 6, 6, 0);
			this.pnlTop.Size = new Size(800, 29);
			this.pnlTop.TabIndex = 0;
			// 
			// chkShowRedundant
			// 
			this.chkShowRedundant.Appearance = Appearance.Button;
			this.chkShowRedundant.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
			this.chkShowRedundant.Location = new Point(87, 6);
			this.chkShowRedundant.Name = "chkShowRedundant";
			this.chkShowRedundant.Size = new Size(23, 23);
			this.chkShowRedundant.TabIndex = 3;
			this.toolTip.SetToolTip(this.chkShowRedundant, "Show redundant drawings");
			this.chkShowRedundant.CheckedChanged += new EventHandler(this.ApplyRedundantFilter);
			// 
			// btnEmailFile
			// 
			this.btnEmailFile.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Email16;
			this.btnEmailFile.IsLightweight = true;
			this.btnEmailFile.Location = new Point(191, 6);
			this.btnEmailFile.Name = "btnEmailFile";
			this.btnEmailFile.Size = new Size(23, 23);
			this.btnEmailFile.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnEmailFile, "Email drawing");
			this.btnEmailFile.Click += new EventHandler(this.EmailFile);
			// 
			// btnEdit
			// 
			this.btnEdit.DropDownMenu = this.menuEdit;
			this.btnEdit.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new Point(6, 6);
			this.btnEdit.Margin = new Padding(0, 3, 0, 0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new Size(23, 23);
			this.btnEdit.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnEdit, "Edit...");
			// 
			// menuEdit
			// 
			this.menuEdit.Name = "menuNew";
			this.menuEdit.Size = new Size(61, 4);
			// 
			// btnCreateReport
			// 
			this.btnCreateReport.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Report16;
			this.btnCreateReport.IsLightweight = true;
			this.btnCreateReport.Location = new Point(249, 6);
			this.btnCreateReport.Name = "btnCreateReport";
			this.btnCreateReport.Size = new Size(23, 23);
			this.btnCreateReport.TabIndex = 9;
			this.toolTip.SetToolTip(this.btnCreateReport, "Create report...");
			// 
			// btnReload
			// 
			this.btnReload.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
			this.btnReload.IsLightweight = true;
			this.btnReload.Location = new Point(58, 6);
			this.btnReload.Margin = new Padding(3, 3, 3, 0);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new Size(23, 23);
			this.btnReload.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnReload, "Reload from database");
			this.btnReload.Click += new EventHandler(this.Reload);
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.Controls.Add(this.ctlDetailsPaneMenu);
			this.pnlTopRight.Controls.Add(this.chkShowTree);
			this.pnlTopRight.Controls.Add(this.btnMenuMore);
			this.pnlTopRight.Controls.Add(this.ctlPreviewHandlerMenu);
			this.pnlTopRight.Dock = DockStyle.Right;
			this.pnlTopRight.Location = new Point(471, 6);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Size = new Size(92, 23);
			this.pnlTopRight.TabIndex = 50;
			// 
			// ctlDetailsPaneMenu
			// 
			this.ctlDetailsPaneMenu.Location = new Point(23, 0);
			this.ctlDetailsPaneMenu.Name = "ctlDetailsPaneMenu";
			this.ctlDetailsPaneMenu.PnlDetailsPane = this.pnlDetails;
			this.ctlDetailsPaneMenu.Size = new Size(23, 23);
			this.ctlDetailsPaneMenu.SplitContainer = this.splitDetails;
			this.ctlDetailsPaneMenu.TabIndex = 1;
			// 
			// chkShowTree
			// 
			this.chkShowTree.Appearance = Appearance.Button;
			this.chkShowTree.Checked = true;
			this.chkShowTree.CheckState = CheckState.Checked;
			this.chkShowTree.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TreeView16;
			this.chkShowTree.Location = new Point(0, 0);
			this.chkShowTree.Margin = new Padding(3, 0, 0, 0);
			this.chkShowTree.Name = "chkShowTree";
			this.chkShowTree.Size = new Size(23, 23);
			this.chkShowTree.TabIndex = 0;
			this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
			this.chkShowTree.UseVisualStyleBackColor = false;
			this.chkShowTree.CheckedChanged += new EventHandler(this.OnShowTreeCheckedChanged);
			// 
			// btnMenuMore
			// 
			this.btnMenuMore.DropDownMenu = this.menuMore;
			this.btnMenuMore.DropDownMenuAlignRight = true;
			this.btnMenuMore.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Menu16;
			this.btnMenuMore.IsLightweight = true;
			this.btnMenuMore.Location = new Point(69, 0);
			this.btnMenuMore.Name = "btnMenuMore";
			this.btnMenuMore.Size = new Size(23, 23);
			this.btnMenuMore.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnMenuMore, "Open menu");
			this.btnMenuMore.UseVisualStyleBackColor = false;
			// 
			// menuMore
			// 
			this.menuMore.Items.AddRange(new ToolStripItem[] {
				this.menuDuplicateViewInNewWindow,
				this.menuMore_0,
				this.menuAddNewTagToSelectedDrawings,
				this.menuMore_1,
				this.menuRevDownDrawings,
				this.menuMore_2,
				this.menuCopyFile,
				this.menuMoveDwgFiles,
				this.menuUpdateJobId,
				this.menuMore_3,
				this.menuViewDrawingTemplates,
				this.menuMore_4,
				this.menuCreateBoltReport,
				this.menuCreateKissReport,
				this.menuCreatePaySheetReport,
				this.menuCreateMarkNumberTrackingSheet});
			this.menuMore.Name = "menuMoreOptions";
			this.menuMore.Size = new Size(262, 298);
			// 
			// menuDuplicateViewInNewWindow
			// 
			this.menuDuplicateViewInNewWindow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.FloatWindow16;
			this.menuDuplicateViewInNewWindow.Name = "menuDuplicateViewInNewWindow";
			this.menuDuplicateViewInNewWindow.Size = new Size(261, 22);
			this.menuDuplicateViewInNewWindow.Text = "Duplicate view in new window";
			this.menuDuplicateViewInNewWindow.Click += new EventHandler(this.DuplicateViewInNewWindow);
			// 
			// menuMore_0
			// 
			this.menuMore_0.Name = "menuMore_0";
			this.menuMore_0.Size = new Size(258, 6);
			// 
			// menuAddNewTagToSelectedDrawings
			// 
			this.menuAddNewTagToSelectedDrawings.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Tag16;
			this.menuAddNewTagToSelectedDrawings.Name = "menuAddNewTagToSelectedDrawings";
			this.menuAddNewTagToSelectedDrawings.Size = new Size(261, 22);
			this.menuAddNewTagToSelectedDrawings.Text = "Add new tag to selected drawings...";
			this.menuAddNewTagToSelectedDrawings.Click += new EventHandler(this.AddNewTagToSelectedDrawings);
			// 
			// menuMore_1
			// 
			this.menuMore_1.Name = "menuMore_1";
			this.menuMore_1.Size = new Size(258, 6);
			// 
			// menuRevDownDrawings
			// 
			this.menuRevDownDrawings.Name = "menuRevDownDrawings";
			this.menuRevDownDrawings.Size = new Size(261, 22);
			this.menuRevDownDrawings.Text = "Rev down drawings...";
			this.menuRevDownDrawings.Click += new EventHandler(this.RevDownDrawings);
			// 
			// menuMore_2
			// 
			this.menuMore_2.Name = "menuMore_2";
			this.menuMore_2.Size = new Size(258, 6);
			// 
			// menuCopyFile
			// 
			this.menuCopyFile.DropDownItems.AddRange(new ToolStripItem[] {
				this.menuCopyDwgFileToClipboard,
				this.menuCopyPdfFileToClipboard,
				this.menuCopyDwgAndPdfFileToClipboard});
			this.menuCopyFile.Name = "menuCopyFile";
			this.menuCopyFile.Size = new Size(261, 22);
			this.menuCopyFile.Text = "Copy file to clipboard";
			// 
			// menuCopyDwgFileToClipboard
			// 
			this.menuCopyDwgFileToClipboard.Name = "menuCopyDwgFileToClipboard";
			this.menuCopyDwgFileToClipboard.Size = new Size(136, 22);
			this.menuCopyDwgFileToClipboard.Text = "DWG";
			this.menuCopyDwgFileToClipboard.Click += new EventHandler(this.CopyDwgFileToClipboard);
			// 
			// menuCopyPdfFileToClipboard
			// 
			this.menuCopyPdfFileToClipboard.Name = "menuCopyPdfFileToClipboard";
			this.menuCopyPdfFileToClipboard.Size = new Size(136, 22);
			this.menuCopyPdfFileToClipboard.Text = "PDF";
			this.menuCopyPdfFileToClipboard.Click += new EventHandler(this.CopyPdfFileToClipboard);
			// 
			// menuCopyDwgAndPdfFileToClipboard
			// 
			this.menuCopyDwgAndPdfFileToClipboard.Name = "menuCopyDwgAndPdfFileToClipboard";
			this.menuCopyDwgAndPdfFileToClipboard.Size = new Size(136, 22);
			this.menuCopyDwgAndPdfFileToClipboard.Text = "DWG + PDF";
			this.menuCopyDwgAndPdfFileToClipboard.Click += new EventHandler(this.CopyDwgAndPdfFileToClipboard);
			// 
			// menuMoveDwgFiles
			// 
			this.menuMoveDwgFiles.Name = "menuMoveDwgFiles";
			this.menuMoveDwgFiles.Size = new Size(261, 22);
			this.menuMoveDwgFiles.Text = "Move DWG files...";
			this.menuMoveDwgFiles.Click += new EventHandler(this.MoveDwgFiles);
			// 
			// menuUpdateJobId
			// 
			this.menuUpdateJobId.Name = "menuUpdateJobId";
			this.menuUpdateJobId.Size = new Size(261, 22);
			this.menuUpdateJobId.Text = "Move records to another job...";
			this.menuUpdateJobId.Click += new EventHandler(this.UpdateJobId);
			// 
			// menuMore_3
			// 
			this.menuMore_3.Name = "menuMore_3";
			this.menuMore_3.Size = new Size(258, 6);
			// 
			// menuViewDrawingTemplates
			// 
			this.menuViewDrawingTemplates.Name = "menuViewDrawingTemplates";
			this.menuViewDrawingTemplates.Size = new Size(261, 22);
			this.menuViewDrawingTemplates.Text = "View drawing templates";
			this.menuViewDrawingTemplates.Click += new EventHandler(this.ShowDrawingTemplates);
			// 
			// menuMore_4
			// 
			this.menuMore_4.Name = "menuMore_4";
			this.menuMore_4.Size = new Size(258, 6);
			// 
			// menuCreateBoltReport
			// 
			this.menuCreateBoltReport.Name = "menuCreateBoltReport";
			this.menuCreateBoltReport.Size = new Size(261, 22);
			this.menuCreateBoltReport.Text = "Create bolt report";
			this.menuCreateBoltReport.Click += new EventHandler(this.CreateBoltReport);
			// 
			// menuCreateKissReport
			// 
			this.menuCreateKissReport.Name = "menuCreateKissReport";
			this.menuCreateKissReport.Size = new Size(261, 22);
			this.menuCreateKissReport.Text = "Create KISS report";
			this.menuCreateKissReport.Click += new EventHandler(this.CreateKissReport);
			// 
			// menuCreatePaySheetReport
			// 
			this.menuCreatePaySheetReport.Name = "menuCreatePaySheetReport";
			this.menuCreatePaySheetReport.Size = new Size(261, 22);
			this.menuCreatePaySheetReport.Text = "Create pay sheet report...";
			this.menuCreatePaySheetReport.Click += new EventHandler(this.CreateItemNumberPaySheetReport);
			// 
			// menuCreateMarkNumberTrackingSheet
			// 
			this.menuCreateMarkNumberTrackingSheet.Name = "menuCreateMarkNumberTrackingSheet";
			this.menuCreateMarkNumberTrackingSheet.Size = new Size(261, 22);
			this.menuCreateMarkNumberTrackingSheet.Text = "Create mark number tracking sheet";
			this.menuCreateMarkNumberTrackingSheet.Click += new EventHandler(this.CreateMarkNumberTrackingSheetReport);
			// 
			// ctlPreviewHandlerMenu
			// 
			this.ctlPreviewHandlerMenu.CtlPreviewHandler = this.ctlPreviewHandler;
			this.ctlPreviewHandlerMenu.Location = new Point(46, 0);
			this.ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
			this.ctlPreviewHandlerMenu.Size = new Size(23, 23);
			this.ctlPreviewHandlerMenu.SplitContainer = this.splitPreview;
			this.ctlPreviewHandlerMenu.TabIndex = 2;
			// 
			// btnDelete
			// 
			this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new Point(29, 6);
			this.btnDelete.Margin = new Padding(0, 3, 3, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(23, 23);
			this.btnDelete.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDelete, "Delete");
			this.btnDelete.Click += new EventHandler(this.Delete);
			// 
			// btnOpenFileLocation
			// 
			this.btnOpenFileLocation.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.OpenFileLocation16;
			this.btnOpenFileLocation.IsLightweight = true;
			this.btnOpenFileLocation.Location = new Point(162, 6);
			this.btnOpenFileLocation.Margin = new Padding(0, 3, 3, 3);
			this.btnOpenFileLocation.Name = "btnOpenFileLocation";
			this.btnOpenFileLocation.Size = new Size(23, 23);
			this.btnOpenFileLocation.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnOpenFileLocation, "Open file location");
			this.btnOpenFileLocation.Click += new EventHandler(this.OpenFileLocation);
			// 
			// btnOpen
			// 
			this.btnOpen.DropDownMenu = this.menuOpen;
			this.btnOpen.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Open16;
			this.btnOpen.IsLightweight = true;
			this.btnOpen.Location = new Point(116, 6);
			this.btnOpen.Margin = new Padding(3, 3, 0, 3);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new Size(23, 23);
			this.btnOpen.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnOpen, "Open...");
			// 
			// menuOpen
			// 
			this.menuOpen.Items.AddRange(new ToolStripItem[] {
				this.menuOpenDwg,
				this.menuOpenDwgInNewAutoCADInstance,
				this.menuOpenDwgWith,
				this.menuOpen_0,
				this.menuOpenPdf,
				this.menuOpenDwf});
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.Size = new Size(240, 120);
			// 
			// menuOpenDwg
			// 
			this.menuOpenDwg.Name = "menuOpenDwg";
			this.menuOpenDwg.Size = new Size(239, 22);
			this.menuOpenDwg.Text = "DWG";
			this.menuOpenDwg.Click += new EventHandler(this.OpenDwg);
			// 
			// menuOpenDwgInNewAutoCADInstance
			// 
			this.menuOpenDwgInNewAutoCADInstance.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.AutoCAD16;
			this.menuOpenDwgInNewAutoCADInstance.Name = "menuOpenDwgInNewAutoCADInstance";
			this.menuOpenDwgInNewAutoCADInstance.Size = new Size(239, 22);
			this.menuOpenDwgInNewAutoCADInstance.Text = "DWG in new AutoCAD instance";
			this.menuOpenDwgInNewAutoCADInstance.Click += new EventHandler(this.OpenDwgInNewAutoCADInstance);
			// 
			// menuOpenDwgWith
			// 
			this.menuOpenDwgWith.Name = "menuOpenDwgWith";
			this.menuOpenDwgWith.Size = new Size(239, 22);
			this.menuOpenDwgWith.Text = "DWG with...";
			this.menuOpenDwgWith.ToolTipText = "Show Windows Open With dialog box";
			this.menuOpenDwgWith.Click += new EventHandler(this.OpenDwgWith);
			// 
			// menuOpen_0
			// 
			this.menuOpen_0.Name = "menuOpen_0";
			this.menuOpen_0.Size = new Size(236, 6);
			// 
			// menuOpenPdf
			// 
			this.menuOpenPdf.Name = "menuOpenPdf";
			this.menuOpenPdf.Size = new Size(239, 22);
			this.menuOpenPdf.Text = "PDF";
			this.menuOpenPdf.Click += new EventHandler(this.OpenPdf);
			// 
			// menuOpenDwf
			// 
			this.menuOpenDwf.Name = "menuOpenDwf";
			this.menuOpenDwf.Size = new Size(239, 22);
			this.menuOpenDwf.Text = "DWF";
			this.menuOpenDwf.Click += new EventHandler(this.OpenDwf);
			// 
			// btnCreatePdfBinder
			// 
			this.btnCreatePdfBinder.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
			this.btnCreatePdfBinder.IsLightweight = true;
			this.btnCreatePdfBinder.Location = new Point(220, 6);
			this.btnCreatePdfBinder.Name = "btnCreatePdfBinder";
			this.btnCreatePdfBinder.Size = new Size(23, 23);
			this.btnCreatePdfBinder.TabIndex = 8;
			this.toolTip.SetToolTip(this.btnCreatePdfBinder, "Create PDF binder...");
			this.btnCreatePdfBinder.Click += new EventHandler(this.CreatePdfBinder);
			// 
			// btnPrint
			// 
			this.btnPrint.DropDownMenu = this.menuPrint;
			this.btnPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Print16;
			this.btnPrint.IsLightweight = true;
			this.btnPrint.Location = new Point(139, 6);
			this.btnPrint.Margin = new Padding(0, 3, 0, 3);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(23, 23);
			this.btnPrint.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnPrint, "Print...");
			// 
			// menuPrint
			// 
			this.menuPrint.Items.AddRange(new ToolStripItem[] {
				this.menuPrintDwg,
				this.menuPrintPdf,
				this.menuPrintDwf,
				this.menuPrint_0,
				this.menuCreatePdfBinderAndPrint});
			this.menuPrint.Name = "menuPrint";
			this.menuPrint.Size = new Size(221, 98);
			// 
			// menuPrintDwg
			// 
			this.menuPrintDwg.Name = "menuPrintDwg";
			this.menuPrintDwg.Size = new Size(220, 22);
			this.menuPrintDwg.Text = "DWG";
			this.menuPrintDwg.Click += new EventHandler(this.PrintDwg);
			// 
			// menuPrintPdf
			// 
			this.menuPrintPdf.Name = "menuPrintPdf";
			this.menuPrintPdf.Size = new Size(220, 22);
			this.menuPrintPdf.Text = "PDF";
			this.menuPrintPdf.Click += new EventHandler(this.PrintPdf);
			// 
			// menuPrintDwf
			// 
			this.menuPrintDwf.Name = "menuPrintDwf";
			this.menuPrintDwf.Size = new Size(220, 22);
			this.menuPrintDwf.Text = "DWF";
			this.menuPrintDwf.Click += new EventHandler(this.PrintDwf);
			// 
			// menuPrint_0
			// 
			this.menuPrint_0.Name = "menuPrint_0";
			this.menuPrint_0.Size = new Size(217, 6);
			// 
			// menuCreatePdfBinderAndPrint
			// 
			this.menuCreatePdfBinderAndPrint.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.PrintToPdf16;
			this.menuCreatePdfBinderAndPrint.Name = "menuCreatePdfBinderAndPrint";
			this.menuCreatePdfBinderAndPrint.Size = new Size(220, 22);
			this.menuCreatePdfBinderAndPrint.Text = "Create PDF binder and print";
			this.menuCreatePdfBinderAndPrint.Click += new EventHandler(this.CreatePdfBinderAndPrint);
			// 
			// searchBox
			// 
			this.searchBox.BackColor = Color.Transparent;
			this.searchBox.Dock = DockStyle.Right;
			this.searchBox.Location = new Point(563, 6);
			this.searchBox.MinimumSize = new Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(231, 23);
			this.searchBox.TabIndex = 100;
			// 
			// CtlDrawingList
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Name = "CtlDrawingList";
			this.Size = new Size(800, 600);
			this.pnlMain.ResumeLayout(false);
			this.pnlMainSplit.ResumeLayout(false);
			this.splitTree.Panel1.ResumeLayout(false);
			this.splitTree.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitTree)).EndInit();
			this.splitTree.ResumeLayout(false);
			this.splitPreview.Panel1.ResumeLayout(false);
			this.splitPreview.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitPreview)).EndInit();
			this.splitPreview.ResumeLayout(false);
			this.splitDetails.Panel1.ResumeLayout(false);
			this.splitDetails.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitDetails)).EndInit();
			this.splitDetails.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetailsWindow.ResumeLayout(false);
			this.pnlDetailsTop.ResumeLayout(false);
			this.pnlDetailsTop.PerformLayout();
			((ISupportInitialize)(this.bindList)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTopRight.ResumeLayout(false);
			this.menuMore.ResumeLayout(false);
			this.menuOpen.ResumeLayout(false);
			this.menuPrint.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Panel pnlMain;
		private SpltContainer splitPreview;
		private GridSelectable grid;
		/// <summary>
		/// Public field and the end of the filter chain. The footer, labels, details pane and grid
		/// all read from it.
		/// </summary>
		public BindingSource bindList;
		/// <summary>
		/// Cloned into the grid menu. Its DWF item is removed in the constructor when DWF options
		/// are off.
		/// </summary>
		private ContextMenuStrip menuOpen;
		private ToolStripMenuItem menuOpenDwg;
		private ToolStripMenuItem menuOpenDwgInNewAutoCADInstance;
		private ToolStripMenuItem menuOpenPdf;
		private ToolStripMenuItem menuOpenDwf;
		private ContextMenuStrip menuPrint;
		private ToolStripMenuItem menuPrintDwg;
		private ToolStripMenuItem menuPrintPdf;
		private ToolStripMenuItem menuPrintDwf;
		private ToolStripSeparator menuPrint_0;
		private ToolStripMenuItem menuCreatePdfBinderAndPrint;
		/// <summary>
		/// Cloned into the grid menu. Its steel report items and their separator are removed when
		/// those options are off.
		/// </summary>
		private ContextMenuStrip menuMore;
		private ToolStripMenuItem menuUpdateJobId;
		private ContextMenuStrip menuEdit;
		private ToolTip toolTip;
		private CtlPreviewHandler ctlPreviewHandler;
		private Panel pnlTop;
		private BtnDropDown btnCreateReport;
		private Panel pnlTopRight;
		private BtnDropDown btnMenuMore;
		private BtnDropDown btnOpen;
		private BtnDropDown btnPrint;
		private BtnLightweight btnOpenFileLocation;
		private BtnLightweight btnCreatePdfBinder;
		private BtnLightweight btnDelete;
		private BtnDropDown btnEdit;
		private BtnLightweight btnReload;
		private CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
		private ToolStripSeparator menuMore_0;
		private ToolStripMenuItem menuViewDrawingTemplates;
		private ToolStripMenuItem menuRevDownDrawings;
		private ToolStripSeparator menuMore_1;
		private ToolStripMenuItem menuMoveDwgFiles;
		private ToolStripSeparator menuMore_2;
		private ToolStripMenuItem menuCreateBoltReport;
		private ToolStripSeparator menuMore_3;
		private ToolStripMenuItem menuCreateKissReport;
		private SpltContainer splitTree;
		private Panel pnlMainSplit;
		private SearchBox searchBox;
		/// <summary>
		/// Public field. BindUIAsync, the tree menu set-up, the middle-click handler and
		/// DuplicateViewInNewWindow all work through it.
		/// </summary>
		public CtlCategoryTree ctlCategoryTree;
		private ToolStripMenuItem menuDuplicateViewInNewWindow;
		private SpltContainer splitDetails;
		private PnlDetailsPane pnlDetails;
		private Panel pnlDetailsBottom;
		private Panel pnlDetailsTop;
		private LblLabel txtNumber;
		private LblLabel txtCategory;
		private CtlDetailsPaneMenu ctlDetailsPaneMenu;
		private ChkLightweight chkShowTree;
		private Panel pnlDetailsWindow;
		private ToolStripMenuItem menuCreatePaySheetReport;
		private ToolStripMenuItem menuCreateMarkNumberTrackingSheet;
		/// <summary>
		/// Shows the total from the redundant filter and hosts the report status controls.
		/// </summary>
		private GridFooter gridFooter;
		private ToolStripMenuItem menuCopyFile;
		private ToolStripMenuItem menuCopyDwgFileToClipboard;
		private ToolStripMenuItem menuCopyPdfFileToClipboard;
		private ToolStripMenuItem menuCopyDwgAndPdfFileToClipboard;
		private BtnLightweight btnEmailFile;
		private ToolStripMenuItem menuAddNewTagToSelectedDrawings;
		private ToolStripSeparator menuMore_4;
		private ToolStripSeparator menuOpen_0;
		private ToolStripMenuItem menuOpenDwgWith;
		/// <summary>
		/// Its state drives ApplyIsRedundantFilter and is restored from settings in OnLoad.
		/// </summary>
		private ChkLightweight chkShowRedundant;

		#endregion
	}
}
