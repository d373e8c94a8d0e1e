/*
 * A dialog that builds an email search from user criteria and hands it to the main form. The
 * constructor binds the criteria controls and grid columns. OnLoad restores the saved states of
 * the box filter buttons. OnShown then creates a new EmailSearchOption in edit mode, loads the
 * email box list and stacks filter layers under the grid. The option object and box list live in
 * BusinessObject, bindObject and EmailBoxList. The filter fields stay null until BindUIAsync runs,
 * and every Apply method checks for that. RebindUIAsync either commits or cancels the edit, then
 * can rebuild everything from scratch.
 */
using Csla.Core;
using Dravidor.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Edit form whose business object is always a fresh EmailSearchOption created in BindUIAsync,
	/// never one passed in from outside.
	/// </summary>
	public class FormEmailSearchOptions : Dravidor.Windows.Csla.FormBaseEdit
	{
		/// <summary>
		/// Null until GetListAsync finishes in BindUIAsync. Each BindUIAsync run replaces it, which
		/// also discards any ticks made in the earlier list.
		/// </summary>
		public RalnoVel.TelriRex.Business.EmailBoxList EmailBoxList { get; private set; }

		#region Constructors

		/// <summary>
		/// InitializeComponent must come first, because every setup step after it uses the controls
		/// it creates.
		/// </summary>
		public FormEmailSearchOptions()
		{
			// Design-time support
			InitializeComponent();

			// Remove the standard OK/Cancel buttons.
			HidePnlOKCancelApply();

			// At this point bindObject.DataSource is still only a type. The real option object is
			// attached later, in BindUIAsync.
			SetUpBindings();
			SetUpDateRanges();
			SetUpGridColumns();

			// Hands the grid to the base form for its shared grid handling.
			SetGrid(grid);
		}

		/// <summary>
		/// Maps each control to a property of EmailSearchOption through bindObject. Check boxes
		/// carry the Search… flags and text boxes carry the values.
		/// </summary>
		private void SetUpBindings()
		{
			ctlIncludeAllEmails.Bind(bindObject, Business.EmailSearchOption.IncludeAllEmailsProperty);
			// ctlSearchProperties has no binding of its own. The criteria panel is bound to
			// SearchProperties instead.
			pnlControls.Bind(bindObject, Business.EmailSearchOption.SearchPropertiesProperty);
			chkCategory.Bind(bindObject, Business.EmailSearchOption.SearchCategoryProperty);
			txtCategory.Bind(bindObject, Business.EmailSearchOption.CategoryProperty);
			// Each text box is bound twice: once for its value and once for editability. The box
			// can only be typed in while its matching search flag is checked.
			txtCategory.BindEditable(bindObject, Business.EmailSearchOption.SearchCategoryProperty);
			chkSubject.Bind(bindObject, Business.EmailSearchOption.SearchSubjectProperty);
			txtSubject.Bind(bindObject, Business.EmailSearchOption.SubjectProperty);
			txtSubject.BindEditable(bindObject, Business.EmailSearchOption.SearchSubjectProperty);
			chkFromAddress.Bind(bindObject, Business.EmailSearchOption.SearchFromAddressProperty);
			txtFromAddress.Bind(bindObject, Business.EmailSearchOption.FromAddressProperty);
			txtFromAddress.BindEditable(bindObject, Business.EmailSearchOption.SearchFromAddressProperty);
			chkFromName.Bind(bindObject, Business.EmailSearchOption.SearchFromNameProperty);
			txtFromName.Bind(bindObject, Business.EmailSearchOption.FromNameProperty);
			txtFromName.BindEditable(bindObject, Business.EmailSearchOption.SearchFromNameProperty);
			chkBody.Bind(bindObject, Business.EmailSearchOption.SearchBodyProperty);
			txtBody.Bind(bindObject, Business.EmailSearchOption.BodyProperty);
			txtBody.BindEditable(bindObject, Business.EmailSearchOption.SearchBodyProperty);
			chkTags.Bind(bindObject, Business.EmailSearchOption.SearchTagsProperty);
			txtTags.Bind(bindObject, Business.EmailSearchOption.TagsProperty);
			txtTags.BindEditable(bindObject, Business.EmailSearchOption.SearchTagsProperty);
			chkNotes.Bind(bindObject, Business.EmailSearchOption.SearchNotesProperty);
			txtNotes.Bind(bindObject, Business.EmailSearchOption.NotesProperty);
			txtNotes.BindEditable(bindObject, Business.EmailSearchOption.SearchNotesProperty);
			chkDateReceived.Bind(bindObject, Business.EmailSearchOption.SearchDateReceivedProperty);
			// Each date picker takes the search flag as well as its date property, so it is tied
			// to whether that date range is searched.
			ctlDateReceivedMin.Bind(bindObject, Business.EmailSearchOption.SearchDateReceivedProperty, Business.EmailSearchOption.DateReceivedMinimumProperty);
			ctlDateReceivedMax.Bind(bindObject, Business.EmailSearchOption.SearchDateReceivedProperty, Business.EmailSearchOption.DateReceivedMaximumProperty);
			// Enabled only while the date received flag is set, so a preset range cannot be picked
			// for a range that is not searched.
			btnDateReceivedRange.BindEnabled(bindObject, Business.EmailSearchOption.SearchDateReceivedProperty);
			chkLastChanged.Bind(bindObject, Business.EmailSearchOption.SearchLastChangedProperty);
			ctlLastChangedMin.Bind(bindObject, Business.EmailSearchOption.SearchLastChangedProperty, Business.EmailSearchOption.LastChangedMinimumProperty);
			ctlLastChangedMax.Bind(bindObject, Business.EmailSearchOption.SearchLastChangedProperty, Business.EmailSearchOption.LastChangedMaximumProperty);
			btnLastChangedRange.BindEnabled(bindObject, Business.EmailSearchOption.SearchLastChangedProperty);
			// Only this radio button is bound. ctlAllEmailBoxes has no binding, so the flag
			// follows ctlSelectedEmailBoxes alone.
			ctlSelectedEmailBoxes.Bind(bindObject, Business.EmailSearchOption.SearchSelectedEmailBoxesOnlyProperty);
			// The filter buttons, search box and grid respond only when "selected email boxes
			// only" is chosen. With "all boxes" the selection is ignored, as SelectedEmailBoxIds
			// shows.
			pnlButtons.BindEnabled(bindObject, Business.EmailSearchOption.SearchSelectedEmailBoxesOnlyProperty);
			pnlGrid.BindEnabled(bindObject, Business.EmailSearchOption.SearchSelectedEmailBoxesOnlyProperty);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Theme lookup is skipped in the designer, where settings are not loaded.
			if (!DesignMode)
			{
				// Style the form and grid per the user's theme colour.
				this.BackColor = Properties.UISettings.TryGetThemeColour();
				// Gives a disabled grid the form's background rather than a separate colour.
				grid.DisabledColor = this.BackColor;
			}

			// Tries to load the saved state of each email box filter button.
			SettingsCheckBox.TryLoadIsChecked(chkShowGeneralEmailBoxes);
			// Because these states are restored here, before OnShown, the Apply calls in
			// BindUIAsync later filter with the restored states.
			SettingsCheckBox.TryLoadIsChecked(chkShowProjectEmailBoxes);
			SettingsCheckBox.TryLoadIsChecked(chkShowCompanyEmailBoxes);
			SettingsCheckBox.TryLoadIsChecked(chkShowContactEmailBoxes);
			SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
			SettingsCheckBox.TryLoadIsChecked(chkShowCurrentProjectOnly);
			SettingsCheckBox.TryLoadIsChecked(chkShowRecentOnly);
		}

		/// <summary>
		/// The box list is loaded only after the form is shown. This keeps the dialog responsive
		/// while GetListAsync runs. The override is async void because it is an event override, so
		/// exceptions are caught inside BindUIAsync.
		/// </summary>
		protected override async void OnShown(EventArgs e)
		{
			// The base handler runs before the await, so the Shown event has finished before
			// loading starts.
			base.OnShown(e);

			// The await returns control to the message loop, so the form stays usable while the
			// list loads.
			await BindUIAsync();
		}

		protected override void SetFormTextWithBusinessObject()
		{
			// No text. Title is static.
		}

		protected override void SetIcon()
		{
			this.SetIcon(Properties.Resources.Search16);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Null when BusinessObject is unset or is not an EmailSearchOption, because of the as
		/// cast.
		/// </summary>
		public Business.EmailSearchOption EmailSearchOption
		{
			get { return BusinessObject as Business.EmailSearchOption; }
		}

		/// <summary>
		/// Returns null when all boxes should be searched. That covers three cases: no option
		/// object yet, the "selected boxes only" choice is off, or the list has not loaded. Only a
		/// non-null array limits the search.
		/// </summary>
		public System.Guid[] SelectedEmailBoxIds
		{
			get
			{
				var emailSearchOption = EmailSearchOption;
				if (emailSearchOption == null) return null;

				if (!emailSearchOption.SearchSelectedEmailBoxesOnly) return null;

				if (EmailBoxList == null) return null;

				// The ids come from EmailBoxList itself, not from the filtered grid view.
				return EmailBoxList.GetSelectedIds();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called from OnShown and again from RebindUIAsync. Each call replaces the option object,
		/// the box list and the whole filter chain.
		/// </summary>
		private async Task BindUIAsync()
		{
			this.BeforeLoading();

			// A new search option is created and BeginEdit is called before it is bound. This lets
			// RebindUIAsync undo every change with CancelEdit when the dialog is dismissed without
			// saving.
			var emailSearchOption = Business.EmailSearchOption.NewEmailSearchOption();
			emailSearchOption.BeginEdit();

			// BusinessObject is set before the binding source switches, so code that reads
			// EmailSearchOption during the switch sees the new object.
			this.BusinessObject = emailSearchOption;
			bindObject.DataSource = emailSearchOption;

			try
			{
				// If loading the box list fails, the error is shown and the form closes.
				// AfterLoading is then skipped, because the dialog cannot be used without the
				// list.
				EmailBoxList = await Business.EmailBoxList.GetListAsync(Business.OwnerGroup.All, false, false);

				// Set up filters.
				m_filterGeneral = new FilterableBindingList<Business.EmailBoxInfo>(EmailBoxList);
				// Each filter wraps the one created before it, so the layers stack: general,
				// project, company, contact, archived, current project, recent. Each Apply method
				// below changes only its own layer, and the grid shows what passes every layer.
				// Keep this order in step with the Apply calls further down.
				m_filterProject = new FilterableBindingList<Business.EmailBoxInfo>(m_filterGeneral);
				// Example: with only the company button unchecked, a company box fails this layer
				// and never reaches the layers above it, whatever the other buttons say.
				m_filterCompany = new FilterableBindingList<Business.EmailBoxInfo>(m_filterProject);
				m_filterContact = new FilterableBindingList<Business.EmailBoxInfo>(m_filterCompany);
				m_filterArchived = new FilterableBindingList<Business.EmailBoxInfo>(m_filterContact);
				m_filterIsCurrentProject = new FilterableBindingList<Business.EmailBoxInfo>(m_filterArchived);
				m_filterIsRecent = new FilterableBindingList<Business.EmailBoxInfo>(m_filterIsCurrentProject);
				// The selection filter and the column auto-filters sit on top of the type and
				// state layers. Selecting rows and filtering columns therefore only ever works on
				// boxes those layers let through.
				var filterSelected = grid.CreateFilter(m_filterIsRecent);

				// The auto-filter properties match the data columns added in SetUpGridColumns,
				// leaving out the Selected and blank fill columns.
				var filterAuto = grid.BindAutoFilterColumns(
					filterSelected,
					Business.EmailBoxInfo.OwnerTypeSortProperty,
					Business.EmailBoxInfo.OwnerProperty,
					Business.EmailBoxInfo.NameProperty,
					Business.EmailBoxInfo.FolderPathProperty,
					Business.EmailBoxInfo.NumberOfEmailsProperty);

				// The grid is bound through bindList, sorted by owner type, and linked to the
				// search box for text filtering.
				bindList.BindUI(filterAuto, Business.EmailBoxInfo.OwnerTypeSortProperty, grid, searchBox);

				// The filter fields are null until this point. Any CheckedChanged raised earlier,
				// such as the saved states loaded in OnLoad, returned early without filtering.
				// These calls apply the current button states once the chain exists.
				ApplyGeneralFilter();
				// ApplyIsCurrentProjectFilter may check the project button. That raises
				// CheckedChanged and runs ApplyProjectFilter a second time, which has no ill
				// effect because each Apply only sets its own layer.
				ApplyProjectFilter();
				ApplyCompanyFilter();
				ApplyContactFilter();
				ApplyArchivedFilter();
				ApplyIsCurrentProjectFilter();
				ApplyIsRecentFilter();

				// Runs after binding, so the widths are measured from the loaded rows.
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				Close();
				return;
			}

			AfterLoading();
		}

		/// <summary>
		/// saveObject chooses between ApplyEdit and CancelEdit. rebind then starts over with a
		/// fresh option object and box list.
		/// </summary>
		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			bool operationCompleted = false;

			// Temporarily remove BindingSource list-changed events while unbinding.
			bindObject.RaiseListChangedEvents = false;

			try
			{
				// Binding is removed before ApplyEdit or CancelEdit, as CSLA requires. A bound
				// object throws an edit level mismatch otherwise.
				bindObject.Unbind(saveObject);

				// The option is still the current BusinessObject here. BindUIAsync replaces it
				// only in the finally block.
				var emailSearchOption = EmailSearchOption;

				// Save object fields bound to controls.
				if (saveObject)
				{
					// SelectedEmailBoxIds is set after ApplyEdit. It is read from the grid, not
					// from a bound control, so binding never carries it into the object.
					emailSearchOption.ApplyEdit();
					// The ids must be read here, before BindUIAsync in the finally block replaces
					// EmailBoxList and loses the ticks.
					emailSearchOption.SelectedEmailBoxIds = SelectedEmailBoxIds;
				}
				else emailSearchOption.CancelEdit();

				operationCompleted = true;
			}
			finally
			{
				// The binding is rebuilt when a rebind is requested, and also when the steps above
				// threw partway. In that case the form would otherwise be left unbound.
				if (rebind || !operationCompleted)
					await BindUIAsync();

				// Events are turned back on only after any rebind. ResetBindings(false) then
				// refreshes the controls' values without re-reading property metadata.
				bindObject.RaiseListChangedEvents = true;

				if (rebind || !operationCompleted)
					bindObject.ResetBindings(false);
			}

			// This line is reached only when the try block finished, so a caller gets true. A
			// failure comes back as the exception rethrown from the finally block.
			return operationCompleted;
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// CellContentClick fires for clicks on a cell's content, here the link text in the folder
		/// column.
		/// </summary>
		private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A row index below zero is the header row, which has no folder value.
			if (e.RowIndex < 0) return;

			// Only the folder link column responds to clicks. It opens the folder location in the
			// shell.
			if (e.ColumnIndex == colFolder.Index)
			{
				var folderPath = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
				// The path is passed as the cell's text value.
				ProcessHelper.TryOpenFileLocation(folderPath);
			}
		}

		/// <summary>
		/// Until BindUIAsync sets BusinessObject, the button keeps the enabled state set in
		/// InitializeComponent.
		/// </summary>
		protected override void OnCurrentItemChanged()
		{
			// Search stays disabled while the option object reports it cannot be saved, for
			// example when its rules fail.
			if (BusinessObject != null)
				btnSearch.Enabled = BusinessObject.IsSavable;
		}

		/// <summary>
		/// The dialog stays open after a search, so criteria can be changed and the search run
		/// again. The live option object is passed with its edit still open.
		/// </summary>
		private void Search(object sender, EventArgs e)
		{
			// A search runs through the main form's instance. Without one there is nowhere to show
			// results, so the click does nothing.
			if (!FormMain.InstanceExists) return;

			var emailSearchOption = EmailSearchOption;
			if (emailSearchOption == null) return;

			// The selected ids are refreshed on every click, because grid ticks are not bound to
			// the option object.
			emailSearchOption.SelectedEmailBoxIds = SelectedEmailBoxIds;

			// Instance is used only after InstanceExists has been checked above.
			FormMain.Instance.SearchAllEmails(emailSearchOption);
		}

		/// <summary>
		/// Each of these check box handlers acts only on checking: focus moves to the matching text
		/// box, and unchecking leaves focus where it is.
		/// </summary>
		private void OnCategoryCheckedChanged(object sender, EventArgs e)
		{
			if (chkCategory.Checked)
				txtCategory.Focus();
		}

		private void OnSubjectCheckedChanged(object sender, EventArgs e)
		{
			if (chkSubject.Checked)
				txtSubject.Focus();
		}

		private void OnFromAddressCheckedChanged(object sender, EventArgs e)
		{
			if (chkFromAddress.Checked)
				txtFromAddress.Focus();
		}

		private void OnFromNameCheckedChanged(object sender, EventArgs e)
		{
			if (chkFromName.Checked)
				txtFromName.Focus();
		}

		private void OnBodyCheckedChanged(object sender, EventArgs e)
		{
			if (chkBody.Checked)
				txtBody.Focus();
		}

		private void OnTagsCheckedChanged(object sender, EventArgs e)
		{
			if (chkTags.Checked)
				txtTags.Focus();
		}

		private void OnNotesCheckedChanged(object sender, EventArgs e)
		{
			if (chkNotes.Checked)
				txtNotes.Focus();
		}

		/// <summary>
		/// async void, as an event handler must be. Unchecking returns before any wait, so the menu
		/// opens only on checking.
		/// </summary>
		private async void OnDateReceivedCheckedChanged(object sender, EventArgs e)
		{
			if (!chkDateReceived.Checked) return;

			// The 100 ms wait lets the checkbox finish handling the click before the range menu
			// drops down.
			await Task.Delay(100);
			btnDateReceivedRange.ShowDropDownMenu();
		}

		private async void OnLastChangedCheckedChanged(object sender, EventArgs e)
		{
			if (!chkLastChanged.Checked) return;

			// Same 100 ms wait as for the date received menu.
			await Task.Delay(100);
			btnLastChangedRange.ShowDropDownMenu();
		}

		/// <summary>
		/// As with the date menus, nothing happens on unchecking.
		/// </summary>
		private async void OnSelectedEmailBoxesCheckedChanged(object sender, EventArgs e)
		{
			if (!ctlSelectedEmailBoxes.Checked) return;

			// Moves focus to the box search field, so the user can start narrowing the list at
			// once.
			await searchBox.FocusAfterDelayAsync(100);
		}

		#region Filters

		#region Filter fields
		/// <summary>
		/// Filter chain layers, listed from bottom to top. Each is null until BindUIAsync runs, and
		/// each non-null layer wraps the field declared above it.
		/// </summary>
		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterGeneral = null;

		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterProject = null;

		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterCompany = null;

		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterContact = null;

		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterArchived = null;

		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterIsCurrentProject = null;

		Dravidor.Business.FilterableBindingList<RalnoVel.TelriRex.Business.EmailBoxInfo> m_filterIsRecent = null;
		#endregion

		/// <summary>
		/// When the button is unchecked, the layer filters IsOwnerTypeGeneral on the value false,
		/// so general boxes drop out. When checked, the layer passes everything from below.
		/// </summary>
		private void ApplyGeneralFilter()
		{
			// The guard is needed because CheckedChanged can fire from OnLoad or the designer
			// before BindUIAsync has built the filter chain.
			if (m_filterGeneral == null) return;
			if (chkShowGeneralEmailBoxes.Checked)
				m_filterGeneral.RemoveFilter();
			else m_filterGeneral.ApplyFilter(Business.EmailBoxInfo.IsOwnerTypeGeneralProperty.Name, false);
		}

		/// <summary>
		/// Overload with the event signature, wired to CheckedChanged in InitializeComponent. The
		/// parameterless form is for direct calls from BindUIAsync. The other layers follow the
		/// same pattern.
		/// </summary>
		private void ApplyGeneralFilter(object sender, EventArgs e)
		{
			ApplyGeneralFilter();
		}

		private void ApplyProjectFilter()
		{
			if (m_filterProject == null) return;
			if (chkShowProjectEmailBoxes.Checked)
				m_filterProject.RemoveFilter();
			else m_filterProject.ApplyFilter(Business.EmailBoxInfo.IsOwnerTypeProjectProperty.Name, false);
		}

		private void ApplyProjectFilter(object sender, EventArgs e)
		{
			ApplyProjectFilter();
		}

		private void ApplyCompanyFilter()
		{
			if (m_filterCompany == null) return;
			if (chkShowCompanyEmailBoxes.Checked)
				m_filterCompany.RemoveFilter();
			else m_filterCompany.ApplyFilter(Business.EmailBoxInfo.IsOwnerTypeCompanyProperty.Name, false);
		}

		private void ApplyCompanyFilter(object sender, EventArgs e)
		{
			ApplyCompanyFilter();
		}

		private void ApplyContactFilter()
		{
			if (m_filterContact == null) return;
			if (chkShowContactEmailBoxes.Checked)
				m_filterContact.RemoveFilter();
			else m_filterContact.ApplyFilter(Business.EmailBoxInfo.IsOwnerTypeContactProperty.Name, false);
		}

		private void ApplyContactFilter(object sender, EventArgs e)
		{
			ApplyContactFilter();
		}

		private void ApplyArchivedFilter()
		{
			if (m_filterArchived == null) return;
			if (chkShowArchived.Checked)
				m_filterArchived.RemoveFilter();
			else m_filterArchived.ApplyFilter(Business.EmailBoxInfo.IsOwnerArchivedProperty.Name, false);
		}

		private void ApplyArchivedFilter(object sender, EventArgs e)
		{
			ApplyArchivedFilter();
		}

		private void ApplyIsCurrentProjectFilter()
		{
			if (m_filterIsCurrentProject == null) return;

			// Showing only the current project's boxes means nothing if project boxes are hidden.
			// Checking the project button here raises its CheckedChanged, which removes the
			// project filter before this layer is applied.
			if (chkShowCurrentProjectOnly.Checked)
			{
				if (!chkShowProjectEmailBoxes.Checked)
					chkShowProjectEmailBoxes.Checked = true;

				// Keeps only boxes whose IsCurrentProject is true. Unchecking this button later
				// does not uncheck the project button again.
				m_filterIsCurrentProject.ApplyFilter(Business.EmailBoxInfo.IsCurrentProjectProperty.Name, true);
			}
			else m_filterIsCurrentProject.RemoveFilter();
		}

		private void ApplyIsCurrentProjectFilter(object sender, EventArgs e)
		{
			ApplyIsCurrentProjectFilter();
		}

		private void ApplyIsRecentFilter()
		{
			if (m_filterIsRecent == null) return;

			// Unlike the owner type layers, this one filters on the value true when checked,
			// keeping only recent boxes.
			if (chkShowRecentOnly.Checked)
				m_filterIsRecent.ApplyFilter(Business.EmailBoxInfo.IsRecentProperty.Name, true);
			else m_filterIsRecent.RemoveFilter();
		}

		private void ApplyIsRecentFilter(object sender, EventArgs e)
		{
			ApplyIsRecentFilter();
		}

		#endregion

		/// <summary>
		/// Called once from the constructor. Items are appended, so a second call would list every
		/// preset twice.
		/// </summary>
		private void SetUpDateRanges()
		{
			SetUpDateRanges(menuDateReceived, SetDateReceivedRange);
			SetUpDateRanges(menuLastChanged, SetLastChangedRange);
		}

		/// <summary>
		/// Both date menus get the same presets in pairs, current period then previous period. Each
		/// "-" adds a separator between pairs. Every item shares one click handler, which reads the
		/// range back from the clicked item.
		/// </summary>
		private static void SetUpDateRanges(ContextMenuStrip menu, EventHandler onClick)
		{
			// Gives twelve presets in six pairs, with five separators between them.
			var items = menu.Items;

			DateRangeHelper.Add(items, DateRangeEnum.Today, onClick);
			DateRangeHelper.Add(items, DateRangeEnum.Yesterday, onClick);
			items.Add("-");
			DateRangeHelper.Add(items, DateRangeEnum.This7Days, onClick);
			DateRangeHelper.Add(items, DateRangeEnum.Last7Days, onClick);
			items.Add("-");
			DateRangeHelper.Add(items, DateRangeEnum.ThisWeek, onClick);
			DateRangeHelper.Add(items, DateRangeEnum.LastWeek, onClick);
			items.Add("-");
			DateRangeHelper.Add(items, DateRangeEnum.ThisMonth, onClick);
			DateRangeHelper.Add(items, DateRangeEnum.LastMonth, onClick);
			items.Add("-");
			DateRangeHelper.Add(items, DateRangeEnum.ThisQuarter, onClick);
			DateRangeHelper.Add(items, DateRangeEnum.LastQuarter, onClick);
			items.Add("-");
			DateRangeHelper.Add(items, DateRangeEnum.ThisYear, onClick);
			DateRangeHelper.Add(items, DateRangeEnum.LastYear, onClick);
		}

		private void SetDateReceivedRange(object sender, EventArgs e)
		{
			// Only menu items carry a date range. Any other sender is ignored.
			if (!(sender is ToolStripMenuItem menuItem)) return;

			DateRange dateRange = DateRangeHelper.GetDateRange(menuItem);
			// The preset sets the picker values. Binding then carries them to the minimum and
			// maximum properties.
			ctlDateReceivedMin.Value = dateRange.Start;
			ctlDateReceivedMax.Value = dateRange.End;
		}

		/// <summary>
		/// Mirrors SetDateReceivedRange for the last changed pickers.
		/// </summary>
		private void SetLastChangedRange(object sender, EventArgs e)
		{
			if (!(sender is ToolStripMenuItem menuItem)) return;

			DateRange dateRange = DateRangeHelper.GetDateRange(menuItem);
			ctlLastChangedMin.Value = dateRange.Start;
			ctlLastChangedMax.Value = dateRange.End;

		}

		/// <summary>
		/// Initializes the grid columns for the email box list.
		/// </summary>
		private void SetUpGridColumns()
		{
			((ISupportInitialize)grid).BeginInit();
			// Columns are added in display order inside BeginInit/EndInit. AutoGenerateColumns is
			// turned off, so the grid does not add extra columns from the list's properties.
			colSelected = grid.AddSelectedColumn("Selected");
			// Owner type is also the sort property that BindUIAsync passes to bindList.BindUI.
			colOwnerType = grid.AddAutoFilterMultiValueSortItemColumn(Business.EmailBoxInfo.OwnerTypeSortProperty, true);
			colOwner = grid.AddAutoFilterStringColumn(Business.EmailBoxInfo.OwnerProperty, true, true);
			colName = grid.AddAutoFilterSortValueItemColumn(Business.EmailBoxInfo.NameProperty, true);
			colFolder = grid.AddAutoFilterLinkColumn(Business.EmailBoxInfo.FolderPathProperty);
			colNumberOfEmails = grid.AddAutoFilterIntegerColumn(Business.EmailBoxInfo.NumberOfEmailsProperty, true, true);
			// Replaces the header taken from the property with a shorter one, keeping the full
			// name as the tooltip.
			colNumberOfEmails.HeaderText = StringsBiz.Emails;
			colNumberOfEmails.ToolTipText = Business.StringsCtb.NumberOfEmails;
			// Added last, so it takes up the width the data columns leave.
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			// bindList is still empty here. BindUIAsync gives it the filtered data later.
			grid.DataSource = bindList;
			((ISupportInitialize)grid).EndInit();
		}

		#endregion

		#region IDisposable Support

		/// <summary>
		/// components owns the two date menus, bindList and toolTip, because each was created with
		/// that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		/// <summary>
		/// Designer-style layout. The general, project, company and contact filter buttons start
		/// checked, and archived, current project and recent start unchecked. The "all email boxes"
		/// and "search properties" radio buttons start checked. Each CheckedChanged and Click
		/// handler named above is wired here.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chkBody = new System.Windows.Forms.ChkCheckBox();
			this.chkCategory = new System.Windows.Forms.ChkCheckBox();
			this.chkDateReceived = new System.Windows.Forms.ChkCheckBox();
			this.chkFromAddress = new System.Windows.Forms.ChkCheckBox();
			this.chkFromName = new System.Windows.Forms.ChkCheckBox();
			this.chkLastChanged = new System.Windows.Forms.ChkCheckBox();
			this.chkNotes = new System.Windows.Forms.ChkCheckBox();
			this.chkShowCompanyEmailBoxes = new System.Windows.Forms.ChkLightweight();
			this.chkShowContactEmailBoxes = new System.Windows.Forms.ChkLightweight();
			this.chkShowGeneralEmailBoxes = new System.Windows.Forms.ChkLightweight();
			this.chkShowProjectEmailBoxes = new System.Windows.Forms.ChkLightweight();
			this.chkShowRecentOnly = new System.Windows.Forms.ChkLightweight();
			this.chkSubject = new System.Windows.Forms.ChkCheckBox();
			this.chkTags = new System.Windows.Forms.ChkCheckBox();
			this.ctlDateReceivedMin = new System.Windows.Forms.CtlDateTimePicker();
			this.ctlDateReceivedMax = new System.Windows.Forms.CtlDateTimePicker();
			this.ctlLastChangedMax = new System.Windows.Forms.CtlDateTimePicker();
			this.ctlLastChangedMin = new System.Windows.Forms.CtlDateTimePicker();
			this.ctlAllEmailBoxes = new System.Windows.Forms.CtlRadioButton();
			this.ctlSelectedEmailBoxes = new System.Windows.Forms.CtlRadioButton();
			this.grid = new Dravidor.Windows.GridSelectable();
			this.lblDateReceivedMax = new System.Windows.Forms.LblLabel();
			this.lblDateReceivedMin = new System.Windows.Forms.LblLabel();
			this.lblEmailBoxes = new System.Windows.Forms.LblHeadingMed();
			this.lblSearchCriteria = new System.Windows.Forms.LblHeadingMed();
			this.lblSpacer2 = new System.Windows.Forms.LblLabel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.lblLabel1 = new System.Windows.Forms.LblLabel();
			this.chkShowCurrentProjectOnly = new System.Windows.Forms.ChkLightweight();
			this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
			this.lblSpacer1 = new System.Windows.Forms.LblLabel();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.pnlControls = new System.Windows.Forms.Panel();
			this.btnLastChangedRange = new System.Windows.Forms.BtnDropDown();
			this.menuLastChanged = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.btnDateReceivedRange = new System.Windows.Forms.BtnDropDown();
			this.menuDateReceived = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.txtCategory = new System.Windows.Forms.TxtTextBox();
			this.txtSubject = new System.Windows.Forms.TxtTextBox();
			this.txtFromAddress = new System.Windows.Forms.TxtTextBox();
			this.txtNotes = new System.Windows.Forms.TxtTextBox();
			this.txtFromName = new System.Windows.Forms.TxtTextBox();
			this.txtTags = new System.Windows.Forms.TxtTextBox();
			this.txtBody = new System.Windows.Forms.TxtTextBox();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlSearch = new System.Windows.Forms.Panel();
			this.btnSearch = new System.Windows.Forms.BtnButton();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.ctlIncludeAllEmails = new System.Windows.Forms.CtlRadioButton();
			this.ctlSearchProperties = new System.Windows.Forms.CtlRadioButton();
			this.pnlEmailBoxes = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlBottomBaseDialog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlSearch.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlEmailBoxes.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.EmailSearchOption);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.Add(this.pnlButtons);
			this.pnlMain.Controls.Add(this.pnlEmailBoxes);
			this.pnlMain.Controls.Add(this.pnlControls);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Controls.Add(this.pnlSearch);
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			this.pnlBottomBaseDialog.Controls.SetChildIndex(this.pnlSearch, 0);
			// 
			// chkBody
			// 
			this.chkBody.AutoSize = true;
			this.chkBody.FlatAppearance.BorderSize = 0;
			this.chkBody.Location = new System.Drawing.Point(12, 121);
			this.chkBody.Name = "chkBody";
			this.chkBody.Size = new System.Drawing.Size(56, 19);
			this.chkBody.TabIndex = 8;
			this.chkBody.Text = "Body:";
			this.chkBody.UseVisualStyleBackColor = true;
			this.chkBody.CheckedChanged += new System.EventHandler(this.OnBodyCheckedChanged);
			// 
			// chkCategory
			// 
			this.chkCategory.AutoSize = true;
			this.chkCategory.FlatAppearance.BorderSize = 0;
			this.chkCategory.Location = new System.Drawing.Point(12, 5);
			this.chkCategory.Name = "chkCategory";
			this.chkCategory.Size = new System.Drawing.Size(77, 19);
			this.chkCategory.TabIndex = 0;
			this.chkCategory.Text = "Category:";
			this.chkCategory.UseVisualStyleBackColor = true;
			this.chkCategory.CheckedChanged += new System.EventHandler(this.OnCategoryCheckedChanged);
			// 
			// chkDateReceived
			// 
			this.chkDateReceived.AutoSize = true;
			this.chkDateReceived.FlatAppearance.BorderSize = 0;
			this.chkDateReceived.Location = new System.Drawing.Point(12, 226);
			this.chkDateReceived.Name = "chkDateReceived";
			this.chkDateReceived.Size = new System.Drawing.Size(100, 19);
			this.chkDateReceived.TabIndex = 14;
			this.chkDateReceived.Text = "Date received:";
			this.chkDateReceived.UseVisualStyleBackColor = true;
			this.chkDateReceived.CheckedChanged += new System.EventHandler(this.OnDateReceivedCheckedChanged);
			// 
			// chkFromAddress
			// 
			this.chkFromAddress.AutoSize = true;
			this.chkFromAddress.FlatAppearance.BorderSize = 0;
			this.chkFromAddress.Location = new System.Drawing.Point(12, 63);
			this.chkFromAddress.Name = "chkFromAddress";
			this.chkFromAddress.Size = new System.Drawing.Size(100, 19);
			this.chkFromAddress.TabIndex = 4;
			this.chkFromAddress.Text = "From address:";
			this.chkFromAddress.UseVisualStyleBackColor = true;
			this.chkFromAddress.CheckedChanged += new System.EventHandler(this.OnFromAddressCheckedChanged);
			// 
			// chkFromName
			// 
			this.chkFromName.AutoSize = true;
			this.chkFromName.FlatAppearance.BorderSize = 0;
			this.chkFromName.Location = new System.Drawing.Point(12, 92);
			this.chkFromName.Name = "chkFromName";
			this.chkFromName.Size = new System.Drawing.Size(90, 19);
			this.chkFromName.TabIndex = 6;
			this.chkFromName.Text = "From name:";
			this.chkFromName.UseVisualStyleBackColor = true;
			this.chkFromName.CheckedChanged += new System.EventHandler(this.OnFromNameCheckedChanged);
			// 
			// chkLastChanged
			// 
			this.chkLastChanged.AutoSize = true;
			this.chkLastChanged.FlatAppearance.BorderSize = 0;
			this.chkLastChanged.Location = new System.Drawing.Point(12, 255);
			this.chkLastChanged.Name = "chkLastChanged";
			this.chkLastChanged.Size = new System.Drawing.Size(129, 19);
			this.chkLastChanged.TabIndex = 20;
			this.chkLastChanged.Text = "Date filed or edited:";
			this.chkLastChanged.UseVisualStyleBackColor = true;
			this.chkLastChanged.CheckedChanged += new System.EventHandler(this.OnLastChangedCheckedChanged);
			// 
			// chkNotes
			// 
			this.chkNotes.AutoSize = true;
			this.chkNotes.FlatAppearance.BorderSize = 0;
			this.chkNotes.Location = new System.Drawing.Point(12, 179);
			this.chkNotes.Name = "chkNotes";
			this.chkNotes.Size = new System.Drawing.Size(60, 19);
			this.chkNotes.TabIndex = 12;
			this.chkNotes.Text = "Notes:";
			this.chkNotes.UseVisualStyleBackColor = true;
			this.chkNotes.CheckedChanged += new System.EventHandler(this.OnNotesCheckedChanged);
			// 
			// chkShowCompanyEmailBoxes
			// 
			this.chkShowCompanyEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowCompanyEmailBoxes.Checked = true;
			this.chkShowCompanyEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowCompanyEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowCompanyEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Company16;
			this.chkShowCompanyEmailBoxes.Location = new System.Drawing.Point(35, 0);
			this.chkShowCompanyEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowCompanyEmailBoxes.Name = "chkShowCompanyEmailBoxes";
			this.chkShowCompanyEmailBoxes.Size = new System.Drawing.Size(23, 23);
			this.chkShowCompanyEmailBoxes.TabIndex = 1;
			this.toolTip.SetToolTip(this.chkShowCompanyEmailBoxes, "Show company email boxes");
			this.chkShowCompanyEmailBoxes.UseVisualStyleBackColor = false;
			this.chkShowCompanyEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyCompanyFilter);
			// 
			// chkShowContactEmailBoxes
			// 
			this.chkShowContactEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowContactEmailBoxes.Checked = true;
			this.chkShowContactEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowContactEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowContactEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Contact16;
			this.chkShowContactEmailBoxes.Location = new System.Drawing.Point(58, 0);
			this.chkShowContactEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowContactEmailBoxes.Name = "chkShowContactEmailBoxes";
			this.chkShowContactEmailBoxes.Size = new System.Drawing.Size(23, 23);
			this.chkShowContactEmailBoxes.TabIndex = 2;
			this.toolTip.SetToolTip(this.chkShowContactEmailBoxes, "Show contact email boxes");
			this.chkShowContactEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyContactFilter);
			// 
			// chkShowGeneralEmailBoxes
			// 
			this.chkShowGeneralEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowGeneralEmailBoxes.Checked = true;
			this.chkShowGeneralEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowGeneralEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowGeneralEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Star5Point16;
			this.chkShowGeneralEmailBoxes.Location = new System.Drawing.Point(12, 0);
			this.chkShowGeneralEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowGeneralEmailBoxes.Name = "chkShowGeneralEmailBoxes";
			this.chkShowGeneralEmailBoxes.Size = new System.Drawing.Size(23, 23);
			this.chkShowGeneralEmailBoxes.TabIndex = 0;
			this.toolTip.SetToolTip(this.chkShowGeneralEmailBoxes, "Show general email boxes");
			this.chkShowGeneralEmailBoxes.UseVisualStyleBackColor = false;
			this.chkShowGeneralEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyGeneralFilter);
			// 
			// chkShowProjectEmailBoxes
			// 
			this.chkShowProjectEmailBoxes.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowProjectEmailBoxes.Checked = true;
			this.chkShowProjectEmailBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowProjectEmailBoxes.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowProjectEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Project16;
			this.chkShowProjectEmailBoxes.Location = new System.Drawing.Point(81, 0);
			this.chkShowProjectEmailBoxes.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowProjectEmailBoxes.Name = "chkShowProjectEmailBoxes";
			this.chkShowProjectEmailBoxes.Size = new System.Drawing.Size(23, 23);
			this.chkShowProjectEmailBoxes.TabIndex = 3;
			this.toolTip.SetToolTip(this.chkShowProjectEmailBoxes, "Show project email boxes");
			this.chkShowProjectEmailBoxes.UseVisualStyleBackColor = false;
			this.chkShowProjectEmailBoxes.CheckedChanged += new System.EventHandler(this.ApplyProjectFilter);
			// 
			// chkShowRecentOnly
			// 
			this.chkShowRecentOnly.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowRecentOnly.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowRecentOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Clock16;
			this.chkShowRecentOnly.Location = new System.Drawing.Point(168, 0);
			this.chkShowRecentOnly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowRecentOnly.Name = "chkShowRecentOnly";
			this.chkShowRecentOnly.Size = new System.Drawing.Size(23, 23);
			this.chkShowRecentOnly.TabIndex = 9;
			this.toolTip.SetToolTip(this.chkShowRecentOnly, "Show recent email boxes only");
			this.chkShowRecentOnly.UseVisualStyleBackColor = false;
			this.chkShowRecentOnly.CheckedChanged += new System.EventHandler(this.ApplyIsRecentFilter);
			// 
			// chkSubject
			// 
			this.chkSubject.AutoSize = true;
			this.chkSubject.FlatAppearance.BorderSize = 0;
			this.chkSubject.Location = new System.Drawing.Point(12, 34);
			this.chkSubject.Name = "chkSubject";
			this.chkSubject.Size = new System.Drawing.Size(68, 19);
			this.chkSubject.TabIndex = 2;
			this.chkSubject.Text = "Subject:";
			this.chkSubject.UseVisualStyleBackColor = true;
			this.chkSubject.CheckedChanged += new System.EventHandler(this.OnSubjectCheckedChanged);
			// 
			// chkTags
			// 
			this.chkTags.AutoSize = true;
			this.chkTags.FlatAppearance.BorderSize = 0;
			this.chkTags.Location = new System.Drawing.Point(12, 150);
			this.chkTags.Name = "chkTags";
			this.chkTags.Size = new System.Drawing.Size(53, 19);
			this.chkTags.TabIndex = 10;
			this.chkTags.Text = "Tags:";
			this.chkTags.UseVisualStyleBackColor = true;
			this.chkTags.CheckedChanged += new System.EventHandler(this.OnTagsCheckedChanged);
			// 
			// ctlDateReceivedMin
			// 
			this.ctlDateReceivedMin.Location = new System.Drawing.Point(150, 224);
			this.ctlDateReceivedMin.Name = "ctlDateReceivedMin";
			this.ctlDateReceivedMin.Size = new System.Drawing.Size(230, 23);
			this.ctlDateReceivedMin.TabIndex = 16;
			// 
			// ctlDateReceivedMax
			// 
			this.ctlDateReceivedMax.Location = new System.Drawing.Point(396, 224);
			this.ctlDateReceivedMax.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlDateReceivedMax.Name = "ctlDateReceivedMax";
			this.ctlDateReceivedMax.Size = new System.Drawing.Size(230, 23);
			this.ctlDateReceivedMax.TabIndex = 18;
			// 
			// ctlLastChangedMax
			// 
			this.ctlLastChangedMax.Location = new System.Drawing.Point(396, 253);
			this.ctlLastChangedMax.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlLastChangedMax.Name = "ctlLastChangedMax";
			this.ctlLastChangedMax.Size = new System.Drawing.Size(230, 23);
			this.ctlLastChangedMax.TabIndex = 22;
			// 
			// ctlLastChangedMin
			// 
			this.ctlLastChangedMin.Location = new System.Drawing.Point(150, 253);
			this.ctlLastChangedMin.Name = "ctlLastChangedMin";
			this.ctlLastChangedMin.Size = new System.Drawing.Size(230, 23);
			this.ctlLastChangedMin.TabIndex = 21;
			// 
			// ctlAllEmailBoxes
			// 
			this.ctlAllEmailBoxes.AutoSize = true;
			this.ctlAllEmailBoxes.Checked = true;
			this.ctlAllEmailBoxes.Location = new System.Drawing.Point(12, 30);
			this.ctlAllEmailBoxes.Name = "ctlAllEmailBoxes";
			this.ctlAllEmailBoxes.Size = new System.Drawing.Size(140, 19);
			this.ctlAllEmailBoxes.TabIndex = 26;
			this.ctlAllEmailBoxes.TabStop = true;
			this.ctlAllEmailBoxes.Text = "Search all email boxes";
			this.ctlAllEmailBoxes.UseVisualStyleBackColor = true;
			// 
			// ctlSelectedEmailBoxes
			// 
			this.ctlSelectedEmailBoxes.AutoSize = true;
			this.ctlSelectedEmailBoxes.Location = new System.Drawing.Point(12, 55);
			this.ctlSelectedEmailBoxes.Name = "ctlSelectedEmailBoxes";
			this.ctlSelectedEmailBoxes.Size = new System.Drawing.Size(200, 19);
			this.ctlSelectedEmailBoxes.TabIndex = 27;
			this.ctlSelectedEmailBoxes.Text = "Search selected email boxes only:";
			this.ctlSelectedEmailBoxes.UseVisualStyleBackColor = true;
			this.ctlSelectedEmailBoxes.CheckedChanged += new System.EventHandler(this.OnSelectedEmailBoxesCheckedChanged);
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.DataPropertyName = "Selected";
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(12, 3);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(940, 166);
			this.grid.TabIndex = 0;
			this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
			// 
			// lblDateReceivedMax
			// 
			this.lblDateReceivedMax.AutoSize = true;
			this.lblDateReceivedMax.Location = new System.Drawing.Point(393, 206);
			this.lblDateReceivedMax.Name = "lblDateReceivedMax";
			this.lblDateReceivedMax.Size = new System.Drawing.Size(64, 15);
			this.lblDateReceivedMax.TabIndex = 17;
			this.lblDateReceivedMax.Text = "Maximum:";
			// 
			// lblDateReceivedMin
			// 
			this.lblDateReceivedMin.AutoSize = true;
			this.lblDateReceivedMin.Location = new System.Drawing.Point(147, 206);
			this.lblDateReceivedMin.Name = "lblDateReceivedMin";
			this.lblDateReceivedMin.Size = new System.Drawing.Size(63, 15);
			this.lblDateReceivedMin.TabIndex = 15;
			this.lblDateReceivedMin.Text = "Minimum:";
			// 
			// lblEmailBoxes
			// 
			this.lblEmailBoxes.AutoSize = true;
			this.lblEmailBoxes.Location = new System.Drawing.Point(8, 3);
			this.lblEmailBoxes.Name = "lblEmailBoxes";
			this.lblEmailBoxes.Size = new System.Drawing.Size(92, 21);
			this.lblEmailBoxes.TabIndex = 25;
			this.lblEmailBoxes.Text = "Email boxes";
			// 
			// lblSearchCriteria
			// 
			this.lblSearchCriteria.AutoSize = true;
			this.lblSearchCriteria.Location = new System.Drawing.Point(8, 9);
			this.lblSearchCriteria.Name = "lblSearchCriteria";
			this.lblSearchCriteria.Size = new System.Drawing.Size(109, 21);
			this.lblSearchCriteria.TabIndex = 0;
			this.lblSearchCriteria.Text = "Search criteria";
			// 
			// lblSpacer2
			// 
			this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer2.Location = new System.Drawing.Point(133, 0);
			this.lblSpacer2.Name = "lblSpacer2";
			this.lblSpacer2.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer2.TabIndex = 6;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.chkShowRecentOnly);
			this.pnlButtons.Controls.Add(this.lblLabel1);
			this.pnlButtons.Controls.Add(this.chkShowCurrentProjectOnly);
			this.pnlButtons.Controls.Add(this.lblSpacer2);
			this.pnlButtons.Controls.Add(this.chkShowArchived);
			this.pnlButtons.Controls.Add(this.lblSpacer1);
			this.pnlButtons.Controls.Add(this.chkShowProjectEmailBoxes);
			this.pnlButtons.Controls.Add(this.chkShowContactEmailBoxes);
			this.pnlButtons.Controls.Add(this.chkShowCompanyEmailBoxes);
			this.pnlButtons.Controls.Add(this.chkShowGeneralEmailBoxes);
			this.pnlButtons.Controls.Add(this.searchBox);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Location = new System.Drawing.Point(0, 448);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.pnlButtons.Size = new System.Drawing.Size(964, 23);
			this.pnlButtons.TabIndex = 3;
			// 
			// lblLabel1
			// 
			this.lblLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLabel1.Location = new System.Drawing.Point(162, 0);
			this.lblLabel1.Name = "lblLabel1";
			this.lblLabel1.Size = new System.Drawing.Size(6, 23);
			this.lblLabel1.TabIndex = 8;
			// 
			// chkShowCurrentProjectOnly
			// 
			this.chkShowCurrentProjectOnly.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowCurrentProjectOnly.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowCurrentProjectOnly.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Success16;
			this.chkShowCurrentProjectOnly.Location = new System.Drawing.Point(139, 0);
			this.chkShowCurrentProjectOnly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowCurrentProjectOnly.Name = "chkShowCurrentProjectOnly";
			this.chkShowCurrentProjectOnly.Size = new System.Drawing.Size(23, 23);
			this.chkShowCurrentProjectOnly.TabIndex = 7;
			this.toolTip.SetToolTip(this.chkShowCurrentProjectOnly, "Show the current project\'s document collections only");
			this.chkShowCurrentProjectOnly.CheckedChanged += new System.EventHandler(this.ApplyIsCurrentProjectFilter);
			// 
			// chkShowArchived
			// 
			this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowArchived.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
			this.chkShowArchived.Location = new System.Drawing.Point(110, 0);
			this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.chkShowArchived.Name = "chkShowArchived";
			this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
			this.chkShowArchived.TabIndex = 5;
			this.toolTip.SetToolTip(this.chkShowArchived, "Show archived project document collections");
			this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyArchivedFilter);
			// 
			// lblSpacer1
			// 
			this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer1.Location = new System.Drawing.Point(104, 0);
			this.lblSpacer1.Name = "lblSpacer1";
			this.lblSpacer1.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer1.TabIndex = 4;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBox.Location = new System.Drawing.Point(722, 0);
			this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(230, 23);
			this.searchBox.TabIndex = 10;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(0, 471);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 3, 12, 6);
			this.pnlGrid.Size = new System.Drawing.Size(964, 175);
			this.pnlGrid.TabIndex = 4;
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.btnLastChangedRange);
			this.pnlControls.Controls.Add(this.btnDateReceivedRange);
			this.pnlControls.Controls.Add(this.chkCategory);
			this.pnlControls.Controls.Add(this.txtCategory);
			this.pnlControls.Controls.Add(this.chkSubject);
			this.pnlControls.Controls.Add(this.ctlLastChangedMax);
			this.pnlControls.Controls.Add(this.txtSubject);
			this.pnlControls.Controls.Add(this.ctlLastChangedMin);
			this.pnlControls.Controls.Add(this.chkFromAddress);
			this.pnlControls.Controls.Add(this.chkLastChanged);
			this.pnlControls.Controls.Add(this.txtFromAddress);
			this.pnlControls.Controls.Add(this.chkFromName);
			this.pnlControls.Controls.Add(this.txtNotes);
			this.pnlControls.Controls.Add(this.txtFromName);
			this.pnlControls.Controls.Add(this.chkNotes);
			this.pnlControls.Controls.Add(this.chkBody);
			this.pnlControls.Controls.Add(this.txtTags);
			this.pnlControls.Controls.Add(this.txtBody);
			this.pnlControls.Controls.Add(this.chkTags);
			this.pnlControls.Controls.Add(this.chkDateReceived);
			this.pnlControls.Controls.Add(this.lblDateReceivedMax);
			this.pnlControls.Controls.Add(this.ctlDateReceivedMin);
			this.pnlControls.Controls.Add(this.ctlDateReceivedMax);
			this.pnlControls.Controls.Add(this.lblDateReceivedMin);
			this.pnlControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlControls.Location = new System.Drawing.Point(0, 86);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(964, 282);
			this.pnlControls.TabIndex = 1;
			// 
			// btnLastChangedRange
			// 
			this.btnLastChangedRange.DropDownMenu = this.menuLastChanged;
			this.btnLastChangedRange.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Calendar16;
			this.btnLastChangedRange.IsLightweight = true;
			this.btnLastChangedRange.Location = new System.Drawing.Point(626, 253);
			this.btnLastChangedRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnLastChangedRange.Name = "btnLastChangedRange";
			this.btnLastChangedRange.Size = new System.Drawing.Size(23, 23);
			this.btnLastChangedRange.TabIndex = 23;
			this.toolTip.SetToolTip(this.btnLastChangedRange, "Select common date range...");
			// 
			// menuLastChanged
			// 
			this.menuLastChanged.Name = "menuDateReceived";
			this.menuLastChanged.Size = new System.Drawing.Size(61, 4);
			// 
			// btnDateReceivedRange
			// 
			this.btnDateReceivedRange.DropDownMenu = this.menuDateReceived;
			this.btnDateReceivedRange.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Calendar16;
			this.btnDateReceivedRange.IsLightweight = true;
			this.btnDateReceivedRange.Location = new System.Drawing.Point(626, 224);
			this.btnDateReceivedRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnDateReceivedRange.Name = "btnDateReceivedRange";
			this.btnDateReceivedRange.Size = new System.Drawing.Size(23, 23);
			this.btnDateReceivedRange.TabIndex = 19;
			this.toolTip.SetToolTip(this.btnDateReceivedRange, "Select common date range...");
			// 
			// menuDateReceived
			// 
			this.menuDateReceived.Name = "menuDateReceived";
			this.menuDateReceived.Size = new System.Drawing.Size(61, 4);
			// 
			// txtCategory
			// 
			this.txtCategory.Editable = true;
			this.txtCategory.Location = new System.Drawing.Point(150, 3);
			this.txtCategory.MaxLength = 50;
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(230, 23);
			this.txtCategory.TabIndex = 1;
			// 
			// txtSubject
			// 
			this.txtSubject.Editable = true;
			this.txtSubject.Location = new System.Drawing.Point(150, 32);
			this.txtSubject.MaxLength = 50;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(230, 23);
			this.txtSubject.TabIndex = 3;
			// 
			// txtFromAddress
			// 
			this.txtFromAddress.Editable = true;
			this.txtFromAddress.Location = new System.Drawing.Point(150, 61);
			this.txtFromAddress.MaxLength = 50;
			this.txtFromAddress.Name = "txtFromAddress";
			this.txtFromAddress.Size = new System.Drawing.Size(230, 23);
			this.txtFromAddress.TabIndex = 5;
			// 
			// txtNotes
			// 
			this.txtNotes.Editable = true;
			this.txtNotes.Location = new System.Drawing.Point(150, 177);
			this.txtNotes.MaxLength = 50;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(230, 23);
			this.txtNotes.TabIndex = 13;
			// 
			// txtFromName
			// 
			this.txtFromName.Editable = true;
			this.txtFromName.Location = new System.Drawing.Point(150, 90);
			this.txtFromName.MaxLength = 50;
			this.txtFromName.Name = "txtFromName";
			this.txtFromName.Size = new System.Drawing.Size(230, 23);
			this.txtFromName.TabIndex = 7;
			// 
			// txtTags
			// 
			this.txtTags.Editable = true;
			this.txtTags.Location = new System.Drawing.Point(150, 148);
			this.txtTags.MaxLength = 50;
			this.txtTags.Name = "txtTags";
			this.txtTags.Size = new System.Drawing.Size(230, 23);
			this.txtTags.TabIndex = 11;
			// 
			// txtBody
			// 
			this.txtBody.Editable = true;
			this.txtBody.Location = new System.Drawing.Point(150, 119);
			this.txtBody.MaxLength = 50;
			this.txtBody.Name = "txtBody";
			this.txtBody.Size = new System.Drawing.Size(230, 23);
			this.txtBody.TabIndex = 9;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.EmailBoxInfo);
			// 
			// pnlSearch
			// 
			this.pnlSearch.Controls.Add(this.btnSearch);
			this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSearch.Location = new System.Drawing.Point(617, 0);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
			this.pnlSearch.Size = new System.Drawing.Size(98, 35);
			this.pnlSearch.TabIndex = 0;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.SystemColors.HotTrack;
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSearch.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.btnSearch.Location = new System.Drawing.Point(11, 0);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 0;
			this.btnSearch.Text = "&Search";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.Search);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.ctlIncludeAllEmails);
			this.pnlTop.Controls.Add(this.ctlSearchProperties);
			this.pnlTop.Controls.Add(this.lblSearchCriteria);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(964, 86);
			this.pnlTop.TabIndex = 0;
			// 
			// ctlIncludeAllEmails
			// 
			this.ctlIncludeAllEmails.AutoSize = true;
			this.ctlIncludeAllEmails.Location = new System.Drawing.Point(12, 36);
			this.ctlIncludeAllEmails.Name = "ctlIncludeAllEmails";
			this.ctlIncludeAllEmails.Size = new System.Drawing.Size(227, 19);
			this.ctlIncludeAllEmails.TabIndex = 1;
			this.ctlIncludeAllEmails.Text = "Include all emails from each email box";
			this.ctlIncludeAllEmails.UseVisualStyleBackColor = true;
			// 
			// ctlSearchProperties
			// 
			this.ctlSearchProperties.AutoSize = true;
			this.ctlSearchProperties.Checked = true;
			this.ctlSearchProperties.Location = new System.Drawing.Point(12, 61);
			this.ctlSearchProperties.Name = "ctlSearchProperties";
			this.ctlSearchProperties.Size = new System.Drawing.Size(232, 19);
			this.ctlSearchProperties.TabIndex = 2;
			this.ctlSearchProperties.TabStop = true;
			this.ctlSearchProperties.Text = "Search for values in selected properties:";
			this.ctlSearchProperties.UseVisualStyleBackColor = true;
			// 
			// pnlEmailBoxes
			// 
			this.pnlEmailBoxes.Controls.Add(this.lblEmailBoxes);
			this.pnlEmailBoxes.Controls.Add(this.ctlAllEmailBoxes);
			this.pnlEmailBoxes.Controls.Add(this.ctlSelectedEmailBoxes);
			this.pnlEmailBoxes.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEmailBoxes.Location = new System.Drawing.Point(0, 368);
			this.pnlEmailBoxes.Name = "pnlEmailBoxes";
			this.pnlEmailBoxes.Size = new System.Drawing.Size(964, 80);
			this.pnlEmailBoxes.TabIndex = 2;
			// 
			// FormEmailSearchOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.MinimumSize = new System.Drawing.Size(677, 640);
			this.Name = "FormEmailSearchOptions";
			this.Text = "Search All Emails";
			this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
			this.Controls.SetChildIndex(this.pnlMain, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlBottomBaseDialog.ResumeLayout(false);
			this.pnlBottomBaseDialog.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.pnlControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.pnlSearch.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlEmailBoxes.ResumeLayout(false);
			this.pnlEmailBoxes.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The column fields are assigned in SetUpGridColumns, not in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
		private System.Windows.Forms.DataGridViewAutoFilterMultiValueSortItemColumn colOwnerType;
		private System.Windows.Forms.DataGridViewAutoFilterStringColumn colOwner;
		private System.Windows.Forms.DataGridViewAutoFilterSortValueItemColumn colName;
		private System.Windows.Forms.DataGridViewAutoFilterLinkColumn colFolder;
		private System.Windows.Forms.DataGridViewAutoFilterIntegerColumn colNumberOfEmails;
		/// <summary>
		/// Grid that receives the top of the filter chain through bindList, and is handed to the
		/// base form through SetGrid.
		/// </summary>
		private Dravidor.Windows.GridSelectable grid;
		private Dravidor.Windows.SearchBox searchBox;
		/// <summary>
		/// Sits between the auto-filter layer and the grid. The search box text filters through it.
		/// </summary>
		private System.Windows.Forms.BindingSource bindList;
		private System.Windows.Forms.ChkCheckBox chkBody;
		private System.Windows.Forms.ChkCheckBox chkCategory;
		private System.Windows.Forms.ChkCheckBox chkDateReceived;
		private System.Windows.Forms.ChkCheckBox chkFromAddress;
		private System.Windows.Forms.ChkCheckBox chkFromName;
		private System.Windows.Forms.ChkCheckBox chkLastChanged;
		private System.Windows.Forms.ChkCheckBox chkNotes;
		private System.Windows.Forms.ChkCheckBox chkSubject;
		private System.Windows.Forms.ChkCheckBox chkTags;
		private System.Windows.Forms.ChkLightweight chkShowCompanyEmailBoxes;
		private System.Windows.Forms.ChkLightweight chkShowContactEmailBoxes;
		private System.Windows.Forms.ChkLightweight chkShowGeneralEmailBoxes;
		private System.Windows.Forms.ChkLightweight chkShowProjectEmailBoxes;
		private System.Windows.Forms.ChkLightweight chkShowRecentOnly;
		private System.Windows.Forms.CtlDateTimePicker ctlDateReceivedMin;
		private System.Windows.Forms.CtlDateTimePicker ctlDateReceivedMax;
		private System.Windows.Forms.CtlDateTimePicker ctlLastChangedMax;
		private System.Windows.Forms.CtlDateTimePicker ctlLastChangedMin;
		private System.Windows.Forms.CtlRadioButton ctlAllEmailBoxes;
		private System.Windows.Forms.CtlRadioButton ctlSelectedEmailBoxes;
		private System.Windows.Forms.LblHeadingMed lblEmailBoxes;
		private System.Windows.Forms.LblHeadingMed lblSearchCriteria;
		private System.Windows.Forms.LblLabel lblDateReceivedMax;
		private System.Windows.Forms.LblLabel lblDateReceivedMin;
		private System.Windows.Forms.LblLabel lblSpacer2;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlGrid;
		private System.Windows.Forms.Panel pnlControls;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TxtTextBox txtBody;
		private System.Windows.Forms.TxtTextBox txtCategory;
		private System.Windows.Forms.TxtTextBox txtFromAddress;
		private System.Windows.Forms.TxtTextBox txtFromName;
		private System.Windows.Forms.TxtTextBox txtNotes;
		private System.Windows.Forms.TxtTextBox txtSubject;
		private System.Windows.Forms.TxtTextBox txtTags;
		private System.Windows.Forms.BtnDropDown btnDateReceivedRange;
		private System.Windows.Forms.ContextMenuStrip menuDateReceived;
		private System.Windows.Forms.BtnDropDown btnLastChangedRange;
		private System.Windows.Forms.ContextMenuStrip menuLastChanged;
		private System.Windows.Forms.Panel pnlSearch;
		private System.Windows.Forms.BtnButton btnSearch;
		private System.Windows.Forms.ChkLightweight chkShowCurrentProjectOnly;
		public System.Windows.Forms.LblLabel lblSpacer1;
		private System.Windows.Forms.LblLabel lblLabel1;
		private System.Windows.Forms.ChkLightweight chkShowArchived;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.CtlRadioButton ctlIncludeAllEmails;
		private System.Windows.Forms.CtlRadioButton ctlSearchProperties;
		private System.Windows.Forms.Panel pnlEmailBoxes;
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	}
}
