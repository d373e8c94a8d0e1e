/*
 * Tree view with three-state check boxes drawn as state images at indexes 0, 1 and 2, matching
 * CheckState Unchecked, Checked and Indeterminate; native check boxes stay off. Toggling a node's
 * Checked pushes its state down to descendants, unless single-select mode is on, and recomputes
 * each ancestor from its children. An optional top-level select-all node drives and reflects the
 * whole tree. A recursion counter keeps the Checked changes made during propagation from starting
 * propagation of their own.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Dravidor.Windows
{
    public class TreeViewTriState : TreeView
    {
        /// <summary>
        /// Above zero while a check or expand is being propagated; OnAfterCheck ignores nested
        /// events while it is set.
        /// </summary>
        private int m_recursionCount = 0;
        /// <summary>
        /// Used as both the text and the key of the select-all node, so Nodes[SELECT_ALL] finds it.
        /// </summary>
        private static readonly string SELECT_ALL = "(" + StringsWin.SelectAll + ")";

        public TreeViewTriState()
            : base()
        {
            base.CheckBoxes = false;
            // The order of these three adds fixes the image indexes that are cast to and from
            // CheckState.
            this.StateImageList = new ImageList();
            this.AddImage(CheckBoxState.UncheckedNormal);
            this.AddImage(CheckBoxState.CheckedNormal);
            this.AddImage(CheckBoxState.MixedNormal);
        }
        private void AddImage(CheckBoxState state)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            Graphics graphics = Graphics.FromImage(bitmap);
            // Drawn one pixel down inside a 16x16 bitmap.
            CheckBoxRenderer.DrawCheckBox(graphics, new Point(0, 1), state);
            this.StateImageList.Images.Add(bitmap);
        }

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new bool CheckBoxes
        {
            get { return base.CheckBoxes; }
            // Any assignment is forced back to false, because the state images replace native
            // check boxes.
            set { /* Hide property;*/ base.CheckBoxes = false; }
        }

        /// <summary>
        /// When true, Ctrl with Space or a click toggles one node without touching its children.
        /// Also, in UpdateParentState, nodes with a non-null Tag keep their own state and the child
        /// scan covers all descendants.
        /// </summary>
        public bool IsSingleSelectAllowed { get; set; }
        /// <summary>
        /// Set only for the duration of a single toggle by OnKeyUp or OnNodeMouseClick; while true,
        /// OnAfterCheck skips updating children.
        /// </summary>
        public bool IsSingleSelectMode { get; set; }

        /// <summary>
        /// Reuses an existing select-all node. A new one is checked at once, which through
        /// OnAfterCheck checks every node present at that moment.
        /// </summary>
        public TreeNode AddSelectAllNode()
        {
            // Check existing
            TreeNode node = Nodes[SELECT_ALL];
            if (node == null)
            {
                node = Nodes.Add(SELECT_ALL);
                node.Name = SELECT_ALL;
                node.Checked = true;
            }
            return node;
        }

        /// <summary>
        /// Does nothing unless the select-all node exists and shows the mixed image.
        /// </summary>
        public void ShowCheckedNodesIfIndeterminate()
        {
            TreeNode selectAllNode = Nodes[SELECT_ALL];
            if (selectAllNode == null) return;
            if (selectAllNode.StateImageIndex != (int)CheckState.Indeterminate) return;
            ShowCheckedNodesIfIndeterminate(this.Nodes);
        }
        /// <summary>
        /// Scans each node's whole subtree and skips it when all descendants agree with its own
        /// check. For example, an unchecked parent with one checked grandchild is expanded, and the
        /// walk continues inside it.
        /// </summary>
        private void ShowCheckedNodesIfIndeterminate(TreeNodeCollection nodes)
        {
            TreeNode selectAllNode = Nodes[SELECT_ALL];
            foreach (TreeNode node in nodes)
            {
                if (node == selectAllNode) continue;

                bool hasUncheckedNode = false;
                bool hasCheckedNode = false;
                bool hasIndeterminateNode = false;
                GetCheckStates(node.Nodes, ref hasUncheckedNode, ref hasCheckedNode, ref hasIndeterminateNode, true);

                if (hasUncheckedNode == false && node.Checked == true) continue;
                if (hasCheckedNode == false && node.Checked == false) continue;

                node.Expand();
                ShowCheckedNodesIfIndeterminate(node.Nodes);
            }
        }
        private void UpdateSelectAllNode()
        {
            TreeNode selectAllNode = Nodes[SELECT_ALL];
            if (selectAllNode == null) return;
            // Treats all root nodes as the select-all node's children.
            UpdateParentState(selectAllNode, Nodes);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);

            if (m_recursionCount > 0) return;
            m_recursionCount++;

            TreeNode selectedNode = e.Node;

            // The image is set from Checked before propagation, because children and parents read
            // StateImageIndex, not Checked.
            if (selectedNode.Checked)
                selectedNode.StateImageIndex = (int)CheckState.Checked;
            else
                selectedNode.StateImageIndex = (int)CheckState.Unchecked;

            TreeNode selectAllNode = Nodes[SELECT_ALL];
            // The select-all node applies its state to every root node and their subtrees.
            if (selectedNode == selectAllNode)
                UpdateChildState(this.Nodes, selectedNode.StateImageIndex, selectedNode.Checked, false);
            else
            {
                if (IsSingleSelectMode == false)
                    UpdateChildState(selectedNode, false);

                UpdateParentState(selectedNode.Parent);
            }

            if (m_recursionCount == 1 && (selectedNode != selectAllNode))
                UpdateSelectAllNode();

            m_recursionCount--;
        }
        /// <summary>
        /// Raising the counter keeps Checked changes made here from propagating. Only children
        /// whose StateImageIndex is still negative take the expanded node's state, so nodes added
        /// later inherit it on first expand.
        /// </summary>
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);

            m_recursionCount++;

            UpdateChildState(e.Node, true);

            m_recursionCount--;
        }
        protected void UpdateChildState(TreeNode node, bool changeUninitialisedNodesOnly)
        {
            UpdateChildState(node.Nodes, node.StateImageIndex, node.Checked, changeUninitialisedNodesOnly);
        }
        protected void UpdateChildState(TreeNodeCollection nodes, int stateImageIndex, bool isChecked, bool changeUninitialisedNodesOnly)
        {
            if (nodes.Count == 0) return;

            TreeNode selectAllNode = nodes[SELECT_ALL];

            foreach (TreeNode node in nodes)
            {
                if (node == selectAllNode) continue;
                // In this mode a node that already has a state is skipped along with its subtree.
                if (changeUninitialisedNodesOnly == true && node.StateImageIndex >= 0) continue;
                  
                    node.StateImageIndex = stateImageIndex;
                    node.Checked = isChecked;

                    UpdateChildState(node, changeUninitialisedNodesOnly);                
            }
        }
        protected void UpdateParentState(TreeNode parent)
        {
            if (parent == null) return;
            UpdateParentState(parent, parent.Nodes);
        }
        /// <summary>
        /// Recomputes node from nodes. Any mixed child gives the mixed image with Checked left as
        /// is; all checked gives Checked and image 1; checked and unchecked children give unchecked
        /// with image 2; all unchecked gives unchecked with image 0. Example: children at 1 and 0
        /// give Checked false and image 2.
        /// </summary>
        private void UpdateParentState(TreeNode node, TreeNodeCollection nodes)
        {
            if (node == null) return;
            
            TreeNode selectAllNode = Nodes[SELECT_ALL];
            int stateImageIndex = node.StateImageIndex;
            bool hasUncheckedNode = false;
            bool hasCheckedNode = false;
            bool hasIndeterminateNode = false;
            GetCheckStates(nodes, ref hasUncheckedNode, ref hasCheckedNode, ref hasIndeterminateNode, IsSingleSelectAllowed);

            if (IsSingleSelectAllowed == false || node.Tag == null)
            {                
                if(hasIndeterminateNode == false)
                {
                    if(hasUncheckedNode == false)
                        node.Checked = true;
                    else
                        node.Checked = false;
                }

                if (hasIndeterminateNode == true)
                    node.StateImageIndex = (int)CheckState.Indeterminate;
                else if (hasCheckedNode == true && hasUncheckedNode == false)
                {
                    if (node.Checked)
                        node.StateImageIndex = (int)CheckState.Checked;
                    else
                        node.StateImageIndex = (int)CheckState.Indeterminate;
                }
                else if(hasCheckedNode == true)
                    node.StateImageIndex = (int)CheckState.Indeterminate;
                else
                {
                    if (node.Checked)
                        node.StateImageIndex = (int)CheckState.Indeterminate;
                    else
                        node.StateImageIndex = (int)CheckState.Unchecked;
                }
            }

            // The climb stops at the first ancestor whose image did not change.
            if (node.StateImageIndex != stateImageIndex)
                UpdateParentState(node.Parent);
        }

        /// <summary>
        /// Only sets flags, never clears them, so callers pass false. Nodes with a negative
        /// StateImageIndex match no case, and the scan returns early once all three states are
        /// seen.
        /// </summary>
        private void GetCheckStates(TreeNodeCollection nodes, ref bool hasUncheckedNode, ref bool hasCheckedNode, ref bool hasIndeterminateNode, bool searchAllChildren = false)
        {
            TreeNode selectAllNode = Nodes[SELECT_ALL];

            foreach (TreeNode node in nodes)
            {
                if (node == selectAllNode) continue;

                var s = (CheckState)node.StateImageIndex;

                switch (s)
                {
                    case CheckState.Unchecked: hasUncheckedNode = true; break;
                    case CheckState.Checked: hasCheckedNode = true; break;
                    case CheckState.Indeterminate: hasIndeterminateNode = true; break;
                }
                if (hasUncheckedNode && hasCheckedNode && hasIndeterminateNode) return;

                if (searchAllChildren == true)
                {
                    if (node.Nodes.Count > 0)
                    {
                        GetCheckStates(node.Nodes, ref hasUncheckedNode, ref hasCheckedNode, ref hasIndeterminateNode, true);
                        if (hasUncheckedNode && hasCheckedNode && hasIndeterminateNode) return;
                    }
                }
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode != Keys.Space) return;
            if (SelectedNode == null) return;
            // Ctrl plus Space means single-select only when allowed; the flag is reset right after
            // the toggle.
            IsSingleSelectMode = IsSingleSelectAllowed && (ModifierKeys == Keys.Control);
            SelectedNode.Checked = !SelectedNode.Checked;
            IsSingleSelectMode = false;
        }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            TreeViewHitTestInfo hitTestInfo = this.HitTest(e.X, e.Y);
            if (hitTestInfo == null) return;

            // Only clicks on the label or the state image toggle the check; clicks elsewhere, such
            // as on the expand glyph, do not.
            switch (hitTestInfo.Location)
            {
                case TreeViewHitTestLocations.Label:
                case TreeViewHitTestLocations.StateImage:
                    {
                        TreeNode node = e.Node;
                        IsSingleSelectMode = IsSingleSelectAllowed && (ModifierKeys == Keys.Control);
                        node.Checked = !node.Checked;
                        IsSingleSelectMode = false;
                    } break;
            }
        }        
    }
}
