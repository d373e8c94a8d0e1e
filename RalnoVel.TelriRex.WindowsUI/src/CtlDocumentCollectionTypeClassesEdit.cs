/*
 * A WinForms control for editing an ordered list of document classes, with a single Name column, a
 * search box, add/remove buttons and move up/down buttons. BindUI wraps the business list in a
 * sortable binding list, attaches it to the grid and search box, and sorts it by SortOrder. Add
 * reconciles the list with the choices made in a selection dialog. Move up/down change SortOrder
 * through the business list, then re-sort while keeping the current row, scroll offset and
 * selection. BindUI must run before any handler, because the handlers use m_classes and
 * m_filterSearchBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.Windows;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Summary description for CtlDocumentCollectionTypeClassesEdit.
	/// </summary>
	public class CtlDocumentCollectionTypeClassesEdit : Dravidor.Windows.Base.UserControlBase
	{
		#region Private Fields

		private DocumentCollectionTypeClasses m_classes = null;
		/// <summary>
		/// Returned by BindUI and passed back into each later BindUI call; SortAndReposition
		/// re-sorts through it.
		/// </summary>
		private Dravidor.Business.FilterableBindingList<DocumentCollectionTypeClass> m_filterSearchBox = null;

		#endregion

		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.ToolStripMenuItem menuAdd;
		private System.Windows.Forms.ToolStripMenuItem menuRemove;
		private System.Windows.Forms.ToolStripItem separator1;
		private System.Windows.Forms.ToolStripMenuItem menuMoveUp;
		private System.Windows.Forms.ToolStripMenuItem menuMoveDown;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel pnlProperties;
		private System.Windows.Forms.Panel pnlPropertiesGrid;
		private Dravidor.Windows.Grid grid;
		private System.Windows.Forms.Panel pnlPropertiesTop;
		private System.Windows.Forms.BtnLightweight btnMoveDown;
		private System.Windows.Forms.BtnLightweight btnMoveUp;
		public System.Windows.Forms.BindingSource bindClasses;
		private Dravidor.Windows.SearchBox searchBox;
		private System.Windows.Forms.LblLabel lblSpacer;
		private System.Windows.Forms.BtnLightweight btnRemove;
		private System.Windows.Forms.BtnLightweight btnAdd;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CtlDocumentCollectionTypeClassesEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These run after InitializeComponent because they use the grid and buttons it
			// creates.
			SetUpGridColumns();
			SetUpContextMenu();
		}

		/// <summary>
		/// Binds the classes to this control
		/// </summary>
		public void BindUI(DocumentCollectionTypeClasses classes)
		{
			m_classes = classes;

			// The same handler is used for both filter and sort changes, so an edit in progress is
			// committed before rows are filtered or reordered.
			m_filterSearchBox = bindClasses.BindUI<DocumentCollectionTypeClass>(new Dravidor.Business.SortableBindingList<DocumentCollectionTypeClass>(classes), grid, searchBox, m_filterSearchBox, 
				OnFilterOrSortChanging, OnFilterOrSortChanging);
			m_filterSearchBox.ApplySort(DocumentCollectionTypeClass.SortOrderProperty.Name, ListSortDirection.Ascending);
		}

		private void OnFilterOrSortChanging(object sender, EventArgs e)
		{
			bindClasses.EndEdit();
		}

		private void AddNew(object sender, EventArgs e)
		{
			// Ids already in the list go to the dialog as a skip list. For each returned item,
			// unselected ones are removed and selected ones not yet present are added, so a
			// returned A(selected), B(unselected), C(selected) removes B, leaves A, adds C.
			Guid[] skip = m_classes.GetDocumentClassIds();
			Form form = new FormDocumentClassSelect(true, skip);
			if (form.ShowDialog() == DialogResult.OK)
			{
				if (((FormDocumentClassSelect)form).DocumentClassList == null) return;
				DocumentCollectionTypeClass newClass = null;
				foreach (DocumentClassInfo docClass in ((FormDocumentClassSelect)form).DocumentClassList)
				{
					if (!docClass.Selected)
					{
						m_classes.RemoveClass(docClass.Id);
						continue;
					}
					if (m_classes.HasProperty(docClass.Id)) continue;
					DocumentCollectionTypeClass newClassTemp = m_classes.AddNew(docClass);
					// Only the first added class becomes the current row.
					if (newClass == null) newClass = newClassTemp;
				}
				if(newClass != null) bindClasses.SetPosition(newClass);
			}
		}

		private void Remove(object sender, EventArgs e)
		{
			bindClasses.RemoveSelectedRows(grid, false);
			bindClasses.EndEdit();
		}

		private DocumentCollectionTypeClass Current
		{
			get { return bindClasses.Current as DocumentCollectionTypeClass; }
		}

		private void MoveUp(object sender, EventArgs e)
		{
			MoveUp();
		}
		private void MoveUp()
		{
			// The selected items are captured first so the same rows can be reselected after the
			// re-sort moves them.
			DocumentCollectionTypeClass[] selectedRows = grid.GetSelectedDataBoundItems<DocumentCollectionTypeClass>(false);
			if (selectedRows.Length == 0) return;
			DocumentCollectionTypeClass current = Current;
			// Rows are processed top first. A row whose SortOrder is at most its index is already
			// packed against the top and stays. With rows at 0 and 2, row 0 stays (0 <= 0) and row
			// 2 moves (2 > 1); with rows at 0 and 1, neither moves.
			DocumentCollectionTypeClass[] rows = selectedRows.OrderBy(s => s.SortOrder).ToArray();
			for (int i = 0; i < rows.Length; ++i)
			{
				DocumentCollectionTypeClass row = rows[i];
				if (row.SortOrder <= i) continue;
				m_classes.MoveUp(row);
			}
			//resort and reset current row
			if (current != null) SortAndReposition(current);
			//reselect the rows that user selected
			grid.SetRowsSelected(selectedRows, true);
		}
		private void MoveDown(object sender, EventArgs e)
		{
			MoveDown();
		}
		private void MoveDown()
		{
			DocumentCollectionTypeClass[] selectedRows = grid.GetSelectedDataBoundItems<DocumentCollectionTypeClass>(false);
			if (selectedRows.Length == 0) return;
			DocumentCollectionTypeClass current = Current;
			// Rows are processed bottom first, mirroring MoveUp against the end of the list.
			DocumentCollectionTypeClass[] rows = selectedRows.OrderByDescending(s => s.SortOrder).ToArray();
			for (int i = 0; i < rows.Length; ++i)
			{
				DocumentCollectionTypeClass row = rows[i];
				if (row.SortOrder >= m_classes.Count - 1) continue;
				// With Count 5 and rows at 4 and 2, row 4 stays (4 >= 4) and row 2 moves (2 < 3).
				if (row.SortOrder >= m_classes.Count - 1 - i) continue;
				m_classes.MoveDown(row);
			}
			//resort and reset current row
			if (current != null) SortAndReposition(current);
			//reselect the rows that user selected
			grid.SetRowsSelected(selectedRows, true);
		}

		private void SortAndReposition(Dravidor.Business.Csla.ISortOrder current)
		{
			// RefreshSort can scroll the grid, so the first visible row is saved here and restored
			// after the current item is found at its new index.
			int firstRow = grid.FirstDisplayedScrollingRowIndex;
			m_filterSearchBox.RefreshSort();
			bindClasses.Position = bindClasses.IndexOf(current);
			grid.FirstDisplayedScrollingRowIndex = firstRow;

		}

		private void SetUpGridColumns()
		{
			grid.BeginInit();
			colName = grid.AddTextBoxColumn(DocumentCollectionTypeClass.NameProperty);
			// Sorting by header is turned off, so rows always show in SortOrder.
			colName.SortMode = DataGridViewColumnSortMode.NotSortable;
			colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// With AutoGenerateColumns off, only the Name column added above is shown.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindClasses;
			grid.EndInit();
		}

		private void SetUpContextMenu()
		{
			ContextMenuStrip cms = new ContextMenuStrip();
			ToolStripItemCollection items = cms.Items;
			items.Clear();
			menuAdd = items.Add(btnAdd, toolTip, AddNew);
			menuRemove = items.Add(btnRemove, toolTip, Remove);
			separator1 = items.Add("-");
			menuMoveUp = items.Add(Dravidor.Windows.StringsWin.MoveUp, MoveUp);
			menuMoveDown = items.Add(Dravidor.Windows.StringsWin.MoveDown, MoveDown);

			// The menu items reuse the button images, and their Ctrl+Up/Ctrl+Down shortcuts match
			// the button tooltips.
			menuMoveUp.Image = btnMoveUp.Image;
			menuMoveDown.Image = btnMoveDown.Image;

			menuMoveUp.ShortcutKeys = Keys.Control | Keys.Up;
			menuMoveDown.ShortcutKeys = Keys.Control | Keys.Down;

			grid.ContextMenuStrip = cms;
		}

		#region Windows.Forms Designer generated code
		/// <summary>
		/// Disposing components also disposes the error provider, tooltip and binding source
		/// registered with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The top panel docks Add, Remove, a spacer and the move buttons to the left and the
		/// search box to the right; the grid fills the space below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnMoveDown = new System.Windows.Forms.BtnLightweight();
			this.btnMoveUp = new System.Windows.Forms.BtnLightweight();
			this.btnAdd = new System.Windows.Forms.BtnLightweight();
			this.btnRemove = new System.Windows.Forms.BtnLightweight();
			this.pnlProperties = new System.Windows.Forms.Panel();
			this.pnlPropertiesGrid = new System.Windows.Forms.Panel();
			this.grid = new Dravidor.Windows.Grid();
			this.pnlPropertiesTop = new System.Windows.Forms.Panel();
			this.lblSpacer = new System.Windows.Forms.LblLabel();
			this.searchBox = new Dravidor.Windows.SearchBox();
			this.bindClasses = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.pnlProperties.SuspendLayout();
			this.pnlPropertiesGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnlPropertiesTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindClasses)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMoveDown.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowDown16;
			this.btnMoveDown.IsLightweight = true;
			this.btnMoveDown.Location = new System.Drawing.Point(81, 0);
			this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(23, 23);
			this.btnMoveDown.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnMoveDown, "Move down (Ctrl + Down)");
			this.btnMoveDown.Click += new System.EventHandler(this.MoveDown);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMoveUp.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ArrowUp16;
			this.btnMoveUp.IsLightweight = true;
			this.btnMoveUp.Location = new System.Drawing.Point(58, 0);
			this.btnMoveUp.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(23, 23);
			this.btnMoveUp.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnMoveUp, "Move up (Ctrl + Up)");
			this.btnMoveUp.Click += new System.EventHandler(this.MoveUp);
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnAdd.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
			this.btnAdd.IsLightweight = true;
			this.btnAdd.Location = new System.Drawing.Point(6, 0);
			this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(23, 23);
			this.btnAdd.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnAdd, "Add document class...");
			this.btnAdd.Click += new System.EventHandler(this.AddNew);
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnRemove.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
			this.btnRemove.IsLightweight = true;
			this.btnRemove.Location = new System.Drawing.Point(29, 0);
			this.btnRemove.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(23, 23);
			this.btnRemove.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnRemove, "Remove document class");
			this.btnRemove.Click += new System.EventHandler(this.Remove);
			// 
			// pnlProperties
			// 
			this.pnlProperties.Controls.Add(this.pnlPropertiesGrid);
			this.pnlProperties.Controls.Add(this.pnlPropertiesTop);
			this.pnlProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProperties.Location = new System.Drawing.Point(0, 0);
			this.pnlProperties.Name = "pnlProperties";
			this.pnlProperties.Size = new System.Drawing.Size(480, 360);
			this.pnlProperties.TabIndex = 1;
			// 
			// pnlPropertiesGrid
			// 
			this.pnlPropertiesGrid.Controls.Add(this.grid);
			this.pnlPropertiesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPropertiesGrid.Location = new System.Drawing.Point(0, 23);
			this.pnlPropertiesGrid.Name = "pnlPropertiesGrid";
			this.pnlPropertiesGrid.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
			this.pnlPropertiesGrid.Size = new System.Drawing.Size(480, 337);
			this.pnlPropertiesGrid.TabIndex = 1;
			// 
			// grid
			// 
			this.grid.AllowUserToOrderColumns = false;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.ColumnHeadersVisible = false;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(6, 3);
			this.grid.MultiSelect = true;
			this.grid.Name = "grid";
			this.grid.ReadOnly = false;
			this.grid.Size = new System.Drawing.Size(468, 334);
			this.grid.TabIndex = 1;
			// 
			// pnlPropertiesTop
			// 
			this.pnlPropertiesTop.Controls.Add(this.btnMoveDown);
			this.pnlPropertiesTop.Controls.Add(this.btnMoveUp);
			this.pnlPropertiesTop.Controls.Add(this.lblSpacer);
			this.pnlPropertiesTop.Controls.Add(this.btnRemove);
			this.pnlPropertiesTop.Controls.Add(this.btnAdd);
			this.pnlPropertiesTop.Controls.Add(this.searchBox);
			this.pnlPropertiesTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPropertiesTop.Location = new System.Drawing.Point(0, 0);
			this.pnlPropertiesTop.Name = "pnlPropertiesTop";
			this.pnlPropertiesTop.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
			this.pnlPropertiesTop.Size = new System.Drawing.Size(480, 23);
			this.pnlPropertiesTop.TabIndex = 0;
			// 
			// lblSpacer
			// 
			this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSpacer.Location = new System.Drawing.Point(52, 0);
			this.lblSpacer.Name = "lblSpacer";
			this.lblSpacer.Size = new System.Drawing.Size(6, 23);
			this.lblSpacer.TabIndex = 2;
			// 
			// searchBox
			// 
			this.searchBox.BackColor = System.Drawing.Color.Transparent;
			this.searchBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.searchBox.Location = new System.Drawing.Point(244, 0);
			this.searchBox.Margin = new System.Windows.Forms.Padding(3, 6, 12, 3);
			this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(230, 23);
			this.searchBox.TabIndex = 10;
			// 
			// bindClasses
			// 
			this.bindClasses.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentCollectionTypeClass);
			// 
			// CtlDocumentCollectionTypeClassesEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlProperties);
			this.Name = "CtlDocumentCollectionTypeClassesEdit";
			this.Size = new System.Drawing.Size(480, 360);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.pnlProperties.ResumeLayout(false);
			this.pnlPropertiesGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnlPropertiesTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindClasses)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
