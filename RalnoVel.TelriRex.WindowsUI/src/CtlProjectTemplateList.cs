/*
 * Shows project templates in a filterable, searchable grid, with New, Edit, Delete and Reload
 * available from toolbar buttons and a grid context menu. The constructor builds the controls,
 * adds the grid columns bound to bindList, wires the context menu to the same handlers as the
 * buttons, and then hands the grid to the base class. BindUIAsync loads the list and binds it;
 * Delete and OnObjectSaved call it again to refresh. Creating and editing are passed to
 * FormMain.Instance by template Id.
 */
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlProjectTemplateList : UserControlBaseOnObjectXyz
    {
        DataGridViewAutoFilterStringColumn colName;
        DataGridViewAutoFilterStringColumn colDescription;
        Panel pnlMain;
        Panel pnlGrid;
        Grid grid;
        Panel pnlTop;
        BtnLightweight btnReload;
        BtnLightweight btnDelete;
        BtnLightweight btnEdit;
        BtnLightweight btnNew;
        Panel pnlSearch;
        SearchBox searchBox;
        ToolTip toolTip;
        public BindingSource bindList;
        /// <summary>
        /// Stays null until a load succeeds, because a failed GetListAsync never reaches the
        /// assignment; OnObjectSaved checks for null before looking up items.
        /// </summary>
        public RalnoVel.TelriRex.Business.ProjectTemplateList ProjectTemplateList { get; private set; }

        System.ComponentModel.IContainer components = null;
        public CtlProjectTemplateList()
        {
            // Must run first: SetUpGridColumns needs grid and bindList, and SetUpContextMenu needs
            // the buttons and toolTip that this creates.
            InitializeComponent();
            SetUpGridColumns();
            SetUpContextMenu();

            SetGrid(grid);
        }

        public override string HelpKeyword
        {
            get { return "project-template"; }
        }

        /// <summary>
        /// The row at the binding source's current position, or null when there is none, because
        /// the "as" cast yields null.
        /// </summary>
        Business.ProjectTemplateInfo CurrentInfo
        {
            get { return bindList.Current as Business.ProjectTemplateInfo; }
        }

        public async Task BindUIAsync()
        {
            // The toolbar is disabled during loading so Reload or Delete cannot start a second
            // overlapping load.
            pnlTop.Enabled = false;
            grid.IsLoading = true;
            try
            {
                ProjectTemplateList = await Business.ProjectTemplateList.GetListAsync(false);
                // Wraps the loaded list so that the Name and Description columns can filter it,
                // then binds that wrapper to bindList together with the grid and the search box.
                var filterAuto = grid.BindAutoFilterColumns(ProjectTemplateList, Business.ProjectTemplateInfo.NameProperty, Business.ProjectTemplateInfo.DescriptionProperty);
                bindList.BindUI(filterAuto, Business.ProjectTemplateInfo.NameProperty, grid, searchBox);
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // The grid and toolbar are re-enabled outside the try, so they come back even when
            // loading fails.
            grid.IsLoading = false;
            pnlTop.Enabled = true;
        }

        void New(object sender, EventArgs e)
        {
            FormMain.Instance.NewProjectTemplate();
        }

        void Edit()
        {
            var info = CurrentInfo;
            // Nothing is selected when the list is empty or filtered down to no rows.
            if (info == null)
                return;
            FormMain.Instance.EditProjectTemplate(info.Id);
        }

        /// <summary>
        /// Matches the event handler signature, so the Edit button and the context menu share the
        /// parameterless Edit.
        /// </summary>
        void Edit(object sender, EventArgs e)
        {
            Edit();
        }

        async void Delete(object sender, EventArgs e)
        {
            // The confirmation is shown for the whole selection, so one answer covers every
            // selected template.
            var items = grid.GetSelectedDataBoundItems<Business.ProjectTemplateInfo>(true);
            if (!UIHelper.ShowConfirmDeleteMessageBox(items))
                return;
            try
            {
                // Deletes run one at a time; the first exception stops the loop, so later selected
                // templates are left in place.
                foreach (var item in items)
                {
                    await Business.ProjectTemplate.DeleteProjectTemplateAsync(item.Id);
                    // Other views are told of each delete before its editor is closed, so they
                    // drop the template while it still exists in their lists.
                    ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(Business.ProjectTemplate), item.Id);

                    FormMain.Close(item.Id);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // The list is reloaded even after a failed delete, because templates removed before
            // the failure are already gone from the database. The task is not awaited; BindUIAsync
            // catches its own errors.
            var ignored = BindUIAsync();
        }

        /// <summary>
        /// This is async void only because it is an event handler; BindUIAsync shows its own
        /// errors, so nothing escapes here.
        /// </summary>
        async void Reload(object sender, EventArgs e)
        {
            await BindUIAsync();
        }

        void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks on header cells or with other buttons are ignored.
            if (e.IsMouseButtonLeftAndRowIndexData())
                Edit();
        }

        public override void OnObjectSaved(object obj)
        {
            // Saves of other object types are not shown here.
            if (!(obj is Business.ProjectTemplate projectTemplate))
                return;

            if (ProjectTemplateList != null)
            {
                // A saved template already in the list is updated in place, which keeps the
                // current filter, sort and selection. A new one, or a list that was never loaded,
                // falls through to a full reload.
                var l = ProjectTemplateList.GetItem(projectTemplate.Id);
                if (l != null)
                {
                    // Copies the saved values into the existing list item, so no database round
                    // trip is needed.
                    l.OnProjectTemplateSaved(projectTemplate);
                    // False means only values changed, not the schema, so the columns are kept.
                    bindList.ResetBindings(false);
                    // Resizes the columns to fit the updated values that are on screen.
                    grid.SetAutoSizeModeNotSetAndWidthPlusMarginDisplayedCells(DataGridViewAutoSizeOption.None);
                    return;
                }
            }
            var ignored = BindUIAsync();
        }

        void SetUpGridColumns()
        {
            var g = grid;
            ((ISupportInitialize)g).BeginInit();
            // Both filterable columns are added here at construction, before any data exists, and
            // BindUIAsync later binds them by the same properties.
            colName = g.AddAutoFilterStringColumn(Business.ProjectTemplateInfo.NameProperty, true, true);
            colDescription = g.AddAutoFilterStringColumn(Business.ProjectTemplateInfo.DescriptionProperty, true, true);
            g.AddBlankFillColumn();
            // Only the columns added above are shown, not every property of the bound item.
            g.AutoGenerateColumns = false;
            g.DataSource = bindList;
            ((ISupportInitialize)g).EndInit();
        }

        void SetUpContextMenu()
        {
            // The buttons are passed with their handlers so that each menu entry runs exactly what
            // the matching button runs.
            grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
        }


        #region Windows Form Designer

        /// <summary>
        /// The toolTip and bindList are created with the components container, so disposing it
        /// releases them. The child controls are released by the base call.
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
        /// Lays out a 32-pixel toolbar docked to the top, with 23-pixel buttons at x 6, 29, 52 and
        /// 81 and a 236-pixel search panel docked to the right. The grid fills the remaining 418
        /// pixels. Setting the bindList DataSource to the item type gives it the item's properties
        /// before any list is loaded.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            pnlMain = new System.Windows.Forms.Panel();
            pnlGrid = new System.Windows.Forms.Panel();
            grid = new Dravidor.Windows.Grid();
            pnlTop = new System.Windows.Forms.Panel();
            btnReload = new System.Windows.Forms.BtnLightweight();
            btnDelete = new System.Windows.Forms.BtnLightweight();
            btnEdit = new System.Windows.Forms.BtnLightweight();
            btnNew = new System.Windows.Forms.BtnLightweight();
            pnlSearch = new System.Windows.Forms.Panel();
            searchBox = new Dravidor.Windows.SearchBox();
            toolTip = new System.Windows.Forms.ToolTip(components);
            bindList = new System.Windows.Forms.BindingSource(components);
            pnlMain.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            pnlTop.SuspendLayout();
            pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindList).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlGrid);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(450, 450);
            pnlMain.TabIndex = 1;
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(grid);
            pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGrid.Location = new System.Drawing.Point(0, 32);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            pnlGrid.Size = new System.Drawing.Size(450, 418);
            pnlGrid.TabIndex = 2;
            // 
            // grid
            // 
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Location = new System.Drawing.Point(6, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(438, 412);
            grid.TabIndex = 108;
            grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnReload);
            pnlTop.Controls.Add(btnDelete);
            pnlTop.Controls.Add(btnEdit);
            pnlTop.Controls.Add(btnNew);
            pnlTop.Controls.Add(pnlSearch);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(450, 32);
            pnlTop.TabIndex = 1;
            // 
            // btnReload
            // 
            btnReload.Image = Properties.Resources.Refresh16;
            btnReload.IsLightweight = true;
            btnReload.Location = new System.Drawing.Point(81, 6);
            btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            btnReload.Name = "btnReload";
            btnReload.Size = new System.Drawing.Size(23, 23);
            btnReload.TabIndex = 3;
            toolTip.SetToolTip(btnReload, "Reload from database");
            btnReload.UseVisualStyleBackColor = false;
            btnReload.Click += Reload;
            // 
            // btnDelete
            // 
            btnDelete.Image = Properties.Resources.Delete16;
            btnDelete.IsLightweight = true;
            btnDelete.Location = new System.Drawing.Point(52, 6);
            btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(23, 23);
            btnDelete.TabIndex = 2;
            toolTip.SetToolTip(btnDelete, "Delete");
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += Delete;
            // 
            // btnEdit
            // 
            btnEdit.Image = Properties.Resources.Edit16;
            btnEdit.IsLightweight = true;
            btnEdit.Location = new System.Drawing.Point(29, 6);
            btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(23, 23);
            btnEdit.TabIndex = 1;
            toolTip.SetToolTip(btnEdit, "Edit");
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += Edit;
            // 
            // btnNew
            // 
            btnNew.Image = Properties.Resources.New16;
            btnNew.IsLightweight = true;
            btnNew.Location = new System.Drawing.Point(6, 6);
            btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(23, 23);
            btnNew.TabIndex = 0;
            toolTip.SetToolTip(btnNew, "New");
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += New;
            // 
            // pnlSearch
            // 
            pnlSearch.Controls.Add(searchBox);
            pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
            pnlSearch.Location = new System.Drawing.Point(214, 0);
            pnlSearch.Name = "pnlSearch";
            pnlSearch.Size = new System.Drawing.Size(236, 32);
            pnlSearch.TabIndex = 10;
            // 
            // searchBox
            // 
            searchBox.BackColor = System.Drawing.Color.Transparent;
            searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            searchBox.Location = new System.Drawing.Point(0, 6);
            searchBox.MinimumSize = new System.Drawing.Size(100, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new System.Drawing.Size(230, 23);
            searchBox.TabIndex = 10;
            // 
            // bindList
            // 
            bindList.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectTemplateInfo);
            // 
            // CtlProjectTemplateList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Name = "CtlProjectTemplateList";
            Size = new System.Drawing.Size(450, 450);
            pnlMain.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            pnlTop.ResumeLayout(false);
            pnlSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bindList).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
