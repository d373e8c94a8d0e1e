/*
 * Shows document classes in a filterable grid with a tick column, a search box and buttons for
 * new, edit, delete and reload. BindUIAsync fills DocumentClassList in one of two ways: with a
 * collection type id it uses that type's cached classes, and without one it loads every class. It
 * then stacks a tick filter, the name and description auto-filters and the search box on top of
 * the list through bindList. The collection type id is kept, so the reload button, the reload
 * after a delete and deletes made in other windows all rebuild the same scope. Classes saved
 * elsewhere are merged into the loaded list rather than reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// The document classes, all of them or those of one document collection type, with new, edit,
    /// delete and reload. Hosted by the document class window, the class select dialog and the
    /// document wizard.
    /// </summary>
    public class CtlDocumentClassList : UserControlBaseOnObjectXyz
    {
        public DocumentClassList DocumentClassList { get; private set; }

        /// <summary>
        /// The current row of bindList, or null when there is no row.
        /// </summary>
        public DocumentClassInfo SelectedDocumentClassInfo => bindList.Current as DocumentClassInfo;

        /// <summary>
        /// The scope of the last BindUIAsync call: null means all classes. ReloadAsync reuses it,
        /// and OnObjectSaved uses it to skip classes outside the scope.
        /// </summary>
        private Guid? m_documentCollectionTypeId;

        public CtlDocumentClassList()
        {
            InitializeComponent();
            SetUpGridColumns();
            // UnsubscribeGridCellMouseDoubleClick removes this handler again, so a host can stop
            // double-click from opening the editor.
            grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
        }

        public override string HelpKeyword => "document-class";

        public override void OnShown()
        {
            base.OnShown();
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
        }

        /// <summary>
        /// Loads the classes: those of the document collection type when one is given, else all.
        /// The classes whose ids are in idsToSelect are ticked, and idToSelect becomes the current
        /// row.
        /// </summary>
        public async Task BindUIAsync(Guid[] idsToSelect = null, Guid? documentCollectionTypeId = null, Guid? idToSelect = null)
        {
            // Stored before the load, so a reload after a failed load still asks for the requested
            // scope.
            m_documentCollectionTypeId = documentCollectionTypeId;
            try
            {
                // The toolbar is disabled while the list is replaced, and the finally block
                // enables it again even when loading fails.
                pnlTop.Enabled = false;
                grid.IsLoading = true;

                if (documentCollectionTypeId.HasValue)
                {
                    var type = await DocumentCollectionType.GetCachedDocumentCollectionTypeAsync(documentCollectionTypeId.Value);
                    // The list is built from the type's own classes, converted to DTOs, so it
                    // holds only that type's classes.
                    DocumentClassList = DocumentClassList.GetList(type.Classes.ToDtos());
                }
                else
                    DocumentClassList = await DocumentClassList.GetListAsync();

                // The ticks are set on the list itself, before the filters wrap it.
                if (idsToSelect != null && idsToSelect.Length > 0)
                    DocumentClassList.SelectItems(idsToSelect);

                // Binding chain: DocumentClassList, then the tick filter, then the auto-filters on
                // name and description, then bindList, which also ties in the search box and
                // searches by name.
                FilterableBindingList<DocumentClassInfo> filterSelected = grid.CreateFilter<DocumentClassInfo>(DocumentClassList);
                IList<DocumentClassInfo> filterAuto = grid.BindAutoFilterColumns<DocumentClassInfo>(filterSelected,
                    DocumentClassInfo.NameProperty,
                    DocumentClassInfo.DescriptionProperty);
                bindList.BindUI(filterAuto, DocumentClassInfo.NameProperty, grid, searchBox);

                // This runs after binding, because the position is looked up in bindList's new
                // content.
                if (idToSelect.HasValue)
                    bindList.SetPosition(idToSelect.Value);
            }
            catch (Exception ex)
            {
                // Errors are shown here and not rethrown, so awaiting callers always return
                // normally. DocumentClassList then keeps its previous value, or stays null if
                // nothing was ever loaded.
                FormMessage.ShowError(ex);
            }
            finally
            {
                grid.IsLoading = false;
                pnlTop.Enabled = true;
            }
        }

        public void SetGridDataSource()
        {
            grid.DataSource = bindList;
        }

        public void FocusSearchBox()
        {
            searchBox.Focus();
        }

        public void UnsubscribeGridCellMouseDoubleClick()
        {
            grid.CellMouseDoubleClick -= OnGridCellMouseDoubleClick;
        }

        #region Actions

        private void New(object sender, EventArgs e)
        {
            FormMain.Instance.NewDocumentClass();
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            DocumentClassInfo item = SelectedDocumentClassInfo;
            if (item == null) return;
            FormMain.Instance.EditDocumentClass(item.Id);
        }

        /// <summary>
        /// One confirmation covers all selected rows, which are then deleted one at a time. An
        /// error stops the loop, but the classes already deleted stay deleted, and the list is
        /// reloaded in either case.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            DocumentClassInfo[] items = grid.GetSelectedDataBoundItems<DocumentClassInfo>();
            if (!UIHelper.ShowConfirmDeleteMessageBox<DocumentClassInfo>(items)) return;

            try
            {
                foreach (DocumentClassInfo info in items)
                {
                    await DocumentClass.DeleteDocumentClassAsync(info.Id);
                    // The event is raised with this as sender, so this control's own
                    // OnObjectDeleted ignores it. The single reload at the end refreshes the list
                    // once rather than once per item.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(DocumentClass), info.Id);
                    FormMain.Close(info.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            await ReloadAsync();
        }

        private async void Reload(object sender, EventArgs e)
        {
            await ReloadAsync();
        }

        private async Task ReloadAsync()
        {
            // Only the scope is passed, so the ticks and the current row are not restored after a
            // reload.
            await BindUIAsync(null, m_documentCollectionTypeId);
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData())
                Edit();
        }

        #endregion

        #region OnObjectSaved, OnObjectDeleted

        public override void OnObjectSaved(object obj)
        {
            // Saves of other object types, and saves that arrive before any list has been loaded,
            // are ignored.
            if (!(obj is DocumentClass instance) || DocumentClassList == null) return;
            // A class of another collection type does not belong in a list of one type.
            if (m_documentCollectionTypeId.HasValue && DocumentClassList.GetItem(instance.Id) == null) return;
            // The saved class is merged into the loaded list instead of reloading it.
            // ResetBindings(false) then redraws the values without a schema change.
            DocumentClassList.OnDocumentClassSaved(instance);
            bindList.ResetBindings(false);
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            // A null list (nothing loaded yet) makes GetItem's result null, which skips the
            // reload. Deletes this control made itself have already reloaded.
            if (sender == this || type != typeof(DocumentClass) || DocumentClassList?.GetItem(id) == null) return;
            // The task is discarded because BindUIAsync shows its own errors.
            _ = ReloadAsync();
        }

        #endregion

        #region Component Designer generated code

        public Panel pnlTop;
        public BtnLightweight btnNew;
        public BtnLightweight btnEdit;
        public BtnLightweight btnDelete;
        public LblLabel lblSpacer1;
        public BtnLightweight btnReload;
        public SearchBox searchBox;
        public GridSelectable grid;
        public BindingSource bindList;
        private ToolTip toolTip;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only these columns appear: tick, name, description and a
        /// blank filler. SetUpContextMenu links each toolbar button with its handler.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();
            grid.AddSelectedColumn(DocumentClassInfo.SelectedProperty);
            grid.AddAutoFilterStringColumn(DocumentClassInfo.NameProperty, true, true);
            grid.AddAutoFilterStringColumn(DocumentClassInfo.DescriptionProperty, true, true);
            grid.AddBlankFillColumn();
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            grid.EndInit();

            grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
        }

        /// <summary>
        /// Builds the toolbar buttons, all docked left with the same size and margin.
        /// </summary>
        private static BtnLightweight NewButton(string name, Image image, int tabIndex)
        {
            return new BtnLightweight
            {
                Dock = DockStyle.Left,
                Image = image,
                IsLightweight = true,
                Margin = new Padding(3, 3, 3, 0),
                Name = name,
                Size = new Size(23, 23),
                TabIndex = tabIndex,
                UseVisualStyleBackColor = false,
            };
        }

        /// <summary>
        /// Docked controls are laid out from the last one added, so the buttons appear from left as
        /// New, Edit, Delete, spacer, Reload. The grid is added before pnlTop so that it fills the
        /// space under the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlTop = new Panel();
            this.btnNew = NewButton("btnNew", Resources.New16, 0);
            this.btnEdit = NewButton("btnEdit", Resources.Edit16, 1);
            this.btnDelete = NewButton("btnDelete", Resources.Delete16, 2);
            this.lblSpacer1 = new LblLabel();
            this.btnReload = NewButton("btnReload", Resources.Refresh16, 4);
            this.searchBox = new SearchBox();
            this.grid = new GridSelectable();
            this.bindList = new BindingSource(this.components);
            this.toolTip = new ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.btnReload);
            this.pnlTop.Controls.Add(this.lblSpacer1);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnNew);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new Padding(6, 6, 6, 0);
            this.pnlTop.Size = new Size(600, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // buttons
            // 
            this.btnNew.Click += new EventHandler(this.New);
            this.toolTip.SetToolTip(this.btnNew, "New");
            this.btnEdit.Click += new EventHandler(this.Edit);
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnDelete.Click += new EventHandler(this.Delete);
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnReload.Click += new EventHandler(this.Reload);
            this.toolTip.SetToolTip(this.btnReload, "Reload from database");
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = DockStyle.Left;
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new Size(6, 23);
            this.lblSpacer1.TabIndex = 3;
            // 
            // searchBox
            // 
            this.searchBox.Dock = DockStyle.Right;
            this.searchBox.MinimumSize = new Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(231, 23);
            this.searchBox.TabIndex = 5;
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.TabIndex = 1;
            // 
            // CtlDocumentClassList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlDocumentClassList";
            this.Size = new Size(600, 400);
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
