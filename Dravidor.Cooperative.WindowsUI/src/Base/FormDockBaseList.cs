/*
 * Shows a list in a dockable window and turns tool bar clicks, grid double-clicks and Enter into
 * calls of the virtual New, Edit and DeleteAsync that subclasses fill in. Every load goes through
 * BindUIAsync, which calls the subclass's LoadAsync. While a load runs, m_isLoading, the disabled
 * tool bar and the grid's loading state hold off further commands. The first load starts in
 * OnShown; later loads follow Delete, Reload and the save and delete notices for ListedType.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI.Base
{
	/// <summary>
	/// Dockable list of business objects with New, Edit, Delete and Reload on a tool bar and on
	/// the grid's context menu; Enter and a double-click edit. The list is loaded when the window
	/// is first shown and again when an object of ListedType is saved or deleted.
	/// </summary>
	public class FormDockBaseList : FormDockBaseOnObjectXyz
	{
		/// <summary>
		/// Set for the whole of a load, so a reload asked for in the meantime returns at once and
		/// is not queued.
		/// </summary>
		private bool m_isLoading;

		protected BindingSource bindList;
		protected Grid grid;
		protected Panel pnlTop;
		protected Panel pnlGrid;
		protected BtnLightweight btnNew;
		protected BtnLightweight btnEdit;
		protected BtnLightweight btnDelete;
		protected BtnLightweight btnReload;
		protected ToolTip toolTip;
		private IContainer components = null;

		public FormDockBaseList()
		{
			InitializeComponent();
			SetGrid(grid);
		}

		/// <summary>
		/// The business object type whose saves and deletes reload the list.
		/// </summary>
		protected virtual Type ListedType => null;

		/// <summary>
		/// Not called by the constructor; a subclass that wants the context menu calls it, giving
		/// the menu the same four buttons and handlers as the tool bar.
		/// </summary>
		protected void SetUpContextMenu()
		{
			grid.SetUpContextMenu(toolTip, btnNew, New, btnEdit, Edit, btnDelete, Delete, btnReload, Reload);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			// BindUIAsync shows load errors itself, so the task is not awaited.
			_ = BindUIAsync();
		}

		/// <summary>
		/// Loads the list again; errors are shown.
		/// </summary>
		public async Task BindUIAsync()
		{
			if (m_isLoading) return;
			m_isLoading = true;
			pnlTop.Enabled = false;
			grid.IsLoading = true;
			try
			{
				await LoadAsync();
				grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			grid.IsLoading = false;
			pnlTop.Enabled = true;
			m_isLoading = false;
		}

		/// <summary>
		/// Fetches the list and binds it to bindList.
		/// </summary>
		protected virtual Task LoadAsync()
		{
			// A completed task that binds nothing, so the base list stays empty.
			return Task.FromResult(false);
		}

		protected virtual void New()
		{
		}

		protected virtual void Edit()
		{
		}

		protected virtual Task DeleteAsync()
		{
			return Task.FromResult(false);
		}

		private void New(object sender, EventArgs e)
		{
			New();
		}

		private void Edit(object sender, EventArgs e)
		{
			Edit();
		}

		private async void Delete(object sender, EventArgs e)
		{
			try
			{
				await DeleteAsync();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			// Reloaded even after a failed delete: the items deleted before the failure are gone.
			await BindUIAsync();
		}

		private async void Reload(object sender, EventArgs e)
		{
			await BindUIAsync();
		}

		private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex is -1 on the column header, so only a left double-click on a row edits.
			if (e.RowIndex >= 0 && e.Button == MouseButtons.Left) Edit();
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			// Enter with Shift, Ctrl or Alt goes on to the grid untouched.
			if (e.KeyCode != Keys.Enter || e.Modifiers != Keys.None) return;
			e.Handled = true;
			Edit();
		}

		public override void OnObjectSaved(object obj)
		{
			var type = ListedType;
			// IsInstanceOfType is false for a null obj, so a null save notice never reloads.
			if (type != null && type.IsInstanceOfType(obj)) _ = BindUIAsync();
		}

		public override void OnObjectDeleted(object sender, Type type, Guid id, object obj)
		{
			var listedType = ListedType;
			// Notices this window raises itself are skipped, because its Delete handler reloads
			// after DeleteAsync anyway; IsAssignableFrom also accepts a deleted subtype of
			// ListedType.
			if (sender != this && listedType != null && type != null && listedType.IsAssignableFrom(type)) _ = BindUIAsync();
		}

		/// <summary>
		/// Closes the windows of the main form (ICloseById) that edit the object of the id.
		/// </summary>
		protected void CloseDockContent(Guid id)
		{
			// Null when the window is not docked in a panel or the panel's form is not an
			// ICloseById, and then nothing is closed.
			var closeById = DockHandler.DockPanel == null ? null : DockHandler.DockPanel.FindForm() as ICloseById;
			if (closeById != null) closeById.Close(id);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// pnlGrid is added before pnlTop, and WinForms docks the last-added control first, so the
		/// top panel takes its 36 pixels and the grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindList = new System.Windows.Forms.BindingSource(this.components);
			this.grid = new Dravidor.Windows.Grid();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.btnNew = new System.Windows.Forms.BtnLightweight();
			this.btnEdit = new System.Windows.Forms.BtnLightweight();
			this.btnDelete = new System.Windows.Forms.BtnLightweight();
			this.btnReload = new System.Windows.Forms.BtnLightweight();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnReload);
			this.pnlTop.Controls.Add(this.btnDelete);
			this.pnlTop.Controls.Add(this.btnEdit);
			this.pnlTop.Controls.Add(this.btnNew);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
			this.pnlTop.Size = new System.Drawing.Size(600, 36);
			this.pnlTop.TabIndex = 0;
			// 
			// btnNew
			// 
			this.btnNew.IsLightweight = true;
			this.btnNew.Location = new System.Drawing.Point(12, 6);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(60, 23);
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "New";
			this.toolTip.SetToolTip(this.btnNew, "New");
			this.btnNew.Click += new System.EventHandler(this.New);
			// 
			// btnEdit
			// 
			this.btnEdit.IsLightweight = true;
			this.btnEdit.Location = new System.Drawing.Point(78, 6);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(60, 23);
			this.btnEdit.TabIndex = 1;
			this.btnEdit.Text = "Edit";
			this.toolTip.SetToolTip(this.btnEdit, "Edit");
			this.btnEdit.Click += new System.EventHandler(this.Edit);
			// 
			// btnDelete
			// 
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new System.Drawing.Point(144, 6);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 23);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Delete";
			this.toolTip.SetToolTip(this.btnDelete, "Delete");
			this.btnDelete.Click += new System.EventHandler(this.Delete);
			// 
			// btnReload
			// 
			this.btnReload.IsLightweight = true;
			this.btnReload.Location = new System.Drawing.Point(210, 6);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size(60, 23);
			this.btnReload.TabIndex = 3;
			this.btnReload.Text = "Reload";
			this.toolTip.SetToolTip(this.btnReload, "Reload");
			this.btnReload.Click += new System.EventHandler(this.Reload);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
			this.pnlGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
			// 
			// FormDockBaseList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 450);
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlTop);
			this.Name = "FormDockBaseList";
			this.Text = "FormDockBaseList";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
