/*
 * Shows a dialog that sets the category on many OutIssueMini items at once, using a multi-select
 * grid with a category filter and a search box. The constructor keeps the collection, OnLoad fills
 * the category combo and assigns Collection, and BindUI opens an edit level and stacks a sorted
 * search view on the category filter view that bindObject and the grid show. When several rows are
 * selected, typing in the combo, committing a choice, or pressing the copy button writes the
 * category to each selected item other than the current one. RebindUIAsync saves or cancels that
 * edit level, then may rebind while keeping the previous sort and search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla.Core;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormOutIssueMinisEdit : FormBaseEditCollection
    {
        #region Fields

        /// <summary>
        /// Holds the collection given to the constructor; IssueMinis reads the base Collection
        /// instead, which a save replaces.
        /// </summary>
        private OutIssueMinis m_issueMinis;
        /// <summary>
        /// Picks the source of the copied category: Category reads the combo's Text,
        /// CategorySelectionCommitted reads its SelectedValue.
        /// </summary>
        private enum ValueToCopy { Category, CategorySelectionCommitted }
        /// <summary>
        /// View of the collection narrowed by the category filter control; it is the source that
        /// the search view wraps.
        /// </summary>
        private Dravidor.Business.FilterableBindingList<OutIssueMini> m_filterCategory = null;
        /// <summary>
        /// Sorted, searchable view over the category view, bound to bindObject and the search box.
        /// </summary>
        private Dravidor.Business.FilterableBindingList<OutIssueMini> m_filterSearchBox = null;
        /// <summary>
        /// Search view captured before a rebind so that BindUI can carry its sort and search text
        /// over to the new view; null on the first bind.
        /// </summary>
        private Dravidor.Business.FilterableBindingList<OutIssueMini> m_oldFilterSearchBox = null;
        /// <summary>
        /// Format text taken from the designer label, with {0} as the visible count and {1} as the
        /// total.
        /// </summary>
        private string m_lblCountText = null;
        private System.ComponentModel.IContainer components = null;
        private LblLabel lblCount;
        private Panel pnlBottom;
        private Panel pnlTop;
        private CtlFilterString ctlFilterCategory;
        private Panel pnlSearchBox;
        private SearchBox searchBox;
        private Panel pnlGrid;
        private Grid grid;
        private CboComboBox cboCategory;
        private LblLabel lblCategory;
        private BtnLightweight btnCopyCategory;
        private SpltContainer splitContainer;
        private DataGridViewTextBoxColumn colCategoryNumber;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colSubject;
        private DataGridViewTextBoxColumn colAdviceMemo;
        private DataGridViewCheckBoxColumn colUseDrawingAlternativeNumbers;
        private DataGridViewCheckBoxColumn colIsCancelled;
        #endregion

        #region Constructor

        protected FormOutIssueMinisEdit() 
        {
            InitializeComponent();
            SetGrid(this.grid);
            // Captured before SetLblCountText first overwrites the label, otherwise the
            // placeholders would be lost.
            m_lblCountText = lblCount.Text;
            this.ApplyVisible = true;
        }

        public FormOutIssueMinisEdit(OutIssueMinis issueMinis)
            : this()
        {
            m_issueMinis = issueMinis;
        }

        #endregion

        #region Collection Specific Methods

        public static DialogResult ShowDialog(OutIssueMinis issueMinis)
        {
            FormOutIssueMinisEdit form = new FormOutIssueMinisEdit(issueMinis);
            return form.ShowDialog();
        }

        /// <summary>
        /// Category strings are awaited before binding, and Collection must be set before BindUI
        /// because IssueMinis reads it.
        /// </summary>
        protected async override void OnLoad(EventArgs e) 
        {
            base.OnLoad(e);
            await CtUIHelper.TryLoadIssueCommonStringsAsync(m_issueMinis.ProjectId, cboCategory);
            Collection = m_issueMinis;
            BindUI();    
        }

        public OutIssueMinis IssueMinis
        {
            get { return (OutIssueMinis)Collection; }
        }

        private OutIssueMini Current
        {
            get { return bindObject.Current as OutIssueMini; }
        }

        /// <summary>
        /// Handlers come off the old views first, because each rebind creates new views and
        /// subscribes again. BeginEdit opens the edit level that RebindUIAsync later closes with
        /// ApplyEdit or CancelEdit.
        /// </summary>
        protected override void BindUI()
        {
            //Unbind events before binding, just to be sure we won't hit the event twice
            if (m_filterSearchBox != null)
                m_filterSearchBox.FilterChanging -= OnFilterOrSortChanging;

            if (m_filterSearchBox != null)
                m_filterSearchBox.SortChanging -= OnFilterOrSortChanging;

            if (m_filterCategory != null)
                m_filterCategory.FilterChanging -= OnFilterOrSortChanging;

            OutIssueMinis minis = IssueMinis;
            minis.BeginEdit();

            searchBox.AddSearchOptions(grid);
            m_filterCategory = ctlFilterCategory.BindUI(minis, OutIssueMini.CategoryOrNoneProperty.Name, OutIssueMini.CategoryOrNoneProperty.FriendlyName);
            
            m_filterSearchBox = Dravidor.Business.FilterFactory.GetSortedFilter(m_filterCategory);

            // On a rebind the old sort is reapplied. The search filter is reapplied only when the
            // trimmed box text is not empty, so "  " leaves the view unfiltered. A first bind
            // sorts by CategoryNumber ascending.
            if (m_oldFilterSearchBox != null)
            {
                if (m_oldFilterSearchBox.IsSorted)
                    m_filterSearchBox.ApplySort(m_oldFilterSearchBox.SortProperty, m_oldFilterSearchBox.SortDirection); 

                if (m_oldFilterSearchBox.IsFiltered)
                {
                    string text = searchBox.Text.Trim();
                    if (text != string.Empty)
                        m_filterSearchBox.ApplyFilter(m_oldFilterSearchBox.FilterProperties, text);
                }
            }
            else
                m_filterSearchBox.ApplySort(OutIssueMini.CategoryNumberProperty.Name, ListSortDirection.Ascending);

            bindObject.DataSource = m_filterSearchBox;

            searchBox.Filter = m_filterSearchBox;

            m_filterSearchBox.FilterChanging += OnFilterOrSortChanging;

            m_filterSearchBox.SortChanging += OnFilterOrSortChanging;

            m_filterCategory.FilterChanging += OnFilterOrSortChanging;
        }

        /// <summary>
        /// Ends any pending edit on the current item before the view changes, then refreshes the
        /// count label.
        /// </summary>
        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            bindObject.EndEdit();
            SetLblCountText();
        }

        private void SetLblCountText()
        {
            // For example, 12 of 40 items passing the filters gives "Showing items: 12 of 40".
            lblCount.Text = string.Format(m_lblCountText, bindObject.Count, this.m_issueMinis.Count);
        }

        protected virtual void DisableListChangedEvents()
        {
            bindObject.RaiseListChangedEvents = false;
        }

        protected virtual void EnableListChangedEvents()
        {
            bindObject.RaiseListChangedEvents = true;
        }

        protected virtual void ResetBindingSources()
        {
            bindObject.ResetBindings(false);
        }

        /// <summary>
        /// List-changed events stay off while unbinding and saving. A save applies the edit and
        /// swaps Collection for the returned object; a thrown exception is shown and leaves
        /// completed false. Not saving cancels the edit. Returns whether the save or cancel went
        /// through.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            bool completed = false;

            DisableListChangedEvents();

            try
            {
                // Taken before Unbind, while bindObject still points at the current view.
                m_oldFilterSearchBox = rebind ? bindObject.DataSource as Dravidor.Business.FilterableBindingList<OutIssueMini> : null;

                bindObject.Unbind(saveObject);

                OutIssueMinis issueMinis = IssueMinis;

                if (saveObject)
                {
                    IssueMinis.ApplyEdit();
                    try
                    {
                        issueMinis = issueMinis = await IssueMinis.SaveAsync();

                        Collection = issueMinis;

                        // Other listeners are told of the save only after Collection holds the
                        // saved object.
                        ObjectEventHelper.Instance.OnObjectSaved(this, issueMinis);

                        completed = true;
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    IssueMinis.CancelEdit();
                    completed = true;
                }
            }
            finally
            {
                // BindUI runs whenever rebinding is requested, so a failed save leaves the form
                // bound with the user's edits kept in the collection and a new edit level open.
                if (rebind) 
                    BindUI();

                // Events are enabled again before the reset so that the reset notification reaches
                // the grid.
                EnableListChangedEvents();

                // The false argument refreshes values only, because the item type's schema is
                // unchanged.
                if (rebind)
                    ResetBindingSources();
            }

            return completed;
        }
        #endregion

        #region List Item Behaviour

        private void CopyCategory(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Category);
        }

        /// <summary>
        /// The current item is skipped because the combo's Text binding already writes its
        /// Category. Nothing happens unless at least two rows are selected.
        /// </summary>
        private void CopyValueToSelectedItems(ValueToCopy valueToCopy)
        {
            List<OutIssueMini> selectedItems = GetSelectedItems(false);
            
            // GetSelectedItems returns null when no rows are selected.
            if (selectedItems == null || selectedItems.Count <= 1)
                return;

            OutIssueMini current = this.Current;

            foreach (OutIssueMini mini in selectedItems)
            {
                if (mini == current)
                    continue;
      
                switch (valueToCopy)
                {
                    case ValueToCopy.Category:
                        mini.Category = cboCategory.Text;
                        break;
                    case ValueToCopy.CategorySelectionCommitted:
                        object item = cboCategory.SelectedValue;
                        // A null selected value leaves the items unchanged.
                        if (item != null)
                            mini.Category = item.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on every key release, so typed text reaches the other selected items as the user
        /// types.
        /// </summary>
        private void OnCategoryKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Category);
        }

        private void OnCategorySelectionChangeCommitted(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.CategorySelectionCommitted);
        }

        /// <summary>
        /// With sortItems false, items keep the grid's SelectedRows order. With true, they are
        /// reordered to match the search view. For example, selection C,A over view A,B,C yields
        /// A,C. Each matched item is removed from the working list so that a later duplicate cannot
        /// match it again.
        /// </summary>
        private List<OutIssueMini> GetSelectedItems(bool sortItems)
        {
            DataGridViewSelectedRowCollection rows = grid.SelectedRows;

            if (rows.Count == 0)
                return null;

            List<OutIssueMini> items = new List<OutIssueMini>();

            foreach (DataGridViewRow row in rows)
                items.Add((OutIssueMini)row.DataBoundItem);

            if (!sortItems)
                return items;

            List<OutIssueMini> sortedItems = new List<OutIssueMini>();

            foreach (OutIssueMini mini in m_filterSearchBox)
            {
                int index = items.IndexOf(mini);

                if (index < 0)
                    continue;

                sortedItems.Add(mini);
                items.RemoveAt(index);
            }

            return sortedItems;
        }

        /// <summary>
        /// Commits the previous item's edit, then updates the copy button and the count as the
        /// selection moves.
        /// </summary>
        private void OnBindObjectCurrentChanged(object sender, EventArgs e)
        {
            bindObject.EndEdit();
            SetCopyButtonsEnabled();
            SetLblCountText();
        }

        private void SetCopyButtonsEnabled()
        {
            // Matches the two-or-more-row requirement in CopyValueToSelectedItems.
            bool enabled = grid.SelectedRows.Count > 1;
            btnCopyCategory.Enabled = enabled;
        }

        #region Moving between items

        /// <summary>
        /// After each move the caret goes to the end of the category text, so the user can keep
        /// typing.
        /// </summary>
        private void MoveNext()
        {
            bindObject.MoveNext();
            MoveCaretToEnd();
        }

        private void MoveNext(object sender, EventArgs e)
        {
            MoveNext();
        }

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
        /// Alt+Down and Alt+Up step through rows from anywhere in the form.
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
        /// int.MaxValue puts the caret at the end of the text, whatever its length.
        /// </summary>
        private void MoveCaretToEnd()
        {
            if (cboCategory.Focused)
                cboCategory.SelectionStart = int.MaxValue;
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Frees the designer's component container before the base form disposes.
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
        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCount = new System.Windows.Forms.LblLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlFilterCategory = new Dravidor.Windows.CtlFilterString();
            this.pnlSearchBox = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.cboCategory = new System.Windows.Forms.CboComboBox();
            this.lblCategory = new System.Windows.Forms.LblLabel();
            this.btnCopyCategory = new System.Windows.Forms.BtnLightweight();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.colCategoryNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdviceMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUseDrawingAlternativeNumbers = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colIsCancelled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.splitContainer = new System.Windows.Forms.SpltContainer();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.pnlButtons0.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlSearchBox.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.OutIssueMini);
            this.bindObject.CurrentChanged += new System.EventHandler(this.OnBindObjectCurrentChanged);
            // 
            // pnlButtons1
            // 
            this.pnlButtons1.Size = new System.Drawing.Size(802, 0);
            // 
            // pnlButtons0
            // 
            this.pnlButtons0.Size = new System.Drawing.Size(964, 0);
            this.pnlButtons0.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            this.pnlMain.Controls.SetChildIndex(this.pnlButtons0, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlTop, 0);
            this.pnlMain.Controls.SetChildIndex(this.splitContainer, 0);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.lblCount);
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            this.pnlBottomBaseDialog.Controls.SetChildIndex(this.lblCount, 0);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCount.Location = new System.Drawing.Point(9, 4);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(136, 15);
            this.lblCount.TabIndex = 101;
            this.lblCount.Text = "Showing items: {0} of {1}";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ctlFilterCategory);
            this.pnlTop.Controls.Add(this.pnlSearchBox);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // ctlFilterCategory
            // 
            this.ctlFilterCategory.AlignRight = false;
            this.ctlFilterCategory.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.ctlFilterCategory.Location = new System.Drawing.Point(12, 12);
            this.ctlFilterCategory.Name = "ctlFilterCategory";
            this.ctlFilterCategory.Size = new System.Drawing.Size(95, 23);
            this.ctlFilterCategory.TabIndex = 0;
            // 
            // pnlSearchBox
            // 
            this.pnlSearchBox.Controls.Add(this.searchBox);
            this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchBox.Location = new System.Drawing.Point(722, 0);
            this.pnlSearchBox.Name = "pnlSearchBox";
            this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
            this.pnlSearchBox.TabIndex = 1;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.searchBox.Location = new System.Drawing.Point(0, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.cboCategory);
            this.pnlBottom.Controls.Add(this.lblCategory);
            this.pnlBottom.Controls.Add(this.btnCopyCategory);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(964, 175);
            this.pnlBottom.TabIndex = 0;
            // 
            // cboCategory
            // 
            this.cboCategory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindObject, "Category", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboCategory.FormattingEnabled = true;
            this.ewiProvider.SetIconPadding(this.cboCategory, 23);
            this.cboCategory.Location = new System.Drawing.Point(156, 6);
            this.cboCategory.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(300, 163);
            this.cboCategory.TabIndex = 1;
            this.cboCategory.SelectionChangeCommitted += new System.EventHandler(this.OnCategorySelectionChangeCommitted);
            this.cboCategory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCategoryKeyUp);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(9, 9);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(58, 15);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "Category:";
            // 
            // btnCopyCategory
            // 
            this.btnCopyCategory.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
            this.btnCopyCategory.IsLightweight = true;
            this.btnCopyCategory.Location = new System.Drawing.Point(456, 6);
            this.btnCopyCategory.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
            this.btnCopyCategory.Name = "btnCopyCategory";
            this.btnCopyCategory.Size = new System.Drawing.Size(23, 23);
            this.btnCopyCategory.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnCopyCategory, "Copy category to selected items");
            this.btnCopyCategory.UseVisualStyleBackColor = true;
            this.btnCopyCategory.Click += new System.EventHandler(this.CopyCategory);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.pnlGrid.Size = new System.Drawing.Size(964, 429);
            this.pnlGrid.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.AutoGenerateColumns = false;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCategoryNumber,
            this.colNumber,
            this.colDate,
            this.colSubject,
            this.colAdviceMemo,
            this.colUseDrawingAlternativeNumbers,
            this.colIsCancelled});
            this.grid.DataSource = this.bindObject;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 429);
            this.grid.TabIndex = 0;
            // 
            // colCategoryNumber
            // 
            this.colCategoryNumber.DataPropertyName = "CategoryNumber";
            this.colCategoryNumber.HeaderText = "Category";
            this.colCategoryNumber.Name = "colCategoryNumber";
            this.colCategoryNumber.ReadOnly = true;
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "Number";
            this.colNumber.HeaderText = "Number";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "Date";
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            // 
            // colSubject
            // 
            this.colSubject.DataPropertyName = "Subject";
            this.colSubject.HeaderText = "Subject";
            this.colSubject.Name = "colSubject";
            this.colSubject.ReadOnly = true;
            // 
            // colAdviceMemo
            // 
            this.colAdviceMemo.DataPropertyName = "AdviceMemo";
            this.colAdviceMemo.HeaderText = "Advice memo";
            this.colAdviceMemo.Name = "colAdviceMemo";
            this.colAdviceMemo.ReadOnly = true;
            // 
            // colUseDrawingAlternativeNumbers
            // 
            this.colUseDrawingAlternativeNumbers.DataPropertyName = "UseDrawingAlternativeNumbers";
            this.colUseDrawingAlternativeNumbers.HeaderText = "Use client\'s drawing numbers";
            this.colUseDrawingAlternativeNumbers.Name = "colUseDrawingAlternativeNumbers";
            this.colUseDrawingAlternativeNumbers.ReadOnly = true;
            this.colUseDrawingAlternativeNumbers.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colIsCancelled
            // 
            this.colIsCancelled.DataPropertyName = "IsCancelled";
            this.colIsCancelled.HeaderText = "Cancelled";
            this.colIsCancelled.Name = "colIsCancelled";
            this.colIsCancelled.ReadOnly = true;
            this.colIsCancelled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 38);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pnlGrid);
            this.splitContainer.Panel1MinSize = 100;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pnlBottom);
            this.splitContainer.Panel2MinSize = 100;
            this.splitContainer.Size = new System.Drawing.Size(964, 608);
            this.splitContainer.SplitterDistance = 429;
            this.splitContainer.TabIndex = 1;
            // 
            // FormOutIssueMinisEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormOutIssueMinisEdit";
            this.Text = "Multiple Issues Editor";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.pnlButtons0.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlBottomBaseDialog.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlSearchBox.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
