/*
 * Shows a start page for one company or contact: a header with its title and folder link, a
 * selector panel, and tab pages for the summary with quick links, bookmarks, email boxes and
 * document collections. When the page is first shown, the summary loads while the two list helpers
 * bind the email and document tabs, and those helpers can add tab pages at run time. Every page
 * added to the tab control re-sorts the pages into one fixed order. BeginInit and EndInit pause
 * that re-sorting for a batch and then sort once. Subclasses supply the summary, the bookmarks and
 * the quick link actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Dockable start page of a company or a contact (FormCompanyStartPage, FormContactStartPage),
    /// laid out as the project start page: the owner's own tab (with quick links), its bookmarks,
    /// its email boxes and a tab per email box, its document collections and a tab per collection.
    /// The two list helpers add the email and document tabs at run time, so the tab order is
    /// rebuilt whenever a page is added.
    /// </summary>
    public class FormOwnerStartPage : FormDockBaseOnObjectXyz, IHasId, ISortTabPages
    {
        /// <summary>
        /// Set only by the Guid constructor; it is passed to both list helpers in OnLoad and
        /// returned through IHasId.
        /// </summary>
        protected Guid m_id;
        /// <summary>
        /// Keeps the link text the layout gave lnkFolder, read before OnLoad blanks it, so
        /// BindUITitle can show it again when there is no folder.
        /// </summary>
        private string m_noFolder;
        /// <summary>
        /// Re-entry guard: moving a page inside SortTabPages raises ControlAdded, which would
        /// otherwise call SortTabPages again partway through a sort.
        /// </summary>
        private bool m_isSortingTabPages = false;

        protected FormOwnerStartPage()
        {
            InitializeComponent();
            // Subscribed only after InitializeComponent, so the six pages added during layout do
            // not each trigger a sort.
            tabs.ControlAdded += OnTabsControlAdded;
            m_noFolder = lnkFolder.Text;

            tabOwner.SetImage(imageList, Resources.Hub16);
            tabBookmarks.SetImage(imageList, Resources.Bookmark16);
            tabEmailBoxes.SetImage(imageList, Resources.EmailBox16);
            tabDocumentCollections.SetImage(imageList, Resources.DocumentCollection16);
        }

        protected FormOwnerStartPage(Guid id) : this()
        {
            m_id = id;
        }

        /// <summary>
        /// Company or contact.
        /// </summary>
        protected virtual OwnerType OwnerType => OwnerType.Company;

        Guid IHasId.Id => m_id;

        public TabCtlDocumentListHelper TabCtlDocumentListHelper { get; private set; }

        public TabCtlEmailListHelper TabCtlEmailListHelper { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Returning here in the designer leaves both helpers null, which is why OnClosing uses
            // null-conditional calls.
            if (DesignMode) return;
            // Makes the selector panel and the quick links panel slightly darker than the form's
            // background.
            ThemeHelper.DarkenBackColor(splt.Panel1, 3);
            ThemeHelper.DarkenBackColor(pnlQuickLinks, 3);
            ctlTagsNotes.SetBackColor();

            // Placeholder text until a subclass's LoadSummaryAsync calls BindUITitle.
            Text = StringsWin.Loading + "...";
            lblTitle.Text = string.Empty;
            lnkFolder.Text = string.Empty;

            // Pages the helpers add to tabs raise ControlAdded, so they are moved into order by
            // SortTabPages.
            TabCtlDocumentListHelper = new TabCtlDocumentListHelper(this, tabs, tabGroupDocuments, imageList, BackColor, ctlBookmarkList.Padding, OwnerType, m_id);
            TabCtlEmailListHelper = new TabCtlEmailListHelper(this, tabs, tabGroupEmail, imageList, BackColor, ctlBookmarkList.Padding, OwnerType, m_id);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Errors cannot escape this async void override, because TryLoadAsync catches them.
            await TryLoadAsync();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            TabCtlDocumentListHelper?.OnClosing();
            TabCtlEmailListHelper?.OnClosing();
            base.OnClosing(e);
        }

        protected override void SetIcon()
        {
            base.SetIcon(Resources.Hub16);
        }

        #region Loading

        protected async Task TryLoadAsync()
        {
            try
            {
                // The reload quick link sits inside pnlOwner, so disabling the panel stops a
                // second load from starting while this one runs.
                pnlOwner.Enabled = false;

                // The email and document tabs load alongside the owner's summary.
                Task taskBindUIEmails = TabCtlEmailListHelper.BindUIEmailsAsync();
                Task taskBindUIDocuments = TabCtlDocumentListHelper.BindUIDocumentsAsync();

                await LoadSummaryAsync();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            // Placed after the catch, so the panel is enabled again after both a successful and a
            // failed load.
            pnlOwner.Enabled = true;
        }

        /// <summary>
        /// Loads the owner's summary, shows it and binds the owner's lists.
        /// </summary>
        protected virtual Task LoadSummaryAsync()
        {
            // Base page has nothing to load; it returns an already completed task.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Shows the title ('&amp;' doubled so it is no mnemonic) and the folder.
        /// </summary>
        protected void BindUITitle(string title, string folderPath, bool isArchived)
        {
            // Example: the title "A & B" becomes "A && B start page" for Text and "A && B" for the
            // label.
            Text = title.Replace("&", "&&") + " " + StringsWin.StartPage.ToLower();
            lblTitle.Text = title.Replace("&", "&&");
            if (isArchived) lblTitle.Text += " (" + StringsBiz.Archived + ")";

            // An empty path shows the saved placeholder and disables the link, so OpenFolder only
            // ever receives a real path.
            bool isEmpty = string.IsNullOrEmpty(folderPath);
            lnkFolder.Text = isEmpty ? m_noFolder : folderPath;
            lnkFolder.Enabled = !isEmpty;
        }

        private void ReloadFromDatabase(object sender, EventArgs e)
        {
            // The task is discarded because TryLoadAsync reports its own errors.
            _ = TryLoadAsync();
        }

        private void OpenFolder(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessHelper.TryOpenFileLocation(lnkFolder.Text);
        }

        #endregion

        #region Quick links

        /// <summary>
        /// The quick link handlers are empty in the base page; subclasses override them to act on
        /// the owner.
        /// </summary>
        protected virtual void EditOwner(object sender, EventArgs e)
        {
        }

        protected virtual void NewDocumentCollection(object sender, EventArgs e)
        {
        }

        protected virtual void NewEmailBox(object sender, EventArgs e)
        {
        }

        #endregion

        #region Tabs

        /// <summary>
        /// Binds the bookmarks of the owner when their tab is first shown.
        /// </summary>
        protected virtual Task BindUIBookmarksAsync()
        {
            return Task.FromResult(0);
        }

        private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage selectedTab = tabs.SelectedTab;
            if (selectedTab == tabBookmarks)
            {
                // Bookmarks are bound the first time their tab is selected, while the list is
                // still null.
                if (ctlBookmarkList.BookmarkList == null) _ = BindUIBookmarksAsync();
            }
            else if (selectedTab == tabEmailBoxes)
            {
                ctlEmailBoxList.OnShown();
            }
            else if (selectedTab == tabDocumentCollections)
            {
                ctlDocumentCollectionList.OnShown();
            }
        }

        private void OnTabsControlAdded(object sender, ControlEventArgs e)
        {
            SortTabPages();
        }

        /// <summary>
        /// Must be paired with EndInit: this detaches both the sorting handler and the selector's
        /// event handlers so a batch of added pages is not sorted one page at a time.
        /// </summary>
        void ISortTabPages.BeginInit()
        {
            tabs.ControlAdded -= OnTabsControlAdded;
            tabSelector.UnsubscribeTabControlEvents();
        }

        void ISortTabPages.EndInit()
        {
            tabs.ControlAdded += OnTabsControlAdded;
            tabSelector.SubscribeTabControlEvents();
            // Sorts once for the whole batch and forces the selector to rebuild, even if no page
            // moved.
            SortTabPages(true);
        }

        void ISortTabPages.SortTabPages()
        {
            SortTabPages();
        }

        /// <summary>
        /// Fixed order: the owner, bookmarks, the email group, email boxes and the email list tabs
        /// by title, then the documents group, document collections and the document list tabs by
        /// title, then any other page.
        /// </summary>
        private void SortTabPages(bool setUpTabSelectorControls = false)
        {
            if (m_isSortingTabPages) return;
            m_isSortingTabPages = true;
            try
            {
                TabControl.TabPageCollection tabPages = tabs.TabPages;
                // The fixed pages always come first, whether or not they are currently in the
                // collection.
                var tabsInOrder = new List<TabPage> { tabOwner, tabBookmarks, tabGroupEmail, tabEmailBoxes };
                AddListTabs<CtlEmailList>(tabPages, tabsInOrder);
                tabsInOrder.Add(tabGroupDocuments);
                tabsInOrder.Add(tabDocumentCollections);
                AddListTabs<CtlDocumentList>(tabPages, tabsInOrder);
                // Pages of neither list type are appended in their current order.
                foreach (TabPage tab in tabPages)
                    if (!tabsInOrder.Contains(tab)) tabsInOrder.Add(tab);

                bool isMoved = false;
                // Each wanted page is brought to its index; a missing page is simply inserted.
                // Example: with an email list page "Inbox" at index 6, count 4 removes it and
                // inserts it at 4, and the pages after it then already match.
                for (int count = 0; count < tabsInOrder.Count; count++)
                {
                    TabPage correctTab = tabsInOrder[count];
                    if (tabPages.Contains(correctTab))
                    {
                        if (tabPages.IndexOf(correctTab) == count) continue;
                        tabPages.Remove(correctTab);
                    }
                    tabPages.Insert(count, correctTab);
                    isMoved = true;
                }

                // The selector's controls are rebuilt only when the order changed or EndInit asked
                // for it.
                if (isMoved || setUpTabSelectorControls) tabSelector.SetUpControls();
            }
            finally
            {
                m_isSortingTabPages = false;
            }
        }

        /// <summary>
        /// Collects the pages whose first control is a T, ordered by their title keys. Of two pages
        /// with the same title only the first is kept here; the other falls through to the "any
        /// other page" loop in SortTabPages.
        /// </summary>
        private static void AddListTabs<T>(TabControl.TabPageCollection tabPages, List<TabPage> tabsInOrder) where T : Control
        {
            var sorted = new SortedDictionary<SortValueItem, TabPage>();
            foreach (TabPage tab in tabPages)
            {
                string key = tab.Text;
                if (sorted.ContainsKey(key)) continue;
                if (tab.Controls.Count == 0 || !(tab.Controls[0] is T)) continue;
                sorted.Add(key, tab);
            }
            tabsInOrder.AddRange(sorted.Values);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;
        protected ImageList imageList;
        protected ToolTip toolTip;
        protected Panel pnlHeader;
        protected LblHeadingLrg lblTitle;
        protected LnkLabel lnkFolder;
        protected SpltContainer splt;
        protected TabControlPageSelector tabSelector;
        protected TabControlWithoutTabs tabs;
        protected TabPage tabOwner;
        protected Panel pnlOwner;
        protected Panel pnlQuickLinks;
        protected BtnButton btnEditOwner;
        protected BtnButton btnNewDocumentCollection;
        protected BtnButton btnNewEmailBox;
        protected BtnButton btnReloadFromDatabase;
        protected Panel pnlOwnerFill;
        protected CtlTagsNotesView ctlTagsNotes;
        protected TabPage tabBookmarks;
        protected CtlBookmarkList ctlBookmarkList;
        protected TabPageGroupName tabGroupEmail;
        protected TabPage tabEmailBoxes;
        protected CtlEmailBoxList ctlEmailBoxList;
        protected TabPageGroupName tabGroupDocuments;
        protected TabPage tabDocumentCollections;
        protected CtlDocumentCollectionList ctlDocumentCollectionList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The leading space in Text separates the label from its image.
        /// </summary>
        private static BtnButton NewQuickLink(string text, Image image, int tabIndex, EventHandler click)
        {
            var btn = new BtnButton
            {
                Dock = DockStyle.Top,
                ForeColor = SystemColors.HotTrack,
                Image = image,
                ImageAlign = ContentAlignment.MiddleLeft,
                IsLightweight = true,
                Padding = new Padding(9, 0, 0, 0),
                Size = new Size(200, 27),
                TabIndex = tabIndex,
                Text = " " + text,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                UseVisualStyleBackColor = false,
            };
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// The given control fills the new page.
        /// </summary>
        private static TabPage NewTabPage(string name, string text, Control control)
        {
            var tab = new TabPage { Name = name, Text = text, Padding = new Padding(0), Size = new Size(592, 633) };
            control.Dock = DockStyle.Fill;
            tab.Controls.Add(control);
            return tab;
        }

        /// <summary>
        /// This reads the virtual OwnerType while the base constructor is still running, so an
        /// override must not depend on fields that the subclass constructor sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.imageList = new ImageList(this.components);
            this.toolTip = new ToolTip(this.components);
            this.pnlHeader = new Panel();
            this.lblTitle = new LblHeadingLrg();
            this.lnkFolder = new LnkLabel();
            this.splt = new SpltContainer();
            this.tabSelector = new TabControlPageSelector();
            this.tabs = new TabControlWithoutTabs();
            this.pnlOwner = new Panel();
            this.pnlQuickLinks = new Panel();
            this.btnReloadFromDatabase = NewQuickLink("Reload from database", Resources.Refresh16, 3, this.ReloadFromDatabase);
            this.btnNewEmailBox = NewQuickLink("New email box...", Resources.EmailBox16, 2, this.NewEmailBox);
            this.btnNewDocumentCollection = NewQuickLink("New document collection...", Resources.DocumentCollection16, 1, this.NewDocumentCollection);
            this.btnEditOwner = NewQuickLink("Edit...", Resources.Edit16, 0, this.EditOwner);
            this.pnlOwnerFill = new Panel();
            this.ctlTagsNotes = new CtlTagsNotesView();
            this.ctlBookmarkList = new CtlBookmarkList();
            this.ctlEmailBoxList = new CtlEmailBoxList();
            this.ctlDocumentCollectionList = new CtlDocumentCollectionList();
            this.tabOwner = NewTabPage("tabOwner", "Summary", this.pnlOwner);
            this.tabBookmarks = NewTabPage("tabBookmarks", "Bookmarks", this.ctlBookmarkList);
            this.tabGroupEmail = new TabPageGroupName("EMAIL") { Name = "tabGroupEmail" };
            this.tabEmailBoxes = NewTabPage("tabEmailBoxes", "Email boxes", this.ctlEmailBoxList);
            this.tabGroupDocuments = new TabPageGroupName("DOCUMENTS") { Name = "tabGroupDocuments" };
            this.tabDocumentCollections = NewTabPage("tabDocumentCollections", "Document collections", this.ctlDocumentCollectionList);
            this.pnlHeader.SuspendLayout();
            ((ISupportInitialize)(this.splt)).BeginInit();
            this.splt.Panel1.SuspendLayout();
            this.splt.Panel2.SuspendLayout();
            this.splt.SuspendLayout();
            this.tabs.SuspendLayout();
            this.pnlOwner.SuspendLayout();
            this.pnlQuickLinks.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(16, 16);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lnkFolder);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new Padding(12, 9, 12, 6);
            this.pnlHeader.Size = new Size(784, 66);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(760, 30);
            this.lblTitle.TabIndex = 0;
            // 
            // lnkFolder
            // 
            this.lnkFolder.AutoEllipsis = true;
            this.lnkFolder.Dock = DockStyle.Top;
            this.lnkFolder.Name = "lnkFolder";
            this.lnkFolder.Size = new Size(760, 21);
            this.lnkFolder.TabIndex = 1;
            this.lnkFolder.TabStop = true;
            this.lnkFolder.Text = "(No folder)";
            this.lnkFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OpenFolder);
            // 
            // splt
            // 
            this.splt.Dock = DockStyle.Fill;
            this.splt.FixedPanel = FixedPanel.Panel1;
            this.splt.Name = "splt";
            this.splt.Panel1.Controls.Add(this.tabSelector);
            this.splt.Panel2.Controls.Add(this.tabs);
            this.splt.Size = new Size(784, 615);
            this.splt.SplitterDistance = 180;
            this.splt.TabIndex = 1;
            // 
            // tabSelector
            // 
            this.tabSelector.AutoScroll = true;
            this.tabSelector.Dock = DockStyle.Fill;
            this.tabSelector.Name = "tabSelector";
            this.tabSelector.Padding = new Padding(0, 12, 0, 0);
            this.tabSelector.RadioButtonPaddingLeft = 9;
            this.tabSelector.TabControl = this.tabs;
            this.tabSelector.TabIndex = 0;
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabOwner);
            this.tabs.Controls.Add(this.tabBookmarks);
            this.tabs.Controls.Add(this.tabGroupEmail);
            this.tabs.Controls.Add(this.tabEmailBoxes);
            this.tabs.Controls.Add(this.tabGroupDocuments);
            this.tabs.Controls.Add(this.tabDocumentCollections);
            this.tabs.Dock = DockStyle.Fill;
            this.tabs.ImageList = this.imageList;
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.TabIndex = 1;
            this.tabs.SelectedIndexChanged += new EventHandler(this.OnTabsSelectedIndexChanged);
            // 
            // pnlOwner
            // 
            this.pnlOwner.Controls.Add(this.pnlOwnerFill);
            this.pnlOwner.Controls.Add(this.pnlQuickLinks);
            this.pnlOwner.Name = "pnlOwner";
            // 
            // pnlQuickLinks
            // 
            this.pnlQuickLinks.Controls.Add(this.btnReloadFromDatabase);
            this.pnlQuickLinks.Controls.Add(this.btnNewEmailBox);
            this.pnlQuickLinks.Controls.Add(this.btnNewDocumentCollection);
            this.pnlQuickLinks.Controls.Add(this.btnEditOwner);
            this.pnlQuickLinks.Dock = DockStyle.Right;
            this.pnlQuickLinks.Name = "pnlQuickLinks";
            this.pnlQuickLinks.Padding = new Padding(0, 12, 0, 12);
            this.pnlQuickLinks.Size = new Size(200, 633);
            this.pnlQuickLinks.TabIndex = 100;
            // 
            // pnlOwnerFill
            // 
            this.pnlOwnerFill.AutoScroll = true;
            this.pnlOwnerFill.Controls.Add(this.ctlTagsNotes);
            this.pnlOwnerFill.Dock = DockStyle.Fill;
            this.pnlOwnerFill.Name = "pnlOwnerFill";
            this.pnlOwnerFill.Padding = new Padding(12, 12, 6, 12);
            this.pnlOwnerFill.TabIndex = 0;
            // 
            // ctlTagsNotes
            // 
            this.ctlTagsNotes.Dock = DockStyle.Top;
            this.ctlTagsNotes.Name = "ctlTagsNotes";
            this.ctlTagsNotes.Padding = new Padding(3, 3, 6, 0);
            this.ctlTagsNotes.Size = new Size(380, 120);
            this.ctlTagsNotes.TabIndex = 0;
            // 
            // lists
            // 
            this.ctlBookmarkList.IsGridFooterVisible = false;
            this.ctlBookmarkList.Padding = new Padding(0, 6, 6, 12);
            this.ctlEmailBoxList.IsGridFooterVisible = false;
            this.ctlEmailBoxList.OwnerGroup = this.OwnerType == OwnerType.Contact ? OwnerGroup.Contact : OwnerGroup.Company;
            this.ctlEmailBoxList.Padding = new Padding(0, 6, 6, 12);
            this.ctlDocumentCollectionList.IsGridFooterVisible = false;
            this.ctlDocumentCollectionList.OwnerGroup = this.OwnerType == OwnerType.Contact ? OwnerGroup.Contact : OwnerGroup.Company;
            this.ctlDocumentCollectionList.Padding = new Padding(0, 12, 6, 12);
            // 
            // FormOwnerStartPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 681);
            this.Controls.Add(this.splt);
            this.Controls.Add(this.pnlHeader);
            this.Name = "FormOwnerStartPage";
            this.pnlHeader.ResumeLayout(false);
            this.splt.Panel1.ResumeLayout(false);
            this.splt.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splt)).EndInit();
            this.splt.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.pnlOwner.ResumeLayout(false);
            this.pnlQuickLinks.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
