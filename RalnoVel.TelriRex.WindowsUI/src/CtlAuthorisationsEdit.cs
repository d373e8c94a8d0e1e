/*
 * Provides a user control with add and remove buttons above a grid bound through
 * bindAuthorisations. The grid's columns are built in code after the designer setup. Add opens
 * FormRoleSelect, adds only the roles not yet present and refreshes the bindings, and Remove
 * deletes the selected grid rows. The host calls SetUpGridColumns to show or hide the Create
 * column and, when no IAuthorisations is bound yet, to bind the type T so the grid has its column
 * schema.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// The authorisations of a project, document collection or email box: a row per role with
	/// what the role may view, create, edit and delete. Roles are added from the role list and
	/// removed. The host binds bindAuthorisations to the authorisations (IAuthorisations).
	/// </summary>
	public class CtlAuthorisationsEdit : UserControlBase
	{
		public BindingSource bindAuthorisations;
		private Grid grid;
		private Panel pnlTop;
		private BtnLightweight btnAdd;
		private BtnLightweight btnRemove;
		private ToolTip toolTip;
		private DataGridViewCheckBoxColumn colCanCreate;
		private IContainer components = null;

		public CtlAuthorisationsEdit()
		{
			InitializeComponent();
			// SetUpColumns runs after InitializeComponent because it uses the grid and
			// bindAuthorisations, which are created there.
			SetUpColumns();
		}

		/// <summary>
		/// The authorisations of T; showCanCreate shows whether a role may add (documents,
		/// emails).
		/// </summary>
		public void SetUpGridColumns<T>(bool showCanCreate) where T : IAuthorisation
		{
			colCanCreate.Visible = showCanCreate;
			// Binding typeof(T) gives the grid T's properties without any data. An IAuthorisations
			// list that is already bound is never replaced.
			if (!(bindAuthorisations.DataSource is IAuthorisations))
				bindAuthorisations.DataSource = typeof(T);
		}

		private IAuthorisations Authorisations => bindAuthorisations.DataSource as IAuthorisations;

		private void Add(object sender, EventArgs e)
		{
			var authorisations = Authorisations;
			// Does nothing until the host has bound an IAuthorisations list.
			if (authorisations == null) return;
			var form = new FormRoleSelect(true, authorisations.GetRoleIds());
			if (form.ShowDialog(this) != DialogResult.OK) return;
			// The role ids are read again after the dialog closes, and roles already in the list
			// are skipped.
			var existing = authorisations.GetRoleIds();
			foreach (var role in form.SelectedRoleInfos)
				if (Array.IndexOf(existing, role.Id) < 0) authorisations.AddNew(role);
			// ResetBindings(false) tells the grid that the list changed while its schema did not.
			bindAuthorisations.ResetBindings(false);
		}

		private void Remove(object sender, EventArgs e)
		{
			if (Authorisations == null) return;
			bindAuthorisations.RemoveSelectedRows(grid, false);
		}

		/// <summary>
		/// The columns are the properties of AuthorisationBase, by name.
		/// </summary>
		private void SetUpColumns()
		{
			((ISupportInitialize)grid).BeginInit();
			// AutoGenerateColumns is off so that only the five columns below appear. Their
			// DataPropertyName values must match the item properties by name.
			grid.AutoGenerateColumns = false;
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "RoleName", HeaderText = StringsCtb.Role, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
			grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "CanView", HeaderText = "View", Width = 60 });
			colCanCreate = new DataGridViewCheckBoxColumn { DataPropertyName = "CanCreate", HeaderText = "Create", Width = 60 };
			grid.Columns.Add(colCanCreate);
			grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "CanEdit", HeaderText = "Edit", Width = 60 });
			grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "CanDelete", HeaderText = "Delete", Width = 60 });
			// The grid is bound only after its columns exist.
			grid.DataSource = bindAuthorisations;
			((ISupportInitialize)grid).EndInit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.pnlTop = new Panel();
			this.btnAdd = new BtnLightweight();
			this.btnRemove = new BtnLightweight();
			this.grid = new Grid();
			this.bindAuthorisations = new BindingSource(this.components);
			this.toolTip = new ToolTip(this.components);
			this.pnlTop.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			((ISupportInitialize)(this.bindAuthorisations)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnRemove);
			this.pnlTop.Controls.Add(this.btnAdd);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(6, 6, 6, 0);
			this.pnlTop.Size = new Size(600, 29);
			this.pnlTop.TabIndex = 0;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = DockStyle.Left;
			this.btnAdd.Image = Resources.Plus16;
			this.btnAdd.IsLightweight = true;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(23, 23);
			this.btnAdd.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAdd, "Add roles");
			this.btnAdd.UseVisualStyleBackColor = false;
			this.btnAdd.Click += this.Add;
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = DockStyle.Left;
			this.btnRemove.Image = Resources.Minus16;
			this.btnRemove.IsLightweight = true;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(23, 23);
			this.btnRemove.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnRemove, "Remove selected roles");
			this.btnRemove.UseVisualStyleBackColor = false;
			this.btnRemove.Click += this.Remove;
			// 
			// grid
			// 
			this.grid.Dock = DockStyle.Fill;
			this.grid.DoNotLoadSettings = true;
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = false;
			this.grid.TabIndex = 1;
			// 
			// CtlAuthorisationsEdit
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grid);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlAuthorisationsEdit";
			this.Size = new Size(600, 300);
			this.pnlTop.ResumeLayout(false);
			((ISupportInitialize)(this.grid)).EndInit();
			((ISupportInitialize)(this.bindAuthorisations)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
