/*
 * Shows plot settings in a read-only grid and lets the user create, edit, delete and refresh them.
 * Each change ends by calling BindUI, which reloads the whole list from the business layer. It
 * rebinds the list to the grid and search box through the single BindingSource, so single rows are
 * never patched in place. Edit loads the full editable object by the selected row's Id and opens
 * it in a modal edit form. The list reloads only when that form returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class FormPlotSettingList : FormBase
	{
		private BindingSource bindList;
		private Grid grid;
		public ContextMenuStrip menuGrid;
		private ToolStripMenuItem menuNew;
		private ToolStripMenuItem menuEdit;
		private ToolStripMenuItem menuDelete;
		private Panel pnlGrid;
		private Panel pnlTop;
		private ToolStripMenuItem menuRefresh;
		private BtnLightweight btnRefresh;
		private SearchBox searchBox;
		private BtnLightweight btnNew;
		private BtnLightweight btnDelete;
		private BtnLightweight btnEdit;
		private ToolTip toolTip;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewCheckBoxColumn colPlotToFile;
		private IContainer components = null;

		public FormPlotSettingList()
		{
			InitializeComponent();

			SetGrid(grid);
			BindUI();
		}

		public override string HelpKeyword { get { return "plot-settings"; } }

		private void BindUI()
		{
			PlotSettingList list;
			// On failure the error is shown and the binding source is set to a type rather than an
			// instance, so it holds no rows instead of the previous data.
			try { list = PlotSettingList.GetList(false, true, true); }
			catch (Exception ex)
			{
				UIHelper.ShowLoadFailedMessage(StringsCtb.PlotSettings, ex);
				bindList.DataSource = typeof(PlotSettingList);
				return;
			}

			bindList.BindUI<PlotSettingInfo>(list, PlotSettingInfo.NameProperty, grid, searchBox, null, null, null);
		}

		private PlotSettingInfo Current
		{
			// This is null when no row is selected or the list is empty, and Edit and Delete stop
			// there.
			get { return bindList.Current == null ? null : (PlotSettingInfo)bindList.Current; }
		}

		private void Edit()
		{
			PlotSettingInfo item = Current;
			if (item == null) return;

			PlotSetting row = null;
			// A failed load only shows the message and leaves row null, so no form opens.
			try { row = PlotSetting.GetPlotSetting(item.Id); }
			catch (Exception ex) { UIHelper.ShowLoadFailedMessage(StringsCtb.PlotSetting, ex); }

			if (row == null) return;

			var form = new FormPlotSettingEdit(row);
			if (form.ShowDialog() != DialogResult.OK) return;
			BindUI();
		}

		private void Delete()
		{
			PlotSettingInfo item = Current;
			if (item == null) return;

			if (!UIHelper.ShowConfirmDeleteMessageBox(StringsCtb.PlotSetting, item)) return;

			// The list reloads even when the delete throws, so the grid shows what the store still
			// holds.
			try { PlotSetting.DeletePlotSetting(item.Id); }
			catch (Exception ex) { FormMessage.ShowError(ex); }

			BindUI();
		}

		private void New(object sender, EventArgs e)
		{
			// A new object goes through the same modal edit form as an existing one.
			PlotSetting row = PlotSetting.NewPlotSetting();
			var form = new FormPlotSettingEdit(row);
			if (form.ShowDialog() != DialogResult.OK) return;
			BindUI();
		}

		private void Edit(object sender, EventArgs e) { Edit(); }

		private void Delete(object sender, EventArgs e) { Delete(); }

		private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double-click on the column header gives RowIndex -1 and must not open the editor.
			if (e.RowIndex < 0) return;
			Edit();
		}

		private void Close(object sender, EventArgs e) { Close(); }

		private void Refresh(object sender, EventArgs e) { BindUI(); }

		protected override void Dispose(bool disposing)
		{
			// components owns the context menu, the binding source and the tooltip.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			grid = new Grid();
			colName = new DataGridViewTextBoxColumn();
			colPlotToFile = new DataGridViewCheckBoxColumn();
			menuGrid = new ContextMenuStrip(components);
			menuNew = new ToolStripMenuItem();
			menuEdit = new ToolStripMenuItem();
			menuDelete = new ToolStripMenuItem();
			menuRefresh = new ToolStripMenuItem();
			bindList = new BindingSource(components);
			pnlGrid = new Panel();
			pnlTop = new Panel();
			btnRefresh = new BtnLightweight();
			searchBox = new SearchBox();
			btnNew = new BtnLightweight();
			btnDelete = new BtnLightweight();
			btnEdit = new BtnLightweight();
			toolTip = new ToolTip(components);
			var toolStripSeparator2 = new ToolStripSeparator();
			((ISupportInitialize)grid).BeginInit();
			menuGrid.SuspendLayout();
			((ISupportInitialize)bindList).BeginInit();
			pnlGrid.SuspendLayout();
			pnlTop.SuspendLayout();
			SuspendLayout();
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(110, 6);
			// 
			// grid
			// 
			grid.AutoGenerateColumns = false;
			grid.Columns.AddRange(new DataGridViewColumn[] { colName, colPlotToFile });
			grid.ContextMenuStrip = menuGrid;
			grid.DataSource = bindList;
			grid.Dock = DockStyle.Fill;
			grid.Location = new Point(12, 3);
			grid.Name = "grid";
			grid.Size = new Size(760, 511);
			grid.TabIndex = 0;
			grid.CellDoubleClick += OnGridCellDoubleClick;
			// 
			// colName
			// 
			colName.DataPropertyName = "Name";
			colName.HeaderText = "Name";
			colName.Name = "colName";
			colName.ReadOnly = true;
			colName.ToolTipText = "Name";
			colName.Width = 250;
			// 
			// colPlotToFile
			// 
			colPlotToFile.DataPropertyName = "PlotToFile";
			colPlotToFile.HeaderText = "Plot to file";
			colPlotToFile.Name = "colPlotToFile";
			colPlotToFile.ReadOnly = true;
			colPlotToFile.SortMode = DataGridViewColumnSortMode.Automatic;
			colPlotToFile.Width = 150;
			// 
			// menuGrid
			// 
			menuGrid.Items.AddRange(new ToolStripItem[] { menuNew, menuEdit, menuDelete, toolStripSeparator2, menuRefresh });
			menuGrid.Name = "menuGrid";
			menuGrid.Size = new Size(114, 98);
			// 
			// menuNew
			// 
			menuNew.Image = Properties.Resources.New16;
			menuNew.Name = "menuNew";
			menuNew.Size = new Size(113, 22);
			menuNew.Text = "&New";
			menuNew.Click += New;
			// 
			// menuEdit
			// 
			menuEdit.Image = Properties.Resources.Edit16;
			menuEdit.Name = "menuEdit";
			menuEdit.Size = new Size(113, 22);
			menuEdit.Text = "&Edit";
			menuEdit.Click += Edit;
			// 
			// menuDelete
			// 
			menuDelete.Image = Properties.Resources.Delete16;
			menuDelete.Name = "menuDelete";
			menuDelete.Size = new Size(113, 22);
			menuDelete.Text = "&Delete";
			menuDelete.Click += Delete;
			// 
			// menuRefresh
			// 
			menuRefresh.Image = Properties.Resources.Refresh16;
			menuRefresh.Name = "menuRefresh";
			menuRefresh.Size = new Size(113, 22);
			menuRefresh.Text = "&Refresh";
			menuRefresh.Click += Refresh;
			// 
			// bindList
			// 
			bindList.DataSource = typeof(PlotSettingInfo);
			// 
			// pnlGrid
			// 
			pnlGrid.Controls.Add(grid);
			pnlGrid.Dock = DockStyle.Fill;
			pnlGrid.Location = new Point(0, 35);
			pnlGrid.Name = "pnlGrid";
			pnlGrid.Padding = new Padding(12, 3, 12, 12);
			pnlGrid.Size = new Size(784, 526);
			pnlGrid.TabIndex = 1;
			// 
			// pnlTop
			// 
			pnlTop.Controls.Add(btnRefresh);
			pnlTop.Controls.Add(searchBox);
			pnlTop.Controls.Add(btnNew);
			pnlTop.Controls.Add(btnDelete);
			pnlTop.Controls.Add(btnEdit);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Size = new Size(784, 35);
			pnlTop.TabIndex = 0;
			// 
			// btnRefresh
			// 
			btnRefresh.Image = Properties.Resources.Refresh16;
			btnRefresh.IsLightweight = true;
			btnRefresh.Location = new Point(87, 12);
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Size = new Size(23, 23);
			btnRefresh.TabIndex = 3;
			toolTip.SetToolTip(btnRefresh, "Refresh");
			btnRefresh.UseVisualStyleBackColor = true;
			btnRefresh.Click += Refresh;
			// 
			// searchBox
			// 
			searchBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			searchBox.BackColor = Color.Transparent;
			searchBox.Font = new Font("Segoe UI", 9F);
			searchBox.Location = new Point(542, 12);
			searchBox.MinimumSize = new Size(230, 23);
			searchBox.Name = "searchBox";
			searchBox.Size = new Size(230, 23);
			searchBox.TabIndex = 4;
			// 
			// btnNew
			// 
			btnNew.Image = Properties.Resources.New16;
			btnNew.IsLightweight = true;
			btnNew.Location = new Point(12, 12);
			btnNew.Margin = new Padding(3, 3, 0, 3);
			btnNew.Name = "btnNew";
			btnNew.Size = new Size(23, 23);
			btnNew.TabIndex = 0;
			toolTip.SetToolTip(btnNew, "New");
			btnNew.UseVisualStyleBackColor = true;
			btnNew.Click += New;
			// 
			// btnDelete
			// 
			btnDelete.Image = Properties.Resources.Delete16;
			btnDelete.IsLightweight = true;
			btnDelete.Location = new Point(58, 12);
			btnDelete.Margin = new Padding(0, 3, 3, 3);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new Size(23, 23);
			btnDelete.TabIndex = 2;
			toolTip.SetToolTip(btnDelete, "Delete");
			btnDelete.UseVisualStyleBackColor = true;
			btnDelete.Click += Delete;
			// 
			// btnEdit
			// 
			btnEdit.Image = Properties.Resources.Edit16;
			btnEdit.IsLightweight = true;
			btnEdit.Location = new Point(35, 12);
			btnEdit.Margin = new Padding(0, 3, 0, 3);
			btnEdit.Name = "btnEdit";
			btnEdit.Size = new Size(23, 23);
			btnEdit.TabIndex = 1;
			toolTip.SetToolTip(btnEdit, "Edit");
			btnEdit.UseVisualStyleBackColor = true;
			btnEdit.Click += Edit;
			// 
			// FormPlotSettingList
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			ClientSize = new Size(784, 561);
			Controls.Add(pnlGrid);
			Controls.Add(pnlTop);
			MinimumSize = new Size(640, 400);
			Name = "FormPlotSettingList";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Plot Settings";
			((ISupportInitialize)grid).EndInit();
			menuGrid.ResumeLayout(false);
			((ISupportInitialize)bindList).EndInit();
			pnlGrid.ResumeLayout(false);
			pnlTop.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
