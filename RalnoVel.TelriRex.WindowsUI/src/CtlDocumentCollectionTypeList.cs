/*
 * Shows document collection types in a grid with an icon column, auto-filter columns for name,
 * description and folder, a search box, and buttons for new, edit, delete and reload. BindUIAsync
 * always loads the full list and rebuilds the binding chain. Deletes, the reload button, any
 * collection type saved elsewhere and deletes of listed types made elsewhere all call it again.
 * CellFormatting turns each row's stored icon value into an image.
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
    /// The document collection types, with new, edit, delete and reload (hosted by the document
    /// collection type window).
    /// </summary>
    public class CtlDocumentCollectionTypeList : UserControlBaseOnObjectXyz
    {
        public DocumentCollectionTypeList DocumentCollectionTypeList { get; private set; }

        public DocumentCollectionTypeInfo SelectedDocumentCollectionTypeInfo => bindList.Current as DocumentCollectionTypeInfo;

        /// <summary>
        /// Kept so that OnGridCellFormatting can recognise cells of the icon column by its index.
        /// </summary>
        private DataGridViewImageColumn colIcon;

        public CtlDocumentCollectionTypeList()
        {
            InitializeComponent();
            SetUpGridColumns();
            grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
            grid.CellFormatting += OnGridCellFormatting;
        }

        public override string HelpKeyword => "document-collection-type";

        public override void OnShown()
        {
            base.OnShown();
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
        }

        public async Task BindUIAsync()
        {
            try
            {
                // The toolbar is disabled during loading, and the finally block enables it again
                // even on error.
                pnlTop.Enabled = false;
                grid.IsLoading = true;

                DocumentCollectionTypeList = await DocumentCollectionTypeList.GetListAsync();

                // The auto-filters wrap the list directly, since there is no tick filter. Both the
                // search and the name column use NameSortProperty.
                IList<DocumentCollectionTypeInfo> filterAuto = grid.BindAutoFilterColumns<DocumentCollectionTypeInfo>(DocumentCollectionTypeList,
                    DocumentCollectionTypeInfo.NameSortProperty,
                    DocumentCollectionTypeInfo.DescriptionProperty,
                    DocumentCollectionTypeInfo.FolderProperty);
                bindList.BindUI(filterAuto, DocumentCollectionTypeInfo.NameSortProperty, grid, searchBox);
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so the previous list stays bound.
                FormMessage.ShowError(ex);
            }
            finally
            {
                grid.IsLoading = false;
                pnlTop.Enabled = true;
            }
        }

        #region Actions

        private void New(object sender, EventArgs e)
        {
            FormMain.Instance.NewDocumentCollectionType();
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            DocumentCollectionTypeInfo item = SelectedDocumentCollectionTypeInfo;
            if (item == null) return;
            FormMain.Instance.EditDocumentCollectionType(item.Id);
        }

        /// <summary>
        /// One confirmation covers all selected rows, which are then deleted in turn. An error
        /// stops the loop, leaving the earlier deletes in place, and the list is reloaded either
        /// way.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            DocumentCollectionTypeInfo[] items = grid.GetSelectedDataBoundItems<DocumentCollectionTypeInfo>();
            if (!UIHelper.ShowConfirmDeleteMessageBox<DocumentCollectionTypeInfo>(items)) return;

            try
            {
                foreach (DocumentCollectionTypeInfo info in items)
                {
                    await DocumentCollectionType.DeleteDocumentCollectionTypeAsync(info.Id);
                    // Raised with this as sender, so this control's OnObjectDeleted skips it.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(DocumentCollectionType), info.Id);
                    FormMain.Close(info.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            await BindUIAsync();
        }

        private async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync();
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.IsMouseButtonLeftAndRowIndexData())
                Edit();
        }

        /// <summary>
        /// Shows the icon of each type as its image.
        /// </summary>
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips the header row (index -1), indexes past the last row and every column other
            // than the icon column.
            if (e.RowIndex < 0 || e.RowIndex >= grid.RowCount || e.ColumnIndex != colIcon.Index) return;
            object v = grid[colIcon.Index, e.RowIndex].Value;
            if (v == null) return;
            // The value is parsed from its text, as an enum name or number. If parsing fails,
            // TryParse leaves icon at default(CommonIcon16), so that member's image is shown.
            Enum.TryParse<CommonIcon16>(v.ToString(), out CommonIcon16 icon);
            e.Value = CtUIHelper.GetImage(icon);
        }

        #endregion

        #region OnObjectSaved, OnObjectDeleted

        public override void OnObjectSaved(object obj)
        {
            // Any saved collection type, new ones included, triggers a full reload, because
            // membership in the list is not checked.
            if (obj is DocumentCollectionType) _ = BindUIAsync();
        }

        public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
        {
            // Reloads only when the deleted type is in the loaded list and the delete came from
            // another sender.
            if (sender == this || type != typeof(DocumentCollectionType) || DocumentCollectionTypeList?.GetItem(id) == null) return;
            _ = BindUIAsync();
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
        public Grid grid;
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

        private void SetUpGridColumns()
        {
            grid.BeginInit();
            // The icon column has an empty header, and its minimum width keeps it from shrinking
            // below 18 pixels.
            colIcon = grid.AddImageColumn(DocumentCollectionTypeInfo.IconProperty, string.Empty, StringsBiz.Icon);
            colIcon.MinimumWidth = 18;
            grid.AddAutoFilterSortValueItemColumn(DocumentCollectionTypeInfo.NameSortProperty, true);
            grid.AddAutoFilterStringColumn(DocumentCollectionTypeInfo.DescriptionProperty, true, true);
            grid.AddAutoFilterStringColumn(DocumentCollectionTypeInfo.FolderProperty, true, true);
            grid.AddBlankFillColumn();
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            grid.EndInit();

            // Links each toolbar button to its handler for the grid's context menu.
            grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
        }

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
        /// New, Edit, Delete, spacer, Reload. The grid, added first, fills the space under pnlTop.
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
            this.grid = new Grid();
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
            // CtlDocumentCollectionTypeList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlDocumentCollectionTypeList";
            this.Size = new Size(600, 400);
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
