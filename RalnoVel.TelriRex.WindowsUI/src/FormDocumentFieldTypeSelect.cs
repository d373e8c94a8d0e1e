/*
 * A dialog for choosing a document field type. It shows the field types in a grid, with a search
 * box and a document class combo box above it. When the dialog is shown, it loads both lists,
 * marks the enabled field types as selected and wraps them in a filterable list that the grid and
 * search box bind to. Picking a class re-marks which field types are selected and reapplies the
 * filter. The caller reads the chosen item through Selected, and a left double-click on a data row
 * confirms the choice.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading.Tasks;

using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using Csla.Windows;
using System.Linq;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Form the user selects document field type.
    /// </summary>
    public class FormDocumentFieldTypeSelect : FormBaseDialogSelect
    {
        #region Control Support

        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colDisplayName;
        private Panel pnlGrid;
        private Panel pnlTop;
        private SearchBox searchBox;
        private Grid grid;
        private System.Windows.Forms.CboComboBox cboDocumentClass;
        private System.Windows.Forms.LblLabel lblDocumentClass;
        private ToolTip toolTip;
        #endregion

        /// <summary>
        /// These fields stay null until OnShown loads them, and m_filter wraps
        /// m_documentFieldTypeList, so it sees that list's Selected flags directly.
        /// </summary>
        private DocumentFieldTypeList m_documentFieldTypeList = null;
        private DocumentClassList m_documentClassList = null;
        private Dravidor.Business.FilterableBindingList<DocumentFieldTypeInfo> m_filter = null;

        #region Construction/Disposal

        /// <summary>
        /// Produces this <see cref="T:RalnoVel.TelriRex.WindowsUI.FormDocumentFieldTypeSelect" />.
        /// </summary>
        public FormDocumentFieldTypeSelect()
        {
            InitializeComponent();

            // Set up grid.
            SetUpGridColumns();
            // The columns are added before the grid is passed to the base dialog through SetGrid.
            SetGrid(grid);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the unmanaged resources used by this object and optionally disposes
        /// of the managed resources.
        /// </summary>
        /// <param name="disposing">Managed resources should be disposed of when
        /// <c>true</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Set Up Window

        /// <summary>
        /// Sets dialog icon.
        /// </summary>
        protected override void SetIcon()
        {
            base.SetIcon(TelriRex.WindowsUI.Properties.Resources.Document16);
        }

        /// <summary>
        /// after form is shown.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Don't load if design mode.
            if (DesignMode)
                return;

            // Don't want flicker.
            this.BeforeLoading(true);

            try
            {
                // Get lists.         
                m_documentClassList = await DocumentClassList.GetListAsync(true, Dravidor.Business.StringsBiz.All);
                cboDocumentClass.DataSource = m_documentClassList;

                // SelectAllEnabled runs before the filter is built and applied, so the first view
                // shows only enabled field types.
                m_documentFieldTypeList = DocumentFieldTypeList.GetDocumentFieldTypeList(true);
                SelectAllEnabled();

                // Sets up filter to control enabled properties.
                m_filter = new Dravidor.Business.FilterableBindingList<DocumentFieldTypeInfo>(m_documentFieldTypeList);
                // SelectableFilter.FilterSelected makes each item's Selected flag decide whether
                // its row is shown.
                m_filter.FilterMethod = Dravidor.Business.SelectableFilter.FilterSelected;
                ApplyFilter();

                // Bind lists to grid and searchbox.
                bindList.BindUI(m_filter, DocumentFieldTypeInfo.NameProperty, grid, searchBox);

                // The handler is attached only after DataSource is set and m_filter exists,
                // because setting DataSource can raise SelectedIndexChanged while the lists are
                // still null. The direct call then applies the class that is selected at the
                // start.
                cboDocumentClass.SelectedIndexChanged += this.OnDocumentClassSelectedIndexChanged;
                OnDocumentClassSelectedIndexChanged();

                // Hide name column.
                colName.Visible = false;
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells(DataGridViewAutoSizeOption.None);
            }
            catch (Exception ex)
            {
                // Any load failure shows the error and closes the dialog; AfterLoading still runs
                // after the catch.
                FormMessage.ShowError(ex);
                Close();
            }

            // Window all set up, form become visable again.
            this.AfterLoading(true);
        }

        private void ApplyFilter()
        {
            // Call this after every change to the Selected flags, so the visible rows follow them.
            m_filter.ApplyFilter(string.Empty, true);
        }

        private void SelectAllEnabled()
        {
            // Each item's Selected is set to its IsEnabled, so disabled field types drop out of
            // the filtered view.
            foreach (DocumentFieldTypeInfo fieldInfo in m_documentFieldTypeList)
                fieldInfo.Selected = fieldInfo.IsEnabled;
        }

        private void OnDocumentClassSelectedIndexChanged(object sender, EventArgs e)
        {
            OnDocumentClassSelectedIndexChanged();
        }

        private void OnDocumentClassSelectedIndexChanged()
        {
            // Returns when SelectedItem is null or not a DocumentClassInfo.
            if ((!(cboDocumentClass.SelectedItem is DocumentClassInfo docInfo)))
                return;

            // The task is not awaited; TryLoadDocumentClassAsync catches its own load errors and
            // shows them.
            Task task = TryLoadDocumentClassAsync(docInfo);
        }

        private async Task TryLoadDocumentClassAsync(DocumentClassInfo documentClassInfo)
        {
            // BeforeLoading and AfterLoading bracket the whole reload, including the fallback
            // paths.
            this.BeforeLoading(true);

            Guid id = documentClassInfo.Id;
            // ID_NONE means no class, so the view falls back to the enabled field types.
            if (id == DocumentClass.ID_NONE)
                SelectAllEnabled();

            else
            {
                try
                {
                    DocumentClass dc = await DocumentClass.GetDocumentClassAsync(id);
                    m_documentFieldTypeList.SelectDocumentClassProperties(dc);
                }
                catch (Exception ex)
                {
                    FormMessage.ShowError(ex);
                    // If loading fails, SelectAll is used instead of the class's properties, and
                    // the filter is still reapplied below.
                    m_documentFieldTypeList.SelectAll();
                }
            }

            ApplyFilter();
            this.AfterLoading(true);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the document field type the user selected.
        /// </summary>
        public DocumentFieldTypeInfo Selected
        {
            // This is null when there is no current item or it is not a DocumentFieldTypeInfo.
            get { return bindList.Current as DocumentFieldTypeInfo; }
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks that fail this check, such as header clicks, are ignored.
            if (!e.IsMouseButtonLeftAndRowIndexData())
                return;

            // OKAsync is started without awaiting it.
            this.OKAsync();
        }

        #endregion

        

        #region Set Up Controls

        private void SetUpGridColumns()
        {
            grid.BeginInit();
            {
                colName = grid.AddTextBoxColumn(DocumentFieldTypeInfo.NameProperty);
                colDisplayName = grid.AddTextBoxColumn(DocumentFieldTypeInfo.DisplayNameProperty);
                // The Name column is kept but hidden, and it is hidden again in OnShown after
                // binding.
                colName.Visible = false;

                grid.AddBlankFillColumn();
                grid.AutoGenerateColumns = false;
                // The grid binds to the base dialog's bindList; BindUI later connects m_filter
                // behind it.
                grid.DataSource = bindList;
            }
            grid.EndInit();
        }

        /// <summary>
        /// Builds the layout: a top panel with the class label, combo box and search box docked
        /// right, above a grid that fills the rest, and the double-click handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.cboDocumentClass = new System.Windows.Forms.CboComboBox();
            this.lblDocumentClass = new System.Windows.Forms.LblLabel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentFieldTypeInfo);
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
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cboDocumentClass);
            this.pnlTop.Controls.Add(this.lblDocumentClass);
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 12, 12, 3);
            this.pnlTop.Size = new System.Drawing.Size(784, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // cboDocumentClass
            // 
            this.cboDocumentClass.DisplayMember = "Name";
            this.cboDocumentClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocumentClass.FormattingEnabled = true;
            this.cboDocumentClass.Location = new System.Drawing.Point(220, 12);
            this.cboDocumentClass.Name = "cboDocumentClass";
            this.cboDocumentClass.Size = new System.Drawing.Size(230, 23);
            this.cboDocumentClass.TabIndex = 1;
            this.cboDocumentClass.ValueMember = "Id";
            // 
            // lblDocumentClass
            // 
            this.lblDocumentClass.AutoSize = true;
            this.lblDocumentClass.Location = new System.Drawing.Point(9, 16);
            this.lblDocumentClass.Name = "lblDocumentClass";
            this.lblDocumentClass.Size = new System.Drawing.Size(181, 15);
            this.lblDocumentClass.TabIndex = 0;
            this.lblDocumentClass.Text = "Show document class properties:";
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(542, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 10;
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
            // FormDocumentFieldTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentFieldTypeSelect";
            this.Text = "Select Document Property";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
