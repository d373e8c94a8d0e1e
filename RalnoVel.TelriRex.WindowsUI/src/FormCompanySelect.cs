/*
 * A company-picker dialog whose constructor decides three things: whether one company is excluded,
 * whether only given ids are loaded, and whether multi-select stays on. OnLoad fetches the
 * companies and removes the excluded id if one was set. It then wraps the result in a list
 * filtered by CompanyInfo.FilterArchived and binds that list to the grid and the search box. The
 * archived checkbox turns that filter on or off later. Callers read SelectedCompany for the
 * current row, or SelectedCompanies for checked rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Dravidor.Windows;
using Csla.Core;
using Dravidor.Business;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;


namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormCompanySelect : FormBaseDialog
  {
    #region Private Fields

    private CompanyList m_companyList;
    /// <summary>
    /// Null means every company is loaded asynchronously; otherwise only these ids are fetched,
    /// synchronously.
    /// </summary>
    private readonly Guid[] m_companyIds = null;
    /// <summary>
    /// Guid.Empty means no company is excluded.
    /// </summary>
    private Guid m_companyIdToExclude = Guid.Empty;
    /// <summary>
    /// Stays null until OnLoad builds it, so ApplyArchivedCompaniesFilter does nothing before then.
    /// </summary>
    private FilterableBindingList<CompanyInfo> m_filterArchived = null;

    private BindingSource bindList;
    private GridSelectable grid;
    private Panel pnlGrid;
    private Panel pnlTop;
    private Panel pnlSearchBox;
    private SearchBox searchBox;
    private DataGridViewCheckBoxColumn colSelected;
    private DataGridViewTextBoxColumn colName;
    private ChkCheckBox chkShowArchivedCompanies;
    private System.ComponentModel.IContainer components = null;

    #endregion Private Fields

    #region Constructors

    public FormCompanySelect()
    {
      this.InitializeComponent();

      this.SetGrid(this.grid);
    }
    public FormCompanySelect(Guid companyIdToExclude) : this()
    {
      this.m_companyIdToExclude = companyIdToExclude;
    }

    /// <summary>
    /// With allowMultiSelect false, multi-select is disabled and a left double-click on a data row
    /// confirms the dialog; with true, the designer's MultiSelect setting stays.
    /// </summary>
    public FormCompanySelect(bool allowMultiSelect, Guid[] companyIds = null) : this()
    {
      if (allowMultiSelect == false)
      {
        this.grid.DisableMultiSelect();
        this.grid.CellMouseDoubleClick += this.OnGridCellMouseDoubleClick;
      }

      this.m_companyIds = companyIds;
    }
    #endregion Constructors

    #region Public Properties

    /// <summary>
    /// Returns the binding source's current row, or null when no row is current.
    /// </summary>
    public CompanyInfo SelectedCompany
    {
      get { return this.bindList.Current as CompanyInfo;}
    }

    /// <summary>
    /// Walks the whole loaded list rather than the filtered view, so checked companies hidden by
    /// the archived filter or the search are still returned.
    /// </summary>
    public List<CompanyInfo> SelectedCompanies
    {
      get
      {
        var selectedCompanies = new List<CompanyInfo>();
        foreach (CompanyInfo c in this.m_companyList)
        {
          if (c.Selected) selectedCompanies.Add(c);
        }
        return selectedCompanies;
      }
    }

    #endregion Public Properties

    #region Event Handlers

    /// <summary>
    /// Load errors are shown and the dialog is closed, returning before any binding happens.
    /// </summary>
    protected override async void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      try
      {
        if (this.m_companyIds != null)
        {
          this.m_companyList = CompanyList.GetList(true, m_companyIds);
        }
        else
        {
          this.m_companyList = await CompanyList.GetListAsync( true );
        }
      }
      catch(Exception ex)
      {
        //Catch exceptions loading list here for a better error message
        FormMessage.ShowError(ex);
        this.Close();
        return;
      }

      IList<CompanyInfo> companyList = null;

      // Replaces m_companyList with the kept items, so SelectedCompanies also leaves out the
      // excluded company.
      if (this.m_companyIdToExclude.IsNotEmpty())
      {
        List<CompanyInfo> list = new List<CompanyInfo>();

        foreach (var companyInfo in this.m_companyList)
        {
          if (companyInfo.Id != this.m_companyIdToExclude)
            list.Add(companyInfo);
        }


        companyList = this.m_companyList = CompanyList.GetList(list);
      }
      else
      {
        companyList = this.m_companyList;
      }

      this.m_filterArchived = new FilterableBindingList<CompanyInfo>(companyList);
      this.m_filterArchived.FilterMethod = CompanyInfo.FilterArchived;

      // Chain: the company list feeds the archived filter, whose output feeds the grid filter made
      // here, which BindUI ties to the search box on Name.
      var companiesFilter = this.grid.CreateFilter(this.m_filterArchived);

      this.bindList.BindUI(companiesFilter, CompanyInfo.NameProperty, this.grid, this.searchBox);

      // Applied once after binding so the checkbox's initial state takes effect.
      this.ApplyArchivedCompaniesFilter();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      //give focus to grid so user can use down arrow to select first item
      this.grid.Focus();
    }
    #endregion Event Handlers

    #region Private Methods

    private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // RowIndex -1 is the header row, so only left clicks on data rows confirm.
      if (e.RowIndex == -1 || e.Button != MouseButtons.Left) return;

      // Not awaited; the handler returns before OKAsync completes.
      this.OKAsync();
    }

    private void ApplyArchivedCompaniesFilter()
    {
      if (this.m_filterArchived == null) return;

      // Checked shows every company by removing the filter; unchecked reapplies FilterArchived
      // with an empty filter string.
      if (this.chkShowArchivedCompanies.Checked)
        this.m_filterArchived.RemoveFilter();
      else this.m_filterArchived.ApplyFilter(string.Empty, false);
    }


    private void OnShowArchivedCompaniesCheckedChanged(object sender, EventArgs e)
    {
      this.ApplyArchivedCompaniesFilter();
    }

    #endregion Private Methods

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.bindList = new BindingSource(this.components);
      this.grid = new GridSelectable();
      this.colSelected = new DataGridViewCheckBoxColumn();
      this.colName = new DataGridViewTextBoxColumn();
      this.pnlTop = new Panel();
      this.chkShowArchivedCompanies = new ChkCheckBox();
      this.pnlSearchBox = new Panel();
      this.searchBox = new SearchBox();
      this.pnlGrid = new Panel();
      this.pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.bindList).BeginInit();
      ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
      this.pnlTop.SuspendLayout();
      this.pnlSearchBox.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pnlGrid);
      this.pnlMain.Controls.Add(this.pnlTop);
      // 
      // bindList
      // 
      this.bindList.DataSource = typeof(CompanyInfo);
      // 
      // grid
      // 
      this.grid.AutoGenerateColumns = false;
      this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.ColumnHeadersVisible = false;
      this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.colSelected,
            this.colName});
      this.grid.DataPropertyName = "Selected";
      this.grid.DataSource = this.bindList;
      this.grid.Dock = DockStyle.Fill;
      this.grid.Location = new Point(12, 0);
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.Size = new Size(600, 362);
      this.grid.SuppressEnterKey = true;
      this.grid.TabIndex = 0;
      // 
      // colSelected
      // 
      this.colSelected.DataPropertyName = "Selected";
      this.colSelected.Name = "colSelected";
      this.colSelected.ReadOnly = true;
      this.colSelected.ToolTipText = "Click for more options";
      this.colSelected.Width = 40;
      // 
      // colName
      // 
      this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.colName.DataPropertyName = "Name";
      this.colName.HeaderText = "Company";
      this.colName.Name = "colName";
      this.colName.ReadOnly = true;
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.chkShowArchivedCompanies);
      this.pnlTop.Controls.Add(this.pnlSearchBox);
      this.pnlTop.Dock = DockStyle.Top;
      this.pnlTop.Location = new Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new Size(624, 38);
      this.pnlTop.TabIndex = 2;
      // 
      // chkShowArchivedCompanies
      // 
      this.chkShowArchivedCompanies.AutoSize = true;
      this.chkShowArchivedCompanies.Location = new Point(12, 13);
      this.chkShowArchivedCompanies.Name = "chkShowArchivedCompanies";
      this.chkShowArchivedCompanies.Size = new Size(164, 19);
      this.chkShowArchivedCompanies.TabIndex = 1;
      this.chkShowArchivedCompanies.Text = "&Show archived companies";
      this.chkShowArchivedCompanies.UseVisualStyleBackColor = true;
      this.chkShowArchivedCompanies.CheckedChanged += new EventHandler(this.OnShowArchivedCompaniesCheckedChanged);
      // 
      // pnlSearchBox
      // 
      this.pnlSearchBox.Controls.Add(this.searchBox);
      this.pnlSearchBox.Dock = DockStyle.Right;
      this.pnlSearchBox.Location = new Point(382, 0);
      this.pnlSearchBox.Name = "pnlSearchBox";
      this.pnlSearchBox.Size = new Size(242, 38);
      this.pnlSearchBox.TabIndex = 0;
      // 
      // searchBox
      // 
      this.searchBox.BackColor = Color.Transparent;
      this.searchBox.Font = new Font("Segoe UI", 9F);
      this.searchBox.Location = new Point(0, 12);
      this.searchBox.MinimumSize = new Size(230, 23);
      this.searchBox.Name = "searchBox";
      this.searchBox.Size = new Size(230, 23);
      this.searchBox.TabIndex = 0;
      // 
      // pnlGrid
      // 
      this.pnlGrid.Controls.Add(this.grid);
      this.pnlGrid.Dock = DockStyle.Fill;
      this.pnlGrid.Location = new Point(0, 38);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Padding = new Padding(12, 0, 12, 6);
      this.pnlGrid.Size = new Size(624, 368);
      this.pnlGrid.TabIndex = 3;
      // 
      // FormCompanySelect
      // 
      this.AutoScaleDimensions = new SizeF(7F, 15F);
      this.ClientSize = new Size(624, 441);
      this.MinimumSize = new Size(320, 320);
      this.Name = "FormCompanySelect";
      this.OKOnEnterKeyUp = true;
      this.Text = "Select Company";
      this.pnlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.bindList).EndInit();
      ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
      this.pnlTop.ResumeLayout(false);
      this.pnlTop.PerformLayout();
      this.pnlSearchBox.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion Windows Form Designer generated code
  }
}
