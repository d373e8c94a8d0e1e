/*
 * A WinForms user control that lists a project's site points in a filterable grid beside a
 * category tree, and exports selected points to CSV files grouped by site datum. The constructor
 * builds the layout and the grid columns, then BindUIAsync loads the project's list and chains it
 * through the category tree filter and the auto-filter columns into the binding source. Reload and
 * export can be started from the top buttons or from the grid's context menu, which is rebuilt on
 * every bind. Export caches loaded models by id, so a model that loads is fetched at most once per
 * export run.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business;
using Dravidor.Windows.Csla;
using Dravidor.Business.Csla;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// List of sitePoints
	/// </summary>
	public class CtlSitePointList : UserControlBase
	{
		private DataGridViewCheckBoxColumn colSelected;
		private DataGridViewAutoFilterStringColumn colModelName;
		private DataGridViewAutoFilterStringColumn colSiteDatumName;
		private DataGridViewAutoFilterStringColumn colFullNumber;
		private DataGridViewAutoFilterStringColumn colInsertionPoint;
		private DataGridViewAutoFilterStringColumn colComments;
		private Panel pnlTop;
		private Panel pnlMainSplit;
		private ToolTip toolTip;
		private BtnLightweight btnReloadList;
		private BtnLightweight btnExport;
		private Dravidor.Windows.GridFooter gridFooter;
		public LblLabel lblSpacer1;
		private ChkLightweight chkShowTree;
		private SearchBox searchBox;
		private SpltContainer splitTree;
		public CtlCategoryTree ctlCategoryTree;
		public GridSelectable grid;
		public BindingSource bindList;
		private IContainer components = null;

		/// <summary>
		/// Project Id
		/// </summary>
		public Guid ProjectId { get; private set; } = Guid.Empty;

		/// <summary>
		/// SitePointList
		/// </summary>
		public SitePointList SitePointList { get; private set; }

		public CtlSitePointList()
		{
			InitializeComponent();

			SetUpGridColumns();
			SetGrid(grid);

			// Makes the header row the same height as a data row.
			grid.ColumnHeadersHeight = grid.RowTemplate.Height;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SettingsCheckBox.TryLoadIsChecked(chkShowTree);
		}

		public override string HelpKeyword { get { return "site-point"; } }

		#region BindUI

		/// <summary>
		/// Null when there is no current row or the current item is not a SitePointInfo.
		/// </summary>
		public SitePointInfo SitePointInfo { get { return bindList.Current as SitePointInfo; } }

		/// <summary>
		/// The list after the category tree filter; the auto-filter columns filter this list
		/// further.
		/// </summary>
		FilterableBindingList<SitePointInfo> m_filterTree = null;

		/// <summary>
		/// Main method for binding UI
		/// </summary>
		/// <param name="projectId"></param>
		public async Task BindUIAsync(Guid projectId)
		{
			// Set before the try block so that ReloadListAsync reuses this project even if loading
			// fails.
			ProjectId = projectId;

			try
			{
				ctlCategoryTree.BeforeBindUI(bindList, grid);

				// The top panel stays disabled while the load is awaited, so its buttons cannot
				// start a second load or an export during it.
				pnlTop.Enabled = false;
				grid.IsLoading = true;

				// Rebuilt on each bind, so every reload builds the menu again.
				SetUpContextMenu();

				SitePointList = await SitePointList.GetListByProjectAsync(projectId);
				// The footer total is the full count, before any filtering.
				gridFooter.Total = SitePointList.Count;

				m_filterTree = ctlCategoryTree.LoadTree(bindList, SitePointList);

				var filterAuto = grid.BindAutoFilterColumns(
					m_filterTree,
					SitePointInfo.ModelNameProperty,
					SitePointInfo.SiteDatumNameProperty,
					SitePointInfo.FullNumberProperty,
					SitePointInfo.InsertionPointProperty,
					SitePointInfo.CommentsProperty);

				// The chain is SitePointList, then the tree filter, then the auto-filter, then
				// bindList, sorted by category, with the search box acting on the result.
				bindList.BindUI(filterAuto, SelectableCategoryReadOnlyBaseMgd<SitePointInfo>.CategorySortProperty, grid, searchBox);

				ctlCategoryTree.AfterBindUI(bindList, grid);
			}
			catch (Exception ex)
			{
				// Errors are shown here and not rethrown, so an awaiting caller such as
				// ReloadListAsync goes on normally.
				FormMessage.ShowError(ex);
			}
			finally
			{
				grid.IsLoading = false;
				pnlTop.Enabled = true;
			}
		}

		/// <summary>
		/// An async void wrapper so the click and menu handlers can await the reload.
		/// </summary>
		private async void ReloadList(object sender, EventArgs e)
		{
			await ReloadListAsync();
		}

		public async Task ReloadListAsync()
		{
			await BindUIAsync(ProjectId);
			// Cleared only after the rebind finishes.
			searchBox.Text = string.Empty;
		}

		#endregion

		#region Export

		private async void Export(object sender, EventArgs e)
		{
			try
			{
				var project = await ProjectConfig.GetProjectConfigAsync(ProjectId);

				// Show Export form
				var form = new FormSiteDatumExport(project.FolderPath);
				if (form.ShowDialog() != DialogResult.OK) return;

				var models = new Dictionary<Guid, Model>();
				var siteDatumPoints = new Dictionary<Guid, List<SitePointInfo>>();

				// Groups the selected rows by SiteDatumId. For example, two rows on datum A and
				// one on datum B give two lists and two CSV files.
				var selected = grid.GetSelectedDataBoundItems<SitePointInfo>(true);
				foreach (var sitePointInfo in selected)
				{
					if (!siteDatumPoints.TryGetValue(sitePointInfo.SiteDatumId, out var list))
					{
						list = new List<SitePointInfo>();
						siteDatumPoints[sitePointInfo.SiteDatumId] = list;
					}
					list.Add(sitePointInfo);
				}

				foreach (var pair in siteDatumPoints)
					await Export(models, form.SiteDatumExportOption, pair.Value);

				// Runs after all groups, even if some of them were skipped.
				ProcessHelper.TryOpenFileLocation(form.SiteDatumExportOption.Folder);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private async Task Export(Dictionary<Guid, Model> models, SiteDatumExportOption option, List<SitePointInfo> list)
		{
			if (list.Count == 0) return;

			// The model is taken from the group's first point, so every point in a datum group is
			// treated as belonging to that model.
			var modelId = list[0].ModelId;
			if (!models.TryGetValue(modelId, out var model))
			{
				try
				{
					model = await Model.GetModelAsync(modelId);
					models[modelId] = model;
				}
				catch (Exception ex)
				{
					// A failed model load skips only this group, and the model is not cached, so a
					// later group can try it again.
					UIHelper.ShowLoadFailedMessage(StringsCtb.Model, ex);
					return;
				}
			}

			var siteDatum = model.SiteDatums.GetSiteDatum(list[0].SiteDatumId);
			// A datum that is not in the model skips the group without a message.
			if (siteDatum == null) return;

			var sitePoints = new List<SitePoint>();

			foreach (var sitePointInfo in list)
			{
				var sitePoint = model.SitePoints.GetSitePoint(sitePointInfo.Id);
				// Points that are not found in the loaded model are left out of the file.
				if (sitePoint != null) sitePoints.Add(sitePoint);
			}

			try			
			{				
				var exporter = new SiteDatumExporter(siteDatum, option.Unit, sitePoints);
				// If no export data is produced, no file or folder is created.
				if (!exporter.GenerateExportData()) return;

				var folder = option.Folder;
				System.IO.Directory.CreateDirectory(folder);

				// The timestamp goes down to seconds, so repeated exports of a datum get new
				// names.
				var name = $"{siteDatum.Name} {DateTime.Now:yyyy-MM-dd HH.mm.ss}.csv";
				var filePath = System.IO.Path.Combine(option.Folder, name);

				using (var writer = System.IO.File.CreateText(filePath))
				{
					// Writes comma-separated values, and the using block closes the file even if
					// writing throws.
					exporter.WriteToStream(writer, ",");
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		#endregion

		#region Category

		public string Category { get { return ctlCategoryTree.Category; } }

		#endregion

		#region Other Methods

		private void OnShowTreeCheckedChanged(object sender, EventArgs e)
		{
			// Unchecking the toggle collapses the tree panel, which gives the grid the full width.
			splitTree.Panel1Collapsed = !chkShowTree.Checked;
		}

		#endregion

		#region GridContextMenu

		private void SetUpGridColumns()
		{
			// Columns are added between BeginInit and EndInit. With AutoGenerateColumns off, only
			// these columns appear when bindList is attached.
			grid.BeginInit();

			colSelected = grid.AddSelectedColumn("Selected");
			colModelName = grid.AddAutoFilterStringColumn(SitePointInfo.ModelNameProperty, true, true);
			colSiteDatumName = grid.AddAutoFilterStringColumn(SitePointInfo.SiteDatumNameProperty, true, true);
			colFullNumber = grid.AddAutoFilterStringColumn(SitePointInfo.FullNumberProperty, true, true);
			colInsertionPoint = grid.AddAutoFilterStringColumn(SitePointInfo.InsertionPointProperty, true, true);
			colComments = grid.AddAutoFilterStringColumn(SitePointInfo.CommentsProperty, true, true);
			grid.AddBlankFillColumn();

			grid.AutoGenerateColumns = false;
			grid.DataSource = bindList;

			grid.EndInit();
		}

		private void SetUpContextMenu()
		{
			var ctxMenu = new ContextMenuStrip();
			var items = ctxMenu.Items;

			items.Add(btnReloadList, toolTip, ReloadList);

			items.Add("-");
			items.Add(btnExport, toolTip, Export);

			items.Add("-");

			// Moves the built items into the grid's own context menu.
			grid.MoveMenuItemsFrom(ctxMenu);
		}
		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.pnlTop = new Panel();
			this.searchBox = new SearchBox();
			this.pnlMainSplit = new Panel();
			this.splitTree = new SpltContainer();
			this.ctlCategoryTree = new CtlCategoryTree();
			this.grid = new GridSelectable();
			this.toolTip = new ToolTip(this.components);
			this.gridFooter = new Dravidor.Windows.GridFooter();
			this.lblSpacer1 = new LblLabel();
			this.bindList = new BindingSource(this.components);
			this.btnExport = new BtnLightweight();
			this.chkShowTree = new ChkLightweight();
			this.btnReloadList = new BtnLightweight();
			this.pnlTop.SuspendLayout();
			this.pnlMainSplit.SuspendLayout();
			((ISupportInitialize)this.splitTree).BeginInit();
			this.splitTree.Panel1.SuspendLayout();
			this.splitTree.Panel2.SuspendLayout();
			this.splitTree.SuspendLayout();
			((ISupportInitialize)this.grid).BeginInit();
			((ISupportInitialize)this.bindList).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnExport);
			this.pnlTop.Controls.Add(this.lblSpacer1);
			this.pnlTop.Controls.Add(this.chkShowTree);
			this.pnlTop.Controls.Add(this.searchBox);
			this.pnlTop.Controls.Add(this.btnReloadList);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(6, 6, 6, 0);
			this.pnlTop.Size = new Size(800, 29);
			this.pnlTop.TabIndex = 0;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = Color.Transparent;
			this.searchBox.Dock = DockStyle.Right;
			this.searchBox.Font = new Font("Segoe UI", 9F);
			this.searchBox.Location = new Point(563, 6);
			this.searchBox.MinimumSize = new Size(100, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(231, 23);
			this.searchBox.TabIndex = 20;
			// 
			// pnlMainSplit
			// 
			this.pnlMainSplit.Controls.Add(this.splitTree);
			this.pnlMainSplit.Dock = DockStyle.Fill;
			this.pnlMainSplit.Location = new Point(0, 29);
			this.pnlMainSplit.Name = "pnlMainSplit";
			this.pnlMainSplit.Padding = new Padding(6, 3, 6, 0);
			this.pnlMainSplit.Size = new Size(800, 548);
			this.pnlMainSplit.TabIndex = 2;
			// 
			// splitTree
			// 
			this.splitTree.Dock = DockStyle.Fill;
			this.splitTree.FixedPanel = FixedPanel.Panel1;
			this.splitTree.Location = new Point(6, 3);
			this.splitTree.Name = "splitTree";
			this.splitTree.Panel1.Controls.Add(this.ctlCategoryTree);
			this.splitTree.Panel2.Controls.Add(this.grid);
			this.splitTree.Size = new Size(788, 545);
			this.splitTree.SplitterDistance = 230;
			this.splitTree.TabIndex = 2;
			// 
			// ctlCategoryTree
			// 
			this.ctlCategoryTree.CtlBreadcrumb = null;
			this.ctlCategoryTree.Dock = DockStyle.Fill;
			this.ctlCategoryTree.Font = new Font("Segoe UI", 9F);
			this.ctlCategoryTree.Location = new Point(0, 0);
			this.ctlCategoryTree.Name = "ctlCategoryTree";
			this.ctlCategoryTree.Size = new Size(230, 545);
			this.ctlCategoryTree.TabIndex = 2;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.DataPropertyName = "Selected";
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 0);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.Size = new Size(554, 545);
			this.grid.TabIndex = 0;
			// 
			// gridFooter
			// 
			this.gridFooter.BindingSource = this.bindList;
			this.gridFooter.DataGridView = this.grid;
			this.gridFooter.Dock = DockStyle.Bottom;
			this.gridFooter.Font = new Font("Segoe UI", 9F);
			this.gridFooter.Location = new Point(0, 577);
			this.gridFooter.Name = "gridFooter";
			this.gridFooter.Size = new Size(800, 23);
			this.gridFooter.TabIndex = 100;
			this.gridFooter.Total = 0;
			// 
			// lblSpacer1
			// 
			this.lblSpacer1.Dock = DockStyle.Left;
			this.lblSpacer1.Location = new Point(29, 6);
			this.lblSpacer1.Name = "lblSpacer1";
			this.lblSpacer1.Size = new Size(6, 23);
			this.lblSpacer1.TabIndex = 1;
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.SitePointInfo);
			// 
			// btnExport
			// 
			this.btnExport.Dock = DockStyle.Left;
			this.btnExport.Image = Properties.Resources.Csv16;
			this.btnExport.IsLightweight = true;
			this.btnExport.Location = new Point(35, 6);
			this.btnExport.Margin = new Padding(3, 3, 3, 0);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new Size(23, 23);
			this.btnExport.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnExport, "Export site points by datum...");
			this.btnExport.UseVisualStyleBackColor = false;
			this.btnExport.Click += new EventHandler(this.Export);
			// 
			// chkShowTree
			// 
			this.chkShowTree.Appearance = Appearance.Button;
			this.chkShowTree.Checked = true;
			this.chkShowTree.CheckState = CheckState.Checked;
			this.chkShowTree.Dock = DockStyle.Right;
			this.chkShowTree.Image = Properties.Resources.TreeView16;
			this.chkShowTree.Location = new Point(540, 6);
			this.chkShowTree.Margin = new Padding(3, 0, 0, 0);
			this.chkShowTree.Name = "chkShowTree";
			this.chkShowTree.Size = new Size(23, 23);
			this.chkShowTree.TabIndex = 10;
			this.toolTip.SetToolTip(this.chkShowTree, "Show tree view");
			this.chkShowTree.UseVisualStyleBackColor = false;
			this.chkShowTree.CheckedChanged += new EventHandler(this.OnShowTreeCheckedChanged);
			// 
			// btnReloadList
			// 
			this.btnReloadList.Dock = DockStyle.Left;
			this.btnReloadList.Image = Properties.Resources.Refresh16;
			this.btnReloadList.IsLightweight = true;
			this.btnReloadList.Location = new Point(6, 6);
			this.btnReloadList.Margin = new Padding(3, 3, 3, 0);
			this.btnReloadList.Name = "btnReloadList";
			this.btnReloadList.Size = new Size(23, 23);
			this.btnReloadList.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnReloadList, "Reload from database");
			this.btnReloadList.UseVisualStyleBackColor = false;
			this.btnReloadList.Click += new EventHandler(this.ReloadList);
			// 
			// CtlSitePointList
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlMainSplit);
			this.Controls.Add(this.gridFooter);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlSitePointList";
			this.Size = new Size(800, 600);
			this.pnlTop.ResumeLayout(false);
			this.pnlMainSplit.ResumeLayout(false);
			this.splitTree.Panel1.ResumeLayout(false);
			this.splitTree.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitTree).EndInit();
			this.splitTree.ResumeLayout(false);
			((ISupportInitialize)this.grid).EndInit();
			((ISupportInitialize)this.bindList).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
