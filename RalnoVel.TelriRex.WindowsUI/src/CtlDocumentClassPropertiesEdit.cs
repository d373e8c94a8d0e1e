/*
 * Edits the ordered list of a document class's properties in a grid, with detail fields underneath
 * for the current row. BindUI must be called before any other action: it wraps the collection in a
 * sortable list, connects the binding source, grid and search box into a filterable view, and
 * sorts that view by SortOrder. Add, remove and move actions change the collection itself. A move
 * then re-sorts the view and restores the current row, the scroll position and the selected rows.
 * Moves can be started from the buttons, the context menu or Ctrl+U and Ctrl+D.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;

#pragma warning disable IDE1006

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentClassPropertiesEdit : UserControlBase
	{
		#region Main

		/// <summary>
		/// The collection being edited. Every add, remove and move goes through it, while the grid
		/// sees it only through the view built in BindUI.
		/// </summary>
		private DocumentClassProperties m_properties = null;
		/// <summary>
		/// The filterable view returned by BindUI and used for sorting. It stays null until BindUI
		/// runs, so the move actions depend on that call.
		/// </summary>
		private FilterableBindingList<DocumentClassProperty> m_filterSearchBox = null;

		public CtlDocumentClassPropertiesEdit()
		{
			// The designer must create the controls first, because the setup calls below bind and
			// configure them.
			InitializeComponent();
			SetUpBindings();
			SetUpGridColumns();
			SetUpContextMenu();
		}

		#endregion Main

		#region UI bindings

		private void SetUpBindings()
		{
			// The detail fields share the grid's binding source, so they follow the current row.
			txtName.Bind(bindProperties, DocumentClassProperty.NameProperty);
			lblDataType.Bind(bindProperties, DocumentClassProperty.DataTypeDisplayProperty);
			txtDisplayName.Bind(bindProperties, DocumentClassProperty.DisplayNameProperty);
			chkIsRequired.Bind(bindProperties, DocumentClassProperty.IsRequiredProperty);
		}

		public void BindUI(DocumentClassProperties properties)
		{
			m_properties = properties;

			SortableBindingList<DocumentClassProperty> bl = new(properties);

			// On a rebind, the earlier view is passed back in, and the one returned replaces it.
			m_filterSearchBox = bindProperties.BindUI(bl, grid, searchBox, m_filterSearchBox, OnFilterOrSortChanging, OnFilterOrSortChanging);

			// Grid order comes only from this sort, because every column is set NotSortable in
			// SetUpGridColumns.
			m_filterSearchBox.ApplySort(DocumentClassProperty.SortOrderProperty.Name, ListSortDirection.Ascending);
		}

		private void OnFilterOrSortChanging(object? sender, EventArgs e)
		{
			// Commits any pending edit of the current row before rows are refiltered or reordered.
			bindProperties.EndEdit();
		}

		#endregion UI bindings

		#region Add, remove

		private void AddNew(object? sender, EventArgs e)
		{
			// Get the list of available property types
			FormDocumentPropertyTypesSelect f = new(m_properties);
			// Cancelling the dialog leaves the collection unchanged.
			if (f.ShowDialog() != DialogResult.OK) return;

			DocumentClassProperty? newSelected = null;

			foreach (DocumentPropertyTypeInfo type in f.DocumentPropertyTypeList)
			{
				// The dialog's list drives a sync: unchecked types are removed, checked types
				// already present are kept, and the rest are added.
				if (!type.Selected)
				{
					// Item has been unchecked in the modal window.
					// If it is already included in the list, remove it.
					m_properties.RemoveProperty(type.Type);
					continue;
				}
				
				if (m_properties.HasProperty(type.Type))
				{
					// Item already exists in the list.
					continue;
				}

				DocumentClassProperty p = m_properties.AddNew(type);
				// Keeps the first property added, so the cursor lands there afterwards. If nothing
				// was added, the position does not change.
				newSelected ??= p;	// the first new item
			}

			if(newSelected != null) bindProperties.SetPosition(newSelected);
		}

		private void Remove(object? sender, EventArgs e)
		{
			bindProperties.RemoveSelectedRows(grid, false);
			// Commits the removal through the binding source.
			bindProperties.EndEdit();
		}

		#endregion Add, remove

		#region Sort

		/// <summary>
		/// Null when there is no current row.
		/// </summary>
		private DocumentClassProperty? Current => bindProperties.Current as DocumentClassProperty;

		private void MoveUp(object? sender, EventArgs e)
		{
			MoveUp();
		}

		private void MoveUp()
		{
			DocumentClassProperty[] selected = grid.GetSelectedDataBoundItems<DocumentClassProperty>();
			if (selected.Length == 0) return;

			DocumentClassProperty? current = Current;

			// Items are moved top first so that an item never swaps with a selected item that has
			// not moved yet, which keeps adjacent selected items together.
			DocumentClassProperty[] items =
				(from s in selected
					orderby s.SortOrder
					select s).ToArray();

			for (int i = 0; i < items.Length; i++)
			{
				DocumentClassProperty p = items[i];
				// Checks whether the item already sits in a block of selected items at the top.
				// For example, with SortOrders 0, 1 and 4 selected, items 0 (i=0) and 1 (i=1) stay
				// put, and item 4 (i=2) moves to 3.
				if (p.SortOrder <= i) continue;

				m_properties.MoveUp(p);
			}

			// The current row is captured before the moves, so it can be found again after the
			// re-sort.
			if (current != null) SortAndReposition(current);

			// Selects the moved rows again, because the re-sort can change the grid's selection.
			grid.SetRowsSelected(selected, true);
		}

		private void MoveDown(object? sender, EventArgs e)
		{
			MoveDown();
		}

		private void MoveDown()
		{
			DocumentClassProperty[] selected = grid.GetSelectedDataBoundItems<DocumentClassProperty>();
			if (selected.Length == 0) return;

			DocumentClassProperty? current = Current;

			DocumentClassProperty[] items =
				(from s in selected
					orderby s.SortOrder descending
					select s).ToArray();

			for (int i = 0; i < items.Length; i++)
			{
				DocumentClassProperty p = items[i];
				int lastRow = m_properties.Count - 1;
				if (p.SortOrder >= lastRow) continue;
				// Mirrors MoveUp for a block at the bottom. For example, with Count 5 (lastRow 4)
				// and selections 4, 3 and 1 in descending order, items 4 (i=0) and 3 (i=1) are
				// skipped, and item 1 (i=2) moves to 2.
				if (p.SortOrder >= lastRow - i) continue;

				m_properties.MoveDown(p);
			}

			if (current != null) SortAndReposition(current);

			grid.SetRowsSelected(selected, true);
		}

		private void SortAndReposition(ISortOrder current)
		{
			// The top visible row is saved and restored around the re-sort so that the view does
			// not jump.
			int firstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;

			m_filterSearchBox.RefreshSort();
			// IndexOf finds where the current row sits after sorting.
			bindProperties.Position = bindProperties.IndexOf(current);

			grid.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
		}

		#endregion Sort

		#region Shortcuts

		protected override bool ProcessKeyPreview(ref Message m)
		{
			KeyEventArgs? e = null;

			const int WM_KEYDOWN = 0x100;
			const int WM_SYSKEYDOWN = 0x104;
			const int WM_CHAR = 0x0102;
			const int WM_SYSCHAR = 0x0106;
			const int WM_IME_CHAR = 0x0286;

			// Character messages are passed on untouched. Key messages become KeyEventArgs, but
			// only key-down messages reach TrappedKeyDown.
			if (m.Msg != WM_CHAR && m.Msg != WM_SYSCHAR && m.Msg != WM_IME_CHAR)
			{
				// Don't use KeyEventArgs.KeyData, it conflates the values of
				// the Keys.KeyCode and Keys.Modifiers enumerations. That is, while
				// it is possible for Keys.KeyCode and Keys.Modifiers to each be zero,
				// it is not possible for KeyEventArgs.KeyData to be zero. Construct
				// a Keys instance from the value of m.WParam and the current
				// modifier flags.
				e = new KeyEventArgs((Keys)m.WParam.ToInt32() | ModifierKeys);
				if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) TrappedKeyDown(e);
				if (e.SuppressKeyPress)
				{
					// Drops the character messages already queued for the suppressed key, so the
					// letter is not typed into the focused text box or cell.
					RemovePendingMessages(WM_CHAR, WM_CHAR);
					RemovePendingMessages(WM_SYSCHAR, WM_SYSCHAR);
					RemovePendingMessages(WM_IME_CHAR, WM_IME_CHAR);
				}
				// Returning true stops the base class from processing a shortcut that has been
				// handled.
				if (e.Handled) return true;
			}

			return base.ProcessKeyPreview(ref m);
		}

		private void RemovePendingMessages(int msgMin, int msgMax)
		{
			// Avoid the ObjectDisposedException in Control.HandleInternal
			if (IsDisposed) return;
			MSG msg = new MSG();
			System.Runtime.InteropServices.HandleRef hwnd = new System.Runtime.InteropServices.HandleRef(this, Handle);
			// A remove flag of 1 takes each matching message off this window's queue, and the loop
			// runs until none are left.
			while (PeekMessage(ref msg, hwnd, msgMin, msgMax, 1))
				;
		}

		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
		private static extern bool PeekMessage([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref MSG msg, System.Runtime.InteropServices.HandleRef hwnd, int msgMin, int msgMax, int remove);

		/// <summary>
		/// Sequential layout matches the Win32 MSG structure that PeekMessage fills. Its contents
		/// are not read.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		private struct MSG
		{
			public IntPtr hwnd;
			public System.Int32 message;
			public IntPtr wParam;
			public IntPtr lParam;
			public System.Int32 time;
			public System.Int32 pt_x;
			public System.Int32 pt_y;
		}

		private void TrappedKeyDown(KeyEventArgs e)
		{
			// These are the Ctrl+U and Ctrl+D shortcuts named in the move buttons' tooltips.
			if (e.KeyData == (Keys.U | Keys.Control))
			{
				MoveUp();
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}
			if (e.KeyData == (Keys.D | Keys.Control))
			{
				MoveDown();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		#endregion Shortcuts

		#region Grid

		private DataGridViewTextBoxColumn colDisplayName;
		private DataGridViewTextBoxColumn colDataType;
		private DataGridViewCheckBoxColumn colIsRequired;

		private ToolStripMenuItem menuAdd;
		private ToolStripMenuItem menuRemove;
		private ToolStripItem separator1;
		private ToolStripMenuItem menuMoveUp;
		private ToolStripMenuItem menuMoveDown;

		private void SetUpGridColumns()
		{
			// Batches column changes until EndInit.
			grid.BeginInit();

			colDisplayName =
				grid.AddTextBoxColumn(DocumentClassProperty.DisplayNameProperty, true);

			colDataType =
				grid.AddTextBoxColumn(DocumentClassProperty.DataTypeDisplayProperty, true);

			colIsRequired =
				grid.AddCheckBoxColumn(DocumentClassProperty.IsRequiredProperty, true);

			colDisplayName.SortMode = DataGridViewColumnSortMode.NotSortable;
			colDataType.SortMode = DataGridViewColumnSortMode.NotSortable;
			colIsRequired.SortMode = DataGridViewColumnSortMode.NotSortable;

			colDisplayName.Width = 200;

			grid.AddBlankFillColumn();

			// Only the columns added here are shown. Columns are not generated from the bound
			// type.
			grid.AutoGenerateColumns = false;
			grid.DataSource = bindProperties;

			grid.EndInit();
		}

		private void SetUpContextMenu()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			ToolStripItemCollection items = menu.Items;
			items.Clear();

			// The Add and Remove entries are built from the toolbar buttons and the tooltip
			// component, and they run the same handlers as the buttons.
			menuAdd = items.Add(btnAdd, toolTip, AddNew);
			menuRemove = items.Add(btnRemove, toolTip, Remove);
			separator1 = items.Add("-");

			menuMoveUp = items.Add(StringsWin.MoveUp, MoveUp);
			menuMoveDown = items.Add(StringsWin.MoveDown, MoveDown);
			menuMoveUp.Image = btnMoveUp.Image;
			menuMoveDown.Image = btnMoveDown.Image;
			// The menu shortcuts are Ctrl+Up and Ctrl+Down, set apart from the Ctrl+U and Ctrl+D
			// keys trapped in ProcessKeyPreview.
			menuMoveUp.ShortcutKeys = Keys.Control | Keys.Up;
			menuMoveDown.ShortcutKeys = Keys.Control | Keys.Down;

			grid.ContextMenuStrip = menu;
		}

		#endregion Grid
	}
}
