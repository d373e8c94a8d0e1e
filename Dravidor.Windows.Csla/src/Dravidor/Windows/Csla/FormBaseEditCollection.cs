/*
 * Provides a dialog base class for editing a collection business object (Collection) shown in a
 * grid through bindObject. A derived form sets Collection and calls BindUI, which starts an edit
 * on the collection and binds it either directly or, for an ISortOrderList, through
 * BindUISortOrderList. OK, Apply, Cancel and closing the window all go through RebindUIAsync,
 * which each derived form supplies, to save or cancel that edit. The CurrentItemChanged and
 * ListChanged events of bindObject keep the form text, the OK/Apply enabling and the cancel
 * caption in step with the collection's state. New, Delete and the sort-order actions are
 * available both as buttons and, once SetGrid receives a grid, as a context menu on that grid.
 */
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Summary description for FormBaseEditCollection.
    /// </summary>
    public partial class FormBaseEditCollection : Dravidor.Windows.Base.FormBaseDialog,
        IOnCurrentItemChanged
    {
        #region fields

        /// <summary>
        /// Only the text displayed beside the New menu item; the key itself is handled in OnKeyUp.
        /// </summary>
        private const string CTRL_N = "Ctrl+N";

        /// <summary>
        /// True while SaveAndClose is awaiting, so a second OK during a slow save returns at once
        /// instead of saving twice.
        /// </summary>
        private bool m_isProcessingSaveAndClose = false;
        /// <summary>
        /// Set once a cancel or no-save rebind has already run before Close, so OnClosed does not
        /// cancel a second time.
        /// </summary>
        private bool m_cancelProcessed = false;

        /// <summary>
        /// Assigned by BindUI only when Collection is an ISortOrderList; RefreshSort reads it.
        /// </summary>
        private ISortable m_sorted;

        /// <summary>
        /// Cleared by SuspendCurrentItemAndListChangedEvents; while false both event handlers
        /// return without doing anything.
        /// </summary>
        private bool m_isCurrentItemAndListChangedEventsEnabled = true;
        private bool m_showSortOrderControls = false;

        /// <summary>
        /// These menu items stay null until SetGrid builds the context menu.
        /// </summary>
        private ToolStripMenuItem menuNew;
        private ToolStripMenuItem menuDelete;
        private ToolStripItem menuSeparatorSortOrder;
        private ToolStripMenuItem menuMoveUp;
        private ToolStripMenuItem menuMoveDown;
        private ToolStripMenuItem menuSortAscending;
        private ToolStripMenuItem menuSortDescending;

        #endregion fields

        #region designer-created objects

        protected BindingSource bindObject;
        protected ErrorWarningInformationProvider ewiProvider;
        private BtnLightweight btnMoveDown;
        private BtnLightweight btnMoveUp;
        private BtnLightweight btnDelete;
        private BtnLightweight btnNew;
        protected ToolTip toolTip;
        private BtnLightweight btnSortDescending;
        private BtnLightweight btnSortAscending;
        private Panel pnlButtonsSortOrder;
        protected Panel pnlButtons1;
        protected Panel pnlButtons0;
        private Panel pnlButtonsNewDelete;
        
        #endregion designer-created objects

        #region properties

        /// <summary>
        /// Must be set before BindUI; while it is null, BindUI, SetOKApplyEnabled and the form text
        /// do nothing, and OK falls through to CancelAsync.
        /// </summary>
        protected IEditableCollection Collection { get; set; }

        #endregion properties

        #region on method

        public FormBaseEditCollection()
        {
            InitializeComponent();
            ApplyVisible = true;
            // Mono closes a modal form as soon as its DialogResult is set, which the OK button does
            // before its Click runs (Windows closes it only if the result is still set after the
            // click), so a dialog whose save is refused would close: OKAsync sets the result itself.
            AcceptButton.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// base.SetGrid must run first, because the check reads m_grid; each non-null grid gets a
        /// newly built context menu.
        /// </summary>
        protected override void SetGrid(DataGridView grid)
        {
            base.SetGrid(grid);
            if (m_grid != null)
                SetUpContextMenu();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Appends the shortcut to the designer tooltip, so "Add new" becomes "Add new
            // (Ctrl+N)".
            var s = toolTip.GetToolTip(btnNew);
            s += @" (Ctrl+N)";
            toolTip.SetToolTip(btnNew, s);
        }

        #endregion on method

        #region PnlButtonsNewDelete stuff

        /// <summary>
        /// Only the buttons are hidden; the New and Delete context-menu items stay in place.
        /// </summary>
        protected void HidePnlButtonsNewDelete()
        {
            pnlButtonsNewDelete.Visible = false;
        }

        #endregion PnlButtonsNewDelete stuff

        #region new stuff

        private void New(object sender, EventArgs e)
        {
            New();
        }

        protected virtual void New()
        {
            // If validating the focused control fails, no row is added.
            if (!Validate())
                return;
            // Mono's AddNew leaves the current row where it was (Windows' moves to the new item),
            // so the grid would edit that row.
            bindObject.SetPosition(bindObject.AddNew());
            // Relies on SetGrid having set m_grid.
            m_grid.BeginEditAndFocusEditingControl(false);
        }

        #endregion new stuff

        #region delete stuff

        private void Delete(object sender, EventArgs e)
        {
            Delete();
        }

        protected virtual void Delete()
        {
            bindObject.RemoveSelectedRows(m_grid, true);
        }

        /// <summary>
        /// The setter only touches the button; menuDelete follows it only after BindDeleteEnabled
        /// has hooked EnabledChanged.
        /// </summary>
        protected bool DeleteEnabled
        {
            set { btnDelete.Enabled = value; }
            get { return btnDelete.Enabled; }
        }

        protected void BindDeleteEnabled(IPropertyInfo property)
        {
            BindDeleteEnabled(property.Name);
        }

        protected void BindDeleteEnabled(string propertyName)
        {
            btnDelete.BindEnabled(bindObject, propertyName);
            // Each call adds another handler, so bind once per form.
            btnDelete.EnabledChanged += OnDeleteEnabledChanged;
        }

        private void OnDeleteEnabledChanged(object sender, EventArgs e)
        {
            // menuDelete is null until SetGrid has built the menu.
            if (menuDelete != null)
                menuDelete.Enabled = DeleteEnabled;
        }

        #endregion delete stuff
         
        /// <summary>
        /// Three cases. A savable collection is saved and the dialog closes. A collection that is
        /// not savable but was applied earlier has its remaining edits cancelled and closes with
        /// OK, because the applied changes are already saved. Otherwise the dialog behaves like
        /// Cancel. SetOKApplyEnabled enables OK for a non-savable collection only when it is clean.
        /// </summary>
        protected override async Task OKAsync()
        {
            if (Collection == null)
            {
                await CancelAsync();
                return;
            }

            if (Collection.IsSavable)
            {
                // Keeps the dialog open until SaveAndClose decides whether to close it.
                DialogResult = DialogResult.None;
                await SaveAndClose();
            }
            else
            {
                if (HasBeenApplied)
                {
                    if (await RebindUIAsync(false, false))
                    {
                        // Prevents OnClosed from cancelling again after this rebind.
                        m_cancelProcessed = true;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                    await CancelAsync();
            }
        }

        protected async Task SaveAndClose()
        {
            if (m_isProcessingSaveAndClose)
                return;
            m_isProcessingSaveAndClose = true;
            try
            {
                // Saves without rebinding, since the form is about to close.
                if (await RebindUIAsync(true, false))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // On a failed save the dialog stays open, and the collection is bound again
                    // with saveObject false.
                    DialogResult = DialogResult.None;
                    await RebindUIAsync(false, true);
                }
            }
            finally
            {
                // Reset in finally, so a thrown save does not block every later OK.
                m_isProcessingSaveAndClose = false;
            }
        }

        protected override async Task CancelAsync()
        {
            // When the rebind fails, the dialog stays open and m_cancelProcessed is left unset.
            if (await RebindUIAsync(false, false))
            {
                m_cancelProcessed = true;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        protected override async Task ApplyAsync()
        {
            // Saves and rebinds so that editing can continue. HasBeenApplied later lets OK close
            // with an OK result even when nothing is left to save.
            bool result = await RebindUIAsync(true, true);
            if (result)
                HasBeenApplied = true;
        }

        protected bool HasBeenApplied { get; set; }

        /// <summary>
        /// Adds the same New handler and button tooltip to another menu, such as one on a child
        /// grid.
        /// </summary>
        protected void AddToContextMenuStripNew(ContextMenuStrip menu)
        {
            menu.Items.Add(btnNew, toolTip, New);
        }

        protected void AddToContextMenuStripDelete(ContextMenuStrip menu)
        {
            menu.Items.Add(btnDelete, toolTip, Delete);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The modifiers must be exactly Control, so Ctrl+Shift+N passes through to
            // base.OnKeyUp.
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.N)
                {
                    New();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            base.OnKeyUp(e);
        }

        #region binding stuff

        protected virtual void BindUI()
        {
            // Skips binding inside the forms designer, where no collection exists.
            if (DesignMode)
                return;

            if (Collection == null)
                return;

            // The edit started here is the one that RebindUIAsync later saves or cancels.
            Collection.BeginEdit();

            // The sort branch leaves ShowSortOrderControls unchanged; it defaults to false, so a
            // derived form must set it to true to show the sort buttons.
            if (Collection is ISortOrderList)
                m_sorted = BindUISortOrderList();
            else
            {
                bindObject.DataSource = Collection;
                ShowSortOrderControls = false;
            }
            SetFormTextWithBusinessObject();
        }

        protected virtual void BeforeLoading()
        {
            // Forwards to a one-argument BeforeLoading that this class does not declare.
            this.BeforeLoading(true);
        }

        protected virtual void AfterLoading()
        {
            this.AfterLoading(true);
            // Refreshes the title because the collection may only now be loaded.
            SetFormTextWithBusinessObject();
        }

        protected virtual void BeforeRebindUI(bool saveObject)
        {
            FormExtensions.BeforeRebindUI(this, saveObject);
        }

        protected virtual void AfterRebindUI(bool saveObject, bool success)
        {
            FormExtensions.AfterRebindUI(this, saveObject, success);
        }

        #region bindUI and current item changed stuff

        /// <summary>
        /// Suspensions do not nest: one Resume re-enables the handlers no matter how many Suspend
        /// calls came before it.
        /// </summary>
        protected void SuspendCurrentItemAndListChangedEvents()
        {
            m_isCurrentItemAndListChangedEventsEnabled = false;
        }

        protected void ResumeCurrentItemAndListChangedEvents()
        {
            m_isCurrentItemAndListChangedEventsEnabled = true;
            // Runs the handler once so that changes made while suspended are reflected.
            OnCurrentItemChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Updates the title and the OK/Apply state, and sets the cancel button to Cancel when the
        /// collection is dirty or to Close when it is clean. It then calls the derived hook.
        /// </summary>
        protected void OnCurrentItemChanged(object sender, EventArgs e)
        {
            if (!m_isCurrentItemAndListChangedEventsEnabled)
                return;
            SetFormTextWithBusinessObject();
            SetOKApplyEnabled();
            if (Collection != null)
            {
                if (Collection.IsDirty)
                    SetCancelTextCancel();
                else
                    SetCancelTextClose();
            }
            OnCurrentItemChanged();
        }

        #region virtual stuff

        /// <summary>
        /// Override point called after the base updates, and only while the events are enabled.
        /// </summary>
        virtual protected void OnCurrentItemChanged()
        {
        }

        #endregion virtual stuff

        // Unfortunately it is not possible to handle event only for BindingSource in Collection, because the Collection itself is the DataSource for BindingSource
        public void SubscribeOnCurrentItemChanged(params BindingSource[] bindingSources)
        {
            // Lets changes in other binding sources, such as child lists, refresh this form's
            // buttons and title as well.
            bindingSources.SubscribeOnCurrentItemChanged(OnCurrentItemChanged);
        }

        public void UnsubscribeOnCurrentItemChanged(params BindingSource[] bindingSources)
        {
            bindingSources.UnsubscribeOnCurrentItemChanged(OnCurrentItemChanged);
        }

        /// <summary>
        /// Unlike a current-item change, a list change refreshes only OK/Apply and leaves the title
        /// alone.
        /// </summary>
        protected void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (!m_isCurrentItemAndListChangedEventsEnabled)
                return;
            SetOKApplyEnabled();
        }

        #endregion bindUI and current item changed stuff

        #region DCC - helper methods

        /// <summary>
        /// When savable, OK and Apply are both enabled. When not savable but clean, OK is enabled
        /// (acting as close) and Apply is disabled. When not savable and dirty, both are disabled.
        /// </summary>
        private void SetOKApplyEnabled()
        {
            if (Collection == null)
                return;
            bool isSavable = Collection.IsSavable;
            OKEnabled = isSavable || !Collection.IsDirty;
            ApplyEnabled = isSavable;
        }

        /// <summary>
        /// Saves (saveObject) or cancels the edit of Collection and, with rebind, binds it again;
        /// false when that failed. Each edit form does this for its own collection.
        /// </summary>
        protected virtual Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            // Without an override, OK, Apply, Cancel and closing the window all throw here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Binds a collection that keeps a sort order (ISortOrderList) to bindObject, sorted.
        /// Each edit form of such a collection does this for its own type.
        /// </summary>
        protected virtual ISortable BindUISortOrderList()
        {
            // The returned sorter is stored in m_sorted for RefreshSort.
            throw new NotSupportedException();
        }

        protected virtual void SetFormTextWithBusinessObject()
        {
            if (Collection == null)
                return;
            // The dirty flag is passed so the title can show unsaved changes.
            SetFormTextWithBusinessObject(Collection, Collection.IsDirty);
        }

        #endregion DCC - helper methods

        #endregion binding stuff

        #region sort order stuff

        [DefaultValue(false)]
        public bool ShowSortOrderControls
        {
            get { return m_showSortOrderControls; }
            set
            {
                // Setting false also removes the sort items from the grid menu; setting true again
                // does not add them back.
                m_showSortOrderControls = value;
                if (pnlButtonsSortOrder != null)
                    pnlButtonsSortOrder.Visible = value;
                if (!value)
                    RemoveMenuItemsSortOrder();
            }
        }

        private ISortOrder Current
        {
            // Null when there is no current row or when the item does not implement ISortOrder.
            get { return bindObject.Current as ISortOrder; }
        }

        private void MoveUp(object sender, EventArgs e)
        {
            var x = Collection as ISortOrderList;
            if (x == null)
                return;
            var current = Current; // save "current" before MoveUp and SortAndReposition, because sorting resets "current"
            if (current == null)
                return;
            x.MoveUp(current);
            SortAndReposition(current);
        }

        private void MoveDown(object sender, EventArgs e)
        {
            var x = Collection as ISortOrderList;
            if (x == null)
                return;
            var current = Current; // save "current" before MoveDown and SortAndReposition, because sorting resets "current"
            if (current == null)
                return;
            x.MoveDown(current);
            SortAndReposition(current);
        }

        private void SortAndReposition(ISortOrder current)
        {
            RefreshSort();
            // Positions by the saved object rather than by index, because the move changed its
            // index.
            bindObject.Position = bindObject.IndexOf(current); // restore "current"
        }

        private void SortAscending(object sender, EventArgs e)
        {
            Sort(true);
        }

        private void SortDescending(object sender, EventArgs e)
        {
            Sort(false);
        }

        protected void Sort(bool ascending)
        {
            var x = Collection as ISortOrderList;
            if (x == null)
                return;
            var current = Current; // save "current" before Sort, because sorting resets "current"
            if (ascending)
                x.SortAscending();
            else
                x.SortDescending();
            RefreshSort();
            // Nothing is restored when no row was current before the sort.
            if (current != null)
                bindObject.SetPosition(current); // restore "current"
        }

        protected void RefreshSort()
        {
            // m_sorted is set only for ISortOrderList collections, the only case in which the sort
            // actions reach this point with a sorter.
            m_sorted.RefreshSort();
        }

        #endregion sort order stuff

        #region context menu

        /// <summary>
        /// Keeps references to the separator and the sort items so that RemoveMenuItemsSortOrder
        /// can take them out later.
        /// </summary>
        protected virtual void SetUpContextMenu()
        {
            var menu = new ContextMenuStrip();
            var items = menu.Items;
            menuNew = items.Add(btnNew, toolTip, New);
            menuDelete = items.Add(btnDelete, toolTip, Delete);
            menuSeparatorSortOrder = items.Add(@"-");
            menuMoveUp = items.Add(btnMoveUp, toolTip, MoveUp);
            menuMoveDown = items.Add(btnMoveDown, toolTip, MoveDown);
            menuSortAscending = items.Add(btnSortAscending, toolTip, SortAscending);
            menuSortDescending = items.Add(btnSortDescending, toolTip, SortDescending);
            m_grid.ContextMenuStrip = menu;

            menuNew.ShortcutKeyDisplayString = CTRL_N;
        }

        protected void RemoveMenuItemsSortOrder()
        {
            // With no grid or menu yet, there is nothing to remove.
            if (m_grid == null)
                return;
            if (m_grid.ContextMenuStrip == null)
                return;
            var items = m_grid.ContextMenuStrip.Items;
            items.Remove(menuSeparatorSortOrder);
            items.Remove(menuMoveUp);
            items.Remove(menuMoveDown);
            items.Remove(menuSortAscending);
            items.Remove(menuSortDescending);
        }

        #endregion context menu

        protected override async void OnClosed(EventArgs e)
        {
            // Closing through the title bar gives Cancel without m_cancelProcessed, so the pending
            // edit is cancelled here as well.
            if (DialogResult == DialogResult.None || 
                (DialogResult == DialogResult.Cancel && !m_cancelProcessed))
                await CancelAsync();
            base.OnClosed(e);
        }
        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindObject = new System.Windows.Forms.BindingSource(this.components);
            this.pnlButtons0 = new System.Windows.Forms.Panel();
            this.pnlButtons1 = new System.Windows.Forms.Panel();
            this.pnlButtonsSortOrder = new System.Windows.Forms.Panel();
            this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
            this.btnSortDescending = new System.Windows.Forms.BtnLightweight();
            this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
            this.btnSortAscending = new System.Windows.Forms.BtnLightweight();
            this.pnlButtonsNewDelete = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlButtons0.SuspendLayout();
            this.pnlButtonsSortOrder.SuspendLayout();
            this.pnlButtonsNewDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlButtons0);
            this.pnlMain.Size = new System.Drawing.Size(632, 415);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 415);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(632, 35);
            // 
            // bindObject
            // 
            this.bindObject.CurrentItemChanged += new System.EventHandler(this.OnCurrentItemChanged);
            this.bindObject.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.OnListChanged);
            // 
            // pnlButtons0
            // 
            this.pnlButtons0.Controls.Add(this.pnlButtons1);
            this.pnlButtons0.Controls.Add(this.pnlButtonsSortOrder);
            this.pnlButtons0.Controls.Add(this.pnlButtonsNewDelete);
            this.pnlButtons0.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons0.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons0.Name = "pnlButtons0";
            this.pnlButtons0.Size = new System.Drawing.Size(632, 38);
            this.pnlButtons0.TabIndex = 0;
            // 
            // pnlButtons1
            // 
            this.pnlButtons1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons1.Location = new System.Drawing.Point(162, 0);
            this.pnlButtons1.Name = "pnlButtons1";
            this.pnlButtons1.Size = new System.Drawing.Size(470, 38);
            this.pnlButtons1.TabIndex = 2;
            // 
            // pnlButtonsSortOrder
            // 
            this.pnlButtonsSortOrder.Controls.Add(this.btnMoveUp);
            this.pnlButtonsSortOrder.Controls.Add(this.btnSortDescending);
            this.pnlButtonsSortOrder.Controls.Add(this.btnMoveDown);
            this.pnlButtonsSortOrder.Controls.Add(this.btnSortAscending);
            this.pnlButtonsSortOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtonsSortOrder.Location = new System.Drawing.Point(58, 0);
            this.pnlButtonsSortOrder.Name = "pnlButtonsSortOrder";
            this.pnlButtonsSortOrder.Size = new System.Drawing.Size(104, 38);
            this.pnlButtonsSortOrder.TabIndex = 1;
            this.pnlButtonsSortOrder.Visible = false;
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Image = global::Dravidor.Windows.Csla.Properties.Resources.ArrowUp16;
            this.btnMoveUp.IsLightweight = true;
            this.btnMoveUp.Location = new System.Drawing.Point(6, 12);
            this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
            this.btnMoveUp.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnMoveUp, "Move up");
            this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
            // 
            // btnSortDescending
            // 
            this.btnSortDescending.Image = global::Dravidor.Windows.Csla.Properties.Resources.SortDescending16;
            this.btnSortDescending.IsLightweight = true;
            this.btnSortDescending.Location = new System.Drawing.Point(81, 12);
            this.btnSortDescending.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnSortDescending.Name = "btnSortDescending";
            this.btnSortDescending.Size = new System.Drawing.Size(23, 23);
            this.btnSortDescending.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnSortDescending, "Sort Z to A");
            this.btnSortDescending.Click += new System.EventHandler(this.SortDescending);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Image = global::Dravidor.Windows.Csla.Properties.Resources.ArrowDown16;
            this.btnMoveDown.IsLightweight = true;
            this.btnMoveDown.Location = new System.Drawing.Point(29, 12);
            this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
            this.btnMoveDown.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnMoveDown, "Move down");
            this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
            // 
            // btnSortAscending
            // 
            this.btnSortAscending.Image = global::Dravidor.Windows.Csla.Properties.Resources.SortAscending16;
            this.btnSortAscending.IsLightweight = true;
            this.btnSortAscending.Location = new System.Drawing.Point(58, 12);
            this.btnSortAscending.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnSortAscending.Name = "btnSortAscending";
            this.btnSortAscending.Size = new System.Drawing.Size(23, 23);
            this.btnSortAscending.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnSortAscending, "Sort A to Z");
            this.btnSortAscending.Click += new System.EventHandler(this.SortAscending);
            // 
            // pnlButtonsNewDelete
            // 
            this.pnlButtonsNewDelete.Controls.Add(this.btnNew);
            this.pnlButtonsNewDelete.Controls.Add(this.btnDelete);
            this.pnlButtonsNewDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtonsNewDelete.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonsNewDelete.Name = "pnlButtonsNewDelete";
            this.pnlButtonsNewDelete.Size = new System.Drawing.Size(58, 38);
            this.pnlButtonsNewDelete.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Image = global::Dravidor.Windows.Csla.Properties.Resources.Plus16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(12, 12);
            this.btnNew.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "Add new");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::Dravidor.Windows.Csla.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(35, 12);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // ewiProvider
            // 
            this.ewiProvider.ContainerControl = this;
            this.ewiProvider.DataSource = this.bindObject;
            // 
            // FormBaseEditCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 450);
            this.Name = "FormBaseEditCollection";
            this.Text = "FormBaseEditCollection";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlButtons0.ResumeLayout(false);
            this.pnlButtonsSortOrder.ResumeLayout(false);
            this.pnlButtonsNewDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
