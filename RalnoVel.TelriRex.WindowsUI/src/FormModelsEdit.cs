/*
 * Provides a grid-and-detail editor for a project's models: the grid lists the models, and the
 * lower edit control shows the current row, whose changes can be spread to every other selected
 * row. OnShown fetches the collection. BindUI then layers the grid's auto-filter lists and a
 * sorted search-box filter over it and points bindObject at the outermost list. Category, tag and
 * notes edits reach the other selected models either at once, through the copy buttons and the tag
 * or folder events, or after a short timer delay when notes are typed or a category value is
 * committed. RebindUIAsync saves or cancels the whole collection and rebuilds the bindings,
 * keeping the previous sort and search filter when asked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading.Tasks;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Poco;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Implements IOpenShortcut explicitly, so its Open method acts on the files of the selected
    /// rows.
    /// </summary>
    public class FormModelsEdit : FormBaseEditCollection, IOpenShortcut
    {
        /// <summary>
        /// Chooses the edit that DoActionToSelectedItems applies to each selected model other than
        /// the current one.
        /// </summary>
        private enum ActionType
        {
            CopyValue = 0,
            CategoryFolderInsert = 1,
            CategoryFolderDelete = 2,
            CategoryFolderRename = 3
        }

        /// <summary>
        /// Selects which field CopyValue copies; it is kept in m_valueToCopy so the delayed timer
        /// path still knows what to copy when it fires.
        /// </summary>
        private enum ValueToCopy
        {
            None = 0,
            Category = 1,
            Tags = 2,
            Notes = 3
        }


        #region Fields

        /// <summary>
        /// Passed unchanged, with m_projectId, to Models.GetModelsAsync in OnShown; it is set only
        /// by the public constructor.
        /// </summary>
        private Guid[] m_modelIds = null;
        private Guid m_projectId;

        private DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private DataGridViewAutoFilterStringColumn colFileName;
        private DataGridViewAutoFilterTagsValueItemColumn colTags;
        private DataGridViewAutoFilterStringColumn colNotes;

        private Panel pnlTop;
        private SpltContainer splt;
        private CtlModelEdit ctlModelEdit;
        private Grid grid;
        private SearchBox searchBox;
        private LblLabel lblViewIcon;
        private LblLabel lblCount;
        private ContextMenuStrip menuOpen;
        private ToolStripMenuItem menuOpenDwg;
        private ToolStripMenuItem menuOpenDwgInNewAutoCADInstance;

        /// <summary>
        /// The collection loaded in OnShown; its Count is the total shown in lblCount.
        /// </summary>
        private Models m_models = null;
        /// <summary>
        /// Set by RebindUIAsync when rebinding, so the next BindUI can carry the old sort and
        /// search filter over to the new list; null selects the default category sort.
        /// </summary>
        private FilterableBindingList<Model> m_oldFilterSearchBox = null;
        /// <summary>
        /// Outermost list over the column-filtered data, shared by bindObject and the search box;
        /// GetSelectedItems(true) orders its result by this list.
        /// </summary>
        private FilterableBindingList<Model> m_filterSearchBox = null;
        /// <summary>
        /// One list per auto-filter column, as returned by BindAutoFilterColumns; their change
        /// events are detached before each rebind.
        /// </summary>
        private FilterableBindingList<Model>[] m_filters = null;
        private BtnDropDown btnOpen;
        private BtnLightweight btnOpenFileLocation;

        /// <summary>
        /// Format template taken from lblCount's designer text before SetLblCountText first
        /// overwrites the label.
        /// </summary>
        private string m_lblCountText = null;
        /// <summary>
        /// Delay timer for CopyValueToSelectedItems; each call stops it and starts it again.
        /// </summary>
        private Timer m_timer = new Timer();
        private ValueToCopy m_valueToCopy = ValueToCopy.None;

        private IContainer components = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Order matters: the controls exist only after InitializeComponent, and the edit control
        /// is bound before handlers and grid columns are attached. The count template must be read
        /// while lblCount still holds its designer text.
        /// </summary>
        protected FormModelsEdit()
        {
            InitializeComponent();

            #region Bindings

            ctlModelEdit.SetBindingSource(bindObject, ewiProvider, true);

            #endregion

            SetUpControls();
            SetUpGridColumns();
            SetGrid(grid);

            m_lblCountText = lblCount.Text;
            ApplyVisible = true;
        }

        /// <summary>
        /// modelIds may be null; both values are used only when the form is shown.
        /// </summary>
        public FormModelsEdit(Guid projectId, Guid[] modelIds = null)
            : this()
        {
            m_projectId = projectId;
            m_modelIds = modelIds;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Loading runs after the form appears. On any load failure a message is shown and the form
        /// closes without binding. The splitter stays fixed and disabled, as the designer set it,
        /// until the data is bound.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            BeforeLoading();

            try
            {
                m_models = await Models.GetModelsAsync(m_projectId, m_modelIds);
                await ctlModelEdit.TryLoadListsAsync(m_projectId);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsCtb.Models, ex);
                Close();
                return;
            }
            
            // Collection must be set before BindUI, which reads it back through the Models
            // property.
            Collection = m_models;

            BindUI();

            ctlModelEdit.OnShown();

            AfterLoading();

            // Unlocks the splitter only once the grid and edit control hold data, then notifies
            // the edit control of the top panel's size.
            splt.IsSplitterFixed = false;
            splt.Enabled = true;
            ctlModelEdit.OnSplitPanel1ClientSizeChanged();
        }

        protected override void SetIcon()
        {
            SetIcon(Properties.Resources.Model16);
        }

        #endregion

        #region Properties

        public override string HelpKeyword => ctlModelEdit.HelpKeyword;

        public Models Models => Collection as Models;

        /// <summary>
        /// The model shown in the edit control; the spreading handlers skip it because it already
        /// holds the value being spread.
        /// </summary>
        private Model Current => bindObject.Current as Model;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Rebuilds the filter chain on every call. Handlers are first detached from the previous
        /// lists, so repeated binds do not stack duplicate subscriptions. BeginEdit opens the edit
        /// level that RebindUIAsync later closes with ApplyEdit or CancelEdit.
        /// </summary>
        protected override void BindUI()
        {
            if (m_filterSearchBox != null)
            {
                m_filterSearchBox.FilterChanging -= OnFilterOrSortChanging;
                m_filterSearchBox.SortChanging -= OnFilterOrSortChanging;
            }

            FilterableBindingList.UnsubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);

            Models models = Models;
            models.BeginEdit();

            // Returns the data left after the column filters, and fills m_filters with one filter
            // list per column.
            IList<Model> data = grid.BindAutoFilterColumns(
                models, out m_filters,
                Model.CategorySortProperty,
                Model.FileNameProperty,
                Model.TagsValueItemProperty,
                Model.NotesProperty);
            searchBox.AddSearchOptions(grid);

            m_filterSearchBox = FilterFactory.GetSortedFilter<Model>(data);

            // On a rebind, the old sort is copied. The search filter is reapplied only if the old
            // list was filtered and the box still holds non-blank text; for example, "  pump " is
            // applied as "pump". With no old list, the rows are sorted ascending by category.
            if (m_oldFilterSearchBox != null)
            {
                if (m_oldFilterSearchBox.IsSorted) m_filterSearchBox.ApplySort(
                    m_oldFilterSearchBox.SortProperty,
                    m_oldFilterSearchBox.SortDirection);
                if (m_oldFilterSearchBox.IsFiltered)
                {
                    string filterValue = searchBox.Text.Trim();
                    if (filterValue != string.Empty) m_filterSearchBox.ApplyFilter(
                            m_oldFilterSearchBox.FilterProperties,
                            filterValue);
                }
            }
            else m_filterSearchBox.ApplySort(Model.CategorySortProperty.Name, ListSortDirection.Ascending);

            bindObject.DataSource = m_filterSearchBox;
            searchBox.Filter = m_filterSearchBox;

            m_filterSearchBox.FilterChanging += OnFilterOrSortChanging;
            m_filterSearchBox.SortChanging += OnFilterOrSortChanging;

            FilterableBindingList.SubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);
        }

        /// <summary>
        /// Runs before a filter or sort change, so any pending edit of the current row is committed
        /// and the count is refreshed.
        /// </summary>
        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        /// <summary>
        /// Fills the template with the visible rows, then the total; for example, 12 of 40 models
        /// passing the filters gives "12 of 40".
        /// </summary>
        private void SetLblCountText()
        {
            lblCount.Text = string.Format(m_lblCountText, bindObject.Count, m_models.Count);
            lblCount.Visible = true;
            lblViewIcon.Visible = true;
            lblViewIcon.BringToFront();
        }

        /// <summary>
        /// RebindUIAsync calls these four virtual hooks around the unbind and the rebind; here each
        /// one acts on bindObject alone.
        /// </summary>
        protected virtual void DisableListChangedEvents()
        {
            bindObject.RaiseListChangedEvents = false;
        }

        protected virtual void EnableListChangedEvents()
        {
            bindObject.RaiseListChangedEvents = true;
        }

        protected virtual void UnbindBindingSources(bool saveObject)
        {
            bindObject.Unbind(saveObject);
        }

        protected virtual void ResetBindingSources()
        {
            bindObject.ResetBindings(false);
        }

        /// <summary>
        /// Returns true when the save or the cancel finished. List-changed events stay off while
        /// the source is unbound. The finally block always turns them back on, and it rebinds when
        /// a rebind was asked for or the save failed, because the bindings were already torn down.
        /// </summary>
        protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            BeforeRebindUI(saveObject);

            bool completed = false;

            DisableListChangedEvents();
            try
            {
                // Keeps the current outer list only when rebinding, so BindUI can restore its sort
                // and filter.
                m_oldFilterSearchBox = rebind ? bindObject.DataSource as FilterableBindingList<Model> : null;
                UnbindBindingSources(saveObject);

                if (saveObject)
                {
                    // ApplyEdit closes the edit level that BindUI opened, before the save.
                    Models.ApplyEdit();
                    try
                    {
                        // The collection returned by the save becomes Collection, and other
                        // listeners are told about the saved object.
                        Models savedModels = await Models.SaveAsync();
                        Collection = savedModels;
                        completed = true;

                        ObjectEventHelper.Instance.OnObjectSaved(this, savedModels);
                    }
                    catch(Exception ex)
                    {
                        // A failed save leaves completed false, so the finally block rebinds the
                        // unsaved data.
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    Models.CancelEdit();
                    completed = true;
                }
            }
            finally
            {
                if (rebind || !completed) BindUI();
                EnableListChangedEvents();
                if (rebind || !completed) ResetBindingSources();
                AfterRebindUI(saveObject, completed);
            }

            return completed;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens each selected model's file; with no selection, the null-coalesced empty list makes
        /// the loop a no-op.
        /// </summary>
        private void OpenDwg(object sender, EventArgs e)
        {
            foreach (Model model in GetSelectedItems() ?? new List<Model>()) ProcessHelper.TryOpen(model.FilePath);
        }

        private void OpenDwgInNewAutoCADInstance(object sender, EventArgs e)
        {
            OpenDwgInNewAutoCADInstance();
        }

        /// <summary>
        /// Returns without effect when the main form does not exist. Each selected model gets its
        /// own StartAutoCAD call; with nothing selected, StartAutoCAD is called once with a null
        /// path.
        /// </summary>
        private void OpenDwgInNewAutoCADInstance()
        {
            if (!FormMain.InstanceExists) return;
            List<Model> selectedItems = GetSelectedItems();
            if (selectedItems != null && selectedItems.Count > 0) foreach (Model model in selectedItems)
                    FormMain.Instance.StartAutoCAD(model.FilePath);
            else FormMain.Instance.StartAutoCAD(null);
        }

        #region IOpenShortcut functions

        /// <summary>
        /// Unlike OpenDwg, this shows errors one file at a time and carries on with the remaining
        /// files.
        /// </summary>
        void IOpenShortcut.Open()
        {
            List<Model> selectedItems = GetSelectedItems();
            if (selectedItems == null) return;
            foreach (Model model in selectedItems)
            {
                try
                {
                    ProcessHelper.TryOpen(model.FilePath);
                }
                catch (Exception e)
                {
                    FormMessage.ShowError(e);
                }
            }
        }

        #endregion

        private void OpenFileLocation(object sender, EventArgs e)
        {
            foreach (Model model in GetSelectedItems() ?? new List<Model>()) ProcessHelper.TryOpenFileLocation(model.FilePath);
        }

        /// <summary>
        /// The three copy buttons take the immediate path, which has no minimum selection, unlike
        /// the timer path used for typing and commits.
        /// </summary>
        private void CopyCategory(object sender, EventArgs e)
        {
            CopyValueToSelectedItemsNow(ValueToCopy.Category);
        }

        private void CopyTags(object sender, EventArgs e)
        {
            CopyValueToSelectedItemsNow(ValueToCopy.Tags);
        }

        private void CopyNotes(object sender, EventArgs e)
        {
            CopyValueToSelectedItemsNow(ValueToCopy.Notes);
        }

        /// <summary>
        /// Delayed copy for typing and commits. Any pending copy is cancelled first. Fewer than two
        /// selected rows means there is no other row to update. Otherwise, the copy runs 475 ms
        /// after the last call; for example, three keys typed 200 ms apart copy once, 475 ms after
        /// the third. The handler is removed before it is added, so it is attached only once.
        /// </summary>
        private void CopyValueToSelectedItems(ValueToCopy valueToCopy)
        {
            m_valueToCopy = ValueToCopy.None;
            m_timer.Stop();
            
            if (grid.SelectedRows.Count < 2) return;
            
            m_valueToCopy = valueToCopy;
            
            m_timer.Tick -= OnDelayedCopyValueToSelectedItems;
            m_timer.Tick += OnDelayedCopyValueToSelectedItems;
            m_timer.Interval = 475;
            m_timer.Start();
        }

        /// <summary>
        /// Stops first, so the timer fires only once per burst of calls.
        /// </summary>
        private void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
        {
            m_timer.Stop();
            CopyValueToSelectedItemsNow();
        }

        private void CopyValueToSelectedItemsNow(ValueToCopy valueToCopy)
        {
            m_valueToCopy = valueToCopy;
            CopyValueToSelectedItemsNow();
        }

        private void CopyValueToSelectedItemsNow()
        {
            DoActionToSelectedItems(ActionType.CopyValue);
        }

        /// <summary>
        /// Applies one edit to every selected model except the current one, which the edit control
        /// already changed. Events are suspended for the bulk change and resumed in the finally
        /// block even if an edit throws. folderIndex and folderName come from the category
        /// control's event; a delete passes no name.
        /// </summary>
        private void DoActionToSelectedItems(ActionType action, int folderIndex = -1, string folderName = null)
        {
            List<Model> models = GetSelectedItems(false);
            if (models == null) return;
            Model current = Current;

            try
            {
                SuspendCurrentItemAndListChangedEvents();

                foreach (Model model in models)
                {
                    if (model == current) continue;

                    switch (action)
                    {
                        case ActionType.CopyValue:
                            CopyValue(current, model);
                            break;

                        case ActionType.CategoryFolderInsert:
                            model.Category = CtlVirtualFolderEdit.InsertFolder(model.Category, folderIndex, folderName);
                            break;

                        case ActionType.CategoryFolderDelete:
                            model.Category = CtlVirtualFolderEdit.DeleteFolder(model.Category, folderIndex, folderName);
                            break;

                        case ActionType.CategoryFolderRename:
                            model.Category = CtlVirtualFolderEdit.RenameFolder(model.Category, folderIndex, folderName);
                            break;
                    }
                }
            }
            finally
            {
                ResumeCurrentItemAndListChangedEvents();
            }
        }

        /// <summary>
        /// Category and notes are taken from the edit controls' displayed values, and tags from the
        /// current model's Tags. With None, nothing is copied.
        /// </summary>
        private void CopyValue(Model from, Model to)
        {
            switch (m_valueToCopy)
            {
                case ValueToCopy.Category:
                    to.Category = ctlModelEdit.ctlCategory.Value;
                    break;

                case ValueToCopy.Tags:
                    to.Tags = from.Tags;
                    break;

                case ValueToCopy.Notes:
                    to.Notes = ctlModelEdit.txtNotes.Text;
                    break;
            }
        }

        private void OnCategoryValueCommitted(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Category);
        }

        private void OnCategoryFolderInserted(object sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderInsert, e.FolderIndex, e.FolderName);
        }

        private void OnCategoryFolderDeleted(object sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderDelete, e.FolderIndex);
        }

        private void OnCategoryFolderRenamed(object sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderRename, e.FolderIndex, e.FolderName);
        }

        /// <summary>
        /// Repeats the tag change made on the current model on every other selected model. The four
        /// handlers below follow the same pattern with the matching tag operation.
        /// </summary>
        private void OnTagAdded(object sender, TagEventArgs e)
        {
            List<Model> models = GetSelectedItems();
            if (models == null) return;
            Model current = Current;

            foreach (Model model in models)
            {
                if (model == current) continue;
                model.AddTag(e.Tag);
            }
        }

        private void OnTagEdited(object sender, TagEditedEventArgs e)
        {
            List<Model> models = GetSelectedItems();
            if (models == null) return;
            Model current = Current;

            foreach (Model model in models)
            {
                if (model == current) continue;
                model.EditTag(e.OldTag, e.NewTag);
            }
        }

        private void OnTagRemoved(object sender, TagEventArgs e)
        {
            List<Model> models = GetSelectedItems();
            if (models == null) return;
            Model current = Current;

            foreach (Model model in models)
            {
                if (model == current) continue;
                model.RemoveTag(e.Tag);
            }
        }

        private void OnTagMovedUp(object sender, TagEventArgs e)
        {
            List<Model> models = GetSelectedItems();
            if (models == null) return;
            Model current = Current;

            foreach (Model model in models)
            {
                if (model == current) continue;
                model.MoveTagUp(e.Tag);
            }
        }

        private void OnTagMovedDown(object sender, TagEventArgs e)
        {
            List<Model> models = GetSelectedItems();
            if (models == null) return;
            Model current = Current;

            foreach (Model model in models)
            {
                if (model == current) continue;
                model.MoveTagDown(e.Tag);
            }
        }

        /// <summary>
        /// Every key release, navigation keys included, restarts the notes copy delay.
        /// </summary>
        private void OnNotesKeyUp(object sender, KeyEventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Notes);
        }

        private List<Model> GetSelectedItems()
        {
            return GetSelectedItems(false);
        }

        /// <summary>
        /// Returns null when the form is disposed or no row is selected. With sortItems, the rows
        /// are reordered to match m_filterSearchBox; for example, selecting D and then B from the
        /// list A, B, C, D gives B, D. Each match is removed from items, so it cannot match twice.
        /// </summary>
        private List<Model> GetSelectedItems(bool sortItems)
        {
            if (IsDisposed) return null;

            DataGridViewSelectedRowCollection selectedRows = grid.SelectedRows;
            if (selectedRows.Count == 0) return null;

            List<Model> items = new List<Model>();
            foreach (DataGridViewRow row in selectedRows) items.Add((Model)row.DataBoundItem);

            if (!sortItems) return items;

            List<Model> sortedItems = new List<Model>();
            foreach (Model item in m_filterSearchBox)
            {
                int k = items.IndexOf(item);
                if (k < 0) continue;
                sortedItems.Add(item);
                items.RemoveAt(k);
            }
            return sortedItems;
        }

        protected void OnCurrentChanged(object sender, EventArgs e)
        {
            OnCurrentChanged();
        }

        /// <summary>
        /// EndEdit commits the pending edit on bindObject before the count is recomputed.
        /// </summary>
        protected void OnCurrentChanged()
        {
            bindObject.EndEdit();
            SetLblCountText();
        }

        /// <summary>
        /// Connects the edit control's copy buttons, category folder events, tag events and notes
        /// key releases to the handlers that spread changes.
        /// </summary>
        private void SetUpControls()
        {
            ctlModelEdit.btnCopyCategory.Click += CopyCategory;
            ctlModelEdit.btnCopyTags.Click += CopyTags;
            ctlModelEdit.btnCopyNotes.Click += CopyNotes;
            
            ctlModelEdit.ctlCategory.ValueCommitted += OnCategoryValueCommitted;
            ctlModelEdit.ctlCategory.FolderInserted += OnCategoryFolderInserted;
            ctlModelEdit.ctlCategory.FolderDeleted += OnCategoryFolderDeleted;
            ctlModelEdit.ctlCategory.FolderRenamed += OnCategoryFolderRenamed;
            ctlModelEdit.ctlTagsEdit.TagAdded += OnTagAdded;
            ctlModelEdit.ctlTagsEdit.TagEdited += OnTagEdited;
            ctlModelEdit.ctlTagsEdit.TagRemoved += OnTagRemoved;
            ctlModelEdit.ctlTagsEdit.TagMovedUp += OnTagMovedUp;
            ctlModelEdit.ctlTagsEdit.TagMovedDown += OnTagMovedDown;
            ctlModelEdit.txtNotes.KeyUp += OnNotesKeyUp;
        }

        /// <summary>
        /// The guard keeps the columns from being added twice. AutoGenerateColumns is turned off,
        /// so only these four columns and the blank fill column appear.
        /// </summary>
        private void SetUpGridColumns()
        {
            if (grid.Columns.Count > 0) return;

            ((ISupportInitialize)grid).BeginInit();

            colCategorySort = grid.AddAutoFilterCategorySortColumn(Model.CategorySortProperty, true);
            colFileName = grid.AddAutoFilterStringColumn(Model.FileNameProperty, true, true);
            colTags = grid.AddAutoFilterTagsValueItemColumn(Model.TagsValueItemProperty, true);
            colNotes = grid.AddAutoFilterStringColumn(Model.NotesProperty, true, true);
            grid.AddBlankFillColumn();

            grid.AutoGenerateColumns = false;
            grid.DataSource = bindObject;

            ((ISupportInitialize)grid).EndInit();
        }

        /// <summary>
        /// Mirrors the top buttons in the grid's context menu: an Open submenu cloned from
        /// menuOpen, plus the file location item.
        /// </summary>
        protected override void SetUpContextMenu()
        {
            ContextMenuStrip contextMenu = new ContextMenuStrip();
            ToolStripItemCollection items = contextMenu.Items;

            ToolStripMenuItem open = items.Add(btnOpen, toolTip, null, true);
            open.DropDownItems.AddRangeClone(menuOpen.Items);

            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);

            grid.ContextMenuStrip = contextMenu;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top panel with the open buttons, count label and search box, above a
        /// horizontal splitter that holds the grid over the edit control. The splitter starts
        /// disabled and fixed until OnShown unlocks it, and lblCount holds the "{0} of {1}"
        /// template.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlTop = new Panel();
            btnOpen = new BtnDropDown();
            menuOpen = new ContextMenuStrip(components);
            menuOpenDwg = new ToolStripMenuItem();
            menuOpenDwgInNewAutoCADInstance = new ToolStripMenuItem();
            btnOpenFileLocation = new BtnLightweight();
            lblViewIcon = new LblLabel();
            lblCount = new LblLabel();
            searchBox = new SearchBox();
            splt = new SpltContainer();
            grid = new Grid();
            ctlModelEdit = new CtlModelEdit();
            ((ISupportInitialize)bindObject).BeginInit();
            ((ISupportInitialize)ewiProvider).BeginInit();
            pnlButtons0.SuspendLayout();
            pnlMain.SuspendLayout();
            pnlTop.SuspendLayout();
            menuOpen.SuspendLayout();
            ((ISupportInitialize)splt).BeginInit();
            splt.Panel1.SuspendLayout();
            splt.Panel2.SuspendLayout();
            splt.SuspendLayout();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // bindObject
            // 
            bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.Model);
            // 
            // pnlButtons1
            // 
            pnlButtons1.Size = new Size(802, 0);
            // 
            // pnlButtons0
            // 
            pnlButtons0.Size = new Size(964, 0);
            pnlButtons0.Visible = false;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(splt);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Size = new Size(964, 646);
            pnlMain.Controls.SetChildIndex(pnlButtons0, 0);
            pnlMain.Controls.SetChildIndex(pnlTop, 0);
            pnlMain.Controls.SetChildIndex(splt, 0);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new Point(0, 646);
            pnlBottomBaseDialog.Size = new Size(964, 35);
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnOpen);
            pnlTop.Controls.Add(btnOpenFileLocation);
            pnlTop.Controls.Add(lblViewIcon);
            pnlTop.Controls.Add(lblCount);
            pnlTop.Controls.Add(searchBox);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(12, 12, 12, 3);
            pnlTop.Size = new Size(964, 38);
            pnlTop.TabIndex = 0;
            // 
            // btnOpen
            // 
            btnOpen.DropDownMenu = menuOpen;
            btnOpen.Image = Properties.Resources.Open16;
            btnOpen.IsLightweight = true;
            btnOpen.Location = new Point(12, 12);
            btnOpen.Margin = new Padding(3, 0, 0, 3);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(23, 23);
            btnOpen.TabIndex = 0;
            toolTip.SetToolTip(btnOpen, "Open...");
            btnOpen.UseVisualStyleBackColor = true;
            // 
            // menuOpen
            // 
            menuOpen.Items.AddRange(new ToolStripItem[] {
                menuOpenDwg,
                menuOpenDwgInNewAutoCADInstance});
            menuOpen.Name = "menuOpen";
            menuOpen.Size = new Size(315, 48);
            // 
            // menuOpenDwg
            // 
            menuOpenDwg.Name = "menuOpenDwg";
            menuOpenDwg.Size = new Size(314, 22);
            menuOpenDwg.Text = "DWG";
            menuOpenDwg.Click += OpenDwg;
            // 
            // menuOpenDwgInNewAutoCADInstance
            // 
            menuOpenDwgInNewAutoCADInstance.Image = Properties.Resources.AutoCAD16;
            menuOpenDwgInNewAutoCADInstance.Name = "menuOpenDwgInNewAutoCADInstance";
            menuOpenDwgInNewAutoCADInstance.ShortcutKeys = Keys.Control | Keys.Shift | Keys.O;
            menuOpenDwgInNewAutoCADInstance.Size = new Size(314, 22);
            menuOpenDwgInNewAutoCADInstance.Text = "DWG in new AutoCAD instance";
            menuOpenDwgInNewAutoCADInstance.Click += OpenDwgInNewAutoCADInstance;
            // 
            // btnOpenFileLocation
            // 
            btnOpenFileLocation.Image = Properties.Resources.OpenFileLocation16;
            btnOpenFileLocation.IsLightweight = true;
            btnOpenFileLocation.Location = new Point(35, 12);
            btnOpenFileLocation.Margin = new Padding(0, 0, 3, 3);
            btnOpenFileLocation.Name = "btnOpenFileLocation";
            btnOpenFileLocation.Size = new Size(23, 23);
            btnOpenFileLocation.TabIndex = 2;
            toolTip.SetToolTip(btnOpenFileLocation, "Open file location");
            btnOpenFileLocation.UseVisualStyleBackColor = true;
            btnOpenFileLocation.Click += OpenFileLocation;
            // 
            // lblViewIcon
            // 
            lblViewIcon.Dock = DockStyle.Right;
            lblViewIcon.Enabled = false;
            lblViewIcon.ForeColor = SystemColors.GrayText;
            lblViewIcon.Image = Properties.Resources.View16;
            lblViewIcon.Location = new Point(654, 12);
            lblViewIcon.Name = "lblViewIcon";
            lblViewIcon.Size = new Size(16, 23);
            lblViewIcon.TabIndex = 8;
            lblViewIcon.Visible = false;
            // 
            // lblCount
            // 
            lblCount.AutoSize = true;
            lblCount.Dock = DockStyle.Right;
            lblCount.ForeColor = SystemColors.GrayText;
            lblCount.Location = new Point(670, 12);
            lblCount.MinimumSize = new Size(0, 23);
            lblCount.Name = "lblCount";
            lblCount.Size = new Size(52, 23);
            lblCount.TabIndex = 9;
            lblCount.Text = "{0} of {1}";
            lblCount.TextAlign = ContentAlignment.MiddleLeft;
            lblCount.Visible = false;
            // 
            // searchBox
            // 
            searchBox.BackColor = Color.Transparent;
            searchBox.Dock = DockStyle.Right;
            searchBox.Font = new Font("Segoe UI", 9F);
            searchBox.Location = new Point(722, 12);
            searchBox.MinimumSize = new Size(230, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new Size(230, 23);
            searchBox.TabIndex = 10;
            // 
            // splt
            // 
            splt.Dock = DockStyle.Fill;
            splt.Enabled = false;
            splt.FixedPanel = FixedPanel.Panel2;
            splt.IsSplitterFixed = true;
            splt.Location = new Point(0, 38);
            splt.Name = "splt";
            splt.Orientation = Orientation.Horizontal;
            splt.Panel1.Controls.Add(grid);
            splt.Panel1.Padding = new Padding(12, 0, 12, 0);
            splt.Panel2.Controls.Add(ctlModelEdit);
            splt.Size = new Size(964, 608);
            splt.SplitterDistance = 256;
            splt.TabIndex = 1;
            splt.UseSettingsSplitContainer = true;
            // 
            // grid
            // 
            grid.Dock = DockStyle.Fill;
            grid.Location = new Point(12, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new Size(940, 256);
            grid.TabIndex = 1;
            // 
            // ctlModelEdit
            // 
            ctlModelEdit.Dock = DockStyle.Fill;
            ctlModelEdit.Font = new Font("Segoe UI", 9F);
            ctlModelEdit.Location = new Point(0, 0);
            ctlModelEdit.Name = "ctlModelEdit";
            ctlModelEdit.Padding = new Padding(0, 0, 0, 6);
            ctlModelEdit.Size = new Size(964, 348);
            ctlModelEdit.TabIndex = 0;
            // 
            // FormModelsEdit
            // 
            AcceptButton = null;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = null;
            ClientSize = new Size(964, 681);
            MinimumSize = new Size(800, 600);
            Name = "FormModelsEdit";
            Text = "Multiple Models Editor";
            Controls.SetChildIndex(pnlBottomBaseDialog, 0);
            Controls.SetChildIndex(pnlMain, 0);
            ((ISupportInitialize)bindObject).EndInit();
            ((ISupportInitialize)ewiProvider).EndInit();
            pnlButtons0.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            menuOpen.ResumeLayout(false);
            splt.Panel1.ResumeLayout(false);
            splt.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splt).EndInit();
            splt.ResumeLayout(false);
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
