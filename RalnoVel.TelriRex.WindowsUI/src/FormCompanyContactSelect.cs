/*
 * Shows the contacts of the given companies in a grid and lets the user pick one or more.
 * BindUIAsync fetches the list and stacks views on it: an archived filter, then the category
 * tree's filter, then the grid's selection filter, then the per-column auto filters, with the last
 * one bound to bindList, the grid and the search box. Archived contacts are fetched only while
 * chkShowArchived is checked, so checking it later refetches everything once; after that, toggling
 * just removes or applies the archived filter. The chosen row is read back through Selected.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormCompanyContactSelect : FormBaseDialog
	{
		private Guid[] m_companyIds;
		private Guid[] m_idsToSelect;

		public CompanyContactList CompanyContactList { get; private set; }

		private Dravidor.Business.FilterableBindingList<CompanyContactInfo> m_filterIsArchived = null;
		private Dravidor.Business.FilterableBindingList<CompanyContactInfo> m_filterTree = null;
		/// <summary>
		/// Records whether the last fetch included archived contacts, which decides between a
		/// refetch and a plain filter change.
		/// </summary>
		private bool m_isArchivedLoaded = false;
		
		/// <summary>
		/// Columns are added before SetGrid so the grid is set up with its full column set.
		/// </summary>
		protected FormCompanyContactSelect()
		{
			InitializeComponent();
			SetUpGridColumns();
			SetGrid(grid);
			grid.ColumnHeadersHeight = grid.RowTemplate.Height;
		}

		public FormCompanyContactSelect(Guid[] companyIds, Guid[] idsToSelect = null, bool allowMultiSelect = true) : this()
        {
	        m_companyIds = companyIds;
	        m_idsToSelect = idsToSelect;
	        // In single-select mode a double-click on a row confirms the dialog.
	        if (!allowMultiSelect)
	        {
		        grid.DisableMultiSelect();
		        grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
	        }
        }

        protected override void OnLoad(EventArgs e)
        {
	        base.OnLoad(e);
	        // Runs before OnShown, so the first fetch already uses the saved archived state; any
	        // CheckedChanged raised here returns early because m_filterIsArchived is still null.
	        SettingsCheckBox.TryLoadIsChecked(chkShowArchived);
	        SettingsCheckBox.TryLoadIsChecked(chkShowTree);
        }

        protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			await BindUIAsync();
			grid.Focus();
		}

		/// <summary>
		/// Null when no row is current.
		/// </summary>
		public CompanyContactInfo Selected => bindList.Current as CompanyContactInfo;
		
		private async Task BindUIAsync()
		{
			this.BeforeLoading(true);

			try
			{
				CompanyContactList = await CompanyContactList.GetListAsync(m_companyIds, chkShowArchived.Checked);
				// Selection is applied again after every fetch, including the refetch that adds
				// archived contacts.
				if (m_idsToSelect != null) CompanyContactList.SelectItems(m_idsToSelect);
				
				// Each view wraps the one before it, so a change to an inner filter reaches every
				// outer view and the grid.
				m_filterIsArchived = new Dravidor.Business.FilterableBindingList<CompanyContactInfo>(CompanyContactList);
				m_filterTree = ctlCategoryTree.LoadTree<CompanyContactInfo>(bindList, m_filterIsArchived);
				var filterSelected = grid.CreateFilter(m_filterTree);
				var filterAuto = grid.BindAutoFilterColumns(filterSelected,             
					new IPropertyInfo[] {
						CompanyContactInfo.CategorySortProperty,
						CompanyContactInfo.CompanyNameProperty,
						CompanyContactInfo.SurnameSortProperty,
						CompanyContactInfo.FirstNameProperty,
						CompanyContactInfo.EmailAddressProperty,
						CompanyContactInfo.PhoneNumberProperty,
						CompanyContactInfo.PhoneNumber2Property,
						CompanyContactInfo.DepartmentProperty,
						CompanyContactInfo.JobTitleProperty,
						CompanyContactInfo.FolderPathProperty,
						CompanyContactInfo.TagsProperty,
						CompanyContactInfo.NotesProperty });
				bindList.BindUI(filterAuto, ContactInfo.CategorySortProperty, grid, searchBox);
				m_isArchivedLoaded = chkShowArchived.Checked;
				// Passes false because LoadTree just built the tree. When archived contacts were
				// fetched, this removes the archived filter; otherwise it hides them.
				await ApplyIsArchivedFilterAsync(false);
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells(DataGridViewAutoSizeOption.PlusMargin);							
			}
			catch (Exception ex)
			{
				// On failure the dialog closes and AfterLoading is skipped.
				FormMessage.ShowError(ex);
				Close();
				return;
			}
			this.AfterLoading(true);
		}
		
		/// <summary>
		/// Example: the form opens unchecked and the user checks the box. m_isArchivedLoaded is
		/// false, so BindUIAsync refetches with archived contacts, sets the flag to true and calls
		/// back here with loadTree false, which now only removes the filter.
		/// </summary>
		private async Task ApplyIsArchivedFilterAsync(bool loadTree = true)
		{
			if (m_filterIsArchived == null) return;
			if (chkShowArchived.Checked)
			{
				if (!m_isArchivedLoaded) await BindUIAsync();
				else
				{
					m_filterIsArchived.RemoveFilter();
					// Rebuilds the tree from the archived view after its filter is removed.
					if(loadTree) LoadTree();
				}
			}
			else m_filterIsArchived.ApplyFilter(ContactInfo.IsArchivedProperty.Name, false);
		}

		private void LoadTree()
		{
			ctlCategoryTree.LoadTree(m_filterIsArchived);
		}

		private void ApplyIsArchivedFilter(object sender, EventArgs e)
		{
			// The task is not awaited; BindUIAsync shows its own errors.
			ApplyIsArchivedFilterAsync();
		}
		
		private void OnGridCellMouseDoubleClick(Object sender, DataGridViewCellMouseEventArgs e)
		{
			// Ignores the header row (-1) and any button other than the left one.
			if (e.RowIndex == -1 || e.Button != MouseButtons.Left) return;
			OKAsync();
		}

		private void OnGridCellContentClick(Object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;

			if (e.ColumnIndex == colEmailAddress.Index)
			{
				var email = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
				ProcessHelper.TryMailTo(email);
			}
			else if (e.ColumnIndex == colFolderPath.Index)
			{
				var path = grid[e.ColumnIndex, e.RowIndex].Value;
				if (path == null) return;
				var p = path.ToString();
				// Empty or missing folder paths are ignored, so no open is attempted.
				if (string.IsNullOrEmpty(p)) return;
				ProcessHelper.TryOpenFileLocation(p);
			}
		}
		
		private void OnShowTreeCheckedChanged(Object sender, EventArgs e)
		{
			splitTree.Panel1Collapsed = !chkShowTree.Checked;
		}
		
		private void SetUpGridColumns()
		{
			grid.BeginInit();
			colSelected = grid.AddSelectedColumn("Selected");
			colCategorySort = grid.AddAutoFilterCategorySortColumn(CompanyContactInfo.CategorySortProperty, false);
			colCompanyName = grid.AddAutoFilterStringColumn(CompanyContactInfo.CompanyNameProperty);
			colSurnameSort = grid.AddAutoFilterMultiValueSortItemColumn(CompanyContactInfo.SurnameSortProperty);
			colFirstName = grid.AddAutoFilterStringColumn(CompanyContactInfo.FirstNameProperty);
			colEmailAddress = grid.AddAutoFilterLinkColumn(CompanyContactInfo.EmailAddressProperty);
			colPhoneNumber = grid.AddAutoFilterStringColumn(CompanyContactInfo.PhoneNumberProperty);
			colPhoneNumber2 = grid.AddAutoFilterStringColumn(CompanyContactInfo.PhoneNumber2Property);
			colDepartment = grid.AddAutoFilterStringColumn(CompanyContactInfo.DepartmentProperty);
			colJobTitle = grid.AddAutoFilterStringColumn(CompanyContactInfo.JobTitleProperty);
			colFolderPath = grid.AddAutoFilterLinkColumn(CompanyContactInfo.FolderPathProperty);
			colTags = grid.AddAutoFilterTagsValueItemColumn(CompanyContactInfo.TagsProperty);
			colNotes = grid.AddAutoFilterStringColumn(CompanyContactInfo.NotesProperty);
			grid.AddBlankFillColumn();
			// Stops the grid from adding columns of its own for the bound type, so only the
			// columns above appear.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;
			grid.EndInit();
		}
	}
}
