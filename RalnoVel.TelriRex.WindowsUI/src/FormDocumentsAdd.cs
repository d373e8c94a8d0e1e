/*
 * The dialog edits two document collections side by side: brand-new documents on one tab and new
 * revisions of existing documents on the other, each shown in a CtlDocumentEdit grid. The
 * constructor sets up the designer controls and moves the four action buttons into the grids.
 * OnLoad binds both collections, and OnShown offers to auto-sort the ids of any new revisions.
 * Item changes in either grid restart a 100 ms timer whose tick recomputes OK/Apply enablement and
 * the tab titles with counts. The buttons move a document between the collections or remove items,
 * and OK/Apply rebind both grids and copy their Documents back into NewDocuments and NewRevisions.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Allow the user to enter new documents.
    /// </summary>
    public class FormDocumentsAdd : FormBaseDialog, IOpenShortcut
    {
        #region Member vars
        private TabControl tabs;
        private TabPage tabNewDocuments;
        private TabPage tabNewRevisions;
        private CtlDocumentEdit ctlNewDocuments;
        private CtlDocumentEdit ctlNewRevisions;
        private System.Windows.Forms.BtnLightweight btnMoveToNewRevisions;
        private System.Windows.Forms.BtnLightweight btnDeleteNewDocument;
        private ToolTip toolTip;
        private System.Windows.Forms.BtnLightweight btnDeleteNewRevision;
        /// <summary>
        /// Original tab captions, captured once so the counts can be appended on every refresh
        /// without piling up suffixes like "(3) (3)".
        /// </summary>
        private string m_newDocumentsText;
        private string m_newRevisionsText;
        private System.Windows.Forms.BtnLightweight btnMoveToNewDocuments;
        #endregion
        
        #region Properties
        /// <summary>
        /// Set by the public constructor and replaced by OnSave with the grid's current Documents,
        /// so callers read the edited collections after OK or Apply.
        /// </summary>
        public Documents NewDocuments { get; private set; }
        public Documents NewRevisions { get; private set; }

        #endregion

        #region Constructors
        /// <summary>
        /// When true, OnTabsSelectedIndexChanged returns before calling OnShown on the revisions
        /// grid.
        /// </summary>
        private bool m_newRevisionsOnShown = false;
        /// <summary>
        /// Shared by OnCurrentItemChanged and OnDelayedCurrentItemChanged to collapse bursts of
        /// item-change events into one UI refresh.
        /// </summary>
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Empty construtor for the designer.
        /// </summary>
        protected FormDocumentsAdd()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it re-parents buttons the designer has
            // just created.
            AddButtons();

            // Show apply button.
            this.ApplyVisible = true;

            this.ctlNewDocuments.SetPreviewHandlerIds("FormDocumentsAdd.NewDocuments");
            this.ctlNewRevisions.SetPreviewHandlerIds("FormDocumentsAdd.NewRevisions");

            this.ctlNewDocuments.SetGridIds("FormDocumentsAdd.NewDocuments");
            this.ctlNewRevisions.SetGridIds("FormDocumentsAdd.NewRevisions");

            this.ctlNewRevisions.AddColHasNewRevisionToSort();


            // Read after InitializeComponent, so these hold the designer captions "New documents"
            // and "New revisions" before any count is added.
            this.m_newDocumentsText = this.tabNewDocuments.Text;
            this.m_newRevisionsText = this.tabNewRevisions.Text;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="FormDocumentsAdd"/> class.
        /// </summary>
        /// <param name="newDocuments">The new documents.</param>
        /// <param name="newRevisions">The new revisions.</param>
        public FormDocumentsAdd(Documents newDocuments, Documents newRevisions) : this()
        {
            this.NewDocuments = newDocuments;
            this.NewRevisions = newRevisions;

            // The change handlers are wired only here, so an instance from the protected
            // constructor alone never starts the refresh timer.
            this.ctlNewDocuments.CurrentItemChanged += new System.EventHandler(this.OnCurrentItemChanged);
            this.ctlNewRevisions.CurrentItemChanged += new System.EventHandler(this.OnCurrentItemChanged);
        }
        
        #endregion

        #region Member functions of base

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The grids are bound one after the other, and OnCurrentItemChanged is then called
            // directly so the buttons and titles reflect the bound data even if no change event
            // fires.
            await this.ctlNewDocuments.BindUIDocumentsAsync(this.NewDocuments, true);
            await this.ctlNewRevisions.BindUIDocumentsAsync(this.NewRevisions, true);

            this.OnCurrentItemChanged();
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.ctlNewDocuments.OnShown();//just call the one, OnShown is only buggy in the designer
            // Once the form is shown, prompts to renumber any new revisions.
            this.CheckNewRevisionsToSort();
        }
        private void OnTabsSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_newRevisionsOnShown)
                //this may get triggered twice because of how labels work
                return;

            // Only a switch to the revisions tab calls that grid's OnShown; the documents grid
            // already received it in OnShown.
            if (this.tabs.SelectedTab != this.tabNewRevisions)
                return;

            this.ctlNewRevisions.OnShown();//just call the one, OnShown is only buggy in the designer
        }
        private void AddButtons()
        {
            // The designer places these buttons in pnlMain; here each one is moved into the top
            // flow panel of the grid it acts on, so every tab shows only its own actions.
            this.Controls.Remove(this.btnMoveToNewRevisions);
            this.Controls.Remove(this.btnDeleteNewDocument);
            this.Controls.Remove(this.btnMoveToNewDocuments);
            this.Controls.Remove(this.btnDeleteNewRevision);

            this.ctlNewDocuments.pnlTopFlow.Controls.Add(this.btnMoveToNewRevisions);
            this.ctlNewDocuments.pnlTopFlow.Controls.Add(this.btnDeleteNewDocument);

            this.ctlNewRevisions.pnlTopFlow.Controls.Add(this.btnMoveToNewDocuments);
            this.ctlNewRevisions.pnlTopFlow.Controls.Add(this.btnDeleteNewRevision);
        }
        protected override async Task OKAsync()
        {
            this.BeforeRebindUI(true);
            // Keeps the dialog open unless both rebinds succeed; only the success path below sets
            // OK.
            this.DialogResult = DialogResult.None;

            bool result = false;
            try
            {
                // The documents grid is validated first; if it fails, the revisions grid is not
                // rebound, and the finally block reports false to AfterRebindUI.
                result = await this.ctlNewDocuments.RebindUIAsync();
                if (!result)
                    return;

                result = await this.ctlNewRevisions.RebindUIAsync();
                if (!result)
                    return;

                // Copies the grids' collections into the properties before Close, so the caller
                // sees the saved state.
                this.OnSave();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            finally
            {
                this.AfterRebindUI(true, result);
            }
        }
        protected override async Task ApplyAsync()
        {
            this.BeforeRebindUI(true);

            // Unlike OKAsync, both grids are rebound whatever the first result is, and OnSave
            // always runs; only the combined result is passed to AfterRebindUI.
            bool documentsCompleted = await this.ctlNewDocuments.RebindUIAsync(true, true);
            bool revisionsCompleted = await this.ctlNewRevisions.RebindUIAsync(true, true);
            this.OnSave();

            this.AfterRebindUI(true, documentsCompleted && revisionsCompleted);
        }
        private void OnSave()
        {
            this.NewDocuments = this.ctlNewDocuments.Documents;
            this.NewRevisions = this.ctlNewRevisions.Documents;
        }
        #endregion
        
        #region Event handlers of other
        /// <summary>
        /// Turns the current new document into a revision of an existing one: the user picks a
        /// target from NewDocuments.DocumentCollection, and the matching Id in NewRevisions
        /// receives the values and a copied revision.
        /// </summary>
        private void MoveToNewRevisions(object sender, System.EventArgs e)
        {
            Document newDocument = this.ctlNewDocuments.Document;
            if (newDocument == null)
                return;


            FormDocumentSelect dialog = new FormDocumentSelect(this.NewDocuments.DocumentCollection, false, null);
            dialog.SetAsCentredSmallerDialog(this);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;


            DocumentInfo selected = dialog.Selected;
            if (selected == null)
                return;


            // If no entry in NewRevisions has the selected Id, nothing is copied or removed, but
            // both grids are still refreshed below.
            foreach (Document newRevision in this.NewRevisions)
            {
                if (newRevision.Id == selected.Id)
                {
                    //Do not use Document.CopyValues because the Id may be different (eg BlockInformation Config Read).
                    newRevision.IsRemoved = false;
                    newRevision.CopyValuesThatAreNotEmpty(newDocument);

                    // Add a revision.
                    DocumentRevision revision = newRevision.Revisions.AddNew();
                    // The new revision is appended to the target's Revisions and filled from the
                    // moved document's current revision.
                    revision.CopyFrom(newDocument.Revision);
                    
                    // Force a save.
                    newRevision.IsRemoved = false;

                    // Removed only after newDocument.Revision has been copied above, and the loop
                    // stops at the first match.
                    this.NewDocuments.Remove(newDocument);
                    this.ctlNewRevisions.ApplyFilter();
                    break;
                }
            }


            this.ctlNewDocuments.OnCurrentChanged();
            this.ctlNewRevisions.OnCurrentChanged();
        }
        /// <summary>
        /// Reverse of MoveToNewRevisions: a fresh entry in NewDocuments takes the non-empty values
        /// and current revision of the selected revision document.
        /// </summary>
        private void MoveToNewDocuments(object sender, System.EventArgs e)
        {
            Document newRevision = ctlNewRevisions.Document;
            if (newRevision == null)
                return;

            Document newDocument = this.NewDocuments.AddNew();

            newDocument.CopyValuesThatAreNotEmpty(newRevision);
            newDocument.Revision.CopyFrom(newRevision.Revision);

            // The source is not taken out of NewRevisions; only its current revision is dropped
            // and the document is flagged IsRemoved.
            this.DeleteNewRevision(newRevision);
            ctlNewRevisions.ApplyFilter();

            ctlNewDocuments.OnCurrentChanged();
            ctlNewRevisions.OnCurrentChanged();
        }
        /// <summary>
        /// New documents are removed outright from the bound list, while new revisions are only
        /// flagged by DeleteNewRevision.
        /// </summary>
        private void DeleteNewDocument(object sender, System.EventArgs e)
        {
            Document[] newDocuments = ctlNewDocuments.GetSelectedItems();
            ctlNewDocuments.bindObject.RemoveRange(newDocuments);
        }
        private void DeleteNewRevision(object sender, System.EventArgs e)
        {
            Document[] newDocuments = ctlNewRevisions.GetSelectedItems();
            // Returns early on a null or empty selection; otherwise ApplyFilter runs once, after
            // every selected item is flagged.
            if (newDocuments == null || newDocuments.Length == 0)
                return;

            foreach (Document newRevision in newDocuments)
                this.DeleteNewRevision(newRevision);

            ctlNewRevisions.ApplyFilter();
        }
        private void DeleteNewRevision(Document document)
        {
            // Removes just the current revision from the document's Revisions and keeps the
            // document itself in the collection, marked IsRemoved.
            document.Revisions.Remove(document.Revision);
            document.IsRemoved = true;
        }
        #endregion

        #region IOpenShortcut Members
        void IOpenShortcut.Open()
        {
            // Delegates to the grid on the selected tab; any tab other than new documents goes to
            // the revisions grid.
            if (this.tabs.SelectedTab == this.tabNewDocuments)
                ((IOpenShortcut)this.ctlNewDocuments).Open();
            else
                ((IOpenShortcut)this.ctlNewRevisions).Open();
        }
        #endregion

        #region Private
        /// <summary>
        /// Collects every revision with IsNew set, then asks once whether to auto-sort them and in
        /// which order.
        /// </summary>
        private void CheckNewRevisionsToSort()
        {
            // New documents may exist where we have entered the revision.
            List<DocumentRevision> referencedDocumentRevisions = new List<DocumentRevision>();
            foreach (Document document in NewDocuments)
            {
                DocumentRevisions revisions = document.Revisions;
                // New documents with fewer than two revisions are skipped. For example, a new
                // document with new revisions A and B adds both to the list, while a
                // single-revision document adds nothing.
                if (revisions.Count < 2)
                    continue;

                foreach (DocumentRevision revision in revisions)
                {
                    if (revision.IsNew)
                        referencedDocumentRevisions.Add(revision);
                }
            }

            // New revisions for existing documents.
            foreach (Document document in this.NewRevisions)
            {
                foreach (DocumentRevision revision in document.Revisions)
                {
                    if (revision.IsNew)
                        referencedDocumentRevisions.Add(revision);
                }
            }

            if (referencedDocumentRevisions.Count == 0)
                return;


            FormMessage dialog = new FormMessage();
            dialog.Caption = StringsCtw.AutoSortNewRevisionsCaption;
            dialog.InstructionText = StringsCtw.AutoSortNewRevisionsInstruction;
            dialog.IsYesVisible = true;
            dialog.IsNoVisible = true;
            dialog.IsCancelVisible = true;
            // One revision uses the singular message. For 3 revisions, the friendly name for 3 is
            // lower-cased and passed as the argument of the plural message format.
            if (referencedDocumentRevisions.Count == 1)
                dialog.MessageText = StringsCtw.AutoSortNewRevisionMessage;
            else
            {
                string count = NumberHelper.GetZeroToTenFriendlyName(referencedDocumentRevisions.Count).ToLower();
                dialog.MessageText = string.Format(StringsCtw.AutoSortNewRevisionsMessage, count);
            }
            dialog.SetIconInformation();
            dialog.SetButtonText(FormMessageStandardButton.Yes, StringsCtw.SortLettersBeforeNumbers);
            dialog.SetButtonText(FormMessageStandardButton.No, StringsCtw.SortNumbersBeforeLetters);
            dialog.SetButtonText(FormMessageStandardButton.Cancel, StringsCtw.NotNow);

            // Cancel ("Not now") leaves the order unchanged. Yes sorts letters before numbers and
            // No sorts numbers before letters, passed on as the bool below.
            if (dialog.ShowDialog() == DialogResult.Cancel)
                return;

            // To avoid RevisionIdColumnValidatingEditor message.
            this.ctlNewDocuments.UnbindRevisions();
            this.ctlNewRevisions.UnbindRevisions();

            // Each revision is sorted within its own DocumentRevisions collection, so revisions
            // from different documents never mix.
            foreach (DocumentRevision documentRevision in referencedDocumentRevisions)
                documentRevision.DocumentRevisions.AutoSortOrder(documentRevision, dialog.DialogResult == DialogResult.Yes);
            
            // Rebinding happens only after every sort is finished, which matches the unbinding
            // done above.
            this.ctlNewDocuments.RebindRevisions();
            this.ctlNewRevisions.RebindRevisions();
        }
        private void OnCurrentItemChanged(object sender, System.EventArgs e)
        {
            OnCurrentItemChanged();
        }
        /// <summary>
        /// Enables or disables Save or Apply button and updates tab titles.
        /// </summary>
        private void OnCurrentItemChanged()
        {
            // Every call stops and restarts the timer, so events less than 100 ms apart produce
            // one refresh. The handler is removed before it is added so Tick never fires it twice.
            this.m_timer.Stop();
            this.m_timer.Interval = 100;//enough to trigger after BindData
            this.m_timer.Tick -= new System.EventHandler(this.OnDelayedCurrentItemChanged);
            this.m_timer.Tick += new System.EventHandler(this.OnDelayedCurrentItemChanged);
            this.m_timer.Start();
        }

        private void OnDelayedCurrentItemChanged(object sender, System.EventArgs e)
        {
            // Stopped first, so each restart yields a single tick.
            this.m_timer.Stop();

            Documents newDocuments = this.ctlNewDocuments.Documents;
            Documents newRevisions = this.ctlNewRevisions.Documents;

            // Might be null, so just disable buttons as the result should not be saved.
            if (newDocuments == null || newRevisions == null)
            {
                // Disable apply and save as referenced document can no longer be mapped.
                // Restore titles.
                this.ApplyEnabled = false;
                this.OKEnabled = false;
                this.tabNewDocuments.Text = this.m_newDocumentsText;
                this.tabNewRevisions.Text = this.m_newRevisionsText;
            }
            else
            {
                // Apply is enabled only when something has changed and every changed collection is
                // savable.
                if (this.IsAnyDirty)
                    // Don't allow saving of new documents with invalid documents.
                    this.ApplyEnabled = this.IsNewDocumentsNotDirtyOrSaveable
                        && this.IsNewRevisionsNotDirtyOrSaveable;
                else
                    this.ApplyEnabled = false;

                // Allow if already saved item has been selected so can double click it.
                this.OKEnabled = this.ApplyEnabled
                    || (!newDocuments.IsDirty && !newRevisions.HasAnyDirtyNonRemovedItems);

                // For example, three new documents give "New documents (3)"; the revisions count
                // leaves out documents flagged IsRemoved.
                this.tabNewDocuments.Text = this.m_newDocumentsText + " (" + newDocuments.Count + ")";
                this.tabNewRevisions.Text = this.m_newRevisionsText + " (" + newRevisions.GetCountForNonRemovedItems() + ")";
            }
        }

        /// <summary>
        /// Reads the grids' Documents directly, and is used only after the null check in
        /// OnDelayedCurrentItemChanged.
        /// </summary>
        private bool IsAnyDirty
        {
            get
            {
                return this.ctlNewDocuments.Documents.IsDirty 
                    || this.ctlNewRevisions.Documents.IsDirty;
            }
        }
        /// <summary>
        /// True when the new documents collection is unchanged, or changed but savable, so an
        /// untouched collection never blocks Apply.
        /// </summary>
        private bool IsNewDocumentsNotDirtyOrSaveable
        {
            get
            {
                Documents newDocuments = this.ctlNewDocuments.Documents;
                return !newDocuments.IsDirty || newDocuments.IsSavable;
            }
        }
        private bool IsNewRevisionsNotDirtyOrSaveable
        {
            get
            {
                Documents newRevisions = this.ctlNewRevisions.Documents;
                return !newRevisions.IsDirty || newRevisions.IsSavable;
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container, including the tooltip, before the base dialog
            // releases its own resources.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabNewDocuments = new System.Windows.Forms.TabPage();
            this.ctlNewDocuments = new RalnoVel.TelriRex.WindowsUI.CtlDocumentEdit();
            this.tabNewRevisions = new System.Windows.Forms.TabPage();
            this.ctlNewRevisions = new RalnoVel.TelriRex.WindowsUI.CtlDocumentEdit();
            this.btnDeleteNewDocument = new System.Windows.Forms.BtnLightweight();
            this.btnMoveToNewRevisions = new System.Windows.Forms.BtnLightweight();
            this.btnMoveToNewDocuments = new System.Windows.Forms.BtnLightweight();
            this.btnDeleteNewRevision = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tabNewDocuments.SuspendLayout();
            this.tabNewRevisions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnDeleteNewDocument);
            this.pnlMain.Controls.Add(this.btnDeleteNewRevision);
            this.pnlMain.Controls.Add(this.btnMoveToNewRevisions);
            this.pnlMain.Controls.Add(this.btnMoveToNewDocuments);
            this.pnlMain.Controls.Add(this.tabs);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 10, 6);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabNewDocuments);
            this.tabs.Controls.Add(this.tabNewRevisions);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(942, 628);
            this.tabs.TabIndex = 0;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabsSelectedIndexChanged);
            // 
            // tabNewDocuments
            // 
            this.tabNewDocuments.Controls.Add(this.ctlNewDocuments);
            this.tabNewDocuments.Location = new System.Drawing.Point(4, 24);
            this.tabNewDocuments.Name = "tabNewDocuments";
            this.tabNewDocuments.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabNewDocuments.Size = new System.Drawing.Size(934, 600);
            this.tabNewDocuments.TabIndex = 0;
            this.tabNewDocuments.Text = "New documents";
            this.tabNewDocuments.UseVisualStyleBackColor = true;
            // 
            // ctlNewDocuments
            // 
            this.ctlNewDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlNewDocuments.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlNewDocuments.Location = new System.Drawing.Point(0, 2);
            this.ctlNewDocuments.Name = "ctlNewDocuments";
            this.ctlNewDocuments.Size = new System.Drawing.Size(932, 597);
            this.ctlNewDocuments.TabIndex = 1;
            // 
            // tabNewRevisions
            // 
            this.tabNewRevisions.Controls.Add(this.ctlNewRevisions);
            this.tabNewRevisions.Location = new System.Drawing.Point(4, 24);
            this.tabNewRevisions.Name = "tabNewRevisions";
            this.tabNewRevisions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabNewRevisions.Size = new System.Drawing.Size(594, 360);
            this.tabNewRevisions.TabIndex = 1;
            this.tabNewRevisions.Text = "New revisions";
            this.tabNewRevisions.UseVisualStyleBackColor = true;
            // 
            // ctlNewRevisions
            // 
            this.ctlNewRevisions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlNewRevisions.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlNewRevisions.Location = new System.Drawing.Point(0, 2);
            this.ctlNewRevisions.Name = "ctlNewRevisions";
            this.ctlNewRevisions.Size = new System.Drawing.Size(592, 357);
            this.ctlNewRevisions.TabIndex = 2;
            // 
            // btnDeleteNewDocument
            // 
            this.btnDeleteNewDocument.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDeleteNewDocument.IsLightweight = true;
            this.btnDeleteNewDocument.Location = new System.Drawing.Point(408, 0);
            this.btnDeleteNewDocument.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnDeleteNewDocument.Name = "btnDeleteNewDocument";
            this.btnDeleteNewDocument.Size = new System.Drawing.Size(23, 23);
            this.btnDeleteNewDocument.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDeleteNewDocument, "Remove new document");
            this.btnDeleteNewDocument.UseVisualStyleBackColor = true;
            this.btnDeleteNewDocument.Click += new System.EventHandler(this.DeleteNewDocument);
            // 
            // btnMoveToNewRevisions
            // 
            this.btnMoveToNewRevisions.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnMoveToNewRevisions.IsLightweight = true;
            this.btnMoveToNewRevisions.Location = new System.Drawing.Point(202, 0);
            this.btnMoveToNewRevisions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnMoveToNewRevisions.Name = "btnMoveToNewRevisions";
            this.btnMoveToNewRevisions.Size = new System.Drawing.Size(200, 23);
            this.btnMoveToNewRevisions.TabIndex = 0;
            this.btnMoveToNewRevisions.Text = "Move to new revisions tab...";
            this.btnMoveToNewRevisions.UseVisualStyleBackColor = true;
            this.btnMoveToNewRevisions.Click += new System.EventHandler(this.MoveToNewRevisions);
            // 
            // btnMoveToNewDocuments
            // 
            this.btnMoveToNewDocuments.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnMoveToNewDocuments.IsLightweight = true;
            this.btnMoveToNewDocuments.Location = new System.Drawing.Point(437, 0);
            this.btnMoveToNewDocuments.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnMoveToNewDocuments.Name = "btnMoveToNewDocuments";
            this.btnMoveToNewDocuments.Size = new System.Drawing.Size(200, 23);
            this.btnMoveToNewDocuments.TabIndex = 0;
            this.btnMoveToNewDocuments.Text = "Move to new documents tab";
            this.btnMoveToNewDocuments.UseVisualStyleBackColor = true;
            this.btnMoveToNewDocuments.Click += new System.EventHandler(this.MoveToNewDocuments);
            // 
            // btnDeleteNewRevision
            // 
            this.btnDeleteNewRevision.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDeleteNewRevision.IsLightweight = true;
            this.btnDeleteNewRevision.Location = new System.Drawing.Point(643, 0);
            this.btnDeleteNewRevision.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnDeleteNewRevision.Name = "btnDeleteNewRevision";
            this.btnDeleteNewRevision.Size = new System.Drawing.Size(23, 23);
            this.btnDeleteNewRevision.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDeleteNewRevision, "Remove new revision");
            this.btnDeleteNewRevision.UseVisualStyleBackColor = true;
            this.btnDeleteNewRevision.Click += new System.EventHandler(this.DeleteNewRevision);
            // 
            // FormDocumentsAdd
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormDocumentsAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multiple Documents Editor";
            this.pnlMain.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.tabNewDocuments.ResumeLayout(false);
            this.tabNewRevisions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
