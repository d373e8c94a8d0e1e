/*
 * Shows the document collection type list in a filterable, searchable grid and returns the row the
 * user picks. The list loads asynchronously only after the dialog is shown, so the window appears
 * before the data arrives. The constructors build the grid columns and can switch the grid to
 * single-select mode, where a left double-click on a row confirms the dialog. Ids passed in are
 * marked as selected once the list has loaded, so an earlier choice appears again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Data;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormDocumentCollectionTypeSelect : Dravidor.Windows.Base.FormBaseDialog
	{
		/// <summary>
		/// Ids from the caller, used only in TryLoadAsync; a null or empty array leaves the
		/// selection as loaded.
		/// </summary>
		Guid[] m_ids;
		DataGridViewCheckBoxColumn colSelected;
		DataGridViewImageColumn colIcon;
		DataGridViewAutoFilterSortValueItemColumn colNameSort;
		DataGridViewAutoFilterStringColumn colDescription;
		private BindingSource bindList;
		private Panel pnlTop;
		private Panel pnlGrid;
		private GridSelectable grid;
		private Panel pnlSearchBox;
		private SearchBox searchBox;

		public DocumentCollectionTypeList DocumentCollectionTypeList { get; private set; }

		/// <summary>
		/// Defaults to true, so the parameterless constructor gives a multi-select dialog; OnLoad
		/// also reads it to pick a plural or singular title.
		/// </summary>
		bool m_allowMultiSelect = true;

		private System.ComponentModel.IContainer components = null;

		public FormDocumentCollectionTypeSelect()
		{
			InitializeComponent();
			SetUpGridColumns();
			SetGrid(grid);
		}

		/// <summary>
		/// Chains to this() first, so the grid and its columns exist before single-select mode is
		/// applied.
		/// </summary>
		public FormDocumentCollectionTypeSelect(bool allowMultiSelect, Guid[] ids = null)
			: this()
		{
			m_allowMultiSelect = allowMultiSelect;

			if (!allowMultiSelect)
			{
				grid.DisableMultiSelect();
				// Only single-select mode wires this handler, so in multi-select mode a
				// double-click does not close the dialog.
				grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
			}

			m_ids = ids;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Text starts as "Select" from the designer, so the title becomes "Select" plus the
			// title-cased type name.
			if (m_allowMultiSelect)
				Text += " " + RalnoVel.TelriRex.Business.StringsCtb.DocumentCollectionTypes.ToTitleCase();
			else
				Text += " " + RalnoVel.TelriRex.Business.StringsCtb.DocumentCollectionType.ToTitleCase();
		}

		/// <summary>Triggers the Shown event.</summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);

			this.BeforeLoading();
			// TryLoadAsync catches every exception, so AfterLoading and the grid focus still run
			// when loading fails.
			await TryLoadAsync();
			this.AfterLoading();

			grid.Focus();
		}

		async Task TryLoadAsync()
		{
			try
			{
				DocumentCollectionTypeList = await DocumentCollectionTypeList.GetListAsync();

				// ids are sent in if the combobox has already been populated, in this
				// case, the users selection should be reflected by the user's previous selection
				if (m_ids != null && m_ids.Length > 0)
					DocumentCollectionTypeList.SelectItems(m_ids);

				// Each step wraps the previous one: the loaded list feeds the grid filter, whose
				// output feeds the name and description auto-filter columns, which feed the
				// binding source.
				FilterableBindingList<DocumentCollectionTypeInfo> filterSelected
					= grid.CreateFilter<DocumentCollectionTypeInfo>(DocumentCollectionTypeList);

				System.Collections.Generic.IList<DocumentCollectionTypeInfo> filterAuto
					= grid.BindAutoFilterColumns<DocumentCollectionTypeInfo>(filterSelected,
						DocumentCollectionTypeInfo.NameSortProperty,
						DocumentCollectionTypeInfo.DescriptionProperty);

				// Binds the filtered list sorted by NameSort and ties it to both the grid and the
				// search box.
				bindList.BindUI(filterAuto, DocumentCollectionTypeInfo.NameSortProperty, grid, searchBox);

			}

			catch (Exception ex) // ALL exceptions
			{
				FormMessage.ShowError(ex);
			}
		}

		protected override void SetIcon()
		{
			base.SetIcon(Properties.Resources.DocumentFolder16);
		}

		/// <summary>Gets a value indicating whether the text displayed in the title bar of each open form in a multiple document interface (MDI) application
		/// whenever the form gets focus, be suffixed with the text of the title bar of the application.</summary>
		public override bool UseFormTextSuffix
		{
			get
			{
				return false;
			}
		}

		/// <summary>The selected DocumentCollectionTypeInfo</summary>
		public DocumentCollectionTypeInfo Selected
		{
			// Returns only bindList's current row, or null when there is none; the ticked rows in
			// multi-select mode are not reflected here.
			get
			{
				// DocumentCollectionTypeInfo is read-only and I just want to return this object. That's why I didn't let this property
				// be settable.
				return bindList.Current as DocumentCollectionTypeInfo;
			}
		}

		/// <summary>Handles the grid's CellMouseDoubleClick event.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A DataGridViewCellMouseEventArgs that contains the event data.</param>
		void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Row index -1 is the header row, and only left-button double-clicks confirm.
			if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
				return;

			OKAsync();
		}

		/// <summary>Handles the grid's CellFormatting event.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A DataGridViewCellFormattingEventsArgs that contains the event data.</param>
		void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			int rowIndex = e.RowIndex;
			if (rowIndex < 0)
				return;

			if (e.ColumnIndex != colIcon.Index)
				return;

			// Skips format requests for row indexes past the grid's current row count.
			if (rowIndex >= grid.RowCount)
				return;

			object v = grid[colIcon.Index, rowIndex].Value;

			if (v == null)
				return;

			CommonIcon16 icon;
			// If parsing fails, icon keeps the enum's default value, and that value's image is
			// shown.
			Enum.TryParse<CommonIcon16>(v.ToString(), out icon);
			e.Value = CtUIHelper.GetImage(icon);
		}

		/// <summary>Sets up the grid columns.</summary>
		void SetUpGridColumns()
		{
			grid.BeginInit();

			// The order of these calls sets the column order: checkbox, icon, name, then
			// description, followed by a blank column that fills the remaining width.
			colSelected = grid.AddSelectedColumn(DocumentCollectionTypeInfo.SelectedProperty);
			colIcon = grid.AddImageColumn(DocumentCollectionTypeInfo.IconProperty, string.Empty, StringsBiz.Icon);
			colNameSort = grid.AddAutoFilterSortValueItemColumn(DocumentCollectionTypeInfo.NameSortProperty, true);
			colDescription = grid.AddAutoFilterStringColumn(DocumentCollectionTypeInfo.DescriptionProperty, true, true);

			colIcon.MinimumWidth = 18;
			colNameSort.Width = 200;
			colDescription.Width = 300;

			grid.AddBlankFillColumn();

			// Set before DataSource so that binding adds no columns for the item's other
			// properties.
			grid.AutoGenerateColumns = false;

			grid.DataSource = bindList;

			grid.EndInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlSearchBox = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlSearchBox.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionTypeInfo);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlSearchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(784, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlSearchBox
            // 
            this.pnlSearchBox.Controls.Add(this.searchBox);
            this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchBox.Location = new System.Drawing.Point(542, 0);
            this.pnlSearchBox.Name = "pnlSearchBox";
            this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
            this.pnlSearchBox.TabIndex = 1;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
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
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(760, 482);
            this.grid.SuppressEnterKey = true;
            this.grid.TabIndex = 1;
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
            // 
            // FormDocumentCollectionTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormDocumentCollectionTypeSelect";
            this.Text = "Select";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlSearchBox.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
