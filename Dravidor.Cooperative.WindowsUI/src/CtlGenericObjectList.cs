/*
 * Lists a project's generic objects by name and generic class and hands new, edit and
 * several-at-once editing to GenericDataUI.Instance. BindUIAsync must run first. It records the
 * project id that New, Edit several, Delete and Reload use, and it fills GenericObjectList; once
 * that is non-null, OnObjectSaved reloads the list.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// The generic objects of a project, with New, Edit, Delete, Edit several (the objects of one
	/// generic class side by side) and Reload; the editors open where GenericDataUI.Instance keeps
	/// them. The list is loaded again when a generic object is saved.
	/// </summary>
	public class CtlGenericObjectList : UserControlBaseOnObjectXyz
	{
		/// <summary>
		/// Guid.Empty until BindUIAsync is first called.
		/// </summary>
		private Guid m_projectId;

		public BindingSource bindList;
		private Panel pnlTop;
		private BtnLightweight btnNew;
		private BtnLightweight btnEdit;
		private BtnLightweight btnEditSeveral;
		private BtnLightweight btnDelete;
		private BtnLightweight btnReload;
		private Grid grid;
		private ToolTip toolTip;
		private IContainer components = null;

		public CtlGenericObjectList()
		{
			InitializeComponent();
			grid.BeginInit();
			grid.AddTextBoxColumn(GenericObjectInfo.NameProperty);
			grid.AddTextBoxColumn(GenericObjectInfo.GenericClassNameProperty);
			grid.AddBlankFillColumn();
			grid.AutoGenerateColumns = false;
			// AutoGenerateColumns is turned off before DataSource is set, so only the two columns
			// and the filler appear.
			grid.DataSource = bindList;
			grid.EndInit();
			grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
			SetGrid(grid);
		}

		public override string HelpKeyword => "generic-object";

		/// <summary>
		/// Null until the list has been loaded.
		/// </summary>
		public GenericObjectList GenericObjectList { get; private set; }

		/// <summary>
		/// Null when nothing is current, for example when the list is empty or not yet loaded.
		/// </summary>
		private GenericObjectInfo CurrentInfo => bindList.Current as GenericObjectInfo;

		public async Task BindUIAsync(Guid projectId)
		{
			m_projectId = projectId;
			pnlTop.Enabled = false;
			grid.IsLoading = true;
			try
			{
				// On failure the previous list and binding stay as they were.
				GenericObjectList = await GenericObjectList.GetListByProjectAsync(projectId);
				bindList.DataSource = GenericObjectList;
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			grid.IsLoading = false;
			pnlTop.Enabled = true;
		}

		private void New(object sender, EventArgs e)
		{
			// Nothing is reloaded here; a saved new object reaches the list through OnObjectSaved.
			GenericDataUI.Instance.NewGenericObject((int)GenericObjectType.Project, m_projectId);
		}

		private void Edit()
		{
			var info = CurrentInfo;
			if (info != null) GenericDataUI.Instance.EditGenericObject(info.Id, info.Type);
		}

		private void Edit(object sender, EventArgs e)
		{
			Edit();
		}

		private async void EditSeveral(object sender, EventArgs e)
		{
			await GenericDataUI.Instance.ShowMultipleGenericObjectsEditorAsync(m_projectId);
			// Reloaded once the editor's task completes, whatever it changed.
			await BindUIAsync(m_projectId);
		}

		private async void Delete(object sender, EventArgs e)
		{
			var items = grid.GetSelectedDataBoundItems<GenericObjectInfo>(true);
			if (!UIHelper.ShowConfirmDeleteMessageBox(items)) return;
			try
			{
				foreach (var item in items)
				{
					// Deleted one at a time, and each deletion is announced at once. If a later
					// one fails, the earlier ones are already gone and reported, the rest are
					// skipped, and the list is reloaded below.
					await GenericObjectBase.DeleteGenericObjectAsync(item.Id, item.Type);
					ObjectEventHelper.Instance.OnObjectDeleted(this, typeof(IGenericObject), item.Id);
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			await BindUIAsync(m_projectId);
		}

		private async void Reload(object sender, EventArgs e)
		{
			await BindUIAsync(m_projectId);
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex -1 is the header row; only a left double-click on a row edits.
			if (e.RowIndex >= 0 && e.Button == MouseButtons.Left) Edit();
		}

		public override void OnObjectSaved(object obj)
		{
			// GenericObjectList stays null until the first successful load, so saves are ignored
			// until then.
			if (obj is IGenericObject && GenericObjectList != null) _ = BindUIAsync(m_projectId);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// grid is added before pnlTop so the top panel is docked first and the grid fills the
		/// space below it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnNew = new System.Windows.Forms.BtnLightweight();
			this.btnEdit = new System.Windows.Forms.BtnLightweight();
			this.btnEditSeveral = new System.Windows.Forms.BtnLightweight();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.btnReload = new System.Windows.Forms.BtnLightweight();
			this.grid = new Dravidor.Windows.Grid();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(Dravidor.Cooperative.Business.GenericObjectList);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnReload);
			this.pnlTop.Controls.Add(this.btnDelete);
			this.pnlTop.Controls.Add(this.btnEditSeveral);
			this.pnlTop.Controls.Add(this.btnEdit);
			this.pnlTop.Controls.Add(this.btnNew);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(500, 32);
			this.pnlTop.TabIndex = 0;
			// 
			// btnNew
			// 
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(0, 3);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(60, 23);
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "New";
			this.toolTip.SetToolTip(this.btnNew, "New generic object");
			this.btnNew.Click += new System.EventHandler(this.New);
			// 
			// btnEdit
			// 
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new System.Drawing.Point(66, 3);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(60, 23);
			this.btnEdit.TabIndex = 1;
			this.btnEdit.Text = "Edit";
			this.toolTip.SetToolTip(this.btnEdit, "Edit generic object");
			this.btnEdit.Click += new System.EventHandler(this.Edit);
			// 
			// btnEditSeveral
			// 
			this.btnEditSeveral.IsLightweight = true;
			this.btnEditSeveral.Location = new System.Drawing.Point(132, 3);
			this.btnEditSeveral.Name = "btnEditSeveral";
			this.btnEditSeveral.Size = new System.Drawing.Size(90, 23);
			this.btnEditSeveral.TabIndex = 2;
			this.btnEditSeveral.Text = "Edit several";
			this.toolTip.SetToolTip(this.btnEditSeveral, "Edit the objects of a generic class together");
			this.btnEditSeveral.Click += new System.EventHandler(this.EditSeveral);
			// 
			// btnDelete
			// 
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(228, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 23);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete";
			this.toolTip.SetToolTip(this.btnDelete, "Delete generic object");
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// btnReload
			// 
			this.btnReload.IsLightweight = true;
			this.btnReload.Location = new System.Drawing.Point(294, 3);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size(60, 23);
			this.btnReload.TabIndex = 4;
			this.btnReload.Text = "Reload";
			this.toolTip.SetToolTip(this.btnReload, "Reload");
			this.btnReload.Click += new System.EventHandler(this.Reload);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 1;
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			// 
			// CtlGenericObjectList
			// 
			this.Controls.Add(this.grid);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlGenericObjectList";
			this.Size = new System.Drawing.Size(500, 400);
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
