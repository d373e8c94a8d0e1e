/*
 * Implements an Excel-style popup filter, hosted in a ToolStripDropDown, where the user ticks
 * which distinct values of a column stay visible. BindUI hooks a BindingList of selectable values
 * to the grid through a sorted search filter. For category-path or date values it instead swaps
 * the grid for a tri-state tree built from the same values. Grid checks, tree checks, the search
 * box and the select-all box all end up writing each value's Selected flag. A timer debounces list
 * changes so the select-all box is refreshed once per burst. OK hands the whole list to the
 * IAutoFilterOwner and closes the dropdown, while Cancel only closes it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business;
using Dravidor.Windows.Csla.Properties;
using System.Windows.Forms.VisualStyles;

namespace System.Windows.Forms
{
    /// <summary>
    /// Auto-filter designed for use as a popup, similarly to how Excel does it.
    /// </summary>
    public class CtlAutoFilter : UserControlBase
    {
        /// <summary>
        /// Dropdown hosting this control, set by the public constructor; OK and Cancel close it.
        /// </summary>
        private ToolStripDropDown menu;
        /// <summary>
        /// Label used for the single search option that BindUI adds.
        /// </summary>
        private string m_propertyFriendlyName;

        /// <summary>
        /// Filter built by grid.CreateFilter over the selectable values; BindUI also returns it to
        /// the caller.
        /// </summary>
        private IFilterable m_filterSelected;
        /// <summary>
        /// Sorted filter layered on m_filterSelected. It feeds both the search box and bindList,
        /// and its FilterChanged event rewrites the Selected flags.
        /// </summary>
        private IFilterable m_filterSearchBox;

        /// <summary>
        /// Created lazily by SetUpTree, only for category or date values; null while the grid view
        /// is in use.
        /// </summary>
        private TreeViewTriState tree;
        /// <summary>
        /// Year bucket key that GetSortedDates uses for values with no date, kept apart from any
        /// real year.
        /// </summary>
        private const int BLANK_DATE = int.MinValue;

        private DataGridViewTextBoxColumn colCount;
        private DataGridViewTextBoxColumn colDisplay;

        protected Panel pnlBottomBaseDialog;
        private Panel pnlOKCancel;
        private BtnButton btnOK;
        private LblLabel lblSpacerOK;
        private BtnButton btnCancel;
        private BindingSource bindList;
        private SearchBox searchBox;
        private Panel pnlSearch;
        private DataGridViewCheckBoxColumn colSelected;
        internal GridSelectable grid;
        private Panel pnlGrid;
        private Panel pnlGridButtons;
        private ChkCheckBox chkSelectAll;
        private ChkLightweight chkShowSelectedItemsOnly;
        private ToolTip toolTip;
        private Panel pnlTreeButtons;
        private BtnButton btnExpandAll;
        private BtnButton btnCollapseAll;
        private ChkLightweight chkSaveFilter;
        /// <summary>
        /// Set by BindUI; receives the apply, remove, sort and save-filter requests.
        /// </summary>
        public IAutoFilterOwner AutoFilterOwner { get; private set; }

        /// <summary>
        /// The list last bound, held non-generically so handlers can walk it without knowing T.
        /// </summary>
        public System.Collections.IEnumerable SelectableValues { get; private set; }

        /// <summary>
        /// Debounces ListChanged bursts: each change restarts a 200 ms countdown, and the
        /// select-all state is recomputed once when it fires.
        /// </summary>
        private Timer m_timerListChanged = new Timer();

        /// <summary>
        /// Reentrancy guard, true while chkSelectAll is being set from code, so its
        /// CheckStateChanged handler does not push that state back into every value.
        /// </summary>
        private bool m_isChangingSelectAll = false;
        private System.ComponentModel.IContainer components = null;

        protected CtlAutoFilter()
        {
            InitializeComponent();
            // Count and Display are added after the designer's colSelected, giving the column
            // order check box, count, value.
            SetUpGridColumns();

            grid.SetChkShowSelectedItemsOnly(chkShowSelectedItemsOnly, true);
            grid.ContextMenuStrip = null;
        }

        /// <summary>
        /// The cell style is cloned, so later edits to the caller's style object do not reach this
        /// column.
        /// </summary>
        public CtlAutoFilter(ToolStripDropDown owner, string propertyFriendlyName, DataGridViewCellStyle valueCellStyle = null)
            : this()
        {
            menu = owner;
            m_propertyFriendlyName = propertyFriendlyName;
            if (valueCellStyle != null) colDisplay.DefaultCellStyle = valueCellStyle.Clone();
        }

        public FilterableBindingList<T> BindUI<T>(IAutoFilterOwner owner, BindingList<T> selectableValues, bool isFiltered)
            where T : ISelectableValue
        {
            // Unhooks the previous list before hooking the new one, so a rebind does not leave two
            // lists driving the select-all refresh.
            if (SelectableValues != null)
            {
                ((BindingList<T>)SelectableValues).ListChanged -= OnSelectableValuesListChanged;
            }
            selectableValues.ListChanged += OnSelectableValuesListChanged;

            grid.RemoveBlankFillColumn();

            // The count column appears only if some value stands for more than one item. Counts 1,
            // 1, 3 show it; all ones or an empty list hide it.
            colCount.Visible = false;
            foreach (var value in selectableValues)
            {
                if (value.Count > 1)
                {
                    colCount.Visible = true;
                    break;
                }
            }

            // Search options are rebuilt on every bind: one option on the Value property, scoped
            // to the grid.
            searchBox.ClearSearchOptions();
            searchBox.AddSearchOption(m_propertyFriendlyName, "Value", true, grid);

            AutoFilterOwner = owner;
            SelectableValues = selectableValues;

            // Data path: values, then filterSelected, then the sorted filterSearchBox, then
            // bindList, then the grid.
            var filterSelected = grid.CreateFilter(selectableValues);
            var filterSearchBox = FilterFactory.GetSortedFilter(filterSelected);

            searchBox.Filter = filterSearchBox;
            bindList.DataSource = filterSearchBox;

            m_filterSelected = filterSelected;
            m_filterSearchBox = filterSearchBox;

            filterSearchBox.FilterChanged += OnFilterSearchBoxChanged;

            // Text already in the search box from an earlier bind is applied again to the new
            // filter.
            if (searchBox.Text != string.Empty)
            {
                searchBox.ApplyFilter();
            }

            // Exact type match: CategorySort values and DateTime or DateTime? values switch to the
            // tree; any other T keeps the grid.
            if (typeof(T) == typeof(SelectableValue<CategorySort>))
            {
                SetUpCategorySortTree(selectableValues);
            }
            else if (typeof(T) == typeof(SelectableValue<DateTime>) || 
                     typeof(T) == typeof(SelectableValue<DateTime?>))
            {
                SetUpDateTree(selectableValues);
            }

            // Brings the select-all box in line with the initial Selected flags.
            SetSelectAllCheckState();

            // Re-added after the column visibility change above, pairing with the removal at the
            // start of BindUI.
            grid.AddBlankFillColumn();
            grid.UpdateShowSelectedItemsOnlyText();

            // The save-filter toggle is shown only when the owner can save, and it starts from the
            // owner's current choice.
            if (owner.CanSaveFilter)
            {
                chkSaveFilter.Visible = true;
                chkSaveFilter.Checked = owner.SaveFilter;
            }
            else
            {
                chkSaveFilter.Visible = false;
            }

            return filterSelected;
        }

        /// <summary>
        /// Builds the tree from the category paths split on backslash. Nodes that match a value are
        /// checked from its Selected flag and tagged with it; path nodes with no value of their own
        /// are greyed.
        /// </summary>
        private void SetUpCategorySortTree<T>(BindingList<T> selectableValues)
            where T : ISelectableValue
        {
            if (tree == null)
            {
                SetUpTree();

                tree.IsSingleSelectAllowed = true;
            }

            // AfterCheck is unhooked while nodes are built, so setting Checked here does not write
            // back into the values. It is hooked again at the end.
            tree.AfterCheck -= OnTreeAfterCheck;
            tree.BeginUpdate();
            tree.Nodes.Clear();

            tree.AddSelectAllNode();

            var map = GetCategoryPathSelectableValue(selectableValues);
            var categoryPaths = map.Keys.ToArray();

            var categoryPathToTreeNode = new Dictionary<string, TreeNode>();

            tree.AddTreeNodes(categoryPaths, categoryPathToTreeNode, false, "\\");

            tree.IsSingleSelectMode = true;
            foreach (var kvp in categoryPathToTreeNode)
            {
                var currentNode = kvp.Value;

                T selectableValue;
                if (map.TryGetValue(kvp.Key, out selectableValue))
                {
                    currentNode.Checked = selectableValue.Selected;
                    currentNode.Tag = selectableValue;

                    // Tooltip shows the item count, singular only for exactly 1: "1 item", but "3
                    // items" and "0 items".
                    if (selectableValue.Count == 1) currentNode.ToolTipText = selectableValue.Count + " " + StringsBiz.Item.ToLower();
                    else currentNode.ToolTipText = selectableValue.Count + " " + StringsBiz.Items.ToLower();
                }
                else
                {
                    currentNode.ForeColor = SystemColors.GrayText;
                }
            }
            tree.IsSingleSelectMode = false;

            tree.ShowCheckedNodesIfIndeterminate();

            tree.EndUpdate();
            tree.AfterCheck += OnTreeAfterCheck;
        }

        /// <summary>
        /// Maps each value's CategoryPath to the value; when two values share a path, the last one
        /// wins.
        /// </summary>
        private Dictionary<string, T> GetCategoryPathSelectableValue<T>(BindingList<T> selectableValues)
            where T : ISelectableValue
        {
            var dict = new Dictionary<string, T>();
            foreach (var selectableValue in selectableValues)
            {
                var value = ToCategorySort(selectableValue);
                var key = value.CategoryPath;
                dict[key] = selectableValue;
            }
            return dict;
        }

        /// <summary>
        /// Unwraps the CategorySort payload, or returns null for any other value type.
        /// </summary>
        private CategorySort ToCategorySort(ISelectableValue selectableValue)
        {
            var dateTime = selectableValue as SelectableValue<CategorySort>;
            if (dateTime != null) return dateTime.Value;
            return null;
        }

        /// <summary>
        /// Builds a year, then month, then day tree. Nodes are matched by text: the year number,
        /// the full month name in the current culture, and the two-digit day. For example, March 5
        /// 2023 in English gives 2023, then March, then 05. Values with no date share one NoDate
        /// node, and only the first such value is tagged.
        /// </summary>
        private void SetUpDateTree<T>(BindingList<T> selectableValues)
            where T : ISelectableValue
        {
            if (tree == null) SetUpTree();
            tree.AfterCheck -= OnTreeAfterCheck;
            tree.BeginUpdate();
            tree.Nodes.Clear();

            tree.AddSelectAllNode();

            var sortedDates = GetSortedDates(selectableValues);
            foreach (var selectableValue in sortedDates)
            {
                var dateTime = ToNullableDateTime(selectableValue);

                if (dateTime == null)
                {
                    if (!tree.Nodes.ContainsKey(StringsWin.NoDate))
                    {
                        var noDateNode = tree.Nodes.Add(StringsWin.NoDate, StringsWin.NoDate);
                        noDateNode.Tag = selectableValue;
                        noDateNode.Checked = selectableValue.Selected;
                    }
                    continue;
                }

                // Values on the same calendar day but at different times land on one day node, and
                // the last one processed owns its tag.
                var value = dateTime.Value;

                var year = value.Year.ToString();
                var month = value.ToString("MMMM");
                var day = value.ToString("dd");

                TreeNode yearNode = null;
                TreeNode monthNode = null;
                TreeNode dayNode = null;

                foreach (TreeNode node in tree.Nodes)
                {
                    if (node.Text == year)
                    {
                        yearNode = node;
                        break;
                    }
                }

                // A new year node implies new month and day nodes, so no further search is needed.
                // Likewise, a new month implies a new day.
                if (yearNode == null)
                {
                    yearNode = tree.Nodes.Add(year);
                    monthNode = yearNode.Nodes.Add(month);
                    dayNode = monthNode.Nodes.Add(day);
                }
                else
                {
                    foreach (TreeNode node in yearNode.Nodes)
                    {
                        if (node.Text == month)
                        {
                            monthNode = node;
                            break;
                        }
                    }

                    if (monthNode == null)
                    {
                        monthNode = yearNode.Nodes.Add(month);
                        dayNode = monthNode.Nodes.Add(day);
                    }
                    else
                    {
                        foreach (TreeNode node in monthNode.Nodes)
                        {
                            if (node.Text == day)
                            {
                                dayNode = node;
                                break;
                            }
                        }

                        if (dayNode == null) dayNode = monthNode.Nodes.Add(day);
                    }
                }

                // Only day nodes and the NoDate node carry a Tag, and OnTreeAfterCheck ignores
                // untagged nodes.
                dayNode.Tag = selectableValue;
                dayNode.Checked = selectableValue.Selected;

                if (selectableValue.Count == 1) dayNode.ToolTipText = selectableValue.Count + " " + StringsBiz.Item.ToLower();
                else dayNode.ToolTipText = selectableValue.Count + " " + StringsBiz.Items.ToLower();
            }

            tree.EndUpdate();
            tree.AfterCheck += OnTreeAfterCheck;
        }

        /// <summary>
        /// Because of the way the tree is constructed, we need to sort this
        /// way to output all of the values in reverse chronological order.
        /// </summary>
        private List<ISelectableValue> GetSortedDates<T>(BindingList<T> selectableValues)
        {
            // Buckets values by year, with BLANK_DATE for missing dates, keeping input order
            // within each bucket.
            var yearToListMap = new Dictionary<int, List<ISelectableValue>>();

            foreach (T value in selectableValues)
            {
                var selectableValue = (ISelectableValue)value;
                var dateTime = ToNullableDateTime(selectableValue);

                int year = BLANK_DATE;
                if (dateTime != null) year = dateTime.Value.Year;

                List<ISelectableValue> list;
                if (!yearToListMap.TryGetValue(year, out list))
                {
                    list = new List<ISelectableValue>();
                    yearToListMap.Add(year, list);
                }
                list.Add(selectableValue);
            }

            var sortedList = new List<ISelectableValue>();
            // Reverses the dictionary's key enumeration order; no comparison of years is done
            // here.
            foreach (int year in Enumerable.Reverse(yearToListMap.Keys.ToArray()))
            {
                var list = yearToListMap[year];
                sortedList.AddRange(list);
            }
            return sortedList;
        }
        /// <summary>
        /// Unwraps DateTime or DateTime?. It returns null for a nullable with no value and for any
        /// other value type.
        /// </summary>
        private DateTime? ToNullableDateTime(ISelectableValue selectableValue)
        {
            var dateTime = selectableValue as SelectableValue<DateTime>;
            if (dateTime != null) return dateTime.Value;

            var nullableDateTime = selectableValue as SelectableValue<DateTime?>;
            if (nullableDateTime != null) return nullableDateTime.Value;
            
            return null;
        }

        /// <summary>
        /// One-time swap from grid to tree. It hides the search and grid-button panels, shows the
        /// expand and collapse panel, and moves a visible save-filter toggle onto it. The grid is
        /// removed from the panel but stays in its field.
        /// </summary>
        private void SetUpTree()
        {
            if (tree == null)
            {
                if (chkSaveFilter.Visible)
                {
                    if (pnlGridButtons.Controls.Contains(chkSaveFilter))
                    {
                        pnlGridButtons.Controls.Remove(chkSaveFilter);
                        pnlTreeButtons.Controls.Add(chkSaveFilter);
                    }
                }

                pnlSearch.Visible = false;
                pnlGridButtons.Visible = false;
                pnlTreeButtons.Visible = true;

                pnlGrid.Controls.Remove(grid);

                tree = new TreeViewTriState();
                tree.Dock = DockStyle.Fill;
                tree.ShowNodeToolTips = true;
                
                pnlGrid.Controls.Add(tree);
            }
        }

        /// <summary>
        /// Copies a tagged node's check state into its value's Selected flag.
        /// </summary>
        private void OnTreeAfterCheck(object sender, TreeViewEventArgs e)
        {
            var selectableValue = e.Node.Tag as ISelectableValue;
            if (selectableValue == null) return;
            selectableValue.Selected = e.Node.Checked;
        }

        private void ExpandAll(object sender, EventArgs e)
        {
            if (tree != null) tree.ExpandAll();
        }

        private void CollapseAll(object sender, EventArgs e)
        {
            if (tree != null) tree.CollapseAll();
        }

        private void OK(object sender, EventArgs e)
        {
            OK();
        }

        /// <summary>
        /// Applies the full list, selected and unselected alike, stores the save-filter choice, and
        /// only then closes the dropdown.
        /// </summary>
        private void OK()
        {
            AutoFilterOwner.ApplyFilter(SelectableValues);
            AutoFilterOwner.SaveFilter = chkSaveFilter.Checked;
                        
            menu.Close();
        }

        private void Cancel(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Only closes the dropdown; Selected flags changed while it was open are not restored
        /// here.
        /// </summary>
        private void Cancel()
        {
            menu.Close();
        }

        private void OnSortAscendingClick(object sender, EventArgs e)
        {
            AutoFilterOwner.SortAscending();
        }

        private void OnSortDescendingClick(object sender, EventArgs e)
        {
            AutoFilterOwner.SortDescending();
        }

        private void RemoveFilter(object sender, EventArgs e)
        {
            RemoveFilter();
        }

        /// <summary>
        /// Public, so callers can clear the filter without the popup; it also empties the search
        /// text.
        /// </summary>
        public void RemoveFilter()
        {
            AutoFilterOwner.RemoveFilter();
            searchBox.Text = string.Empty;
        }

        /// <summary>
        /// The search result becomes the selection. Every value is deselected, then each value
        /// still passing the search filter is reselected. If the search keeps Apple and Apricot out
        /// of Apple, Apricot and Banana, Banana ends up unselected.
        /// </summary>
        private void OnFilterSearchBoxChanged(object sender, EventArgs e)
        {
            foreach (ISelectableValue selectableValue in SelectableValues)
                selectableValue.Selected = false;

            foreach (ISelectableValue selectableValue in (IEnumerable)m_filterSearchBox)
                selectableValue.Selected = true;

            grid.UpdateShowSelectedItemsOnlyText();
        }

        /// <summary>
        /// Shared KeyDown handler for the search box, the grid and the control itself. Enter acts
        /// as OK and Escape as Cancel, but an Escape arriving while the search box reports
        /// WasClearedRecently is ignored. F4 toggles show-selected-only unless it came from the
        /// grid.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                OK();
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (searchBox.WasClearedRecently) return;
                Cancel();
            }
            else if (e.IsSearchShortcut())
            {
                searchBox.Focus();
            }
            else if (e.KeyData == Keys.F4)
            {
                if (sender != grid) grid.ToggleShowSelectedItemsOnly();
            }
        }

        /// <summary>
        /// ProcessKeyEventArgs raises this control's key events for keystrokes bound for child
        /// controls, so OnKeyDown also sees keys typed into children.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            return this.ProcessKeyEventArgs(ref m);
        }

        /// <summary>
        /// I don't know why a second call to SetSelectAllCheckState is
        /// necessary, but it seems to be. Otherwise the select all checkbox
        /// might not become tri-state even though it should.
        /// </summary>
        private void OnSelectableValuesListChanged(object sender, ListChangedEventArgs e)
        {
            // Each event restarts the countdown, so fifty changes within 200 ms cause one
            // recompute. The handler is removed before being added so it stays attached only once.
            m_timerListChanged.Stop();
            m_timerListChanged.Interval = 200;
            m_timerListChanged.Tick -= OnDelayedSelectableValuesListChanged;
            m_timerListChanged.Tick += OnDelayedSelectableValuesListChanged;
            m_timerListChanged.Start();
        }

        /// <summary>
        /// One-shot: stops the timer and detaches itself before recomputing.
        /// </summary>
        private void OnDelayedSelectableValuesListChanged(object sender, EventArgs e)
        {
            m_timerListChanged.Stop();
            m_timerListChanged.Tick -= OnDelayedSelectableValuesListChanged;
            SetSelectAllCheckState();
        }

        /// <summary>
        /// Scans until both states are seen. Mixed gives Indeterminate; all selected gives Checked.
        /// All unselected, an empty list, or no ISelectable items gives Unchecked.
        /// </summary>
        private void SetSelectAllCheckState()
        {
            var containsSelected = false;
            var containsUnselected = false;

            foreach (var value in SelectableValues)
            {
                var selectable = value as ISelectable;
                if (selectable == null) continue;

                if (selectable.Selected) containsSelected = true;
                else containsUnselected = true;

                if (containsSelected && containsUnselected) break;
            }

            // The guard is cleared in finally, so the early return on Indeterminate still resets
            // it.
            m_isChangingSelectAll = true;
            try
            {
                if (containsSelected && containsUnselected)
                {
                    chkSelectAll.CheckState = CheckState.Indeterminate;
                    return;
                }

                if (containsSelected) chkSelectAll.CheckState = CheckState.Checked;
                else chkSelectAll.CheckState = CheckState.Unchecked;
            }
            finally
            {
                m_isChangingSelectAll = false;
            }
        }

        /// <summary>
        /// Applies a user click on select-all to every value. It is skipped for Indeterminate,
        /// which has no single value to apply, and while the guard shows a code-driven change.
        /// </summary>
        private void OnSelectAllCheckStateChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.CheckState == CheckState.Indeterminate) return;
            if (m_isChangingSelectAll) return;

            m_isChangingSelectAll = true;
            try
            {
                var boolSelected = chkSelectAll.Checked;

                foreach (var value in SelectableValues)
                {
                    var selectable = value as ISelectable;
                    if (selectable == null) continue;
                    selectable.Selected = boolSelected;
                }

                // Unchecking everything also turns off show-selected-only, so the list is not left
                // empty.
                if (!boolSelected) chkShowSelectedItemsOnly.Checked = false;
                grid.UpdateShowSelectedItemsOnlyText();
            }
            finally
            {
                m_isChangingSelectAll = false;
            }
        }

        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colCount = grid.AddTextBoxColumn("Count");
            colDisplay = grid.AddTextBoxColumn("Display");

            colCount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colCount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colCount.DefaultCellStyle.Font = new Font(grid.Font.FontFamily, 7);
            colCount.DefaultCellStyle.ForeColor = SystemColors.GrayText;
            // Pads each count with two trailing spaces; 12 displays as "12  ", keeping it clear of
            // the right edge.
            colCount.DefaultCellStyle.Format = "0  ";
            colDisplay.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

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
        /// <summary>
        /// Designer layout. Docked controls are laid out in reverse order of addition, so pnlGrid,
        /// added first, fills whatever space the top and bottom panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottomBaseDialog = new System.Windows.Forms.Panel();
            this.pnlOKCancel = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.BtnButton();
            this.lblSpacerOK = new System.Windows.Forms.LblLabel();
            this.btnCancel = new System.Windows.Forms.BtnButton();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.GridSelectable();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlGridButtons = new System.Windows.Forms.Panel();
            this.chkSaveFilter = new System.Windows.Forms.ChkLightweight();
            this.chkShowSelectedItemsOnly = new System.Windows.Forms.ChkLightweight();
            this.chkSelectAll = new System.Windows.Forms.ChkCheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnExpandAll = new System.Windows.Forms.BtnButton();
            this.btnCollapseAll = new System.Windows.Forms.BtnButton();
            this.pnlTreeButtons = new System.Windows.Forms.Panel();
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlBottomBaseDialog.SuspendLayout();
            this.pnlOKCancel.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlGridButtons.SuspendLayout();
            this.pnlTreeButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Controls.Add(this.pnlOKCancel);
            this.pnlBottomBaseDialog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(1, 210);
            this.pnlBottomBaseDialog.Name = "pnlBottomBaseDialog";
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(238, 29);
            this.pnlBottomBaseDialog.TabIndex = 100;
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.Controls.Add(this.btnOK);
            this.pnlOKCancel.Controls.Add(this.lblSpacerOK);
            this.pnlOKCancel.Controls.Add(this.btnCancel);
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOKCancel.Location = new System.Drawing.Point(78, 0);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.pnlOKCancel.Size = new System.Drawing.Size(160, 29);
            this.pnlOKCancel.TabIndex = 100;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(4, 6);
            this.btnOK.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.OK);
            // 
            // lblSpacerOK
            // 
            this.lblSpacerOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSpacerOK.Location = new System.Drawing.Point(79, 6);
            this.lblSpacerOK.MaximumSize = new System.Drawing.Size(6, 0);
            this.lblSpacerOK.Name = "lblSpacerOK";
            this.lblSpacerOK.Size = new System.Drawing.Size(6, 23);
            this.lblSpacerOK.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(85, 6);
            this.btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.Cancel);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.searchBox);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(238, 29);
            this.pnlSearch.TabIndex = 0;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 3);
            this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(238, 23);
            this.searchBox.TabIndex = 0;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(1, 85);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(238, 125);
            this.pnlGrid.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.AllowUserToResizeColumns = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.ColumnHeadersVisible = false;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected});
            this.grid.DataPropertyName = "Selected";
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(238, 125);
            this.grid.TabIndex = 0;
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // colSelected
            // 
            this.colSelected.DataPropertyName = "Selected";
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.ReadOnly = true;
            this.colSelected.ToolTipText = "Click for more options";
            this.colSelected.Width = 40;
            // 
            // pnlGridButtons
            // 
            this.pnlGridButtons.Controls.Add(this.chkSaveFilter);
            this.pnlGridButtons.Controls.Add(this.chkShowSelectedItemsOnly);
            this.pnlGridButtons.Controls.Add(this.chkSelectAll);
            this.pnlGridButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGridButtons.Location = new System.Drawing.Point(1, 30);
            this.pnlGridButtons.Name = "pnlGridButtons";
            this.pnlGridButtons.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlGridButtons.Size = new System.Drawing.Size(238, 26);
            this.pnlGridButtons.TabIndex = 1;
            // 
            // chkSaveFilter
            // 
            this.chkSaveFilter.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkSaveFilter.AutoSize = true;
            this.chkSaveFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkSaveFilter.Image = global::Dravidor.Windows.Csla.Properties.Resources.Save16;
            this.chkSaveFilter.Location = new System.Drawing.Point(192, 0);
            this.chkSaveFilter.MinimumSize = new System.Drawing.Size(23, 23);
            this.chkSaveFilter.Name = "chkSaveFilter";
            this.chkSaveFilter.Size = new System.Drawing.Size(23, 23);
            this.chkSaveFilter.TabIndex = 1;
            this.chkSaveFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.chkSaveFilter, "Save filter");
            this.chkSaveFilter.UseVisualStyleBackColor = false;
            // 
            // chkShowSelectedItemsOnly
            // 
            this.chkShowSelectedItemsOnly.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowSelectedItemsOnly.AutoSize = true;
            this.chkShowSelectedItemsOnly.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShowSelectedItemsOnly.Image = global::Dravidor.Windows.Csla.Properties.Resources.View16;
            this.chkShowSelectedItemsOnly.Location = new System.Drawing.Point(215, 0);
            this.chkShowSelectedItemsOnly.MinimumSize = new System.Drawing.Size(23, 23);
            this.chkShowSelectedItemsOnly.Name = "chkShowSelectedItemsOnly";
            this.chkShowSelectedItemsOnly.Size = new System.Drawing.Size(23, 23);
            this.chkShowSelectedItemsOnly.TabIndex = 2;
            this.chkShowSelectedItemsOnly.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.chkShowSelectedItemsOnly, "Show selected items only");
            this.chkShowSelectedItemsOnly.UseVisualStyleBackColor = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(0, 4);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(80, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "(Select all)";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckStateChanged += new System.EventHandler(this.OnSelectAllCheckStateChanged);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnExpandAll.Image = global::Dravidor.Windows.Csla.Properties.Resources.TreeExpandAll16;
            this.btnExpandAll.IsLightweight = true;
            this.btnExpandAll.Location = new System.Drawing.Point(23, 3);
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(23, 23);
            this.btnExpandAll.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnExpandAll, "Expand all");
            this.btnExpandAll.Click += new System.EventHandler(this.ExpandAll);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCollapseAll.Image = global::Dravidor.Windows.Csla.Properties.Resources.TreeCollapseAll16;
            this.btnCollapseAll.IsLightweight = true;
            this.btnCollapseAll.Location = new System.Drawing.Point(0, 3);
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Size = new System.Drawing.Size(23, 23);
            this.btnCollapseAll.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnCollapseAll, "Collapse all");
            this.btnCollapseAll.Click += new System.EventHandler(this.CollapseAll);
            // 
            // pnlTreeButtons
            // 
            this.pnlTreeButtons.Controls.Add(this.btnExpandAll);
            this.pnlTreeButtons.Controls.Add(this.btnCollapseAll);
            this.pnlTreeButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTreeButtons.Location = new System.Drawing.Point(1, 56);
            this.pnlTreeButtons.Name = "pnlTreeButtons";
            this.pnlTreeButtons.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlTreeButtons.Size = new System.Drawing.Size(238, 29);
            this.pnlTreeButtons.TabIndex = 2;
            this.pnlTreeButtons.Visible = false;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.Business.ISelectableValue);
            // 
            // CtlAutoFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlTreeButtons);
            this.Controls.Add(this.pnlGridButtons);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlBottomBaseDialog);
            this.Name = "CtlAutoFilter";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(240, 240);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.pnlBottomBaseDialog.ResumeLayout(false);
            this.pnlOKCancel.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlGridButtons.ResumeLayout(false);
            this.pnlGridButtons.PerformLayout();
            this.pnlTreeButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
