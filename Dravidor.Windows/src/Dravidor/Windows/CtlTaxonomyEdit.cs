/*
 * A WinForms user control that edits a set of backslash-separated paths as a tree under one fixed
 * root node, which must stay at tree.Nodes[0] because almost every method indexes it. BindUI fills
 * the tree from an IHasTaxonomy object, and each later change (label edit, delete, drag move, file
 * load) calls InvokeUpdateTaxonomy. That posts UpdateTaxonomy, which rebuilds the read-only text
 * box from the tree and pushes its lines back through SetTaxonomyPaths. Selection and drag-hover
 * colours are painted on the nodes by hand and tracked in two fields. Ctrl+N, Del and F2 are
 * caught in ProcessKeyPreview.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Business;
using System.IO;
using System.Xml.Linq;
using Dravidor.Windows.Properties;
using System.Runtime.InteropServices;

namespace Dravidor.Windows
{
	public class CtlTaxonomyEdit : Base.UserControlBase
	{
		/// <summary>
		/// Mirrors the Win32 MSG layout field for field so PeekMessage can fill it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam;
			public IntPtr lParam;
			public int time;
			public int pt_x;
			public int pt_y;
		}
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool PeekMessage([In, Out] ref MSG msg, HandleRef hwnd, int msgMin, int msgMax, int remove);
		/// <summary>
		/// Null until BindUI runs; while it is null, UpdateTaxonomy skips the write-back.
		/// </summary>
		private IHasTaxonomy m_iHasTaxonomy;
		/// <summary>
		/// The node last painted with highlight colours, kept so OnTreeAfterSelect can restore it
		/// to the tree colours once another node is selected.
		/// </summary>
		private TreeNode m_lastNodeSelected = null;
		/// <summary>
		/// The node last painted with the HotTrack colour during a drag; it is restored at the next
		/// DragOver over a different node or at the drop.
		/// </summary>
		private TreeNode m_lastNodeHighlighted = null;
		private ToolStripMenuItem menuAdd;
		private ToolStripMenuItem menuDelete;
		private ToolStripMenuItem menuRename;
		private Panel pnlTop;
		private SpltContainer split;
		private BtnButton btnAdd;
		private ToolTip toolTip;
		private BtnButton btnDelete;
		private TxtTextBox txtPaths;
		private ChkLightweight chkShowPaths;
		private ImageList imageList;
		private BtnButton btnRename;
		private BtnButton btnSaveAs;
		private BtnButton btnLoadFromFile;
		private OpenFileDialog dlgOpen;
		private LblLine lblLine1;
		private Panel pnlTreeBorder;
		public TreeView tree;
		private System.ComponentModel.IContainer components = null;

		public CtlTaxonomyEdit()
		{
			InitializeComponent();

			// Index 0 is the closed folder and index 1 the open one, matching the expand and
			// collapse handlers.
			imageList.Images.Add(Resources.FolderClosed16);
			imageList.Images.Add(Resources.Folder16);

			// Lets long path lists fit past the text box's default length limit.
			txtPaths.MaxLength = int.MaxValue;
			// The root label is wrapped in parentheses; SelectedPath strips it from FullPath.
			tree.Nodes.Add("(" + StringsWin.Root + ")");

			SetUpTreeContextMenu();

			// The shortcut text is appended to the designer's tooltip text.
			var addToolTip = toolTip.GetToolTip(btnAdd) + " (Ctrl+N)";
			var deleteToolTip = toolTip.GetToolTip(btnDelete) + " (Del)";
			var renameToolTip = toolTip.GetToolTip(btnRename) + " (F2)";
			toolTip.SetToolTip(btnAdd, addToolTip);
			toolTip.SetToolTip(btnDelete, deleteToolTip);
			toolTip.SetToolTip(btnRename, renameToolTip);

			// Sort in SortAndReselectNode orders nodes with this comparer.
			tree.TreeViewNodeSorter = new StringNumberTreeNodeSorter();
			// Selecting the root at startup gives AddNode a parent and paints the first highlight.
			tree.SelectedNode = tree.Nodes[0];
			OnTreeAfterSelect();
		}

		/// <summary>
		/// Replaces the nodes under the root with the bound object's paths and refreshes the text
		/// box, but does not call SetTaxonomyPaths, so loading never writes back. Errors are shown
		/// in a message box.
		/// </summary>
		public void BindUI(IHasTaxonomy iHasTaxonomy)
		{
			m_iHasTaxonomy = iHasTaxonomy;

			try
			{
				var paths = iHasTaxonomy.GetTaxonomyPaths();

				var root = tree.Nodes[0];
				tree.BeginUpdate();

				// Replaces every node below the root with the record's paths.
				root.Nodes.Clear();
				root.AddTreeNodes(paths, true, "\\");
				root.Expand();

				UpdatePathsDisplay();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		/// <summary>
		/// Returns an empty string when nothing is selected. It relies on the tree's default
		/// backslash PathSeparator, the same separator the loaded paths use.
		/// </summary>
		public string SelectedPath
		{
			get
			{
				var selectedNode = tree.SelectedNode;
				if (selectedNode == null)
					return string.Empty;

				var root = tree.Nodes[0];

				if (selectedNode == root)
					return string.Empty;

				// Strips the root label so paths are relative, e.g. "(Root)\A\B" gives "A\B". The
				// root itself gives an empty string.
				var rootPath = root.FullPath + "\\";
				var selectedPath = selectedNode.FullPath;

				if (selectedPath.StartsWith(rootPath))
					selectedPath = selectedPath.Substring(rootPath.Length);

				return selectedPath;
			}
		}

		private void AddNode(object sender, EventArgs e)
		{
			AddNode();
		}

		/// <summary>
		/// The new child starts with empty text and goes straight into label editing. If the edit
		/// ends with no name, OnTreeAfterLabelEdit removes the node, so nothing empty reaches the
		/// taxonomy.
		/// </summary>
		private void AddNode()
		{
			if (tree.SelectedNode == null)
				tree.SelectedNode = tree.Nodes[0];

			var node = tree.SelectedNode.Nodes.Add(string.Empty);

			if (node.Parent != null)
				node.Parent.Expand();

			node.BeginEdit();
		}

		private void DeleteNode(object sender, EventArgs e)
		{
			DeleteNode();
		}

		/// <summary>
		/// Removes the node with its whole subtree after confirmation. A node under label edit is
		/// left alone so the editor keeps its state.
		/// </summary>
		private void DeleteNode()
		{
			var node = tree.SelectedNode;
			if (node == null)
				return;

			// The root is never deleted.
			if (node == tree.Nodes[0])
				return;

			if (node.IsEditing)
				return;

			if (!UIHelper.ShowConfirmDeleteMessageBox(StringsWin.Node, node.Text))
				return;

			node.Remove();
			InvokeUpdateTaxonomy();
		}

		private void RenameNode(object sender, EventArgs e)
		{
			RenameNode();
		}

		/// <summary>
		/// The new label is checked, sorted and written back in OnTreeAfterLabelEdit.
		/// </summary>
		private void RenameNode()
		{
			var node = tree.SelectedNode;
			if (node == null)
				return;

			if (node == tree.Nodes[0])
				return;

			node.BeginEdit();
		}

		private void InvokeSortNodes()
		{
			// Deferred because during AfterLabelEdit the node still holds its old text, and
			// sorting now would place it by the old label.
			tree.BeginInvoke(new MethodInvoker(SortAndReselectNode));
		}

		/// <summary>
		/// Captures the selection before sorting, restores it afterwards, and repaints it through
		/// OnTreeAfterSelect so the highlight colours follow the node.
		/// </summary>
		private void SortAndReselectNode()
		{
			var selectedNode = tree.SelectedNode;

			tree.Sort();

			if (selectedNode != null)
			{
				tree.SelectedNode = selectedNode;
				OnTreeAfterSelect();
			}
		}

		private void InvokeUpdateTaxonomy()
		{
			// Deferred so the paths are read after the tree has taken the edit, removal or move.
			tree.BeginInvoke(new MethodInvoker(UpdateTaxonomy));
		}

		private void UpdateTaxonomy()
		{
			UpdatePathsDisplay();

			// Reads the text box, so UpdatePathsDisplay must run first.
			if (m_iHasTaxonomy != null)
				m_iHasTaxonomy.SetTaxonomyPaths(txtPaths.Lines);
		}

		/// <summary>
		/// The text box holds the current paths even while its panel is hidden; UpdateTaxonomy and
		/// SaveAs both read it.
		/// </summary>
		private void UpdatePathsDisplay()
		{
			txtPaths.Lines = tree.Nodes[0].GetRelativePaths();
		}

		private void OnShowPathsCheckedChanged(object sender, EventArgs e)
		{
			// Unchecking only hides the panel; checking also refreshes the text and writes the
			// paths back.
			split.Panel2Collapsed = !chkShowPaths.Checked;

			if (chkShowPaths.Checked)
				InvokeUpdateTaxonomy();
		}

		private void OnTreeMouseDown(object sender, MouseEventArgs e)
		{
			// Right or middle click selects the node under the pointer so the context menu acts on
			// it. A click on empty space sets the selection to null, and AddNode then falls back
			// to the root.
			if ((e.Button == MouseButtons.Middle) || (e.Button == MouseButtons.Right))
				tree.SelectedNode = tree.GetNodeAt(e.X, e.Y);
		}

		/// <summary>
		/// e.Label is null when the edit ends without a change. For example, a new node left blank
		/// has Label null and Text empty, so the edit is cancelled and the node removed. A node
		/// renamed to "X" passes through to the sort and the update.
		/// </summary>
		private void OnTreeAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			try
			{
				// The root label is fixed, so its edit is cancelled and no sort or update follows.
				if (e.Node == tree.Nodes[0])
				{
					e.CancelEdit = true;
					return;
				}

				// An empty name is refused, and a new node that never got a name is removed.
				if (string.IsNullOrEmpty(e.Label ?? e.Node.Text))
				{
					e.CancelEdit = true;
					if (string.IsNullOrEmpty(e.Node.Text))
					{
						var emptyNode = e.Node;
						// The removal is posted so that it runs after this event handler returns.
						tree.BeginInvoke(new MethodInvoker(emptyNode.Remove));
					}
					return;
				}
			}
			catch
			{ }

			// Both calls are posted in this order, so the sort runs before the paths are reread.
			InvokeSortNodes();
			InvokeUpdateTaxonomy();
		}

		private void OnTreeAfterExpand(object sender, TreeViewEventArgs e)
		{
			// Image index 1 is the open folder and 0 the closed one, as set up in the constructor.
			e.Node.ImageIndex = 1;
			e.Node.SelectedImageIndex = 1;
		}

		private void OnTreeAfterCollapse(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 0;
			e.Node.SelectedImageIndex = 0;
		}

		private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			OnTreeAfterSelect();
		}

		/// <summary>
		/// Restores the previous node to the tree colours, then paints the new selection.
		/// </summary>
		private void OnTreeAfterSelect()
		{
			var node = tree.SelectedNode;

			// Only the previous node is reset here; SetNodeColours paints the new one.
			if ((m_lastNodeSelected != null) && (m_lastNodeSelected != node))
			{
				m_lastNodeSelected.BackColor = tree.BackColor;
				m_lastNodeSelected.ForeColor = tree.ForeColor;
			}

			SetNodeColours();
		}

		private void OnTreeValidating(object sender, CancelEventArgs e)
		{
			// Repaints the selection as focus leaves the tree so it stays marked.
			SetNodeColours();
		}

		/// <summary>
		/// Colours are set on the node itself so the selection stays visible when the tree loses
		/// focus.
		/// </summary>
		private void SetNodeColours()
		{
			var node = tree.SelectedNode;
			if (node == null)
				return;

			node.BackColor = SystemColors.Highlight;
			node.ForeColor = SystemColors.HighlightText;

			m_lastNodeSelected = node;
		}

		private void CollapseAllNodes(object sender, EventArgs e)
		{
			var node = tree.SelectedNode;
			if (node == null)
				return;

			node.Collapse();

			// The root is reopened so its children stay visible.
			if (node == tree.Nodes[0])
				node.Expand();
		}

		private void ExpandAllNodes(object sender, EventArgs e)
		{
			var node = tree.SelectedNode;
			if (node == null)
				return;

			node.ExpandAll();
			node.EnsureVisible();
		}

		private void OnTreeItemDrag(object sender, ItemDragEventArgs e)
		{
			// The TreeNode itself is the drag data; OnTreeDragDrop reads it back by type.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void OnTreeDragEnter(object sender, DragEventArgs e)
		{
			// Every drag entering the tree is shown as a move; whether the move is allowed is
			// decided only at the drop.
			e.Effect = DragDropEffects.Move;
		}

		private void OnTreeDragOver(object sender, DragEventArgs e)
		{
			// Drag coordinates are in screen space, so they are converted before hit-testing.
			var apt = tree.PointToClient(new Point(e.X, e.Y));
			var node = tree.GetNodeAt(apt);

			if ((m_lastNodeHighlighted != null) && (m_lastNodeHighlighted != node))
			{
				// Restores the previously hovered node to selection colours if it is selected,
				// otherwise to the tree defaults.
				if (m_lastNodeHighlighted == tree.SelectedNode)
				{
					m_lastNodeHighlighted.BackColor = SystemColors.Highlight;
					m_lastNodeHighlighted.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					m_lastNodeHighlighted.BackColor = tree.BackColor;
					m_lastNodeHighlighted.ForeColor = tree.ForeColor;
				}
			}

			// Over empty space the old node is restored, but the field still refers to it.
			if (node == null)
				return;

			m_lastNodeHighlighted = node;
			m_lastNodeHighlighted.BackColor = SystemColors.HotTrack;
			m_lastNodeHighlighted.ForeColor = SystemColors.HighlightText;
		}

		private void OnTreeDragDrop(object sender, DragEventArgs e)
		{
			var apt = tree.PointToClient(new Point(e.X, e.Y));
			var nodeTo = tree.GetNodeAt(apt);

			if (m_lastNodeHighlighted != null)
			{
				if (m_lastNodeHighlighted == tree.SelectedNode)
				{
					m_lastNodeHighlighted.BackColor = SystemColors.Highlight;
					m_lastNodeHighlighted.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					m_lastNodeHighlighted.BackColor = tree.BackColor;
					m_lastNodeHighlighted.ForeColor = tree.ForeColor;
				}
			}

			var nodeDraggedType = typeof(TreeNode);

			// Drags that carry no TreeNode are ignored once the hover colour is cleared.
			if (!e.Data.GetDataPresent(nodeDraggedType))
				return;

			var nodeFrom = (TreeNode)e.Data.GetData(nodeDraggedType);

			TryMoveToNewParent(nodeFrom, nodeTo);
		}

		/// <summary>
		/// For example, dropping B (a child of A) onto C detaches B from A, adds it under C,
		/// expands C and selects it. Dropping onto the root moves B to the top level.
		/// </summary>
		private void TryMoveToNewParent(TreeNode nodeFrom, TreeNode nodeTo)
		{
			if ((nodeFrom == null) || (nodeTo == null))
				return;

			if (nodeFrom == nodeTo)
				return;

			// Dropping on the current parent would change nothing.
			if (nodeFrom.Parent == nodeTo)
				return;

			// Dropping a node onto its own descendant would make a cycle.
			if (nodeTo.IsDescendantOf(nodeFrom))
				return;

			// A node can belong to only one collection, so it is detached before being added
			// elsewhere.
			nodeFrom.Remove();
			nodeTo.Nodes.Add(nodeFrom);
			nodeTo.Expand();

			// Selecting the target goes through AfterSelect, which repaints the highlight.
			tree.SelectedNode = nodeTo;
			InvokeUpdateTaxonomy();
		}

		/// <summary>
		/// When this is null, the dialog keeps its own initial directory.
		/// </summary>
		public string DefaultLoadFolder { get; set; }

		private void LoadFromFile(object sender, EventArgs e)
		{
			try
			{
				if (DefaultLoadFolder != null)
					dlgOpen.InitialDirectory = DefaultLoadFolder;

				dlgOpen.Filter = "Text documents (*.txt)|*.txt|All files (*.*)|*.*";
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			if (dlgOpen.ShowDialog(this) != DialogResult.OK)
				return;

			var root = tree.Nodes[0];

			try
			{
				// Each line of the file is one path. The whole file is read before the tree
				// changes, so a read failure leaves the tree as it was.
				var paths = File.ReadLines(dlgOpen.FileName).ToArray();

				tree.BeginUpdate();
				// The root is not cleared, so loaded paths are added to the nodes already present.
				root.AddTreeNodes(paths, true, "\\");

				// Collapsing then expanding leaves only the first level open.
				root.Collapse();
				root.Expand();
				tree.SelectedNode = root;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			finally
			{
				tree.EndUpdate();
			}

			root.EnsureVisible();

			UpdatePathsDisplay();
			// This still runs after a failed read, writing back the unchanged tree.
			InvokeUpdateTaxonomy();
		}

		/// <summary>
		/// Suggests the bound object's Name as the file name. An async void handler returns to the
		/// UI thread between awaited line writes.
		/// </summary>
		private async void SaveAs(object sender, EventArgs e)
		{
			var dlgSave = new SaveFileDialog();

			dlgSave.DefaultExt = ".txt";
			dlgSave.FileName = m_iHasTaxonomy.Name;
			dlgSave.Filter = "Text documents (*.txt)|*.txt";
			dlgSave.OverwritePrompt = true;

			if (dlgSave.ShowDialog() != DialogResult.OK)
				return;

			var fileName = dlgSave.FileName;

			try
			{
				// The file is written from the text box, so the text box is refreshed first.
				UpdatePathsDisplay();

				// File.CreateText creates the file or truncates an existing one, and writes UTF-8.
				using (StreamWriter writer = File.CreateText(fileName))
				{
					foreach (var line in txtPaths.Lines)
						await writer.WriteLineAsync(line);
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Menu items are built from the toolbar buttons and share their handlers. The shortcut
		/// strings are only displayed; the keys themselves are handled in ProcessKeyPreview.
		/// </summary>
		private void SetUpTreeContextMenu()
		{
			var menu = new ContextMenuStrip();

			var items = menu.Items;

			menuAdd = items.Add(btnAdd, toolTip, AddNode);
			menuDelete = items.Add(btnDelete, toolTip, DeleteNode);

			items.Add("-");

			menuRename = items.Add(btnRename, toolTip, RenameNode);

			items.Add("-");

			items.Add(StringsWin.CollapseAll, CollapseAllNodes);
			items.Add(StringsWin.ExpandAll, ExpandAllNodes);

			menuAdd.ShowShortcutKeys = true;
			menuDelete.ShowShortcutKeys = true;
			menuRename.ShowShortcutKeys = true;

			menuAdd.ShortcutKeyDisplayString = "(Ctrl+N)";
			menuDelete.ShortcutKeyDisplayString = "(Del)";
			menuRename.ShortcutKeyDisplayString = "(F2)";

			tree.ContextMenuStrip = menu;
		}

		/// <summary>
		/// Runs before the focused child, including the label editor, sees the key, so Ctrl+N, Del
		/// and F2 work wherever focus is inside this control.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Standard Win32 message numbers for key and character messages.
			const int WM_KEYDOWN = 256;
			const int WM_KEYUP = 257;
			const int WM_SYSKEYDOWN = 260;
			const int WM_SYSKEYUP = 261;
			const int WM_CHAR = 258;
			const int WM_SYSCHAR = 262;
			const int WM_IME_CHAR = 646;

			KeyEventArgs e = null;

			switch (m.Msg)
			{
				// Character messages carry characters, not key codes, so they pass straight
				// through.
				case WM_CHAR:
				case WM_SYSCHAR:
				case WM_IME_CHAR:
					break;

				default:
					// For key messages WParam is the virtual-key code; adding the current
					// modifiers lets TrappedKeyDown compare against combinations such as Ctrl+N.
					e = new KeyEventArgs((Keys)((int)(long)m.WParam) | ModifierKeys);
					// Key-up messages build arguments but are never handled, so they pass on to
					// the base class.
					if ((m.Msg == WM_KEYDOWN) || (m.Msg == WM_SYSKEYDOWN))
						TrappedKeyDown(e);

					if (e.SuppressKeyPress)
					{
						// Drops the character messages already queued for a suppressed key so it
						// is not also typed as text.
						RemovePendingMessages(WM_CHAR, WM_CHAR);
						RemovePendingMessages(WM_SYSCHAR, WM_SYSCHAR);
						RemovePendingMessages(WM_IME_CHAR, WM_IME_CHAR);
					}

					if (e.Handled)
						return true;
					else
						break;
			}

			return base.ProcessKeyPreview(ref m);
		}

		/// <summary>
		/// Uses this control's handle; the IsDisposed check avoids using a disposed control.
		/// </summary>
		private void RemovePendingMessages(int msgMin, int msgMax)
		{
			if (!IsDisposed)
			{
				MSG msg = new MSG();
				// Remove flag 1 takes each matching message off the queue, and the loop empties
				// every pending one in the range.
				while (PeekMessage(ref msg, new HandleRef(this, this.Handle), msgMin, msgMax, 1))
				{ }
			}
		}

		/// <summary>
		/// Ctrl+N and F2 are always marked handled, even when RenameNode does nothing on the root.
		/// Del is handled only when a node is selected and not being edited.
		/// </summary>
		private void TrappedKeyDown(KeyEventArgs e)
		{
			if (e.KeyData == (Keys.Control | Keys.N))
			{
				AddNode();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyData == Keys.Delete)
			{
				var node = tree.SelectedNode;
				if (node == null)
					return;

				// While a label is being edited, Del is left unhandled so it deletes text in the
				// editor instead of the node.
				if (node.IsEditing)
					return;

				DeleteNode();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyData == Keys.F2)
			{
				RenameNode();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// components owns the image list and the tooltip, so disposing it releases them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Lays out the toolbar over a split container with the tree above and the path text box
		/// below. The text box panel starts collapsed, and label editing and dropping are enabled
		/// on the tree. The toolbar and tree event handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pnlTop = new System.Windows.Forms.Panel();
			lblLine1 = new System.Windows.Forms.LblLine();
			btnSaveAs = new System.Windows.Forms.BtnButton();
			btnLoadFromFile = new System.Windows.Forms.BtnButton();
			btnRename = new System.Windows.Forms.BtnButton();
			chkShowPaths = new System.Windows.Forms.ChkLightweight();
			btnDelete = new System.Windows.Forms.BtnButton();
			btnAdd = new System.Windows.Forms.BtnButton();
			split = new System.Windows.Forms.SpltContainer();
			pnlTreeBorder = new System.Windows.Forms.Panel();
			tree = new System.Windows.Forms.TreeView();
			imageList = new System.Windows.Forms.ImageList(components);
			txtPaths = new System.Windows.Forms.TxtTextBox();
			toolTip = new System.Windows.Forms.ToolTip(components);
			dlgOpen = new System.Windows.Forms.OpenFileDialog();
			pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)split).BeginInit();
			split.Panel1.SuspendLayout();
			split.Panel2.SuspendLayout();
			split.SuspendLayout();
			pnlTreeBorder.SuspendLayout();
			SuspendLayout();
			// 
			// pnlTop
			// 
			pnlTop.Controls.Add(lblLine1);
			pnlTop.Controls.Add(btnSaveAs);
			pnlTop.Controls.Add(btnLoadFromFile);
			pnlTop.Controls.Add(btnRename);
			pnlTop.Controls.Add(chkShowPaths);
			pnlTop.Controls.Add(btnDelete);
			pnlTop.Controls.Add(btnAdd);
			pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			pnlTop.Location = new System.Drawing.Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			pnlTop.Size = new System.Drawing.Size(480, 26);
			pnlTop.TabIndex = 0;
			// 
			// lblLine1
			// 
			lblLine1.Location = new System.Drawing.Point(78, 0);
			lblLine1.Name = "lblLine1";
			lblLine1.Size = new System.Drawing.Size(1, 23);
			lblLine1.TabIndex = 21;
			// 
			// btnSaveAs
			// 
			btnSaveAs.Image = Properties.Resources.Save16;
			btnSaveAs.IsLightweight = true;
			btnSaveAs.Location = new System.Drawing.Point(105, 0);
			btnSaveAs.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			btnSaveAs.Name = "btnSaveAs";
			btnSaveAs.Size = new System.Drawing.Size(23, 23);
			btnSaveAs.TabIndex = 6;
			toolTip.SetToolTip(btnSaveAs, "Save as text file...");
			btnSaveAs.UseVisualStyleBackColor = true;
			btnSaveAs.Click += new System.EventHandler(SaveAs);
			// 
			// btnLoadFromFile
			// 
			btnLoadFromFile.Image = Properties.Resources.Open16;
			btnLoadFromFile.IsLightweight = true;
			btnLoadFromFile.Location = new System.Drawing.Point(82, 0);
			btnLoadFromFile.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			btnLoadFromFile.Name = "btnLoadFromFile";
			btnLoadFromFile.Size = new System.Drawing.Size(23, 23);
			btnLoadFromFile.TabIndex = 5;
			toolTip.SetToolTip(btnLoadFromFile, "Load from file...");
			btnLoadFromFile.UseVisualStyleBackColor = true;
			btnLoadFromFile.Click += new System.EventHandler(LoadFromFile);
			// 
			// btnRename
			// 
			btnRename.Image = Properties.Resources.Rename16;
			btnRename.IsLightweight = true;
			btnRename.Location = new System.Drawing.Point(52, 0);
			btnRename.Name = "btnRename";
			btnRename.Size = new System.Drawing.Size(23, 23);
			btnRename.TabIndex = 2;
			toolTip.SetToolTip(btnRename, "Rename node");
			btnRename.UseVisualStyleBackColor = true;
			btnRename.Click += new System.EventHandler(RenameNode);
			// 
			// chkShowPaths
			// 
			chkShowPaths.Appearance = System.Windows.Forms.Appearance.Button;
			chkShowPaths.Dock = System.Windows.Forms.DockStyle.Right;
			chkShowPaths.Image = Properties.Resources.View16;
			chkShowPaths.Location = new System.Drawing.Point(457, 0);
			chkShowPaths.Name = "chkShowPaths";
			chkShowPaths.Size = new System.Drawing.Size(23, 23);
			chkShowPaths.TabIndex = 20;
			toolTip.SetToolTip(chkShowPaths, "Show node paths");
			chkShowPaths.UseVisualStyleBackColor = true;
			chkShowPaths.CheckedChanged += new System.EventHandler(OnShowPathsCheckedChanged);
			// 
			// btnDelete
			// 
			btnDelete.Image = Properties.Resources.Delete16;
			btnDelete.IsLightweight = true;
			btnDelete.Location = new System.Drawing.Point(23, 0);
			btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(23, 23);
			btnDelete.TabIndex = 1;
			toolTip.SetToolTip(btnDelete, "Delete node");
			btnDelete.UseVisualStyleBackColor = true;
			btnDelete.Click += new System.EventHandler(DeleteNode);
			// 
			// btnAdd
			// 
			btnAdd.Image = Properties.Resources.Plus16;
			btnAdd.IsLightweight = true;
			btnAdd.Location = new System.Drawing.Point(0, 0);
			btnAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(23, 23);
			btnAdd.TabIndex = 0;
			toolTip.SetToolTip(btnAdd, "Add node");
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += new System.EventHandler(AddNode);
			// 
			// split
			// 
			split.Dock = System.Windows.Forms.DockStyle.Fill;
			split.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			split.Location = new System.Drawing.Point(0, 26);
			split.Name = "split";
			split.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// split.Panel1
			// 
			split.Panel1.Controls.Add(pnlTreeBorder);
			// 
			// split.Panel2
			// 
			split.Panel2.Controls.Add(txtPaths);
			split.Panel2Collapsed = true;
			split.Size = new System.Drawing.Size(480, 448);
			split.SplitterDistance = 217;
			split.TabIndex = 1;
			// 
			// pnlTreeBorder
			// 
			pnlTreeBorder.BackColor = System.Drawing.SystemColors.ControlDark;
			pnlTreeBorder.Controls.Add(tree);
			pnlTreeBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlTreeBorder.Location = new System.Drawing.Point(0, 0);
			pnlTreeBorder.Name = "pnlTreeBorder";
			pnlTreeBorder.Padding = new System.Windows.Forms.Padding(1);
			pnlTreeBorder.Size = new System.Drawing.Size(480, 448);
			pnlTreeBorder.TabIndex = 1;
			// 
			// tree
			// 
			tree.AllowDrop = true;
			tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			tree.Dock = System.Windows.Forms.DockStyle.Fill;
			tree.FullRowSelect = true;
			tree.ImageIndex = 0;
			tree.ImageList = imageList;
			tree.ItemHeight = 23;
			tree.LabelEdit = true;
			tree.Location = new System.Drawing.Point(1, 1);
			tree.Name = "tree";
			tree.SelectedImageIndex = 0;
			tree.ShowLines = false;
			tree.Size = new System.Drawing.Size(478, 446);
			tree.TabIndex = 0;
			tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(OnTreeAfterLabelEdit);
			tree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(OnTreeAfterCollapse);
			tree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(OnTreeAfterExpand);
			tree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(OnTreeItemDrag);
			tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(OnTreeAfterSelect);
			tree.DragDrop += new System.Windows.Forms.DragEventHandler(OnTreeDragDrop);
			tree.DragEnter += new System.Windows.Forms.DragEventHandler(OnTreeDragEnter);
			tree.DragOver += new System.Windows.Forms.DragEventHandler(OnTreeDragOver);
			tree.MouseDown += new System.Windows.Forms.MouseEventHandler(OnTreeMouseDown);
			tree.Validating += new System.ComponentModel.CancelEventHandler(OnTreeValidating);
			// 
			// imageList
			// 
			imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			imageList.ImageSize = new System.Drawing.Size(16, 16);
			imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// txtPaths
			// 
			txtPaths.Dock = System.Windows.Forms.DockStyle.Fill;
			txtPaths.Editable = false;
			txtPaths.Font = new System.Drawing.Font("Consolas", 9F);
			txtPaths.Location = new System.Drawing.Point(0, 0);
			txtPaths.Multiline = true;
			txtPaths.Name = "txtPaths";
			txtPaths.ReadOnly = true;
			txtPaths.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			txtPaths.Size = new System.Drawing.Size(150, 46);
			txtPaths.TabIndex = 0;
			// 
			// CtlTaxonomyEdit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(split);
			Controls.Add(pnlTop);
			Name = "CtlTaxonomyEdit";
			Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			Size = new System.Drawing.Size(480, 480);
			pnlTop.ResumeLayout(false);
			split.Panel1.ResumeLayout(false);
			split.Panel2.ResumeLayout(false);
			split.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)split).EndInit();
			split.ResumeLayout(false);
			pnlTreeBorder.ResumeLayout(false);
			ResumeLayout(false);

		}

		#endregion
	}
}
