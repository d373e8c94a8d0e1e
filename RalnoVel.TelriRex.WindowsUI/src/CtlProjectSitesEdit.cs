/*
 * Shows the sites of a project in an editable grid and lets the user change them. The grid's data
 * comes from `bindSites`, which is only a type placeholder until a `ProjectSites` collection is
 * assigned at runtime. The add button opens a site-configuration picker. The picker's result is
 * merged into the collection, and the delete button removes the selected rows. The constructor
 * sets up the grid columns and the context menu only after `InitializeComponent`, because both use
 * controls that it creates.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows.Base;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Control to edit project sites on FormProjectEdit.
    /// </summary>
    public class CtlProjectSitesEdit : UserControlBase
    {
        private DataGridViewTextBoxColumn colName;
        private Panel pnlTop;
        private BtnLightweight btnAddNew;
        private BtnLightweight btnDelete;
        private Panel pnlGrid;
        private Dravidor.Windows.Grid grid;
        private ToolTip toolTip;

        /// <summary>
        /// The view-model data binding source. Hidden in designer. Populate at runtime to display.
        /// </summary>
        public BindingSource bindSites;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construct a CtlProjectSitesEdit.
        /// </summary>
        public CtlProjectSitesEdit()
        {
            InitializeComponent();
            SetUpGridColumns();
            SetUpContextMenu();
        }

        /// <summary>
        /// This is null while the data source is not a `ProjectSites`, such as the
        /// `typeof(ProjectSite)` placeholder set in `InitializeComponent`. In that case `AddNew`
        /// returns without doing anything.
        /// </summary>
        private ProjectSites Sites => bindSites.DataSource as ProjectSites;

        private void AddNew(object sender, System.EventArgs e)
        {
            ProjectSites sites = Sites;
            if (sites == null) return;

            System.Guid[] siteConfigIds = sites.GetSiteConfigurationIds();
            // The picker receives the IDs already present, and its result is treated as the
            // complete desired set of sites, not only the additions.
            FormSiteConfigurationSelect frm = new FormSiteConfigurationSelect(true, siteConfigIds);
            if (frm.ShowDialog() != DialogResult.OK) return;

            // Get chosen site configs.
            Dravidor.Cooperative.Business.SiteConfigurationInfo[] chosenSiteConfigs = frm.SelectedSiteConfigurationInfos;
            // `ToDictionary` throws if two selected configurations share an `Id`.
            System.Collections.Generic.Dictionary<System.Guid, Dravidor.Cooperative.Business.SiteConfigurationInfo> chosenIds =
                System.Linq.Enumerable.ToDictionary(chosenSiteConfigs, x => x.Id);

            // Remove deselected items (iterate over existing object, not chosen as they contain additional info which we want to retain).
            foreach (var id in siteConfigIds)
            {
                // Example: existing {A,B}, chosen {B,C}. A is not chosen, so it is removed from
                // `sites`. B is dropped from `chosenIds`, so its existing entry and its extra data
                // are kept. Only C remains to be added.
                if (chosenIds.ContainsKey(id))
                    chosenIds.Remove(id);
                else
                    sites.Remove(id);
            }

            // Add new items.
            foreach (var chosen in chosenIds)
                sites.AddNew(chosen.Value);

            // The collection was changed directly rather than through the binding source, so the
            // grid is refreshed here. `false` means only the values changed, not the schema.
            bindSites.ResetBindings(false);
        }

        private void Delete(object sender, System.EventArgs e)
        {
            bindSites.RemoveSelectedRows(grid);
        }

        private void SetUpGridColumns()
        {
            // `BeginInit`/`EndInit` bracket the column setup so the grid applies it as one batch.
            grid.BeginInit();

            colName = grid.AddTextBoxColumn(ProjectSite.NameProperty, true);

            grid.AddBlankFillColumn();
            // This must be set before `DataSource` is assigned, so that no columns are generated
            // for the bound type.
            grid.AutoGenerateColumns = false; // Prefer to explicitly control the columns (important for NotInDataGridView property).
            grid.DataSource = bindSites;

            grid.EndInit();
        }

        private void SetUpContextMenu()
        {
            // Connects the same two buttons and their handlers to the grid's context menu, with
            // tooltip text taken from `toolTip`.
            grid.SetUpContextMenu(toolTip, btnAddNew, AddNew, btnDelete, Delete);
        }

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
        /// `pnlTop` is docked at the top and holds the two buttons. `pnlGrid` fills the rest and
        /// holds the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnAddNew = new System.Windows.Forms.BtnLightweight();
            this.btnDelete = new System.Windows.Forms.BtnLightweight();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Dravidor.Windows.Grid();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bindSites = new System.Windows.Forms.BindingSource(this.components);
            this.pnlTop.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindSites)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTop.Size = new System.Drawing.Size(320, 32);
            this.pnlTop.TabIndex = 1;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAddNew.IsLightweight = true;
            this.btnAddNew.Location = new System.Drawing.Point(6, 6);
            this.btnAddNew.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(23, 23);
            this.btnAddNew.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddNew, "Add site");
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.AddNew);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new System.Drawing.Point(29, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 23);
            this.btnDelete.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDelete, "Remove site");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlGrid.Size = new System.Drawing.Size(320, 208);
            this.pnlGrid.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.AllowUserToDeleteRows = true;
            this.grid.AllowUserToOrderColumns = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.Size = new System.Drawing.Size(308, 208);
            this.grid.TabIndex = 0;
            // 
            // bindSites
            // 
            this.bindSites.DataSource = typeof(RalnoVel.TelriRex.Business.ProjectSite);
            // 
            // CtlProjectSitesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlProjectSitesEdit";
            this.Size = new System.Drawing.Size(320, 240);
            this.pnlTop.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindSites)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
