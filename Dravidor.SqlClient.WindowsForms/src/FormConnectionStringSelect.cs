/*
 * A dialog that fetches the connection strings for the given company and product names, shows them
 * in a grid, hides archived entries unless a checkbox is checked, searches by name, tests the
 * current entry, and passes a double-clicked row to OKAsync. The constructors set up the columns
 * and context menu; the list is fetched only once the form is shown. The fetched list is wrapped
 * in a filterable list that the binding source, grid and search box all share. The load then
 * binds, applies the archive filter and preselects, in that order. Selected returns whichever row
 * the binding source has as current.
 */
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.SqlClient.Csla;
using Dravidor.Business.Csla;

namespace Dravidor.SqlClient.WindowsForms
{
	public partial class FormConnectionStringSelect : FormBaseDialog
	{
		/// <summary>
		/// Used alone, this leaves the company and product names null and the id empty, and the
		/// null names are still passed to GetListAsync.
		/// </summary>
		public FormConnectionStringSelect()
		{
			InitializeComponent();
			SetGrid(grid);
			// Columns and the context menu exist before any data arrives, because the load only
			// starts in OnShown.
			SetUpGridColumns();
			SetUpContextMenu();
		}

		/// <summary>
		/// Chains to the parameterless constructor, so the controls and columns exist before the
		/// names are stored.
		/// </summary>
		public FormConnectionStringSelect(string companyName, string productName)
			: this()
		{
			m_companyName = companyName;
			m_productName = productName;
		}

		/// <summary>
		/// The id is read only after the load, to move the current row to the matching entry.
		/// </summary>
		public FormConnectionStringSelect(string companyName, string productName, Guid idToSelect)
			: this(companyName, productName)
		{
			m_idToSelect = idToSelect;
		}

		#region Form

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Not awaited, so OnShown returns before the list arrives.
			TryLoadAsync();
		}

		public override bool UseFormTextSuffix
		{
			get { return false; }
		}

		/// <summary>
		/// Null until the list has loaded, or when the filter or search leaves no current row.
		/// </summary>
		public ConnectionStringInfo Selected { get { return bindList.Current as ConnectionStringInfo; } }

		#endregion

		#region Fields

		private string m_companyName;
		private string m_productName;
		private Guid m_idToSelect;

		/// <summary>
		/// Both stay null until a load succeeds.
		/// </summary>
		private ConnectionStringList m_list = null;
		private FilterableBindingList<ConnectionStringInfo> m_filterIsArchived = null;

		#endregion

		#region Load

		/// <summary>
		/// Started from OnShown without being awaited, so every failure is caught here and shown,
		/// never rethrown. The grid stays empty if the load fails.
		/// </summary>
		private async Task TryLoadAsync()
		{
			try
			{
				// If this throws, the wrapper is never created and the checkbox keeps doing
				// nothing for the life of the form.
				m_list = await ConnectionStringList.GetListAsync(m_companyName, m_productName);

				// The binding source is bound to the filterable wrapper, not to m_list, so the
				// archive filter and the search box act on the same rows.
				m_filterIsArchived = new FilterableBindingList<ConnectionStringInfo>(m_list);
				bindList.BindUI(m_filterIsArchived, ConnectionStringInfo.NameProperty, grid, searchBox);

				// Runs after binding and reads the checkbox as it is now. A toggle made while the
				// list was still loading is applied here.
				ApplyIsArchivedFilter();

				grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();

				// Runs after filtering, so the position is looked up in the filtered rows. An
				// empty Guid means nothing is preselected.
				if (m_idToSelect.IsNotEmpty())
					bindList.SetPosition(m_idToSelect);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// The checkbox can change before the load finishes. Until then there is nothing to filter,
		/// and the load applies the current state itself.
		/// </summary>
		private void ApplyIsArchivedFilter()
		{
			if (m_filterIsArchived == null)
				return;

			// Checked shows every row; unchecked keeps only rows whose IsArchived is false.
			if (chkShowArchived.Checked)
				m_filterIsArchived.RemoveFilter();
			else
				m_filterIsArchived.ApplyFilter(ConnectionStringInfo.IsArchivedProperty.Name, false);
		}

		/// <summary>
		/// CheckedChanged signature, wired in InitializeComponent.
		/// </summary>
		private void ApplyIsArchivedFilter(object sender, EventArgs e)
		{
			ApplyIsArchivedFilter();
		}

		/// <summary>
		/// Shared by the toolbar button and the grid's context menu. It does nothing when no row is
		/// current.
		/// </summary>
		private void TestConnection(object sender, EventArgs e)
		{
			try
			{
				var selected = Selected;

				if (selected == null)
					return;

				// Both strings are built inside the try, so a formatting failure is shown as an
				// error rather than escaping the click handler.
				var connectionString = selected.FormatConnectionString();
				var machineInstanceDatabase = selected.FormatMachineInstanceDatabase();

				SqlUIHelper.TestConnectionStringWithBackgroundWorker(connectionString, machineInstanceDatabase, true);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		#endregion

		#region Grid Events

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex is -1 for the column header row, so a double-click there does not call
			// OKAsync.
			if (e.RowIndex < 0)
				return;

			// Not awaited; the handler returns at once.
			OKAsync();
		}

		#endregion

		#region Set Up

		private void SetUpGridColumns()
		{
			((ISupportInitialize)grid).BeginInit();

			colName					= grid.AddTextBoxColumn(ConnectionStringInfo.NameProperty);
			colMachineName			= grid.AddTextBoxColumn(ConnectionStringInfo.MachineNameProperty);
			colInstanceName	= grid.AddTextBoxColumn(ConnectionStringInfo.InstanceNameProperty);
			colDatabaseName			= grid.AddTextBoxColumn(ConnectionStringInfo.DatabaseNameProperty);
			colIntegratedSecurity	= grid.AddCheckBoxColumn(ConnectionStringInfo.IntegratedSecurityProperty);
			colUserName				= grid.AddTextBoxColumn(ConnectionStringInfo.UserNameProperty);
			colIsArchived			= grid.AddCheckBoxColumn(ConnectionStringInfo.IsArchivedProperty);
			colId					= grid.AddTextBoxColumn(ReadOnlyBaseHasId<ConnectionStringInfo>.IdProperty);

			// The archive and id columns stay hidden in the grid.
			colIsArchived.Visible = false;
			colId.Visible = false;

			// Must be false before DataSource is set, so only the columns added above appear.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;

			((ISupportInitialize)grid).EndInit();
		}

		private void SetUpContextMenu()
		{
			// The menu holds a single test item and is attached only to the grid.
			ContextMenuStrip menu = new ContextMenuStrip();

			// The menu item reuses the toolbar button and its tooltip, and runs the same handler.
			menu.Items.Add(btnTestConnection, toolTip, TestConnection);

			grid.ContextMenuStrip = menu;
		}

		#endregion

		#region Disposal

		/// <summary>
		/// Disposing the container also disposes bindList and toolTip, since both were created with
		/// it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is null only if InitializeComponent never ran.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private IContainer components = null;

		/// <summary>
		/// The toolbar panel docks to the top, the grid fills the rest, and the search panel docks
		/// right inside the toolbar; the double-click, button and checkbox handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.grid = new Dravidor.Windows.Grid();
			this.pnlToolstrip = new System.Windows.Forms.Panel();
			this.btnTestConnection = new System.Windows.Forms.BtnButton();
			this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
			this.pnlSearchBox = new System.Windows.Forms.Panel();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlToolstrip.SuspendLayout();
			this.pnlSearchBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlGrid);
			this.pnlMain.Controls.Add(this.pnlToolstrip);
			this.pnlMain.Size = new System.Drawing.Size(784, 526);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(0, 38);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
			this.pnlGrid.Size = new System.Drawing.Size(784, 488);
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(12, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(760, 482);
			this.grid.TabIndex = 1;
			this.grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
			// 
			// pnlToolstrip
			// 
			this.pnlToolstrip.Controls.Add(this.btnTestConnection);
			this.pnlToolstrip.Controls.Add(this.chkShowArchived);
			this.pnlToolstrip.Controls.Add(this.pnlSearchBox);
			this.pnlToolstrip.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlToolstrip.Location = new System.Drawing.Point(0, 0);
			this.pnlToolstrip.Name = "pnlToolstrip";
			this.pnlToolstrip.Size = new System.Drawing.Size(784, 38);
			this.pnlToolstrip.TabIndex = 0;
			// 
			// btnTestConnection
			// 
			this.btnTestConnection.Image = global::Dravidor.Windows.Csla.Properties.Resources.Database16;
			this.btnTestConnection.IsLightweight = true;
			this.btnTestConnection.Location = new System.Drawing.Point(12, 12);
			this.btnTestConnection.Name = "btnTestConnection";
			this.btnTestConnection.Size = new System.Drawing.Size(23, 23);
			this.btnTestConnection.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnTestConnection, "Test connection");
			this.btnTestConnection.UseVisualStyleBackColor = false;
			this.btnTestConnection.Click += TestConnection;
			// 
			// chkShowArchived
			// 
			this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkShowArchived.Image = global::Dravidor.Windows.Csla.Properties.Resources.Archive16;
			this.chkShowArchived.Location = new System.Drawing.Point(41, 12);
			this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.chkShowArchived.Name = "chkShowArchived";
			this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
			this.chkShowArchived.TabIndex = 1;
			this.toolTip.SetToolTip(this.chkShowArchived, "Show archived connection strings");
			this.chkShowArchived.UseVisualStyleBackColor = false;
			this.chkShowArchived.CheckedChanged += ApplyIsArchivedFilter;		
			// 
			// pnlSearchBox
			// 
			this.pnlSearchBox.Controls.Add(this.searchBox);
			this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSearchBox.Location = new System.Drawing.Point(542, 0);
			this.pnlSearchBox.Name = "pnlSearchBox";
			this.pnlSearchBox.Padding = new System.Windows.Forms.Padding(0, 12, 12, 3);
			this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
			this.pnlSearchBox.TabIndex = 100;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBox.Location = new System.Drawing.Point(0, 12);
			this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(230, 23);
			this.searchBox.TabIndex = 0;
			// 
			// FormConnectionStringSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "FormConnectionStringSelect";
			this.ShowIcon = false;
			this.Text = "Select Database Connection String";
			this.pnlMain.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlToolstrip.ResumeLayout(false);
			this.pnlSearchBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Controls

		protected Panel pnlGrid;
		protected Panel pnlToolstrip;
		private Panel pnlSearchBox;
		private SearchBox searchBox;
		private BtnButton btnTestConnection;
		private ChkLightweight chkShowArchived;
		private Grid grid;
		/// <summary>
		/// Its Current is what Selected returns, so any row change made by the grid or the search
		/// box changes the selection.
		/// </summary>
		protected BindingSource bindList;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewTextBoxColumn colMachineName;
		private DataGridViewTextBoxColumn colInstanceName;
		private DataGridViewTextBoxColumn colDatabaseName;
		private DataGridViewCheckBoxColumn colIntegratedSecurity;
		private DataGridViewTextBoxColumn colUserName;
		private DataGridViewCheckBoxColumn colIsArchived;
		private DataGridViewTextBoxColumn colId;
		protected ToolTip toolTip;

		#endregion
	}
}
