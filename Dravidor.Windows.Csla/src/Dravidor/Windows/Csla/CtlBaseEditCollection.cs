/*
 * Provides a list editor made of a button bar, a grid panel and an edit panel, all driven by one
 * BindingSource. SetBindingSource stores the source and hooks its CurrentChanged, whose handler
 * enables the edit panel and buttons from the item count and then calls the subclass hook.
 * BindUISortOrderList then supplies the sort-order list and the sorted view that move and sort
 * work on. It reads bindList, so SetBindingSource must run first. Add, delete, move and sort all
 * act through bindList and restore the selection afterwards, and SetUpContextMenu offers the same
 * actions in a grid's context menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Csla;
using Csla.Core;
using Csla.Windows;
using Dravidor.Business.Csla;
using Dravidor.Business;

namespace Dravidor.Windows.Csla
{
	/// <summary>
	/// Base control for editing a collection: a button bar (add, delete, move, sort), a grid panel,
	/// and an edit panel that is enabled only while the list has items.
	/// </summary>
	public class CtlBaseEditCollection : Dravidor.Windows.Base.UserControlBase
	{
		public BindingSource bindList = null;

		private ToolTip toolTip;
		private Panel pnlTop;
		private BtnLightweight btnMoveDown;
		private BtnLightweight btnMoveUp;
		private BtnLightweight btnAddNew;
		private BtnLightweight btnDelete;
		protected Panel pnlEdit;
		protected Panel pnlGrid;
		private BtnLightweight btnSortAscending;
		private BtnLightweight btnSortDescending;
		private Panel pnlButtonsSortOrder;
		private Panel pnlButtonsNewDelete;
        protected ErrorProvider epDrawingTypes;
        protected Panel pnlTopFill;

		/// <summary>
		/// True only while Delete's RemoveCurrent runs; the CurrentChanged handler reads it to
		/// leave btnDelete alone.
		/// </summary>
		private bool m_isDeleting = false;
		private IContainer components = null;

		public ISortOrderList ISortOrderList { get; set; }
		public ISortable Sorted { get; set; }

		public CtlBaseEditCollection()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run before any button is used, because the handlers read bindList without a null
		/// check.
		/// </summary>
		public virtual void SetBindingSource(BindingSource bindingSource)
		{
			bindList = bindingSource;
			// Until the first CurrentChanged, the designer defaults apply: only Add is enabled and
			// the edit panel is disabled.
			bindList.CurrentChanged += new EventHandler(OnBindListCurrentChanged);
			epDrawingTypes.DataSource = bindList;
		}

		#region Bind UI

		/// <summary>
		/// Move up and down call ISortOrderList and Sorted without a null check, so this must be
		/// called before those buttons are used.
		/// </summary>
		public SortableBindingList<C> BindUISortOrderList<T, C>(SortOrderListBase<T, C> sortOrderList)
			where T : SortOrderListBase<T, C>
			where C : SortOrderBusinessBase<C>
		{
			// Reads bindList, so it fails if SetBindingSource has not run yet.
			SortableBindingList<C> sorted = bindList.BindUISortOrderList(sortOrderList);
			ISortOrderList = sortOrderList;
			Sorted = sorted;
			return sorted;
		}

		#endregion BindUI

		#region New, Delete, Move up/down, Sort asc/desc

		private void AddNew(object sender, EventArgs e)
		{
			AddNew();
		}

		protected virtual void AddNew()
		{
			// Mono's AddNew leaves the current item where it was and raises no CurrentChanged for a
			// list's first item (Windows' makes the new item current), so both are done here.
			bindList.SetPosition(bindList.AddNew());
			OnBindListCurrentChanged(bindList, EventArgs.Empty);
			// Runs after the handler above has enabled pnlEdit for the now non-empty list, since a
			// disabled panel could not take focus.
			pnlEdit.Focus();
			// Called last, when the new item is current and the panel is enabled.
			AfterAddNew();
		}

		protected virtual void AfterAddNew() { }

		private void Delete(object sender, EventArgs e)
		{
			Delete();
		}

		protected virtual void Delete()
		{
			// On an empty list nothing is removed, m_isDeleting is never set and btnDelete keeps
			// its state.
			if (bindList.Count == 0) return;
			try
			{
				// While RemoveCurrent raises CurrentChanged, the handler leaves btnDelete alone.
				// The finally block then sets it once from the final count, even if the removal
				// throws.
				m_isDeleting = true;
				bindList.RemoveCurrent();
			}
			finally
			{
				m_isDeleting = false;
				btnDelete.Enabled = bindList.Count > 0;
			}
		}

		private void OnBindListCurrentChanged(object sender, EventArgs e)
		{
			// With no items, the edit panel and Delete are disabled. Move and sort need at least
			// two items to have any effect.
			bool enabled = bindList.Count > 0;
			pnlEdit.Enabled = enabled;
			if (!m_isDeleting)
				btnDelete.Enabled = enabled;

			// For example, with one item Delete and the edit panel are enabled but all four move
			// and sort buttons are disabled; with zero items everything but Add is off.
			bool multiple = bindList.Count > 1;
			btnMoveUp.Enabled = multiple;
			btnMoveDown.Enabled = multiple;
			btnSortAscending.Enabled = multiple;
			btnSortDescending.Enabled = multiple;

			// Runs after the base states are set, so an override can change them.
			OnBindListCurrentChanged();
		}

		protected virtual void OnBindListCurrentChanged()
		{
		}

		private ISortOrder Current
		{
			// Null when there is no current item or it does not implement ISortOrder; MoveUp and
			// MoveDown then do nothing.
			get { return bindList.Current as ISortOrder; }
		}

		private void MoveUp(object sender, EventArgs e)
		{
			ISortOrder current = Current;
			if (current == null) return;
			ISortOrderList.MoveUp(current);
			SortAndReposition(current);
		}

		private void MoveDown(object sender, EventArgs e)
		{
			ISortOrder current = Current;
			if (current == null) return;
			ISortOrderList.MoveDown(current);
			SortAndReposition(current);
		}

		/// <summary>
		/// The sort order has changed, so the view is re-sorted and the selection is put back on
		/// the same item, which may now sit at a new index.
		/// </summary>
		private void SortAndReposition(ISortOrder current)
		{
			Sorted.RefreshSort();
			bindList.SetPosition(current);
		}

		private void SortAscending(object sender, EventArgs e)
		{
			Sort(true);
		}

		private void SortDescending(object sender, EventArgs e)
		{
			Sort(false);
		}

		protected void Sort(bool ascending)
		{
			// Without a bound sort-order list the sort buttons do nothing.
			if (ISortOrderList == null) return;
			// Captured before sorting so the same item is still selected afterwards.
			ISortOrder current = Current;
			if (ascending) ISortOrderList.SortAscending(); else ISortOrderList.SortDescending();
			RefreshSort();
			// With no current item, the position left by RefreshSort stands.
			if (current != null)
				bindList.SetPosition(current);
		}

		protected void RefreshSort()
		{
			Sorted.RefreshSort();
		}

		#endregion New, Delete, Move up/down, Sort asc/desc

		protected void SetUpContextMenu(DataGridView grid)
		{
			var menu = new ContextMenuStrip();
			ToolStripItemCollection items = menu.Items;

			// Each entry gets the same handler as its button's Click, so the menu and the buttons
			// run the same code.
			items.Add(btnAddNew, toolTip, AddNew);
			items.Add(btnDelete, toolTip, Delete);
			// Move and sort entries are offered only when their buttons are visible.
			if (pnlButtonsSortOrder.Visible)
			{
				// The text "-" adds a ToolStripSeparator.
				items.Add("-");
				items.Add(btnMoveUp, toolTip, MoveUp);
				items.Add(btnMoveDown, toolTip, MoveDown);
				items.Add("-");
				items.Add(btnSortAscending, toolTip, SortAscending);
				items.Add(btnSortDescending, toolTip, SortDescending);
			}
			// With a null grid, the menu is built but not attached.
			if (grid != null)
				grid.ContextMenuStrip = menu;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// The container owns the tooltip and the error provider, so both are disposed with
				// the control.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The panels are added fill first, so the docked top and bottom panels take their space
		/// before pnlGrid fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.toolTip = new ToolTip(this.components);
			this.btnMoveDown = new BtnLightweight();
			this.btnMoveUp = new BtnLightweight();
			this.btnAddNew = new BtnLightweight();
			this.btnDelete = new BtnLightweight();
			this.btnSortAscending = new BtnLightweight();
			this.btnSortDescending = new BtnLightweight();
			this.pnlTop = new Panel();
			this.pnlButtonsSortOrder = new Panel();
			this.pnlButtonsNewDelete = new Panel();
			this.pnlEdit = new Panel();
			this.pnlGrid = new Panel();
			this.epDrawingTypes = new ErrorProvider(this.components);
			this.pnlTopFill = new Panel();
			this.pnlTop.SuspendLayout();
			this.pnlButtonsSortOrder.SuspendLayout();
			this.pnlButtonsNewDelete.SuspendLayout();
			((ISupportInitialize)(this.epDrawingTypes)).BeginInit();
			this.SuspendLayout();
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Enabled = false;
			this.btnMoveDown.Image = Properties.Resources.ArrowDown16;
			this.btnMoveDown.IsLightweight = true;
			this.btnMoveDown.Location = new Point(23, 0);
			this.btnMoveDown.Margin = new Padding(0, 3, 3, 0);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new Size(23, 23);
			this.btnMoveDown.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnMoveDown, "Move down");
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new EventHandler(this.MoveDown);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Enabled = false;
			this.btnMoveUp.Image = Properties.Resources.ArrowUp16;
			this.btnMoveUp.IsLightweight = true;
			this.btnMoveUp.Location = new Point(0, 0);
			this.btnMoveUp.Margin = new Padding(3, 3, 0, 0);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new Size(23, 23);
			this.btnMoveUp.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnMoveUp, "Move up");
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new EventHandler(this.MoveUp);
			// 
			// btnAddNew
			// 
			this.btnAddNew.Image = Properties.Resources.Plus16;
			this.btnAddNew.IsLightweight = true;
			this.btnAddNew.Location = new Point(0, 0);
			this.btnAddNew.Margin = new Padding(3, 3, 0, 0);
			this.btnAddNew.Name = "btnAddNew";
			this.btnAddNew.Size = new Size(23, 23);
			this.btnAddNew.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAddNew, "Add new");
			this.btnAddNew.UseVisualStyleBackColor = true;
			this.btnAddNew.Click += new EventHandler(this.AddNew);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Image = Properties.Resources.Delete16;
			this.btnDelete.IsLightweight = true;
			this.btnDelete.Location = new Point(23, 0);
			this.btnDelete.Margin = new Padding(0, 3, 3, 0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(23, 23);
			this.btnDelete.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnDelete, "Delete");
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.Delete);
			// 
			// btnSortAscending
			// 
			this.btnSortAscending.Enabled = false;
			this.btnSortAscending.Image = Properties.Resources.SortAscending16;
			this.btnSortAscending.IsLightweight = true;
			this.btnSortAscending.Location = new Point(52, 0);
			this.btnSortAscending.Margin = new Padding(3, 3, 0, 0);
			this.btnSortAscending.Name = "btnSortAscending";
			this.btnSortAscending.Size = new Size(23, 23);
			this.btnSortAscending.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnSortAscending, "Sort A to Z");
			this.btnSortAscending.UseVisualStyleBackColor = true;
			this.btnSortAscending.Click += new EventHandler(this.SortAscending);
			// 
			// btnSortDescending
			// 
			this.btnSortDescending.Enabled = false;
			this.btnSortDescending.Image = Properties.Resources.SortDescending16;
			this.btnSortDescending.IsLightweight = true;
			this.btnSortDescending.Location = new Point(75, 0);
			this.btnSortDescending.Margin = new Padding(0, 3, 3, 0);
			this.btnSortDescending.Name = "btnSortDescending";
			this.btnSortDescending.Size = new Size(23, 23);
			this.btnSortDescending.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnSortDescending, "Sort Z to A");
			this.btnSortDescending.UseVisualStyleBackColor = true;
			this.btnSortDescending.Click += new EventHandler(this.SortDescending);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTopFill);
			this.pnlTop.Controls.Add(this.pnlButtonsSortOrder);
			this.pnlTop.Controls.Add(this.pnlButtonsNewDelete);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new Padding(6, 6, 6, 3);
			this.pnlTop.Size = new Size(600, 32);
			this.pnlTop.TabIndex = 0;
			// 
			// pnlButtonsSortOrder
			// 
			this.pnlButtonsSortOrder.Controls.Add(this.btnMoveUp);
			this.pnlButtonsSortOrder.Controls.Add(this.btnMoveDown);
			this.pnlButtonsSortOrder.Controls.Add(this.btnSortDescending);
			this.pnlButtonsSortOrder.Controls.Add(this.btnSortAscending);
			this.pnlButtonsSortOrder.Dock = DockStyle.Left;
			this.pnlButtonsSortOrder.Location = new Point(58, 6);
			this.pnlButtonsSortOrder.Name = "pnlButtonsSortOrder";
			this.pnlButtonsSortOrder.Size = new Size(104, 23);
			this.pnlButtonsSortOrder.TabIndex = 1;
			// 
			// pnlButtonsNewDelete
			// 
			this.pnlButtonsNewDelete.Controls.Add(this.btnAddNew);
			this.pnlButtonsNewDelete.Controls.Add(this.btnDelete);
			this.pnlButtonsNewDelete.Dock = DockStyle.Left;
			this.pnlButtonsNewDelete.Location = new Point(6, 6);
			this.pnlButtonsNewDelete.Name = "pnlButtonsNewDelete";
			this.pnlButtonsNewDelete.Size = new Size(52, 23);
			this.pnlButtonsNewDelete.TabIndex = 0;
			// 
			// pnlEdit
			// 
			this.pnlEdit.Dock = DockStyle.Bottom;
			this.pnlEdit.Enabled = false;
			this.pnlEdit.Location = new Point(0, 448);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new Size(600, 32);
			this.pnlEdit.TabIndex = 2;
			// 
			// pnlGrid
			// 
			this.pnlGrid.Dock = DockStyle.Fill;
			this.pnlGrid.Location = new Point(0, 32);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Padding = new Padding(6, 0, 6, 3);
			this.pnlGrid.Size = new Size(600, 416);
			this.pnlGrid.TabIndex = 1;
			// 
			// epDrawingTypes
			// 
			this.epDrawingTypes.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.epDrawingTypes.ContainerControl = this;
			// 
			// pnlTopFill
			// 
			this.pnlTopFill.Dock = DockStyle.Fill;
			this.pnlTopFill.Location = new Point(162, 6);
			this.pnlTopFill.Name = "pnlTopFill";
			this.pnlTopFill.Size = new Size(432, 23);
			this.pnlTopFill.TabIndex = 2;
			// 
			// CtlBaseEditCollection
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlEdit);
			this.Controls.Add(this.pnlTop);
			this.Name = "CtlBaseEditCollection";
			this.Size = new Size(600, 480);
			this.pnlTop.ResumeLayout(false);
			this.pnlButtonsSortOrder.ResumeLayout(false);
			this.pnlButtonsNewDelete.ResumeLayout(false);
			((ISupportInitialize)(this.epDrawingTypes)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
