/*
 * Files an open application document into a document collection through a wizard. The pages let
 * the user pick a collection, then a class, optionally copy properties from an existing document,
 * and finally edit the new document. The constructor records the application, the document handle,
 * the document's current file path and its extension, and uses the application's default extension
 * when the path has none. OnLoad adds the pages once and starts loading the collections. Commit
 * writes the ids and fields into the application document, saves the business document, saves the
 * file under the revision path, and then updates the lock tracking, the recent-collections setting
 * and other listeners.
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.WindowsUI.DocumentWizard;
using System.IO;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentWizard : FormBaseWizard
    {
        private Page0DocumentCollection page0DocumentCollection;
        private Page1DocumentClass page1DocumentClass;

        /// <summary>
        /// Holds the final page, which is always added last. The Document and Folder properties
        /// read from and write to this page.
        /// </summary>
        private Page2Document page3Document;
        private Page2CopyProperties page2CopyProperties;

        public IDocumentApplication Application { get; private set; }
        public object ApplicationDocument { get; private set; }
        public string OriginalFilePath { get; private set; }
        public string FileExtension { get; private set; }
        /// <summary>
        /// Guards OnLoad so the pages are added and the collection load is started only once, even
        /// if OnLoad runs again.
        /// </summary>
        private bool m_hasBeenLoaded = false;

        public Document ExistingDocument { get; private set; }
        public bool IsReEdit { get; private set; }

        /// <summary>
        /// Runs before the public constructor's body through this(), so every page control exists
        /// before OnLoad or any property touches it.
        /// </summary>
        protected FormDocumentWizard()
        {
            InitializeComponent();
            RemoveHorizontalLines();
            RemoveSpacerAboveButtons();
        }
        public FormDocumentWizard(IDocumentApplication application, Object applicationDocument, Document existingDocument)
            : this()
        {
            Application = application;
            ApplicationDocument = applicationDocument;
            OriginalFilePath = application.GetFilePath(applicationDocument);
            // Path.GetExtension returns the extension with its dot, so "C:\a\b.docx" gives
            // ".docx". A path without an extension gives an empty string.
            FileExtension = Path.GetExtension(OriginalFilePath);
            ExistingDocument = existingDocument;

            // Covers both a null and an empty extension, so the saved file always gets an
            // extension.
            if (String.IsNullOrEmpty(FileExtension))
                FileExtension = application.DefaultExtension;
        }

        protected override bool UseThemeColour { get { return false; } }
        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.DocumentCollection16);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!m_hasBeenLoaded)
            {
                // Pages are shown in the order they are added: collection, class, the optional
                // copy-properties page, then the document page.
                AddPage(page0DocumentCollection);
                AddPage(page1DocumentClass);

                // The copy-properties page is offered only when an existing document was passed
                // in.
                if (ExistingDocument != null)
                {
                    page2CopyProperties.ExistingDocument = ExistingDocument;
                    AddPage(page2CopyProperties);
                }

                AddPage(page3Document);

                // The collection load is started but not awaited, so the form shows while the
                // first page fills.
                var task = page0DocumentCollection.TryLoadAsync();
                m_hasBeenLoaded = true;
            }

            base.OnLoad(e);
        }

        public DocumentCollectionInfo DocumentCollectionInfo
        {
            get { return page0DocumentCollection.SelectedDocumentCollectionInfo; }
        }
        public Guid DocumentCollectionId
        {
            get
            {
                var docCol = DocumentCollectionInfo;
                // Guid.Empty means no collection is selected yet.
                return docCol != null ? docCol.Id : Guid.Empty;
            }
        }
        public Guid DocumentCollectionTypeId
        {
            get
            {
                var docCol = DocumentCollectionInfo;
                return docCol != null ? docCol.DocumentCollectionTypeId : Guid.Empty;
            }
        }
        public DocumentClassInfo DocumentClassInfo
        {
            get { return page1DocumentClass.SelectedDocumentClassInfo; }
        }
        public Guid DocumentClassId
        {
            get
            {
                var docClass = DocumentClassInfo;
                // Guid.Empty means no class is selected yet.
                return docClass != null ? docClass.Id : Guid.Empty;
            }
        }

        public DocumentFieldTypeValueList CopyPropertyValueList
        {
            get { return page2CopyProperties.CopyPropertyValueList; }
        }

        public Document Document
        {
            get { return page3Document.Document; }
            set { page3Document.Document = value; }
        }
        public string Folder
        {
            get { return page3Document.Folder; }
        }

        protected async override void Commit()
        {
            // The current page is unbound and disabled before any work starts, so edits cannot
            // change the document mid-save. The catch block undoes these steps.
            base.Commit();
            CurrentPage.UnbindUI();
            CurrentPage.Enabled = false;
            SetAsBusy();
            try
            {
                var document = Document;
                // With no document from the final page, the wizard closes with Cancel and nothing
                // is written.
                if (document == null) { DialogResult = DialogResult.Cancel; return; }

                document.SetFilePath(Folder, FileExtension);

                DocumentRevision revision = document.Revision;
                // The new document and revision ids are stored in the application document before
                // the file is saved under its new name.
                Application.StoreIds(ApplicationDocument, document.Id, revision.Id);

                Application.UpdateAllFields(ApplicationDocument, document, revision);

                string oldFilePath = OriginalFilePath;
                string newFilePath = document.RevisionFilePath;

                //Create the folder if it doesn't exist.
                string folder = Path.GetDirectoryName(newFilePath);
                // GetDirectoryName gives null or empty for a bare file name or a root path, and in
                // that case no folder is created.
                if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);

                // The object returned by the save replaces the one held by the final page, so
                // later reads of Document see the saved state.
                document = await document.SaveAsync();
                Document = document;

                // The file is written under the new path only after the business save succeeds. If
                // SaveAsync throws, the file stays at its old path.
                Application.SaveAs(oldFilePath, newFilePath, ApplicationDocument);

                OfficeFileLock.OnFileRenamed(oldFilePath, newFilePath, true);

                SettingsRecentDocumentCollection.InvalidateInstanceAndTryAddDocumentCollection(DocumentCollectionId);
                MessageObjectChanged.TrySendObjectChangedMessage(document);

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On any failure the error is shown, the page is rebound and re-enabled, and the
                // commit is reverted, so the user can correct and retry.
                FormMessage.ShowError(ex);
                SetAsNormal();
                CurrentPage.BindUI();
                CurrentPage.Enabled = true;
                Uncommit(true);
            }
        }
        #region --- Windows Form Designer generated code ---

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            page0DocumentCollection = new Page0DocumentCollection();
            page1DocumentClass = new Page1DocumentClass();
            page3Document = new Page2Document();
            page2CopyProperties = new Page2CopyProperties();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlButtons
            // 
            pnlButtons.Location = new System.Drawing.Point(0, 639);
            pnlButtons.Size = new System.Drawing.Size(964, 42);
            pnlButtons.Controls.SetChildIndex(lblStatus, 0);
            // 
            // page0DocumentCollection
            // 
            page0DocumentCollection.Font = new System.Drawing.Font("Segoe UI", 9F);
            page0DocumentCollection.Location = new System.Drawing.Point(12, 66);
            page0DocumentCollection.Name = "page0DocumentCollection";
            page0DocumentCollection.Size = new System.Drawing.Size(400, 100);
            page0DocumentCollection.TabIndex = 1;
            page0DocumentCollection.Wizard = null;
            // 
            // page1DocumentClass
            // 
            page1DocumentClass.Font = new System.Drawing.Font("Segoe UI", 9F);
            page1DocumentClass.Location = new System.Drawing.Point(13, 172);
            page1DocumentClass.Name = "page1DocumentClass";
            page1DocumentClass.Size = new System.Drawing.Size(400, 100);
            page1DocumentClass.TabIndex = 2;
            page1DocumentClass.Wizard = null;
            // 
            // page3Document
            // 
            page3Document.Document = null;
            page3Document.Font = new System.Drawing.Font("Segoe UI", 9F);
            page3Document.Location = new System.Drawing.Point(13, 384);
            page3Document.Name = "page3Document";
            page3Document.Padding = new Padding(12, 0, 10, 5);
            page3Document.Size = new System.Drawing.Size(400, 100);
            page3Document.TabIndex = 4;
            page3Document.Wizard = null;
            // 
            // page2CopyProperties
            // 
            page2CopyProperties.ExistingDocument = null;
            page2CopyProperties.Font = new System.Drawing.Font("Segoe UI", 9F);
            page2CopyProperties.Location = new System.Drawing.Point(13, 278);
            page2CopyProperties.Name = "page2CopyProperties";
            page2CopyProperties.Padding = new Padding(12, 0, 12, 6);
            page2CopyProperties.Size = new System.Drawing.Size(400, 100);
            page2CopyProperties.TabIndex = 3;
            page2CopyProperties.Wizard = null;
            // 
            // FormDocumentWizard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackVisible = true;
            ClientSize = new System.Drawing.Size(964, 681);
            Controls.Add(page2CopyProperties);
            Controls.Add(page3Document);
            Controls.Add(page1DocumentClass);
            Controls.Add(page0DocumentCollection);
            MinimumSize = new System.Drawing.Size(800, 600);
            Name = "FormDocumentWizard";
            NextVisible = true;
            ShowIcon = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "File Document";
            Controls.SetChildIndex(pnlButtons, 0);
            Controls.SetChildIndex(page0DocumentCollection, 0);
            Controls.SetChildIndex(page1DocumentClass, 0);
            Controls.SetChildIndex(page3Document, 0);
            Controls.SetChildIndex(page2CopyProperties, 0);
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
