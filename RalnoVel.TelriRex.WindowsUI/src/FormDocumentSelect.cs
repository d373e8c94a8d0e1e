/*
 * Shows a dialog grid from which the user picks one document or, when allowed, several. The
 * documents come either from a given document collection or from an owner type and id. OnShown
 * loads the list and ticks any requested ids. It then wraps the list in a filterable list that
 * hides archived items unless the archive toggle is checked, and binds that to the grid and search
 * box through bindList. Secondary data then loads in the background and refreshes the bindings.
 * Callers read Selected or MultiSelected afterwards; in single-select mode a left double-click on
 * a row triggers OK.
 */
using System;
using System.Windows.Forms;
using Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Dravidor.Business;
using System.Threading.Tasks;
using RalnoVel.TelriRex.Business;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Reports;

namespace RalnoVel.TelriRex.WindowsUI
{
	#region Form for Document Select
	/// <summary>
	/// Select a single Document.
	/// </summary>
	public class FormDocumentSelect : FormBaseDialog
	{
		#region Controls and BindingSource
        /// <summary>
        /// When this is non-null, OnShown loads from it and ignores m_ownerType and m_ownerId.
        /// </summary>
        private IDocumentCollection m_documentCollection;
        private OwnerType m_ownerType;
        private Guid m_ownerId;

        /// <summary>
        /// Selection result
        /// </summary>
        public DocumentList DocumentList { get; private set; }
        private bool m_allowMultiSelect = false;
        /// <summary>
        /// Null means nothing is pre-ticked; otherwise each listed id is ticked once the list
        /// loads.
        /// </summary>
        private Guid[] m_idsToSelect = null;
		//parent controls
		private Panel pnlGrid;
		private Panel pnlTop;
		private Panel pnlSearchBox;
		private SearchBox searchBox;
		private GridSelectable grid;

		//controls:                
        protected System.Windows.Forms.BindingSource bindList;

        // Archived Documents Filter
        private ToolTip toolTip;
        private System.Windows.Forms.ChkLightweight chkShowArchived;
        private FilterableBindingList<DocumentInfo> m_filterArchived;
		#endregion

		#region Initialisation and Private initialise Methods
		
		/// <summary>
		/// Required for Windows Form Designer support
		/// </summary>
		/// 
		protected FormDocumentSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.SetGrid(this.grid);
        }

		/// <summary>
		/// OpenFromList Document Select form
		/// </summary>		
		/// <param name="documentCollection">The Document Collection to select Documents from.</param>
		/// <param name="allowMultiSelect">If true multiselect is allowed</param>	
		/// <param name="idsToSelect">Initial Document Ids to Select</param>		
        public FormDocumentSelect(IDocumentCollection documentCollection, bool allowMultiSelect = false, Guid[] idsToSelect = null) : this()
		{
            this.m_documentCollection = documentCollection;
            m_allowMultiSelect = allowMultiSelect;

            // Single-select mode turns off grid multi-select here, and OnShown later hooks the
            // double-click shortcut.
            if (!allowMultiSelect)
                this.grid.DisableMultiSelect();

            m_idsToSelect = idsToSelect;
        }

        /// <summary>
        /// OpenFromList Document Select form
        /// </summary>		
        /// <param name="ownerType">Type of the owner the Documents are loaded for</param>		
        /// <param name="ownerId">Id of the owner the Documents are loaded for</param>		
        /// <param name="allowMultiSelect">If true multiselect is allowed</param>	
        /// <param name="idsToSelect">Initial Document Ids to Select</param>		
        public FormDocumentSelect(OwnerType ownerType, Guid ownerId, bool allowMultiSelect, Guid[] idsToSelect = null) : this()
        {            
            this.m_ownerType = ownerType;
            this.m_ownerId = ownerId;
            m_allowMultiSelect = allowMultiSelect;

            if (!allowMultiSelect)
                this.grid.DisableMultiSelect();

            m_idsToSelect = idsToSelect;
        }


        #endregion

        #region Overridden Methods

        /// <summary>
        /// Restoring the toggle state may raise CheckedChanged, but ApplyArchivedFilter returns
        /// early because m_filterArchived stays null until OnShown builds it.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SettingsCheckBox.TryLoadIsChecked(this.chkShowArchived);

            DocumentPropertyTypeEnum[] propertyTypes = await CtUIHelper.TryGetUsedDocumentPropertyTypesOrDefaultAsync();
            GridDocument.AddColumnsAndSetDataSource(this.grid, this.bindList, propertyTypes);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.DesignMode) return;

            // AfterLoading in the finally block pairs with this call, so it runs even when loading
            // fails.
            this.BeforeLoading(true);

            try
            {
                // The collection takes precedence; the owner type and id are used only when no
                // collection was passed.
                if (this.m_documentCollection != null)
                    this.DocumentList = await DocumentList.GetListAsync(this.m_documentCollection);
                else
                    this.DocumentList = await DocumentList.GetListAsync(this.m_ownerType, this.m_ownerId);

                if (this.m_idsToSelect != null)
                {
                    // Add throws on a repeated id, so a duplicate in idsToSelect reaches the catch
                    // below. Example: ids {A, C} against a list A, B, C tick A and C and leave B
                    // unticked.
                    Dictionary<Guid, Guid> vals = new Dictionary<Guid, Guid>();
                    foreach (Guid id in this.m_idsToSelect)
                        vals.Add(id, id);

                    foreach (DocumentInfo itm in this.DocumentList)
                    {
                        if (vals.ContainsKey(itm.Id))
                            itm.Selected = true;
                    }
                }                
                          
                // The binding chain runs DocumentList, then the archived filter, then the grid
                // column filters, then bindList. m_filterArchived must exist before
                // ApplyArchivedFilter, otherwise that call does nothing.
                this.m_filterArchived = new FilterableBindingList<DocumentInfo>(this.DocumentList);
                var filterColumns = GridDocument.BindAutoFilterColumns(this.grid, this.m_filterArchived);
                var filterSelected = this.grid.CreateFilter(filterColumns);

                this.bindList.BindUI(filterSelected,
                    SelectableCategoryReadOnlyBase<DocumentInfo>.CategoryProperty, this.grid, this.searchBox);

                this.ApplyArchivedFilter();
                // The task is discarded on purpose; TryLoadSecondaryDataAsync reports its own
                // errors, so none escape here.
                _ = this.TryLoadSecondaryDataAsync(); // Let it run async and update when calculated

            }
            catch (Exception ex)
            {
                // A failed load shows the error and closes the form. The return skips hooking the
                // double-click, and the finally block still runs.
                FormMessage.ShowError(ex); this.Close();
                return;
            }
            finally
            {
               this.AfterLoading(true);
            }

            // Only single-select mode gets the double-click-to-accept shortcut.
            if (!this.m_allowMultiSelect)
              this.grid.CellMouseDoubleClick += this.OnGridCellMouseDoubleClick;
        }

        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.Document16);
        }        

        /// <summary>
        /// Issue numbers load first, then the other secondary data. ResetBindings(false) refreshes
        /// the displayed values without rebuilding columns. Returns at once if the main list never
        /// loaded.
        /// </summary>
        private async Task TryLoadSecondaryDataAsync()
        {
            if (this.DocumentList == null) return;            

            try
            {
                await this.DocumentList.LoadOutIssueNumbersAsync();
                await this.DocumentList.LoadDocumentSecondaryDataAsync();
                this.bindList.ResetBindings(false);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion

        #region Public Properties and Methods

        /// <summary>
        /// The selected Document when DialogResult = DialogResult.Ok
        /// </summary>
        public DocumentInfo Selected { get => this.bindList.Current as DocumentInfo; }

        /// <summary>
        /// Multiple Selected Documents
        /// </summary>
        public List<DocumentInfo> MultiSelected
        {
            // Iterates the whole DocumentList rather than the filtered view, so ticked documents
            // hidden by the archived filter are still returned.
            get
            {
                List<DocumentInfo> selected = new List<DocumentInfo>();
                foreach (DocumentInfo p in this.DocumentList)
                {
                    if (p.Selected)
                        selected.Add(p);
                }
                return selected;
            }
        }

        /// <summary>
        /// Returns empty when there is no current row or its value for the property is empty.
        /// Otherwise DocumentList computes the next value from the current one.
        /// </summary>
        public string GetNextValue(DocumentPropertyTypeEnum propertyType)
        {
            DocumentInfo doc = this.Selected;
            if (doc == null) return string.Empty;
            string val = doc.GetValueString(propertyType);
            if (val == string.Empty) return string.Empty;
            return this.DocumentList.GetNextValue(propertyType, val);
        }
        #endregion

        #region Event Handling

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the column header row, and only the left button accepts.
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;

            this.OKAsync();
        }

        /// <summary>
        /// Checked shows every document; unchecked keeps only rows whose IsArchived is false.
        /// </summary>
        private void ApplyArchivedFilter()
        {
            if (this.m_filterArchived == null) return;

            if (this.chkShowArchived.Checked)
                this.m_filterArchived.RemoveFilter();
            else
                this.m_filterArchived.ApplyFilter(DocumentInfo.IsArchivedProperty.Name, false);
        }

        /// <summary>
        /// Apply Show Archived Filter
        /// </summary>
        private void ApplyArchivedFilter(object sender, EventArgs e)
        {
            this.ApplyArchivedFilter();
        }


        #endregion

        #region Form Generated Code


        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        private System.ComponentModel.IContainer components;
		
        /// <summary>
        /// Lays out a top strip holding the archive toggle on the left and the search box docked
        /// right, above a fill-docked grid. The toggle's CheckedChanged is wired here to reapply
        /// the archived filter.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlSearchBox = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlSearchBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 38);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.pnlGrid.Size = new System.Drawing.Size(964, 608);
            this.pnlGrid.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 602);
            this.grid.TabIndex = 106;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentInfo);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkShowArchived);
            this.pnlTop.Controls.Add(this.pnlSearchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 38);
            this.pnlTop.TabIndex = 1;
            // 
            // pnlSearchBox
            // 
            this.pnlSearchBox.Controls.Add(this.searchBox);
            this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchBox.Location = new System.Drawing.Point(722, 0);
            this.pnlSearchBox.Name = "pnlSearchBox";
            this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
            this.pnlSearchBox.TabIndex = 10;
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
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(12, 12);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived documents");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyArchivedFilter);
            // 
            // FormDocumentSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Document";
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlSearchBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
    }
	#endregion
}
