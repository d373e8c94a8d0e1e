/*
 * Shows the category paths of a list's items as a folder tree and filters that list to the
 * selected folder. LoadTree<T> must run first, since it stores the binding source and creates the
 * filterable list that the selection handlers use. Each selection applies or removes the filter,
 * rebuilds the breadcrumb, recolours the selected node, raises CategoryChanged and restores the
 * previously current item. BeforeBindUI and AfterBindUI work as a pair, saving and then restoring
 * the selected path, current id and grid selection around a rebind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Base;
using System.ComponentModel;

namespace Dravidor.Windows.Csla
{
    public partial class CtlCategoryTree : UserControlBase
    {
        /// <summary>
        /// Text of the root node. Selecting the root removes the filter, and SyncToCategory builds
        /// its full paths starting with this text.
        /// </summary>
        public static readonly string ROOT_NODE_TEXT = StringsBiz.All;

        private BindingSource bindList;
        /// <summary>
        /// Node last given highlight colours by SetNodeColours; its colours are reset to the tree's
        /// own when a different node is selected.
        /// </summary>
        private TreeNode m_lastNodeSelected = null;
        private IFilterable m_filterTree;

        // Saved state
        private string m_selectedPath = null;
        /// <summary>
        /// Set by BeforeBindUI and read, then reset to null, by AfterBindUI.
        /// </summary>
        private Guid? m_selectedId = null;
        private Guid[] m_selectedIds = null;

        public CtlCategoryTree()
        {
            InitializeComponent();
            SetUpTreeContextMenu();
            // The order of these images matters: the expand and collapse handlers use index 0 for
            // a closed folder and index 1 for an open one.
            imageList.Images.Add(Dravidor.Windows.Csla.Properties.Resources.FolderClosed16);
            imageList.Images.Add(Dravidor.Windows.Csla.Properties.Resources.Folder16);
            tree.TreeViewNodeSorter = new StringNumberTreeNodeSorter();
        }

        public CtlBreadcrumb CtlBreadcrumb { get; set; }

        public FilterableBindingList<T> LoadTree<T>(BindingSource bindList, IList<T> list)
        {
            this.bindList = bindList;

            LoadTree((IList)list);

            FilterableBindingList<T> filterableList = new FilterableBindingList<T>(list);
            filterableList.FilterMethod = StartsWithFilter.Filter;
            // Assigned before the root is selected on the next line, so that any AfterSelect
            // handling it triggers has a filter to work on.
            m_filterTree = filterableList;

            tree.SelectedNode = tree.Nodes[0];

            return filterableList;
        }

        public void LoadTree(IList list)
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();

            TreeNode rootNode = tree.Nodes.Add(ROOT_NODE_TEXT);

            CategoryList transactions = CategoryList.ToCategoryList(list);
            string[] transactionPaths = transactions.GetDistinctCategoryPaths();
            // Maps each category path to its node; this map is used below to find the node for
            // each item.
            Dictionary<string, TreeNode> nodeAdded = rootNode.AddTreeNodes(transactionPaths);

            // Generate tooltip counts
            Dictionary<TreeNode, int> treeNodeCount = new Dictionary<TreeNode, int>();
            // Each item adds one to its own node and to every ancestor up to the root. For
            // example, items in A\B, A\B and A\C give A\B 2, A\C 1, A 3 and the root 3. Items
            // whose path has no node are not counted, and nodes with no items get no tooltip.
            foreach (IHasCategory trans in transactions)
            {
                string transactionPath = trans.CategoryPath;
                TreeNode treeNode;
                if (nodeAdded.TryGetValue(transactionPath, out treeNode))
                {
                    // Set tool tips with counts
                    while (treeNode != null)
                    {
                        if (treeNodeCount.ContainsKey(treeNode))
                            treeNodeCount[treeNode]++;
                        else
                            treeNodeCount[treeNode] = 1;
                        treeNode = treeNode.Parent; // roll up the count
                    }
                }
            }
            foreach (KeyValuePair<TreeNode, int> item in treeNodeCount)
            {
                item.Key.ToolTipText = item.Key.Text + " (" + item.Value + ")";
            }

            // Uses the StringNumberTreeNodeSorter set in the constructor.
            tree.Sort();
            rootNode.Expand();
            tree.EndUpdate();
        }

        public void SelectNodeOrRoot(string fullPath)
        {
            // Falls back to the root when the path is not found. OnTreeAfterSelect is then called
            // directly, so the filter and breadcrumb are refreshed here whether or not the tree
            // raised AfterSelect.
            if (!tree.SelectNode(fullPath))
                tree.SelectedNode = tree.Nodes[0];
            OnTreeAfterSelect();
        }

        private IHasCategory CurrentItem
        {
            // Null before LoadTree<T> has run, or when the current object is not an IHasCategory.
            get { return (bindList == null ? null : bindList.Current as IHasCategory); }
        }

        private void OnTreeAfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 1; // Opened folder
            e.Node.SelectedImageIndex = 1;
        }

        private void OnTreeAfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0; // Closed folder
            e.Node.SelectedImageIndex = 0;
        }

        private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            OnTreeAfterSelect();
        }

        private void OnTreeAfterSelect()
        {
            // The current item is captured before filtering, because the filter can move the
            // binding source's position; it is restored at the end with SetPosition.
            IHasCategory item = CurrentItem;
            TreeNode node = tree.SelectedNode;
            if (node == null)
                return; // Called before tree load completed.

            if (node == tree.Nodes[0]) // root ALL node selected
                m_filterTree.RemoveFilter();
            else
            {
                // A non-root node's Tag holds the string that the CategoryPath filter is matched
                // against.
                string path = node.Tag.ToString();
                const string propertyName = "CategoryPath";
                object value = path;
                m_filterTree.ApplyFilter(propertyName, value);
            }

            // de-select last node
            if (m_lastNodeSelected != null && m_lastNodeSelected != node)
            {
                m_lastNodeSelected.BackColor = tree.BackColor;
                m_lastNodeSelected.ForeColor = tree.ForeColor;
            }

            // Add selected node to breadcrumb
            if (CtlBreadcrumb != null)
            {
                CtlBreadcrumb.BeginUpdate();

                // Make sure we don't add multiple events
                foreach (Control control in CtlBreadcrumb.Controls)
                {
                    Button lblShortCategory = control as Button;
                    if (lblShortCategory != null)
                        lblShortCategory.Click -= SelectNode;
                }

                if (CtlBreadcrumb != null)
                {
                    CtlBreadcrumb.ClearBreadcrumbs();

                    AddBreadcrumbToStart(node);
                    // Walks up to the root, adding each node at the start, so the breadcrumb reads
                    // from the root down to the selected node.
                    while ((node = node.Parent) != null)
                        AddBreadcrumbToStart(node);
                }
                CtlBreadcrumb.EndUpdate();
            }

            SetNodeColours();

            OnCategoryChanged();

            bindList.SetPosition(item);
        }

        private void AddBreadcrumbToStart(TreeNode node)
        {
            if (CtlBreadcrumb == null)
                return;

            CtlBreadcrumb.AddBreadcrumbToStart(node, SelectNode);
        }

        private void SelectNode(object sender, EventArgs e)
        {
            // A breadcrumb button's Tag holds the TreeNode it stands for.
            LblButton lblShortCategory = (LblButton)sender;
            tree.SelectedNode = (TreeNode)lblShortCategory.Tag;
            OnTreeAfterSelect();
        }

        /// <summary>
        /// Returns only the selected node's own Text, not its full path, and an empty string for
        /// the root or when nothing is selected.
        /// </summary>
        [Browsable(false)]
        public string Category
        {
            get
            {
                TreeNode node = tree.SelectedNode;
                if (node == null)
                    return string.Empty;
                else if (node == tree.Nodes[0])
                    return string.Empty; // no category
                else
                    return node.Text;
            }
        }

        private void OnTreeMouseDown(object sender, MouseEventArgs e) // Required for context menu
        {
            // Selects the node under the pointer so context menu commands act on it; a click on
            // empty space gives a null node.
            if (e.Button == MouseButtons.Right)
                tree.SelectedNode = tree.GetNodeAt(e.X, e.Y);
        }

        private void OnTreeValidating(object sender, CancelEventArgs e)
        {
            SetNodeColours();
        }

        // Give focus cues as the focus leaves the tree
        private void SetNodeColours()
        {
            TreeNode node = tree.SelectedNode;
            if (node == null)
                return;

            // Selection colours are set explicitly so the selected node still shows when the tree
            // is not focused.
            node.BackColor = System.Drawing.SystemColors.Highlight;
            node.ForeColor = System.Drawing.SystemColors.HighlightText;
            m_lastNodeSelected = node;
        }

        private Guid GetSelectedNodeId()
        {
            Guid nodeId = Guid.Empty;
            TreeNode selectedNode = tree.SelectedNode;
            // Returns Guid.Empty for the root, or when the node's Tag is not an IHasId.
            if (selectedNode != tree.Nodes[0])
            {
                IHasId item = selectedNode.Tag as IHasId;
                if (item != null)
                    nodeId = item.Id;
            }
            return nodeId;
        }

        public void BeforeBindUI(BindingSource bindingSource, DataGridView grid)
        {
            this.m_selectedPath = string.Empty;

            IHasId item = bindingSource.Current as IHasId;
            if (item != null)
            {
                this.m_selectedId = new Nullable<Guid>(item.Id);
                this.m_selectedIds = grid.GetSelectedIds();
            }

            // The path stays empty when the root or no node is selected, and AfterBindUI then
            // falls back to the root.
            if (tree.Nodes.Count > 0 && tree.SelectedNode != null && tree.SelectedNode != tree.Nodes[0])
                this.m_selectedPath = tree.SelectedNode.FullPath;
        }

        public void AfterBindUI(BindingSource bindingSource, DataGridView grid)
        {
            // Order matters: the node is selected first, which filters the list, then the saved
            // item is located by id in the filtered list, and then the grid rows are reselected.
            this.SelectNodeOrRoot(this.m_selectedPath);

            if (m_selectedId.HasValue)
                bindingSource.SetPosition(m_selectedId.Value);

            grid.SetRowsSelected(this.m_selectedIds, true);

            this.m_selectedPath = null;
            this.m_selectedId = null;
            this.m_selectedIds = null;
        }

        private void SyncToCategory(object sender, EventArgs e)
        {
            SyncToCategory();
        }

        private void SyncToCategory()
        {
            IHasCategory item = CurrentItem;
            if (item == null)
                return;

            // Builds the path from the root text and the item's Category. If SelectNode finds no
            // node, the current selection is left unchanged.
            string nodePath = ROOT_NODE_TEXT + @"\" + item.Category;
            tree.SelectNode(nodePath);

            // Selecting a node can refilter the list, so the current item is restored afterwards.
            bindList.SetPosition(item);
        }

        private void CollapseAllAndExpandRoot(object sender, EventArgs e)
        {
            CollapseAllAndExpandRoot();
        }

        private void CollapseAllAndExpandRoot()
        {
            if (tree.Nodes.Count == 0)
                return; // Called before tree load completed.

            TreeNode rootNode = tree.Nodes[0];

            // Finds the first-level ancestor of the selected node, which stays visible once the
            // root is collapsed and re-expanded.
            TreeNode node = tree.SelectedNode;
            if (node != null && node != rootNode)
                while (node.Parent != null && node.Parent != rootNode)
                {
                    node = node.Parent;
                }

            rootNode.Collapse();
            rootNode.Expand();

            if (node != null)
                tree.SelectedNode = node;

            OnTreeAfterSelect();
        }

        private void CollapseAllAndSyncToCategory(object sender, EventArgs e)
        {
            // Collapses first, so the sync then opens only the path to the current item's
            // category.
            CollapseAllAndExpandRoot();
            SyncToCategory();
        }

        private void SetUpTreeContextMenu()
        {
            ToolStripItemCollection items = menu.Items;
            // These menu items mirror the toolbar buttons. Note that the menu's collapse entry
            // calls CollapseAllNodes, which acts on the selected node, unlike the button, which
            // acts on the whole tree.
            items.Add(btnSyncToCategory, toolTip, SyncToCategory);

            items.Add(btnCollapseAll, toolTip, CollapseAllNodes);
            items.Add(btnCollapseAllAndSyncToCategory, toolTip, CollapseAllAndSyncToCategory);

            items.Add(StringsWin.ExpandAll, ExpandAllNodes);
          
            tree.ContextMenuStrip = menu;
        }

        private void CollapseAllNodes(object sender, EventArgs e)
        {
            TreeNode node = tree.SelectedNode;
            if (node != null)
            {
                node.Collapse();
                // The root is re-expanded so the tree never collapses down to the root node alone.
                if (node == tree.Nodes[0])
                    node.Expand();
            }
        }

        private void ExpandAllNodes(object sender, EventArgs e)
        {
            TreeNode node = tree.SelectedNode;
            if (node != null)
            {
                node.ExpandAll();
                // Scrolls the tree so the expanded node is in view.
                node.EnsureVisible();
            }
        }

        /// <summary>
        /// On Category Changed event
        /// </summary>
        public event EventHandler CategoryChanged;

        /// <summary>
        /// Raises the category changed event.
        /// </summary>
        private void OnCategoryChanged()
        {
            // Raised on every pass through OnTreeAfterSelect, even when the same node is selected
            // again.
            if (CategoryChanged != null)
                CategoryChanged(this, EventArgs.Empty);
        }
    }
}
