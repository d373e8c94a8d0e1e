/*
 * Edits a backslash-separated folder path held in Value, shown as a row of breadcrumb buttons that
 * can be swapped for an editable combo box or replaced through a tree dialog. SetVirtualFolders
 * supplies the known paths and builds a tree plus a path-to-node dictionary, which the
 * breadcrumbs' context menus read child folders from. An accepted set of Value adds the path to
 * the known list if missing and rebuilds the breadcrumb row, while typing in the combo writes the
 * field directly until the combo closes. The static InsertFolder, DeleteFolder and RenameFolder do
 * the path arithmetic for the menu commands. The combo is only built in OnLoad, so the
 * text-editing paths need the control to have loaded.
 */
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows.Properties;
using System.ComponentModel.Design;

namespace Dravidor.Windows
{
    /// <summary>
    /// Control that lets the user choose a virtual folder (i.e. a category).
    /// This editor is similar to an editable combobox, but it has two extra
    /// editing modes: the user can switch between edit text mode and a 
    /// breadcrumbs mode. Also, right-sliding breadcrumbs have a contextual 
    /// menu that lets the user insert, delete, or rename a folder.
    /// </summary>
    //This control acts like a dropdown, but can also switch to text mode. I want there to be a transparent line left for the error provider;
    //it is anticipated that the programmer will probably set the Dock property
    public class CtlVirtualFolderEdit : UserControlBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Name passed to PropertyChanged whenever Value changes, including changes typed into the
        /// combo box; ValueChanged is raised with it, as Mono's Binding follows only that event.
        /// </summary>
        public const string VALUE = "Value";        

        /// <summary>
        /// Starts empty, and the Value setter rejects null.
        /// </summary>
        string m_value = string.Empty;
        /// <summary>
        /// Known folder paths. This is null until SetVirtualFolders is called, and while it is null
        /// AddValueToVirtualFolders does nothing.
        /// </summary>
        string[] m_virtualFolders = null;
        /// <summary>
        /// Maps each full path to its node in m_tree. AddBreadcrumbToEnd looks up crumb paths,
        /// which end with a backslash, to list child folders.
        /// </summary>
        Dictionary<string, TreeNode> m_dictionary = new Dictionary<string, TreeNode>();
        /// <summary>
        /// Stays null until OnLoad calls SetUpCboDropDown.
        /// </summary>
        CboComboBox cboDropDown = null; //by default, dropdown is not shown
        bool m_allowSpaceForErrorProvider = true;
        TreeView m_tree = new TreeView();
        /// <summary>
        /// Guards SetValueAndHideCboDropDown against reentry, since hiding the focused combo raises
        /// LostFocus, which calls it again.
        /// </summary>
        bool m_isSettingValueAndHidingCboDropDown = false;
        private Panel pnlRight;
        private BtnButton btnTree;
        private System.ComponentModel.IContainer components;

        private ToolTip toolTip;
        private Panel pnlFlowBorder;
        private FlowLayoutPanel pnlFlow;
        private BtnButton btnEditText;
        public Panel pnlButtons;

        public CtlVirtualFolderEdit()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Builds the combo box once the control loads and leaves the breadcrumb view showing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
 	        base.OnLoad(e);

            SetUpCboDropDown();

            pnlFlowBorder.Visible = true;
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ValueChanged;
        public event EventHandler ValueCommitted;

        /// <summary>
        /// The setter ignores null and unchanged values. Otherwise it raises PropertyChanged and
        /// ValueChanged first, then adds the path to the known folders and rebuilds the
        /// breadcrumbs, so handlers see the new value before the row is redrawn.
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set
            {
                if (value == null) return;
                if (m_value == value) return;

                m_value = value;
                OnPropertyChanged(VALUE);

                AddValueToVirtualFolders();

                SetUpBreadcrumbTrail();
            }
        }

        [DefaultValue(true)]
        public bool AllowSpaceForErrorProvider
        {
            get { return m_allowSpaceForErrorProvider; }
            set
            {
                m_allowSpaceForErrorProvider = value;
                // Leaves 16 pixels beside the button column for an error provider icon. For
                // example, with btnTree 23 wide the panel becomes 39, which matches the designer
                // size.
                if (value) pnlRight.Width = btnTree.Width + 16;
                else pnlRight.Width = btnTree.Width;
            }
        }

        /// <summary>
        /// Replaces the known paths and rebuilds the node tree and dictionary from scratch,
        /// clearing them first so no stale nodes remain. It then redraws the breadcrumbs so their
        /// child menus follow the new list.
        /// </summary>
        public void SetVirtualFolders(string[] virtualFolders)
        {
            m_virtualFolders = virtualFolders;
            m_dictionary.Clear();
            m_tree.Nodes.Clear();
            m_tree.AddTreeNodes(m_virtualFolders, m_dictionary, true, "\\");
            
            SetUpBreadcrumbTrail();
        }

        void AddValueToVirtualFolders()
        {
            if (m_virtualFolders == null) return; 
            //this is null sometimes, e.g. if the controll is inserted into "everythingelse" which has no panel
            
            if (m_virtualFolders.Contains(m_value)) return;

            // Appends the current value and sorts the list, so a typed or inserted path becomes a
            // known folder; for example, known A and C with value B become A, B, C.
            // SetVirtualFolders then rebuilds the tree.
            List<string> list = new List<string>();
            list.AddRange(m_virtualFolders);
            list.Add(m_value);
            list.Sort();
            SetVirtualFolders(list.ToArray());
        }

        void SetUpBreadcrumbTrail()
        {
            if (IsDesignMode) return; //if the user typed something in design mode, this causes an error and borks the designer

            pnlFlow.SuspendLayout();

            try
            {
                // Handlers are detached before the buttons are cleared, so discarded buttons no
                // longer call SelectBreadcrumb.
                foreach (object obj in pnlFlow.Controls)
                {
                    Button button = obj as Button;
                    if (button != null) button.Click -= SelectBreadcrumb;
                }

                pnlFlow.Controls.Clear();

                // The root crumb, with an empty path, always comes first, so folder crumbs sit at
                // index i + 1 in pnlFlow.Controls. DeleteFolder and RenameFolder rely on that
                // offset.
                AddBreadcrumbToEnd(string.Empty, string.Empty);

                if (m_value == null) return;

                // For example, A\B yields crumb A with path A\ and crumb B with path A\B\. Empty
                // segments from doubled or trailing backslashes are dropped.
                string[] breadcrumbs = m_value.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                string path = string.Empty;
                for (int i = 0; i < breadcrumbs.Length; i++)
                {
                    string breadcrumb = breadcrumbs[i];
                    
                    path = path + breadcrumb + "\\";

                    AddBreadcrumbToEnd(breadcrumb, path);
                }
            }
            finally
            {
                pnlFlow.ResumeLayout();
            }
        }

        /// <summary>
        /// Builds one crumb whose Tag holds its cumulative path. Its context menu offers Insert,
        /// adds Delete and Rename for non-root crumbs, and then lists any child folders found in
        /// the tree.
        /// </summary>
        void AddBreadcrumbToEnd(string folder, string fullPath)
        {
            BtnSplit ctl = new BtnSplit();
            ctl.Height = btnTree.Height - 1;
            ctl.Width = 0;
            // A zero width in MinimumSize and MaximumSize leaves the width free, so AutoSize fits
            // the crumb to its text while the height stays fixed one pixel below btnTree.
            ctl.MinimumSize = new Size(0, ctl.Height);
            ctl.MaximumSize = new Size(0, ctl.Height);
            ctl.AutoSize = true;
            ctl.BackColor = pnlFlow.BackColor;
            ctl.Cursor = Cursors.Default;
            ctl.HorizontalArrowWhenNotShowingMenu = true;
            ctl.IsLightweight = true;
            ctl.Margin = new Padding(0, 0, 0, 0);
            ctl.Text = folder;
            
            ctl.Tag = fullPath;
            ctl.Click += SelectBreadcrumb;

            TreeNodeCollection nodes = null;
            // The root crumb has no text, so it lists top-level folders and shows only its split
            // section.
            if (fullPath == string.Empty)
            {
                nodes = m_tree.Nodes;
                ctl.AutoSize = false;
                ctl.Width = BtnSplit.SplitSectionWidth;
            }
            else
            {
                TreeNode node;
                // If the path is not in the dictionary, nodes stays null and the menu gets no
                // child entries.
                if (m_dictionary.TryGetValue(fullPath, out node)) nodes = node.Nodes;
            }

            ContextMenuStrip ctxmnu = new ContextMenuStrip();
            ToolStripItemCollection items = ctxmnu.Items;

            var tsi = items.Add(StringsBiz.Insert + "...", Properties.Resources.Plus16, InsertFolder);
            // Each command item carries its crumb in Tag so the handlers can find the crumb's
            // position in pnlFlow.
            tsi.Tag = ctl;

            if (fullPath != string.Empty)
            {
                ToolStripItem item = items.Add(StringsBiz.Delete, Properties.Resources.Delete16, DeleteFolder);
                item.Tag = ctl;
                items.Add("-");
                ToolStripItem item2 = items.Add(StringsBiz.Rename + "...", Properties.Resources.Rename16, RenameFolder);
                item2.Tag = ctl;
            }

            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    items.Add("-");
                    foreach (TreeNode child in nodes)
                    {
                        ToolStripItem childItem = items.Add(child.Text);
                        // Child items carry their TreeNode, and SelectChildNode reads its
                        // FullPath.
                        childItem.Tag = child;
                        childItem.Click += SelectChildNode;
                    }
                }
            }
            
            ctl.ContextMenuStrip = ctxmnu;
            pnlFlow.Controls.Add(ctl);
            // SendToBack moves the new crumb to the end of pnlFlow.Controls, keeping the crumbs in
            // path order, which is the order the flow panel lays them out.
            ctl.SendToBack();
        }

        /// <summary>
        /// Jumps to a child folder picked from a crumb's menu and commits it. FullPath joins the
        /// node texts with the tree's separator.
        /// </summary>
        void SelectChildNode(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem; if (item == null) return;
            TreeNode node = item.Tag as TreeNode; if (node == null) return;

            //slashes are added back in the value setter
            Value = node.FullPath.TrimEnd('\\');
            OnValueCommitted();
        }

        /// <summary>
        /// Cuts the path back to the clicked crumb; for example, clicking A in A\B gives A, and the
        /// root crumb gives an empty value. Unlike the menu selections, this does not raise
        /// ValueCommitted.
        /// </summary>
        void SelectBreadcrumb(object sender, EventArgs e)
        {
            Button ctl = sender as Button; if (ctl == null) return;
            string fullPath = ctl.Tag as string; if (fullPath == null) return;

            //slashes are added back in the value setter
            Value = fullPath.TrimEnd('\\');
        }

        /// <summary>
        /// Clicking the empty area of the breadcrumb row switches to text editing.
        /// </summary>
        void OnFlowClick(object sender, EventArgs e)
        {
            ShowCboDropDown();
        }

        /// <summary>
        /// Swaps the breadcrumb row for the combo box, loaded with the known folders and the
        /// current value.
        /// </summary>
        void ShowCboDropDown()
        {
            try
            {
                SuspendLayout();
                
                pnlFlowBorder.Visible = false;
                cboDropDown.Visible = true;
                cboDropDown.DataSource = m_virtualFolders;
                // Clearing first means the value is assigned afresh even if the combo already
                // shows it.
                cboDropDown.Text = string.Empty; 
                cboDropDown.Text = m_value;
                cboDropDown.Focus();
                cboDropDown.Select(0, 0);
            }
            finally
            {
                ResumeLayout();
            }

            cboDropDown.SelectAll(); //this one actually seems to work. No combination with the above three lines seems to work
        }

        /// <summary>
        /// Commits the combo text and returns to the breadcrumb view. It is reached both from Enter
        /// and from losing focus.
        /// </summary>
        void SetValueAndHideCboDropDown()
        {
            if (m_isSettingValueAndHidingCboDropDown) return;
            m_isSettingValueAndHidingCboDropDown = true;

            try
            {
                SuspendLayout();

                // Trailing backslashes are dropped, so typing A\ commits A.
                string s = cboDropDown.Text.TrimEnd('\\');
                if (m_value != s) Value = s;
                else 
                {   
                    // The text can equal m_value because OnDropDownKeyUp already stored it without
                    // updating the known folders or the breadcrumbs, so those are refreshed here.
                    AddValueToVirtualFolders();
                    SetUpBreadcrumbTrail();
                }

                OnValueCommitted();
            }
            finally
            {
                // These steps sit in finally so the breadcrumb view returns and the guard is
                // cleared even if a handler throws.
                cboDropDown.Visible = false;
                pnlFlowBorder.Visible = true;
                ResumeLayout();
                m_isSettingValueAndHidingCboDropDown = false;
            }
        }

        /// <summary>
        /// Creates the combo, which docks on top of the control and stays hidden until text editing
        /// starts. Its handlers commit the text on Enter or on focus loss.
        /// </summary>
        void SetUpCboDropDown()
        {
            cboDropDown = new CboComboBox();
            cboDropDown.DropDownStyle = ComboBoxStyle.DropDown;
            cboDropDown.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboDropDown.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboDropDown.Visible = false;
            cboDropDown.Dock = DockStyle.Top;
            cboDropDown.KeyDown += OnDropDownKeyDown;
            cboDropDown.KeyUp += OnDropDownKeyUp;
            cboDropDown.LostFocus += OnDropDownLostFocus;
            cboDropDown.MouseWheel += OnDropDownMouseWheel;
            
            //this control is the last control added to the control, so most of the look of
            //this control must be established before this point. Or, leave the combo box on top,
            //change the combo box to fill
            Controls.Add(cboDropDown);
            cboDropDown.BringToFront();
        }

        void OnDropDownKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Suppressing the key press keeps Enter from reaching the combo after the commit.
                e.SuppressKeyPress = true;
                SetValueAndHideCboDropDown();
            }
        }

        /// <summary>
        /// Copies each typed change into m_value at once and raises PropertyChanged, ValueChanged
        /// and ValueCommitted. It leaves the known folders and breadcrumbs to
        /// SetValueAndHideCboDropDown. Enter is skipped because KeyDown has already committed it.
        /// </summary>
        void OnDropDownKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter) return;

            string txt = cboDropDown.Text.TrimEnd('\\');
            if (m_value == txt) return;

            m_value = txt;
            OnPropertyChanged(VALUE);
            OnValueCommitted();
        }

        void OnDropDownLostFocus(object sender, EventArgs e)
        {
            SetValueAndHideCboDropDown();
        }

        /// <summary>
        /// While the list is closed, the wheel event is marked handled so scrolling over the combo
        /// does not step through its items.
        /// </summary>
        void OnDropDownMouseWheel(object sender, MouseEventArgs e)
        {
            if (cboDropDown.DroppedDown) return; 
            //fix the problem of the user mouseover scrolling through the text box; allowing it when dropped down is good, needs to work though
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Opens a modal tree picker over the known folders with the current value preselected.
        /// Only an OK result with a non-empty path changes and commits the value.
        /// </summary>
        void ShowTreeView(object sender, EventArgs e)
        {
            FormTreeNodeSelect form = new FormTreeNodeSelect();
            LocalTaxonomy hasTaxonomy = new LocalTaxonomy();
            hasTaxonomy.SetTaxonomyPaths(m_virtualFolders);
            form.ctlTaxonomyEdit.BindUI(hasTaxonomy);
            if (!string.IsNullOrEmpty(m_value)) form.ctlTaxonomyEdit.tree.SelectNode(m_value);
            if (form.ShowDialog() != DialogResult.OK) return;

            string path = form.ctlTaxonomyEdit.SelectedPath; if (string.IsNullOrEmpty(path)) return;

            Value = path;
            OnValueCommitted();
        }

        /// <summary>
        /// Small IHasTaxonomy carrier that hands the folder paths to the picker; its Name is always
        /// empty.
        /// </summary>
        private class LocalTaxonomy : IHasTaxonomy
        {
            public string Name
            {
                get { return string.Empty; }
            }

            public string Taxonomy { get; set; }
        }

        void EditText(object sender, EventArgs e)
        {
            ShowCboDropDown();
        }
        
        /// <summary>
        /// Opens a non-modal name prompt at the crumb's screen position, passing the crumb index to
        /// InsertFolderOnFormClosed in the form's Tag. The index is not reduced by one, so the new
        /// folder goes right after the clicked crumb, or first when the root is clicked.
        /// </summary>
        void InsertFolder(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem; if (item == null) return;
            BtnSplit ctl = item.Tag as BtnSplit; if (ctl == null) return;
            int folderIndex = pnlFlow.Controls.IndexOf(ctl);

            FormStringEditLightweight form = new FormStringEditLightweight();
            form.Location = ctl.PointToScreen(new Point());
            form.Tag = folderIndex;
            form.FormClosed += InsertFolderOnFormClosed;
            form.CheckIsOnAnyScreen();
            form.Show();
        }

        /// <summary>
        /// Applies the insert to m_value as it stands when the prompt closes, then raises
        /// FolderInserted with the index used.
        /// </summary>
        void InsertFolderOnFormClosed(object sender, FormClosedEventArgs e)
        {
            FormStringEditLightweight form = sender as FormStringEditLightweight; if (form == null) return;
            if (form.DialogResult != DialogResult.OK) return;

            int folderIndex = (int)form.Tag;
            string folderName = form.Value;
            Value = InsertFolder(m_value, folderIndex, folderName);

            OnFolderInserted(folderIndex, folderName);
        }

        /// <summary>
        /// For value A\B and name X, index 1 gives A\X\B and index 0 gives X\A\B. Any index at or
        /// past the segment count appends, so index 5 gives A\B\X. An empty value yields just the
        /// name.
        /// </summary>
        public static string InsertFolder(string value, int folderIndex, string folderName)
        {
            string[] array = value.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            folderName = SanitiseFolderName(folderName);

            List<string> newList = new List<string>();
            foreach (string item in array)
            {
                if (item == string.Empty) continue; //this happens because you end the string with a slash and the split creates an empty string
                if (item == "\\") continue;
                newList.Add(item);
            }

            if (folderIndex < newList.Count) newList.Insert(folderIndex, folderName);
            else newList.Add(folderName);

            array = newList.ToArray();
            string newPath = string.Join("\\", array);
            return newPath;
        }

        void DeleteFolder(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem; if (item == null) return;
            BtnSplit ctl = item.Tag as BtnSplit; if (ctl == null) return;
            // The folder index is the crumb's position minus the root crumb, which is the segment
            // index in the path.
            int folderIndex = pnlFlow.Controls.IndexOf(ctl) - 1; //minus one because pnlFlowTree's zero control is the first button
            string folderName = ctl.Text;

            Value = DeleteFolder(m_value, folderIndex, folderName);

            OnFolderDeleted(folderIndex, folderName);
        }

        /// <summary>
        /// For example, A\B\C with index 1 and name B gives A\C: the segment is blanked and then
        /// filtered out. An index past the end leaves the value unchanged.
        /// </summary>
        public static string DeleteFolder(string value, int folderIndex, string folderName)
        {
            string[] array = value.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length <= folderIndex) return value;
            if (array[folderIndex] != folderName) return value; //return if the names don't match; this will be the case if something changed since the breadcrumbs were created
            array[folderIndex] = string.Empty;

            List<string> newList = new List<string>();
            foreach (string item in array)
            {
                if (item == string.Empty) continue; //this happens because you end the string with a slash and the split creates an empty string
                if (item == "\\") continue;
                newList.Add(item);
            }

            array = newList.ToArray();
            string newPath = string.Join("\\", array);
            return newPath;
        }
        
        /// <summary>
        /// Opens the name prompt prefilled with the crumb's text, passing the segment index in Tag.
        /// </summary>
        void RenameFolder(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem; if (item == null) return;
            BtnSplit ctl = item.Tag as BtnSplit; if (ctl == null) return;
            int folderIndex = pnlFlow.Controls.IndexOf(ctl) - 1; //minus one because pnlFlowTree's zero control is the first button
            string oldName = ctl.Text;

            FormStringEditLightweight form = new FormStringEditLightweight(oldName);
            form.Location = ctl.PointToScreen(new Point());
            form.Tag = folderIndex;
            form.FormClosed += RenameFolderOnFormClosed;
            form.CheckIsOnAnyScreen();
            form.Show();
        }

        void RenameFolderOnFormClosed(object sender, FormClosedEventArgs e)
        {
            FormStringEditLightweight form = sender as FormStringEditLightweight; if (form == null) return;
            // The handler is detached when the prompt closes, whatever its result.
            form.FormClosed -= RenameFolderOnFormClosed;
            if (form.DialogResult != DialogResult.OK) return;

            int folderIndex = (int)form.Tag;
            string folderName = form.Value;
            Value = RenameFolder(m_value, folderIndex, folderName);

            OnFolderRenamed(folderIndex, folderName);
        }

        /// <summary>
        /// For example, A\B with index 0 and name Z gives Z\B. Unlike DeleteFolder, the old name is
        /// not checked. A name that sanitises to empty is filtered out, so renaming index 0 of A\B
        /// to a blank gives B.
        /// </summary>
        public static string RenameFolder(string value, int folderIndex, string folderName)
        {
            string[] array = value.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length <= folderIndex) return value;

            folderName = SanitiseFolderName(folderName);

            array[folderIndex] = folderName;

            List<string> newList = new List<string>();
            foreach (string item in array)
            {
                if (item == string.Empty) continue; //this happens because you end the string with a slash and the split creates an empty string
                if (item == "\\") continue;
                newList.Add(item);
            }

            array = newList.ToArray();
            string newPath = string.Join("\\", array);
            return newPath;
        }

        /// <summary>
        /// Strips whitespace and outer backslashes, so " \X\ " becomes X. Inner backslashes are
        /// kept, so X\Y adds two levels to the path.
        /// </summary>
        static string SanitiseFolderName(string folderName)
        {
            //some extra work to filter out bad paths
            folderName = folderName.Trim();
            folderName = folderName.TrimStart('\\');
            folderName = folderName.TrimEnd('\\');
            folderName = folderName.Trim();

            return folderName;
        }

        /// <summary>
        /// ValueChanged is raised only for the Value property, after PropertyChanged.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == VALUE) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Signals a user commit, which is separate from ValueChanged because ValueChanged also
        /// fires on programmatic sets.
        /// </summary>
        void OnValueCommitted()
        {
            if (ValueCommitted != null) ValueCommitted(this, EventArgs.Empty);
        }

        /// <summary>
        /// The folder events are raised after Value already holds the edited path. FolderIndex is
        /// the segment position used for the edit.
        /// </summary>
        public event EventHandler<VirtualFolderEventArgs> FolderInserted;
        void OnFolderInserted(int folderIndex, string folderName)
        {
            if (FolderInserted != null) FolderInserted(this, new VirtualFolderEventArgs(folderIndex, folderName));
        }

        public event EventHandler<VirtualFolderEventArgs> FolderDeleted;
        void OnFolderDeleted(int folderIndex, string folderName)
        {
            if (FolderDeleted != null) FolderDeleted(this, new VirtualFolderEventArgs(folderIndex, folderName));
        }

        public event EventHandler<VirtualFolderEventArgs> FolderRenamed;

        void OnFolderRenamed(int folderIndex, string folderName)
        {
            if (FolderRenamed != null) FolderRenamed(this, new VirtualFolderEventArgs(folderIndex, folderName));
        }
                
        /// <summary>
        /// The components container owns the tooltip, so disposing it releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlFlowBorder fills the control, and its 1-pixel padding over a dark background draws a
        /// border around pnlFlow. pnlRight docks right at 39 wide, which is the 23-pixel button
        /// column plus 16 pixels for the error provider.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnEditText = new System.Windows.Forms.BtnButton();
            this.btnTree = new System.Windows.Forms.BtnButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlFlowBorder = new System.Windows.Forms.Panel();
            this.pnlFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlRight.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlFlowBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlButtons);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(400, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(39, 52);
            this.pnlRight.TabIndex = 10;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnEditText);
            this.pnlButtons.Controls.Add(this.btnTree);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(23, 52);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnEditText
            // 
            this.btnEditText.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnEditText.Image = Dravidor.Windows.Properties.Resources.Edit16;
            this.btnEditText.IsLightweight = true;
            this.btnEditText.Location = new System.Drawing.Point(0, 23);
            this.btnEditText.Name = "btnEditText";
            this.btnEditText.Size = new System.Drawing.Size(23, 23);
            this.btnEditText.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnEditText, "Edit text");
            this.btnEditText.UseVisualStyleBackColor = true;
            this.btnEditText.Click += new System.EventHandler(this.EditText);
            // 
            // btnTree
            // 
            this.btnTree.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTree.Image = Dravidor.Windows.Properties.Resources.TreeView16;
            this.btnTree.IsLightweight = true;
            this.btnTree.Location = new System.Drawing.Point(0, 0);
            this.btnTree.Name = "btnTree";
            this.btnTree.Size = new System.Drawing.Size(23, 23);
            this.btnTree.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnTree, "Show tree view");
            this.btnTree.UseVisualStyleBackColor = true;
            this.btnTree.Click += new System.EventHandler(this.ShowTreeView);
            // 
            // pnlFlowBorder
            // 
            this.pnlFlowBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlFlowBorder.Controls.Add(this.pnlFlow);
            this.pnlFlowBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFlowBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlFlowBorder.Name = "pnlFlowBorder";
            this.pnlFlowBorder.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFlowBorder.Size = new System.Drawing.Size(400, 52);
            this.pnlFlowBorder.TabIndex = 0;
            // 
            // pnlFlow
            // 
            this.pnlFlow.AutoScroll = true;
            this.pnlFlow.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFlow.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.pnlFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFlow.Location = new System.Drawing.Point(1, 1);
            this.pnlFlow.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFlow.Name = "pnlFlow";
            this.pnlFlow.Size = new System.Drawing.Size(398, 50);
            this.pnlFlow.TabIndex = 0;
            this.toolTip.SetToolTip(this.pnlFlow, "Click to edit category");
            this.pnlFlow.Click += new System.EventHandler(this.OnFlowClick);
            // 
            // CtlVirtualFolderEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFlowBorder);
            this.Controls.Add(this.pnlRight);
            this.Name = "CtlVirtualFolderEdit";
            this.Size = new System.Drawing.Size(439, 52);
            this.pnlRight.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlFlowBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// For inserts and renames, FolderName is the name as typed in the prompt, before sanitising.
    /// For deletes, it is the crumb's text.
    /// </summary>
    public class VirtualFolderEventArgs : EventArgs
    {
        public int FolderIndex { get; private set; }
        public string FolderName { get; private set; }

        public VirtualFolderEventArgs(int folderIndex, string folderName)
        {
            FolderIndex = folderIndex;
            FolderName = folderName;
        }
    }
}
