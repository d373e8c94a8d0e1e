/*
 * A list form base that routes the tool strip buttons and the grid's context menu to the same
 * handlers. The derived class overrides four hooks: BindUIAsync loads the list, New and Edit open
 * the editor, and DeleteNoTryCatch deletes. SetGrid must be called with the grid before the menu
 * and double-click work.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Base of the list forms: a tool strip with New, Edit, Delete and Refresh (also on the
    /// grid's context menu menuGrid) and a search box, over a panel that holds the derived form's
    /// grid (SetGrid). Refresh reloads the list (BindUIAsync); New and Edit open the derived
    /// form's editor, as does a double-click on a row; Delete asks to delete the selected rows,
    /// deletes them (DeleteNoTryCatch), shows any error and reloads.
    /// </summary>
    public class FormBaseListOnObjectXyz : Dravidor.Windows.Base.FormBase
    {
        #region designer-created objects

        protected BindingSource bindList;
        protected Panel pnlGrid;
        protected Panel pnlToolstrip;
        private Panel pnlSearchBox;
        private SearchBox searchBox;
        protected BtnButton btnNew;
        protected BtnButton btnEdit;
        protected BtnButton btnDelete;
        protected BtnButton btnRefresh;
        protected ToolTip toolTip;
        protected ContextMenuStrip menuGrid;

        #endregion designer-created objects

        /// <summary>
        /// SetUpContextMenu needs the buttons and menuGrid, which InitializeComponent creates.
        /// </summary>
        public FormBaseListOnObjectXyz()
        {
            InitializeComponent();
            SetUpContextMenu();
        }

        /// <summary>
        /// The search box that filters the list (BindUI).
        /// </summary>
        protected SearchBox SearchBox
        {
            get { return searchBox; }
        }

        /// <summary>
        /// The grid gets the context menu, and a double-click on a row edits it.
        /// </summary>
        protected override void SetGrid(DataGridView grid)
        {
            base.SetGrid(grid);
            // When the base keeps no grid, neither the context menu nor the double-click is wired.
            if (m_grid == null)
                return;
            m_grid.ContextMenuStrip = menuGrid;
            m_grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
        }

        #region virtual stuff

        /// <summary>
        /// Loads the list and binds it to bindList.
        /// </summary>
        protected virtual Task BindUIAsync()
        {
            // The default loads nothing and completes at once.
            return Task.FromResult(false);
        }

        protected virtual void New()
        {
        }

        protected virtual void Edit()
        {
        }

        /// <summary>
        /// Deletes the items; the caller shows what it throws.
        /// </summary>
        protected virtual void DeleteNoTryCatch(object[] items)
        {
        }

        #endregion virtual stuff

        private void New(object sender, EventArgs e)
        {
            New();
        }

        private void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// The handler is async void, so an exception from the reload is not caught here.
        /// </summary>
        private async void Delete(object sender, EventArgs e)
        {
            // Without a grid, only bindList's current item is deleted. When there is none, the
            // null is filtered out on the next line.
            object[] items = m_grid == null ? new[] { bindList.Current } : m_grid.GetSelectedDataBoundItems();
            items = items.Where(i => i != null).ToArray();
            if (!UIHelper.ShowConfirmDeleteMessageBox(items))
                return;
            try
            {
                DeleteNoTryCatch(items);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // Reloaded after a failed delete too: the items deleted before the failure are gone.
            await BindUIAsync();
        }

        private async void RefreshList(object sender, EventArgs e)
        {
            await BindUIAsync();
        }

        private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A RowIndex of -1 is the header row, so only a left double-click on a data row edits.
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Left)
                Edit();
        }

        private void SetUpContextMenu()
        {
            var items = menuGrid.Items;
            // Each menu item calls the same handler as its button's Click, so the menu and the
            // tool strip act alike.
            items.Add(btnNew, toolTip, New);
            items.Add(btnEdit, toolTip, Edit);
            items.Add(btnDelete, toolTip, Delete);
            items.Add(btnRefresh, toolTip, RefreshList);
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
            this.bindList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlToolstrip = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.BtnButton();
            this.btnEdit = new System.Windows.Forms.BtnButton();
            this.btnDelete = new System.Windows.Forms.BtnButton();
            this.btnRefresh = new System.Windows.Forms.BtnButton();
            this.pnlSearchBox = new System.Windows.Forms.Panel();
            this.searchBox = new Dravidor.Windows.SearchBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlToolstrip.SuspendLayout();
            this.pnlSearchBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 38);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.pnlGrid.Size = new System.Drawing.Size(784, 523);
            this.pnlGrid.TabIndex = 1;
            // 
            // pnlToolstrip
            // 
            this.pnlToolstrip.Controls.Add(this.btnNew);
            this.pnlToolstrip.Controls.Add(this.btnEdit);
            this.pnlToolstrip.Controls.Add(this.btnDelete);
            this.pnlToolstrip.Controls.Add(this.btnRefresh);
            this.pnlToolstrip.Controls.Add(this.pnlSearchBox);
            this.pnlToolstrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolstrip.Location = new System.Drawing.Point(0, 0);
            this.pnlToolstrip.Name = "pnlToolstrip";
            this.pnlToolstrip.Size = new System.Drawing.Size(784, 38);
            this.pnlToolstrip.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Image = global::Dravidor.Windows.Csla.Properties.Resources.New16;
            this.btnNew.IsLightweight = true;
            this.btnNew.Location = new System.Drawing.Point(12, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 23);
            this.btnNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnNew, "New");
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.New);
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::Dravidor.Windows.Csla.Properties.Resources.Edit16;
            this.btnEdit.IsLightweight = true;
            this.btnEdit.Location = new System.Drawing.Point(38, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 23);
            this.btnEdit.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.Edit);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::Dravidor.Windows.Csla.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(64, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Dravidor.Windows.Csla.Properties.Resources.Refresh16;
            this.btnRefresh.IsLightweight = true;
            this.btnRefresh.Location = new System.Drawing.Point(90, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 23);
            this.btnRefresh.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnRefresh, "Refresh");
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.RefreshList);
            // 
            // pnlSearchBox
            // 
            this.pnlSearchBox.Controls.Add(this.searchBox);
            this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSearchBox.Location = new System.Drawing.Point(542, 0);
            this.pnlSearchBox.Name = "pnlSearchBox";
            this.pnlSearchBox.Padding = new System.Windows.Forms.Padding(0, 12, 12, 3);
            this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
            this.pnlSearchBox.TabIndex = 100;
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.searchBox.Location = new System.Drawing.Point(0, 12);
            this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(230, 23);
            this.searchBox.TabIndex = 0;
            // 
            // menuGrid
            // 
            this.menuGrid.Name = "menuGrid";
            // 
            // FormBaseListOnObjectXyz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlToolstrip);
            this.Name = "FormBaseListOnObjectXyz";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormBaseListOnObjectXyz";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlToolstrip.ResumeLayout(false);
            this.pnlSearchBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
