/*
 * Extends Grid with one designated column tied to each row item's selectable flag. Users mark rows
 * by clicking that column, double-clicking a row, pressing Space, or using a context menu opened
 * from that column's header. After designer initialization the column is found by its
 * DataPropertyName, and its index is kept in colSelectedIndex, which painting, clicks, keys and
 * the menu all consult. Each change made here goes through ISelectable.Selected and ends in
 * OnSelectableChanged, which raises SelectableChanged and restarts a 200 ms timer that recomputes
 * an attached select-all CheckBox. A reentrancy flag stops the box and the rows from updating each
 * other in a loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Properties;

namespace Dravidor.Windows
{
    /// <summary>
    /// Rows whose bound item is not an ISelectable are skipped when marks are set or read, except
    /// in HighlightedCheckState, which treats such a row as Indeterminate.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class GridSelectableBase : Grid, ISupportInitialize
    {
        #region Construction

        /// <summary>
        /// InitializeComponent must run first because SetDefaults assigns images to the menu items
        /// that it creates.
        /// </summary>
        public GridSelectableBase() : base()
        {
            InitializeComponent();
            SetDefaults();
        }

        /// <summary>
        /// Virtual so subclasses can change the defaults; the values match the DefaultValue
        /// attributes on the properties, so the designer does not serialize them.
        /// </summary>
        protected virtual void SetDefaults()
        {
            MultiSelect = true;
            DataPropertyName = "Selected";
            DisplaySelectedColumnIcon = true;
            HandleCellMouseDoubleClick = true;
            if (!DesignMode) { // bug in VS 2010 - fails to find the resource assembly at design time
                menuClearHighlightedItems.Image = Resources.Unchecked16;
                menuClearAllItems.Image = Resources.UncheckAll16;
                menuSelectHighlightedItems.Image = Resources.Checked16;
                menuSelectAllItems.Image = Resources.CheckAll16;
            }
        }
        #endregion

        /// <summary>
        /// Redeclared only to attach DefaultValue(true); reads and writes go straight to the base
        /// property.
        /// </summary>
        [DefaultValue(true)]
        public new bool MultiSelect
        {
            get { return base.MultiSelect; }
            set { base.MultiSelect = value; }
        }

        /// <summary>
        /// Besides clearing MultiSelect, this drops the designated column, the context menu, the
        /// header icon and double-click toggling through RemoveSelectedColumn.
        /// </summary>
        public void DisableMultiSelect()
        {
            MultiSelect = false;
            RemoveSelectedColumn();
        }

        /// <summary>
        /// Compared with each column's DataPropertyName when initialization ends; changing it later
        /// does not repeat that search.
        /// </summary>
        [DefaultValue("Selected")]
        public string DataPropertyName { get; set; }

        [DefaultValue(true)]
        public bool DisplaySelectedColumnIcon { get; set; }

        /// <summary>
        /// Takes the first column whose DataPropertyName matches and gives its header a tooltip; if
        /// none matches, colSelectedIndex keeps its value, -1 after construction.
        /// </summary>
        private void SetSelectedColumn()
        {
            foreach (DataGridViewColumn column in Columns) {
                if (column.DataPropertyName == DataPropertyName) {
                    colSelectedIndex = column.Index;
                    column.ToolTipText = StringsWin.ClickForMoreOptions;
                    break;
                }
            }
        }

        /// <summary>
        /// Stored as a position, so HasSelectedColumn and OnSettingsLoaded check its range before
        /// use.
        /// </summary>
        private int colSelectedIndex = -1; // -1 means none, should be one of 0 -Count-1

        /// <summary>
        /// Ignored when the column is not in this grid; unlike the private overload, it sets no
        /// tooltip.
        /// </summary>
        public void SetSelectedColumn(DataGridViewColumn column)
        {
            if (Columns.Contains(column))
                colSelectedIndex = column.Index;
        }

        /// <summary>
        /// Compares by position, so it returns false for every column when none is designated.
        /// </summary>
        public bool IsSelectedColumn(DataGridViewColumn column)
        {
            if (!Columns.Contains(column))
                return false;
            else
                return (column.Index == colSelectedIndex);
        }

        public bool HasSelectedColumn
        {
            get {
                return (colSelectedIndex >= 0 && colSelectedIndex < Columns.Count); }
        }

        // to be used libs
        public void RemoveSelectedColumn()
        {
            // These three switches are turned off even when no column is designated, so the menu
            // and double-click toggling go away regardless; removing the column shifts later
            // columns left by one.
            HandleCellMouseDoubleClick = false;
            ContextMenuStrip = null;
            DisplaySelectedColumnIcon = false;
            if (colSelectedIndex == -1) {
                return;
            }
            Columns.RemoveAt(colSelectedIndex);
            colSelectedIndex = -1;
        }

        /// <summary>
        /// Runs after the base settings step, so the designated column ends up first on screen
        /// whatever order that step applied; an out-of-range index is skipped.
        /// </summary>
        protected override void OnSettingsLoaded()
        {
            base.OnSettingsLoaded();
            // put SELECTED column first, this cannot be done at the designer
            if (colSelectedIndex >= 0 && colSelectedIndex < Columns.Count)
            {
                DataGridViewColumn col = Columns[colSelectedIndex];
                col.DisplayIndex = 0;
            }
        }

        /// <summary>
        /// Replaces the default painting of the designated column's header cell with a centred
        /// resource image; all other cells paint normally.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!DisplaySelectedColumnIcon)
                return;
            if (e.ColumnIndex != colSelectedIndex)
                return;
            // Needed because with no designated column the index is -1, the same column index the
            // top-left header cell reports, which would otherwise get the icon.
            if (colSelectedIndex < 0)
                return;
            if (e.RowIndex >= 0)
                return;
            e.PaintBackground(e.ClipBounds, false);
            Rectangle rect = e.CellBounds;
            Point pt = rect.Location;
            Bitmap bmp = Resources.Expand7;
            // Example: a 40-pixel-wide cell and a 10-pixel-wide image give offsetx 30, so the
            // image starts 15 pixels in; offsets of 0 or 1 leave it at the cell's corner.
            int offsetx = rect.Width - bmp.Width;
            int offsety = rect.Height - bmp.Height;
            if (offsetx > 1)
                pt.X += offsetx / 2;
            if (offsety > 1)
                pt.Y += offsety / 2;
            e.Graphics.DrawImage(bmp, pt);
            // Marking the event handled stops the grid drawing its own header content over the
            // image.
            e.Handled = true;
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (menu == null)
                return;
            if (!MultiSelect)
                return;
            if (e.ColumnIndex != colSelectedIndex)
                return;
            if (colSelectedIndex < 0)
                return;
            // A click within 400 ms of the menu closing is ignored, so the header click that
            // dismisses the open menu does not reopen it at once.
            TimeSpan span = DateTime.Now.Subtract(m_closedTime);
            if (span.TotalMilliseconds <= 400)
                return;
            Rectangle rect = GetCellDisplayRectangle(colSelectedIndex, -1, true);
            Point pt = rect.Location;
            pt.Y += rect.Height;
            // Removing before adding keeps exactly one Closed subscription however often the menu
            // is shown.
            menu.Closed -= OnMenuClosed;
            menu.Closed += OnMenuClosed;
            menu.Show(this.PointToScreen(pt));
        }

        // used in libs
        public void MoveMenuItemsFrom(ContextMenuStrip from)
        {
            // Walking backwards and inserting at 0 keeps the source order: A, B, C end up as A, B,
            // C ahead of the built-in items, and the source menu is left empty.
            ToolStripItemCollection fromItems = from.Items;
            ToolStripItemCollection items = menu.Items;
            for (int i = fromItems.Count - 1; i >= 0; i--) {
                ToolStripItem item = fromItems[i];
                fromItems.RemoveAt(i);
                items.Insert(0, item);
            }
        }

        /// <summary>
        /// Matches by Text rather than by item, so a moved-in item whose text equals a built-in
        /// item's current text triggers the same action.
        /// </summary>
        private void OnMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            if (item.Text == menuSelectHighlightedItems.Text)
                SetHighlighted(true);
            else if (item.Text == menuClearHighlightedItems.Text)
                SetHighlighted(false);
            else if (item.Text == menuSelectAllItems.Text)
                SetAll(true);
            else if (item.Text == menuClearAllItems.Text)
                SetAll(false);
        }

        /// <summary>
        /// Holds DateTime's default until the menu first closes, so the first header click is never
        /// blocked.
        /// </summary>
        private DateTime m_closedTime;

        private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            m_closedTime = DateTime.Now;
        }

        /// <summary>
        /// With zero or several highlighted rows, or an item without ISelectable, nothing changes
        /// and no event is raised.
        /// </summary>
        protected void ToggleCurrent()
        {
            DataGridViewSelectedRowCollection selection = SelectedRows;
            if (selection.Count != 1)
                return;
            ISelectable selectable = selection[0].DataBoundItem as ISelectable;
            if (selectable != null) {
                selectable.Selected = !selectable.Selected;
                OnSelectableChanged();
            }
        }

        /// <summary>
        /// Reads only the first highlighted row; false when none is highlighted or its item is not
        /// ISelectable.
        /// </summary>
        private bool IsCurrentSelected {
            get {
                DataGridViewSelectedRowCollection selection = SelectedRows;
                if (selection.Count < 1)
                    return false;
                ISelectable s = selection[0].DataBoundItem as ISelectable;
                if (s == null)
                    return false;
                return s.Selected;
            }
        }

        /// <summary>
        /// An empty selection yields Checked, because both counters equal the total of zero.
        /// </summary>
        private CheckState HighlightedCheckState {
            get {
                DataGridViewSelectedRowCollection selection = SelectedRows;
                int total = selection.Count;
                int nselected = 0;
                int nunselected = 0;
                foreach (DataGridViewRow row in selection) {
                    ISelectable selectable = row.DataBoundItem as ISelectable;
                    if (selectable == null) // can this ever happen?
                        return CheckState.Indeterminate;
                    if (selectable.Selected)
                        nselected++;
                    else
                        nunselected++;
                }
                if (nselected == total)
                    return CheckState.Checked;
                else if (nunselected == total)
                    return CheckState.Unchecked;
                else
                    return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Affects every row, not only highlighted ones, then ends any cell edit before notifying.
        /// </summary>
        private void SetAll(bool value)
        {
            foreach (DataGridViewRow row in Rows) {
                ISelectable selectable = row.DataBoundItem as ISelectable;
                if (selectable != null)
                    selectable.Selected = value;
            }
            EndEdit();
            OnSetAll(value); // allow for subclasses, for refreshing of TextBox etc, call before OnSelectableChanged by design
            OnSelectableChanged();
        }

        /// <summary>
        /// Empty hook; SetHighlighted and the select-all CheckBox path do not call it.
        /// </summary>
        protected virtual void OnSetAll(bool value)
        {
        }

        /// <summary>
        /// Raises SelectableChanged even when no flag actually changed.
        /// </summary>
        private void SetHighlighted(bool value)
        {
            foreach (DataGridViewRow row in SelectedRows) {
                ISelectable selectable = row.DataBoundItem as ISelectable;
                if (selectable != null)
                    selectable.Selected = value;
            }
            OnSelectableChanged();
        }

        /// <summary>
        /// Toggles only when at most one row is highlighted; ToggleCurrent then further requires
        /// exactly one.
        /// </summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex < 0)
                return;
            if (!MultiSelect)
                return;
            if (e.ColumnIndex != colSelectedIndex || SelectedRows.Count > 1)
                return;
            ToggleCurrent();
        }

        [DefaultValue(true)]
        public bool HandleCellMouseDoubleClick { get; set; }

        /// <summary>
        /// A left double-click on any data cell toggles its row; header double-clicks (row -1) and
        /// other buttons are ignored.
        /// </summary>
        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            if (!MultiSelect)
                return;
            if (!HandleCellMouseDoubleClick)
                return;
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;
            ToggleCurrent();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!MultiSelect)
                return;
            // multi-select is enabled 
            if (e.KeyCode != Keys.Space)
                return;
            DataGridViewSelectedRowCollection selectedRows = SelectedRows;
            if (selectedRows.Count == 0)
                return;
            // With one row highlighted, Space toggles it only while the current cell lies outside
            // the designated column.
            if (selectedRows.Count == 1) {
                if (CurrentCell.ColumnIndex != colSelectedIndex)
                    ToggleCurrent();
                return;
            }
            // count the number selected
            int nchecked = 0;
            foreach (DataGridViewRow row in selectedRows)
            {
                ISelectable selectable = row.DataBoundItem as ISelectable;
                if (selectable != null && selectable.Selected)
                    nchecked++;
            }
            // Majority rule with integer division: 5 highlighted rows with 1 marked gives 1 < 2,
            // so all become marked; with 2 marked, 2 < 2 is false, so all are cleared.
            bool checkAllHighlighted = nchecked < (selectedRows.Count / 2);
            SetHighlighted(checkAllHighlighted); // even if no change other listeners may need to be notified             
        }


        #region Menu

        private void SelectHighlightedItems(object sender, EventArgs e)
        {
            SetHighlighted(true);
        }

        private void ClearHighlightedItems(object sender, EventArgs e)
        {
            SetHighlighted(false);
        }

        private void SelectAllItems(object sender, EventArgs e)
        {
            SetAll(true);
        }

        private void ClearAllItems(object sender, EventArgs e)
        {
            SetAll(false);
        }

        private string m_selectHighlightedItemsText = null;
        private string m_clearHighlightedItemsText = null;

        /// <summary>
        /// The designer texts are cached on the first call so counts are appended to the plain text
        /// rather than stacking. One highlighted row gets singular texts and one enabled item;
        /// with, say, 3 rows the text reads "Select highlighted items (3)" and
        /// HighlightedCheckState picks the enabled items.
        /// </summary>
        private void SetUpMenuSelectAndClearHighlightedItems()
        {
            if (m_selectHighlightedItemsText == null)
                m_selectHighlightedItemsText = menuSelectHighlightedItems.Text;
            if (m_clearHighlightedItemsText == null)
                m_clearHighlightedItemsText = menuClearHighlightedItems.Text;
            int total = SelectedRows.Count;
            if (total == 1) {
                // single item processing
                bool selected = IsCurrentSelected;
                menuSelectHighlightedItems.Text = StringsWin.SelectHighlightedItem;
                menuClearHighlightedItems.Text = StringsWin.ClearHighlightedItem;
                menuSelectHighlightedItems.Enabled = !selected;
                menuClearHighlightedItems.Enabled = selected;
            } else {
                // multiple items are selected
                menuSelectHighlightedItems.Text = m_selectHighlightedItemsText + " (" + total.ToString() + ")";
                menuClearHighlightedItems.Text = m_clearHighlightedItemsText + " (" + total.ToString() + ")";
                CheckState state = HighlightedCheckState;
                switch (state)
                {
                    case CheckState.Checked:
                        menuSelectHighlightedItems.Enabled = false;
                        menuClearHighlightedItems.Enabled = true;
                        break;
                    case CheckState.Unchecked:
                        menuSelectHighlightedItems.Enabled = true;
                        menuClearHighlightedItems.Enabled = false;
                        break;
                    case CheckState.Indeterminate:
                        menuSelectHighlightedItems.Enabled = true;
                        menuClearHighlightedItems.Enabled = true;
                        break;
                }
            }
        }

        private void OnMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnMenuOpening();
        }

        /// <summary>
        /// Virtual so subclasses can adjust items before the menu shows; the select-all and
        /// clear-all items are never disabled here.
        /// </summary>
        protected virtual void OnMenuOpening()
        {
            bool isSelected = (SelectedRows.Count > 0);
            menuSelectHighlightedItems.Enabled = isSelected;
            menuClearHighlightedItems.Enabled = isSelected;
            SetUpMenuSelectAndClearHighlightedItems();
        }

        #endregion Menu

        // Support for multi-select in other UI elements


        private Timer m_timerListChanged = new Timer();
        /// <summary>
        /// Set while this class writes the CheckBox or writes rows from it, so
        /// OnSelectAllCheckStateChanged ignores the events those writes cause.
        /// </summary>
        private bool m_isChangingSelectAll = false;

        /// <summary>
        /// Moves the handler off any earlier box; the new box is first synced when the timer next
        /// fires.
        /// </summary>
        public void SetChkSelectAll(CheckBox chkSelectAll)
        {
            if (m_chkSelectAll != null)
                m_chkSelectAll.CheckStateChanged -= OnSelectAllCheckStateChanged;
            m_chkSelectAll = chkSelectAll;
            m_chkSelectAll.CheckStateChanged += OnSelectAllCheckStateChanged;
        }

        private CheckBox m_chkSelectAll = null;

        /// <summary>
        /// Row additions and removals can change the box's state, so they restart the sync timer.
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            StartSelectAllTimer();
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            StartSelectAllTimer();
        }

        /// <summary>
        /// Each call stops and restarts the timer, so a burst of row events gives one sync 200 ms
        /// after the last; with no box attached, the timer is only stopped.
        /// </summary>
        private void StartSelectAllTimer()
        {
            m_timerListChanged.Stop();
            if (m_chkSelectAll == null)
                return;
            // use a timer to delay execution, successive events would slow down performance, and only the last event counts
            m_timerListChanged.Interval = 200;
            m_timerListChanged.Tick += OnDelayedSelectableChanged;
            m_timerListChanged.Start();
        }

        /// <summary>
        /// Stopping and detaching here makes each start produce a single tick, and lets
        /// StartSelectAllTimer attach the handler afresh.
        /// </summary>
        private void OnDelayedSelectableChanged(object sender, EventArgs e)
        {
            m_timerListChanged.Stop();
            m_timerListChanged.Tick -= OnDelayedSelectableChanged;
            if (m_chkSelectAll == null)
                return;
            // set the checkbox switch
            SetSelectAllCheckState();
        }

        /// <summary>
        /// Stops scanning once both a marked and an unmarked item are seen; with no ISelectable
        /// rows, including an empty grid, the box becomes Unchecked.
        /// </summary>
        private void SetSelectAllCheckState()
        {
            bool hasTrues = false;
            bool hasFalses = false;
            foreach (DataGridViewRow row in Rows) {
                ISelectable selectable = row.DataBoundItem as ISelectable; // this should always succeed unless there's a grid bug present
                if (selectable == null)
                    continue;
                if (selectable.Selected)
                    hasTrues = true;
                else
                    hasFalses = true;
                if (hasTrues && hasFalses)
                    break; // avoid further looping
            }
            m_isChangingSelectAll = true;
            try {
                if (hasTrues && hasFalses)
                {
                    m_chkSelectAll.CheckState = CheckState.Indeterminate;
                    return;
                }
                if (hasTrues)
                    m_chkSelectAll.CheckState = CheckState.Checked;
                else
                    m_chkSelectAll.CheckState = CheckState.Unchecked;
            }
            finally {
                m_isChangingSelectAll = false;
            }
        }

        /// <summary>
        /// Indeterminate names no value, so it is ignored. OnSelectableChanged runs after the flag
        /// is reset, so the box is re-synced from the rows 200 ms later.
        /// </summary>
        private void OnSelectAllCheckStateChanged(object sender, EventArgs e)
        {
            if (m_chkSelectAll.CheckState == CheckState.Indeterminate)
                return;
            if (m_isChangingSelectAll)
                return;
            m_isChangingSelectAll = true;
            try {
                bool value = m_chkSelectAll.Checked;
                foreach (DataGridViewRow row in Rows) {
                    ISelectable selectable = row.DataBoundItem as ISelectable;
                    if (selectable != null)
                        selectable.Selected = value;
                }
            }
            finally {
                m_isChangingSelectAll = false;
            }
            OnSelectableChanged();
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Lets the base finish EndInit through the helper, then finds the designated column among
        /// the columns the designer added.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            ISupportInitializeHelper.InvokeBaseEndInit(this);
            SetSelectedColumn();
        }

        #endregion

        public event EventHandler SelectableChanged;

        /// <summary>
        /// An override that skips the base call also skips the timer restart and the event.
        /// </summary>
        protected virtual void OnSelectableChanged()
        {
            StartSelectAllTimer(); // returns immediately if no select all button in use
            if (SelectableChanged != null)
            SelectableChanged.Invoke(this, new EventArgs() );
        }

        /// <summary>
        /// The menu was created with components as its container, so disposing components disposes
        /// the menu too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        protected internal System.Windows.Forms.ContextMenuStrip menu;
        private ToolStripMenuItem menuSelectHighlightedItems;
        private ToolStripMenuItem menuClearHighlightedItems;
        private ToolStripMenuItem menuSelectAllItems;
        private ToolStripMenuItem menuClearAllItems;
        private ToolStripSeparator separator1;

        /// <summary>
        /// Builds the four-item menu and attaches it as the ContextMenuStrip; the BeginInit/EndInit
        /// pair here runs ISupportInitialize.EndInit during construction, before any columns exist
        /// or DataPropertyName is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSelectHighlightedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearHighlightedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectHighlightedItems,
            this.menuClearHighlightedItems,
            this.separator1,
            this.menuSelectAllItems,
            this.menuClearAllItems});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(202, 98);
            this.menu.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuOpening);
            this.menu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnMenuItemClicked);
            // 
            // menuSelectHighlightedItems
            // 
            this.menuSelectHighlightedItems.Name = "menuSelectHighlightedItems";
            this.menuSelectHighlightedItems.Size = new System.Drawing.Size(201, 22);
            this.menuSelectHighlightedItems.Text = "Select highlighted items";
            // 
            // menuClearHighlightedItems
            // 
            this.menuClearHighlightedItems.Name = "menuClearHighlightedItems";
            this.menuClearHighlightedItems.Size = new System.Drawing.Size(201, 22);
            this.menuClearHighlightedItems.Text = "Clear highlighted items";
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(198, 6);
            // 
            // menuSelectAllItems
            // 
            this.menuSelectAllItems.Name = "menuSelectAllItems";
            this.menuSelectAllItems.Size = new System.Drawing.Size(201, 22);
            this.menuSelectAllItems.Text = "Select all items";
            // 
            // menuClearAllItems
            // 
            this.menuClearAllItems.Name = "menuClearAllItems";
            this.menuClearAllItems.Size = new System.Drawing.Size(201, 22);
            this.menuClearAllItems.Text = "Clear all items";
            // 
            // GridSelectable
            // 
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ContextMenuStrip = this.menu;
            this.menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
