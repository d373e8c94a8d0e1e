/*
 * Shows a project's drawing templates in a filterable, searchable grid and lets the user create,
 * edit, delete, reload and copy them. BindUIAsync is the single load path: it fetches the list for
 * m_projectId, wraps it in auto-filter columns and hooks bindList to the grid and search box.
 * Delete, Reload, the copy link and OnObjectSaved all call it again afterward. Columns are created
 * once in the constructor, before any data arrives, and the toolbar buttons are also wired into
 * the grid's context menu. New and Edit open their editors through FormMain, and OnObjectSaved,
 * when handed a saved DrawingTemplate, patches the matching row or reloads.
 */
using Csla;
using Csla.Core;
using Csla.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;
using Dravidor.Business;
using Dravidor.Cooperative.WindowsUI;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.Office;

namespace RalnoVel.TelriRex.WindowsUI
{
   public class CtlDrawingTemplateList : UserControlBaseOnObjectXyz
   {
      /// <summary>
      /// Project whose templates are listed; set by each BindUIAsync call and reused by New,
      /// Delete, Reload and copying.
      /// </summary>
      private Guid m_projectId;
      private DataGridViewAutoFilterCategorySortColumn colCategory;
      private DataGridViewAutoFilterSortValueItemColumn colName;
      private DataGridViewAutoFilterStringColumn colTitle1;
      private DataGridViewAutoFilterStringColumn colTitle2;
      private DataGridViewAutoFilterStringColumn colTitle3;
      private DataGridViewAutoFilterStringColumn colTitle4;
      private DataGridViewAutoFilterStringColumn colFolder;
      private Panel pnlMain;
      private Panel pnlGrid;
      private Grid grid;
      private Panel pnlTop;
      private BtnLightweight btnReload;
      private BtnLightweight btnDelete;
      private BtnLightweight btnEdit;
      private BtnLightweight btnNew;
      private Panel pnlSearch;
      private SearchBox searchBox;
      private ToolTip toolTip;
      public BindingSource bindList;
      private LnkLabel lnkCopyStandardDrawingTemplates;

      /// <summary>
      /// Holds the list last loaded by BindUIAsync; it stays null until a load succeeds, which
      /// OnObjectSaved checks before looking up a row.
      /// </summary>
      public DrawingTemplateList DrawingTemplateList { get; private set; }

      public CtlDrawingTemplateList()
      {
         // This must run first, because SetUpGridColumns and SetUpContextMenu use the grid,
         // bindList, toolTip and buttons it creates.
         InitializeComponent();

         SetUpGridColumns();
         SetUpContextMenu();

         this.SetGrid(grid);
      }

      public override string HelpKeyword { get { return "job"; } }

      /// <summary>
      /// Gives the row at the binding source's current position, or null when the list is empty, so
      /// Edit then does nothing.
      /// </summary>
      private DrawingTemplateInfo CurrentInfo { get { return bindList.Current as DrawingTemplateInfo; } }

      public async Task BindUIAsync(Guid projectId)
      {
         // Copying templates into a project needs a project, so the link shows only for a
         // non-empty id.
         lnkCopyStandardDrawingTemplates.Visible = projectId.IsNotEmpty();

         m_projectId = projectId;

         // The toolbar is disabled so its buttons can't start another load mid-fetch; because the
         // catch swallows errors, the lines after it always re-enable it.
         pnlTop.Enabled = false;
         grid.IsLoading = true;

         try
         {
            DrawingTemplateList = await DrawingTemplateList.GetListAsync(m_projectId);

            // These are the same seven properties the columns were created for in
            // SetUpGridColumns, so each column gets its filter values.
            var filterAuto = grid.BindAutoFilterColumns(DrawingTemplateList, new IPropertyInfo[] {
               DrawingTemplateInfo.CategoryProperty,
               DrawingTemplateInfo.NameProperty,
               DrawingTemplateInfo.Title1Property, 
               DrawingTemplateInfo.Title2Property, 
               DrawingTemplateInfo.Title3Property, 
               DrawingTemplateInfo.Title4Property, 
               DrawingTemplateInfo.FolderProperty});

            // Points bindList, the grid's data source, at the filtered view and connects the
            // search box to it.
            bindList.BindUI(filterAuto,
               DrawingTemplateInfo.CategoryProperty, grid, searchBox);

            grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
         }
         catch (Exception ex) { FormMessage.ShowError(ex); }

         grid.IsLoading = false;
         pnlTop.Enabled = true;
      }
      private void New(object sender, EventArgs e)
      {
         FormMain.Instance.NewDrawingTemplate(m_projectId);
      }
      private void Edit()
      {
         var info = CurrentInfo;
         if (info == null) return;

         FormMain.Instance.EditDrawingTemplate(info.Id);
      }
      private void Edit(object sender, EventArgs e)
      {
         Edit();
      }
      private async void Delete(object sender, EventArgs e)
      {
         // Every selected row is deleted, not just the current one.
         var items = grid.GetSelectedDataBoundItems<DrawingTemplateInfo>(true);

         if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;

         try
         {
            // Deletions run one at a time; if one throws, the rest are skipped, but the list is
            // still reloaded below.
            foreach (DrawingTemplateInfo item in items)
            {
               await DrawingTemplate.DeleteDrawingTemplateAsync(item.Id);

               // Other views are notified first, then whatever FormMain has open for the deleted
               // id is closed.
               ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(DrawingTemplate), item.Id);

               FormMain.Close(item.Id);
            }
         }
         catch (Exception ex) { FormMessage.ShowError(ex); }

         // do not await, which sort of makes us wait until BindUIAsync completes
         Task ignored = BindUIAsync(m_projectId);
      }
      private async void Reload(object sender, EventArgs e)
      {
         await BindUIAsync(m_projectId);
      }

      private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         // Header cells and other buttons are ignored, so only a left double-click on a data row
         // opens the editor.
         if (e.IsMouseButtonLeftAndRowIndexData()) Edit();
      }

      private async void CopyStandardDrawingTypes(object sender, LinkLabelLinkClickedEventArgs e)
      {
         try
         {
            // Unlike BindUIAsync, this list is fetched with no project id and offered in a
            // selection dialog.
            DrawingTemplateList list = DrawingTemplateList.GetList();

            SelectableValues<DrawingTemplateInfo> vlist = new SelectableValues<DrawingTemplateInfo>();
            vlist.AddRange(list);

            var form = new FormSelectableValues(StringsCtb.DrawingTemplates, true);
            form.BindUI(vlist);

            if (form.ShowDialog() == DialogResult.OK)
            {
               var selected = vlist.GetSelectedValues();
               // Pressing OK with nothing ticked ends without reloading.
               if (selected.Length == 0) return;

               foreach (DrawingTemplateInfo item in selected)
               {
                  // Names are matched against the project's current list, so re-running the copy
                  // adds only missing templates; that list isn't refreshed inside the loop.
                  if (DrawingTemplateList.Contains(item.Name.ToString()))
                     continue;  // Don't copy an item of the same name

                  DrawingTemplate copyFrom = DrawingTemplate.GetDrawingTemplate(item.Id);
                  // Each template is loaded in full, copied under m_projectId and saved
                  // synchronously; a failure stops later copies and skips the reload.
                  DrawingTemplate target = DrawingTemplate.NewDrawingTemplateCopy(m_projectId, copyFrom);
                  target = target.Save();
               }

               await BindUIAsync(m_projectId);
            }
         }
         catch (Exception ex) { FormMessage.ShowError(ex); }
      }
      
      public override void OnObjectSaved(object obj)
      {
         // Saves of other object types reach this override too and are ignored.
         DrawingTemplate drawingT = obj as DrawingTemplate;
         if (drawingT == null) return;

         if (DrawingTemplateList != null)
         {
            var info = DrawingTemplateList.GetItem(drawingT.Id);
            // A found row is updated in place and redrawn without refetching; ResetBindings(false)
            // signals that values changed, not the schema.
            if (info != null) { info.OnObjectSaved(drawingT); bindList.ResetBindings(false); return; }
         }

         // shouldn't get here - but if not found/inserted, reload
         // do not await, which sort of makes us wait until BindUIAsync completes
         Task ignored = BindUIAsync(m_projectId);
      }

      #region SetUp Grids/Columns/Context Menus

      private void SetUpGridColumns()
      {
         ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();

         // The order added here is the display order: category, name, four titles, folder, then a
         // blank column last.
         colCategory = grid.AddAutoFilterCategorySortColumn(DrawingTemplateInfo.CategoryProperty, true);

         colName = grid.AddAutoFilterSortValueItemColumn(DrawingTemplateInfo.NameProperty, true);
         colTitle1 = grid.AddAutoFilterStringColumn(DrawingTemplateInfo.Title1Property, true, true);
         colTitle2 = grid.AddAutoFilterStringColumn(DrawingTemplateInfo.Title2Property, true, true);
         colTitle3 = grid.AddAutoFilterStringColumn(DrawingTemplateInfo.Title3Property, true, true);
         colTitle4 = grid.AddAutoFilterStringColumn(DrawingTemplateInfo.Title4Property, true, true);
         colFolder = grid.AddAutoFilterStringColumn(DrawingTemplateInfo.FolderProperty, true, true);

         grid.AddBlankFillColumn();

         // Only the columns added above appear; bindList supplies the rows.
         this.grid.AutoGenerateColumns = false;
         this.grid.DataSource = this.bindList;

         ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      }
      private void SetUpContextMenu()
      {
         // Each button is paired with its handler so the context menu offers the same New, Edit,
         // Delete and Reload actions.
         grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
      }
      #endregion

      #region Component Designer generated code
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Owns bindList and toolTip, which Dispose releases through it.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.pnlMain = new System.Windows.Forms.Panel();
         this.pnlGrid = new System.Windows.Forms.Panel();
         this.grid = new Dravidor.Windows.Grid();
         this.pnlTop = new System.Windows.Forms.Panel();
         this.lnkCopyStandardDrawingTemplates = new LnkLabel();
         this.btnReload = new System.Windows.Forms.BtnLightweight();
         this.btnDelete = new System.Windows.Forms.BtnLightweight();
         this.btnEdit = new System.Windows.Forms.BtnLightweight();
         this.btnNew = new System.Windows.Forms.BtnLightweight();
         this.pnlSearch = new System.Windows.Forms.Panel();
         this.searchBox = new Dravidor.Windows.SearchBox();
         this.bindList = new System.Windows.Forms.BindingSource(this.components);
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.pnlMain.SuspendLayout();
         this.pnlGrid.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
         this.pnlTop.SuspendLayout();
         this.pnlSearch.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
         this.SuspendLayout();
         // 
         // pnlMain
         // 
         this.pnlMain.Controls.Add(this.pnlGrid);
         this.pnlMain.Controls.Add(this.pnlTop);
         this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlMain.Location = new System.Drawing.Point(0, 0);
         this.pnlMain.Name = "pnlMain";
         this.pnlMain.Size = new System.Drawing.Size(600, 450);
         this.pnlMain.TabIndex = 1;
         // 
         // pnlGrid
         // 
         this.pnlGrid.Controls.Add(this.grid);
         this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlGrid.Location = new System.Drawing.Point(0, 32);
         this.pnlGrid.Name = "pnlGrid";
         this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
         this.pnlGrid.Size = new System.Drawing.Size(600, 418);
         this.pnlGrid.TabIndex = 2;
         // 
         // grid
         // 
         this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
         this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grid.Location = new System.Drawing.Point(6, 0);
         this.grid.MultiSelect = true;
         this.grid.Name = "grid";
         this.grid.Size = new System.Drawing.Size(588, 412);
         this.grid.TabIndex = 108;
         this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
         // 
         // pnlTop
         // 
         this.pnlTop.Controls.Add(this.lnkCopyStandardDrawingTemplates);
         this.pnlTop.Controls.Add(this.btnReload);
         this.pnlTop.Controls.Add(this.btnDelete);
         this.pnlTop.Controls.Add(this.btnEdit);
         this.pnlTop.Controls.Add(this.btnNew);
         this.pnlTop.Controls.Add(this.pnlSearch);
         this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlTop.Location = new System.Drawing.Point(0, 0);
         this.pnlTop.Name = "pnlTop";
         this.pnlTop.Size = new System.Drawing.Size(600, 32);
         this.pnlTop.TabIndex = 1;
         // 
         // lnkCopyStandardDrawingTemplates
         // 
         this.lnkCopyStandardDrawingTemplates.AutoSize = true;
         this.lnkCopyStandardDrawingTemplates.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
         this.lnkCopyStandardDrawingTemplates.Location = new System.Drawing.Point(110, 10);
         this.lnkCopyStandardDrawingTemplates.Margin = new System.Windows.Forms.Padding(3);
         this.lnkCopyStandardDrawingTemplates.Name = "lnkCopyStandardDrawingTemplates";
         this.lnkCopyStandardDrawingTemplates.Size = new System.Drawing.Size(194, 15);
         this.lnkCopyStandardDrawingTemplates.TabIndex = 4;
         this.lnkCopyStandardDrawingTemplates.TabStop = true;
         this.lnkCopyStandardDrawingTemplates.Text = "Copy standard drawing templates...";
         this.lnkCopyStandardDrawingTemplates.Visible = false;
         this.lnkCopyStandardDrawingTemplates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CopyStandardDrawingTypes);
         // 
         // btnReload
         // 
         this.btnReload.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
         this.btnReload.IsLightweight = true;
         this.btnReload.Location = new System.Drawing.Point(81, 6);
         this.btnReload.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.btnReload.Name = "btnReload";
         this.btnReload.Size = new System.Drawing.Size(23, 23);
         this.btnReload.TabIndex = 3;
         this.toolTip.SetToolTip(this.btnReload, "Reload from database");
         this.btnReload.UseVisualStyleBackColor = false;
         this.btnReload.Click += new System.EventHandler(this.Reload);
         // 
         // btnDelete
         // 
         this.btnDelete.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
         this.btnDelete.IsLightweight = true;
         this.btnDelete.Location = new System.Drawing.Point(52, 6);
         this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
         this.btnDelete.Name = "btnDelete";
         this.btnDelete.Size = new System.Drawing.Size(23, 23);
         this.btnDelete.TabIndex = 2;
         this.toolTip.SetToolTip(this.btnDelete, "Delete");
         this.btnDelete.UseVisualStyleBackColor = false;
         this.btnDelete.Click += new System.EventHandler(this.Delete);
         // 
         // btnEdit
         // 
         this.btnEdit.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
         this.btnEdit.IsLightweight = true;
         this.btnEdit.Location = new System.Drawing.Point(29, 6);
         this.btnEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.btnEdit.Name = "btnEdit";
         this.btnEdit.Size = new System.Drawing.Size(23, 23);
         this.btnEdit.TabIndex = 1;
         this.toolTip.SetToolTip(this.btnEdit, "Edit");
         this.btnEdit.UseVisualStyleBackColor = false;
         this.btnEdit.Click += new System.EventHandler(this.Edit);
         // 
         // btnNew
         // 
         this.btnNew.Image = RalnoVel.TelriRex.WindowsUI.Properties.Resources.New16;
         this.btnNew.IsLightweight = true;
         this.btnNew.Location = new System.Drawing.Point(6, 6);
         this.btnNew.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
         this.btnNew.Name = "btnNew";
         this.btnNew.Size = new System.Drawing.Size(23, 23);
         this.btnNew.TabIndex = 0;
         this.toolTip.SetToolTip(this.btnNew, "New");
         this.btnNew.UseVisualStyleBackColor = false;
         this.btnNew.Click += new System.EventHandler(this.New);
         // 
         // pnlSearch
         // 
         this.pnlSearch.Controls.Add(this.searchBox);
         this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Right;
         this.pnlSearch.Location = new System.Drawing.Point(364, 0);
         this.pnlSearch.Name = "pnlSearch";
         this.pnlSearch.Size = new System.Drawing.Size(236, 32);
         this.pnlSearch.TabIndex = 10;
         // 
         // searchBox
         // 
         this.searchBox.BackColor = System.Drawing.Color.Transparent;
         this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
         this.searchBox.Location = new System.Drawing.Point(0, 6);
         this.searchBox.MinimumSize = new System.Drawing.Size(100, 23);
         this.searchBox.Name = "searchBox";
         this.searchBox.Size = new System.Drawing.Size(230, 23);
         this.searchBox.TabIndex = 10;
         // 
         // bindList
         // 
         this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingTemplateInfo);
         // 
         // CtlDrawingTemplateList
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlMain);
         this.Name = "CtlDrawingTemplateList";
         this.Size = new System.Drawing.Size(600, 450);
         this.pnlMain.ResumeLayout(false);
         this.pnlGrid.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
         this.pnlTop.ResumeLayout(false);
         this.pnlTop.PerformLayout();
         this.pnlSearch.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
         this.ResumeLayout(false);

      }


      #endregion
   }
}
