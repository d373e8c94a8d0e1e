/*
 * Imports files into a document collection on a background worker, and keeps a list of preview
 * handler file extensions. The parser checks each file to import against the file names already
 * registered, records duplicates, copies or moves the rest, and adds each one as a revision of a
 * matching document or as a new document; the work returns the new documents and the stored
 * documents that got new revisions. Documents are matched by number and extension through two
 * lower-cased dictionaries. The preview handler classes turn a comma-separated string of
 * extensions into child objects and back, checking that each extension holds only letters and
 * digits and is unique.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public class DocumentParser : BackgroundWorker
    {
        IDocumentCollection m_documentCollection;
        string m_category = string.Empty;
        DocumentDatas m_datas;
        /// <summary>
        /// Both dictionaries are keyed by GetDocumentKey and built by SetUpDictionaries, so they
        /// stay null until Parse runs with at least one file to import.
        /// </summary>
        Dictionary<string, Document> m_dictionaryNewRevisions = null;
        Dictionary<string, Document> m_dictionaryNewDocuments = null;

        public DocumentFilesImporter DocumentFilesImporter { get; private set; }
        public DocumentFilesToImport DocumentFilesToImport { get; private set; }
        public Documents NewDocuments { get; private set; }
        public Documents NewRevisions { get; private set; }
        public List<string> DuplicateFileNames { get; private set; }
        /// <summary>
        /// Set only by the four-argument constructor; the three-argument one leaves it false.
        /// </summary>
        public bool IsNewSingleDocument { get; private set; }
        public DateTime DateReceived { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Chains to the other constructor with DateTime2.Now0 as the received date, then sets the
        /// category given to every new document.
        /// </summary>
        public DocumentParser(IDocumentCollection documentCollection, DocumentFilesImporter documentFilesImporter, string category, bool isNewSingleDocument)
            : this(documentCollection, documentFilesImporter, DateTime2.Now0)
        {
            m_category = category;
            IsNewSingleDocument = isNewSingleDocument;
        }

        /// <summary>
        /// WorkerReportsProgress must be true because Parse calls ReportProgress, which throws
        /// InvalidOperationException otherwise. The files and the optional per-document data both
        /// come from the importer.
        /// </summary>
        public DocumentParser(IDocumentCollection documentCollection, DocumentFilesImporter documentFilesImporter, DateTime dateReceived)
        {
            WorkerReportsProgress = true;

            m_documentCollection = documentCollection;
            this.DocumentFilesImporter = documentFilesImporter;
            this.DocumentFilesToImport = documentFilesImporter.Files;
            DateReceived = dateReceived;
            m_datas = documentFilesImporter.DocumentDatas;
            DuplicateFileNames = new List<string>();
        }

        /// <summary>
        /// Runs on the worker thread; the result array holds the new documents at index 0 and the
        /// documents with added revisions at index 1, and reaches RunWorkerCompleted as its Result.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            Parse();
            e.Result = new Documents[] { NewDocuments, NewRevisions };
        }

        void Parse()
        {
            NewDocuments = Documents.NewDocuments(m_documentCollection);

            // With nothing to import, both lists are empty and no dictionaries are built.
            if (DocumentFilesToImport.Count == 0)
            {
                NewRevisions = Documents.NewDocuments(m_documentCollection);
            }
            else
            {
                // NewRevisions starts as the collection's stored documents; those that get no new
                // revision are marked removed at the end, so only the changed ones remain in use.
                NewRevisions = Documents.GetDocuments(m_documentCollection, null);
                // List change events stay off while items are added and are turned back on after
                // the final loop, so bound views are not told of each addition.
                NewDocuments.RaiseListChangedEvents = false;
                NewRevisions.RaiseListChangedEvents = false;

                SetUpDictionaries();

                // Ids of stored documents that receive at least one revision in this run.
                Dictionary<Guid, Document> dictionaryOfOriginalDocumentWithNewRevisionsChanged = new Dictionary<Guid, Document>();
                // Lower-cased file names of all stored revisions; each imported file is added as
                // well, so a second file with the same name in one batch also counts as a
                // duplicate.
                var fileNames = NewRevisions.GetAllRevisionFileNames();
                PathDataProject pathDataProject = null;
                // Only project-owned collections get path data, used below as the second way to
                // find a relative form of the name.
                if (m_documentCollection.OwnerType == OwnerType.Project)
                    pathDataProject = PathDataProject.GetPathDataProject(m_documentCollection.OwnerId);
                // A new document takes the first class of its collection type's list (the classes
                // the document wizard offers); the user can change it before the documents are saved.
                Guid documentClassId = DocumentCollectionType.GetDocumentCollectionType(m_documentCollection.DocumentCollectionTypeId)
                    .Classes.OrderBy(c => c.SortOrder).Select(c => c.DocumentClassId).FirstOrDefault();

                for (int f = 0; f < DocumentFilesToImport.Count; f++)
                {
                    DocumentFileToImport documentFileToImport = DocumentFilesToImport[f];
                    string destinationFileName = documentFileToImport.DestinationFileName;
                    string destinationFileNameLC = destinationFileName.ToLower();
                    bool exists = fileNames.ContainsKey(destinationFileNameLC);
                    if (!exists)
                    {
                        //The file name may be stored relative to a mapped folder,
                        //so try the folder path from the Document collection first, then
                        //see if that key exists and replicate it. 
                        FolderTypeAR x;
                        string newKey = destinationFileNameLC;
                        // When the collection's folder gives no relative form, the project's path
                        // data is tried next; a name with no relative form at all is checked only
                        // as written.
                        bool result = FolderTypeARExtensions.ScanForRelativePath(destinationFileNameLC, this.m_documentCollection.FolderPath, out x, out newKey);
                        if (result)
                            exists = fileNames.ContainsKey(newKey);
                        else
                        {
                            if (pathDataProject != null)
                            {
                                result = pathDataProject.TryScanForRelativePath(destinationFileNameLC, out newKey);
                                if (result)
                                    exists = fileNames.ContainsKey(newKey);
                            }
                        }
                    }

                    // A duplicate is only listed in DuplicateFileNames; progress is reported only
                    // for imported files.
                    if (exists)
                        DuplicateFileNames.Add(destinationFileName);
                    else
                    {
                        // Only a file that is imported is copied or moved, so a duplicate leaves
                        // the registered file and its source alone.
                        if (documentFileToImport.IsCopyToDestinationFolder || documentFileToImport.IsMoveToDestinationFolder)
                        {
                            // The copy overwrites any existing destination file, and the source is
                            // deleted only after the copy returns, so a failed copy leaves the
                            // source in place.
                            System.IO.File.Copy(documentFileToImport.FileName, destinationFileName, true);
                            if (documentFileToImport.IsMoveToDestinationFolder)
                                System.IO.File.Delete(documentFileToImport.FileName);
                        }

                        string number = System.IO.Path.GetFileNameWithoutExtension(destinationFileName);
                        // Only the extension is taken from the destination name for matching; the
                        // document number comes from the import entry.
                        string extension = System.IO.Path.GetExtension(destinationFileName);
                        string documentNumber = documentFileToImport.Number;
                        string revisionCode = documentFileToImport.RevisionCode;

                        //See if the Document already exists
                        Document document = NewRevisionsGetDocument(documentNumber, extension);

                        // Stored documents are searched first, then those created earlier in this
                        // run, so several revisions of a new number in one batch go to one
                        // document.
                        if (document == null)
                            document = NewDocumentsGetDocument(documentNumber, extension);

                        DocumentRevision revision;
                        if (document == null)
                        {
                            // A new document gets the collection type's first class, the parser's
                            // category and the entry's number, and its initial revision takes the
                            // entry's code and the destination file name.
                            document = NewDocuments.AddNew();
                            document.DocumentClassId = documentClassId;
                            document.Category = m_category;
                            document.Number = documentNumber;
                            revision = document.Revision;
                            revision.Code = revisionCode;
                            revision.FileName = destinationFileName;
                            // Only when no category was given is CopyRelativeFolderToCategory
                            // called on the new document.
                            if (string.IsNullOrEmpty(m_category))
                                document.CopyRelativeFolderToCategory(null);
                            AddDocumentToDictionary(m_dictionaryNewDocuments, document);
                        }
                        else
                        {
                            // Each stored document is recorded once, however many revisions it
                            // gets, and that record is what keeps it from being marked removed.
                            if (!dictionaryOfOriginalDocumentWithNewRevisionsChanged.ContainsKey(document.Id))
                                dictionaryOfOriginalDocumentWithNewRevisionsChanged.Add(document.Id, document);
                            revision = document.Revisions.AddNew();
                            revision.Code = revisionCode;
                            revision.FileName = destinationFileName;
                        }

                        // Every imported revision gets DateReceived both as its date and as its
                        // received date.
                        revision.Date = DateReceived;
                        revision.HasDateReceived = true;
                        revision.DateReceived = DateReceived;
                        destinationFileNameLC = revision.FileName.ToLower(); 
                        fileNames.Add(destinationFileNameLC, destinationFileNameLC);

                        // Only titles that are not the empty string overwrite, so an existing
                        // document keeps any title the entry leaves blank.
                        if (documentFileToImport.Title1 != string.Empty)
                            document.Title1 = documentFileToImport.Title1;
                        if (documentFileToImport.Title2 != string.Empty)
                            document.Title2 = documentFileToImport.Title2;
                        if (documentFileToImport.Title3 != string.Empty)
                            document.Title3 = documentFileToImport.Title3;
                        if (documentFileToImport.Title4 != string.Empty)
                            document.Title4 = documentFileToImport.Title4;

                        // The importer's per-document data is applied after the titles and only
                        // when the importer supplied any.
                        if (m_datas != null)
                            m_datas.SetDocumentAndRevisionData(document, revision);

                        // Percentage of entries processed so far, in integer arithmetic: after the
                        // 2nd of 3 files it is 100 * 2 / 3 = 66.
                        ReportProgress(100 * (f + 1) / DocumentFilesToImport.Count, destinationFileName);
                    }
                }

                foreach (Document original in NewRevisions)
                {
                    // In the above, we've added new revisions to the documents
                    // However, we need to make sure that none of the original documents are 
                    // left unchanged, and should therefore be removed. 
                    if (!dictionaryOfOriginalDocumentWithNewRevisionsChanged.ContainsKey(original.Id))
                        original.IsRemoved = true;
                }

                NewDocuments.RaiseListChangedEvents = true;
                NewRevisions.RaiseListChangedEvents = true;
            }
        }


        /// <summary>
        /// The revisions dictionary is filled from the stored documents; the new documents one
        /// starts empty and is filled as Parse creates documents.
        /// </summary>
        private void SetUpDictionaries()
        {
            m_dictionaryNewRevisions = new Dictionary<string, Document>();
            m_dictionaryNewDocuments = new Dictionary<string, Document>();

            foreach (Document document in NewRevisions)
                AddDocumentToDictionary(m_dictionaryNewRevisions, document);
        }

        private static string GetDocumentKey(Document document)
        {
            return GetDocumentKey(document.Number, document.RevisionExtension);
        }

        /// <summary>
        /// Lower-cases both parts and joins them with a backspace character, so number "A-1" with
        /// ".PDF" gives "a-1\b.pdf", and the separator keeps a pair such as "ab" and "c" from
        /// matching "a" and "bc".
        /// </summary>
        private static string GetDocumentKey(string number, string extension)
        {
            return number.ToLower() + "\b" + extension.ToLower();
        }

        /// <summary>
        /// The first document with a key is kept; later ones with the same number and extension are
        /// not added, so lookups return the first.
        /// </summary>
        private static void AddDocumentToDictionary(Dictionary<string, Document> dictionary, Document document)
        {
            string key = GetDocumentKey(document);
            if (!dictionary.ContainsKey(key))
                dictionary.Add(key, document);
        }

        private Document NewRevisionsGetDocument(string number, string extension)
        {
            return GetDocument(m_dictionaryNewRevisions, number, extension);
        }

        private Document NewDocumentsGetDocument(string number, string extension)
        {
            return GetDocument(m_dictionaryNewDocuments, number, extension);
        }

        /// <summary>
        /// Returns null when the key is absent, which Parse reads as no match.
        /// </summary>
        private Document GetDocument(Dictionary<string, Document> dictionary, string number, string extension)
        {
            string key = GetDocumentKey(number, extension);
            Document result = null;
            dictionary.TryGetValue(key, out result);
            return result;
        }
    }
}

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// An extension entry in a PreviewHandlerAssociations list; its insert, update and delete
    /// handlers are empty, and the list is built from and turned back into a comma-separated string
    /// instead.
    /// </summary>
    [Serializable]
    public class PreviewHandlerAssociation : CtBusinessBase<PreviewHandlerAssociation>
    {
        public static readonly PropertyInfo<string> FileExtensionProperty = RP<string>(p => p.FileExtension, StringsBiz.FileExtension);
        /// <summary>
        /// The attributes require a value of at most 20 characters; the rules in AddBusinessRules
        /// add the character and uniqueness checks.
        /// </summary>
        [Required, StringLength(20)]
        public string FileExtension
        {
            get { return GetProperty<string>(FileExtensionProperty, m_fileExtension); }
            set { SetProperty<string>(FileExtensionProperty, ref m_fileExtension, value); }
        }

        /// <summary>
        /// Goes through the property setter, so the change runs the rules and marks the object
        /// dirty like any other edit.
        /// </summary>
        internal void SetFileExtensionToLower()
        {
            FileExtension = m_fileExtension.ToLower();
        }

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            BusinessRules.AddRule(new ValidateFileExtensionRule { PrimaryProperty = FileExtensionProperty });
            BusinessRules.AddRule(new Dravidor.Business.Csla.UniqueValueRule<string>(FileExtensionProperty));
        }

        private class ValidateFileExtensionRule : Csla.Rules.BusinessRule
        {
            protected override void Execute(Csla.Rules.IRuleContext context)
            {
                PreviewHandlerAssociation target = (PreviewHandlerAssociation)context.Target;

                // The empty string passes this rule and is left to the Required attribute. Only
                // the first bad character adds an error: whitespace gets its own message, and any
                // other character that is not a letter or digit, such as the dot in ".pdf", gets
                // the letters-and-digits one.
                string s = target.m_fileExtension;
                if (s == string.Empty)
                    return;
                foreach (char c in s)
                {
                    if (char.IsWhiteSpace(c))
                    {
                        context.AddErrorResultStringCannotContainWhiteSpace(PreviewHandlerAssociation.FileExtensionProperty);
                        break;
                    }
                    if (!char.IsLetterOrDigit(c))
                    {
                        context.AddErrorResultStringCanOnlyBeLettersAndOrDigits(PreviewHandlerAssociation.FileExtensionProperty);
                        break;
                    }
                }
            }
        }

        #endregion

        #region Factory Methods

        internal static PreviewHandlerAssociation NewPreviewHandlerAssociation()
        {
            return Csla.DataPortal.CreateChild<PreviewHandlerAssociation>();
        }

        internal static PreviewHandlerAssociation GetPreviewHandlerAssociation(string fileExtension)
        {
            return Csla.DataPortal.FetchChild<PreviewHandlerAssociation>(fileExtension);
        }

        #endregion

        string m_fileExtension = string.Empty;

        private PreviewHandlerAssociation()
        {
        }

        /// <summary>
        /// Only stores the extension handed over by the list's parse of the comma-separated string;
        /// nothing else is loaded.
        /// </summary>
        private void Child_Fetch(string fileExtension)
        {
            m_fileExtension = fileExtension;
        }

        private void Child_Insert()
        {
        }

        private void Child_Update()
        {
        }

        private void Child_DeleteSelf()
        {
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.PreviewHandlerAssociation; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.PreviewHandlerAssociations; }
        }
    }
}

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PreviewHandlerAssociations : CoreBusinessListBase<PreviewHandlerAssociations, PreviewHandlerAssociation>
    {
        /// <summary>
        /// Called by the base AddNew, so both AddNew overloads create their child through the data
        /// portal.
        /// </summary>
        protected override object AddNewCore()
        {
            PreviewHandlerAssociation item = PreviewHandlerAssociation.NewPreviewHandlerAssociation();
            base.Add(item);
            return item;
        }

        public PreviewHandlerAssociation AddNew(string fileExtension)
        {
            var original = base.AddNew();
            original.FileExtension = fileExtension;
            return original;
        }

        /// <summary>
        /// Lower-cases every item first, which edits each one as a property change, then joins the
        /// sorted extensions with commas: items "PDF" and "doc" give "doc,pdf".
        /// </summary>
        internal string ToCommaSeparatedValues()
        {
            foreach (var item in this)
                item.SetFileExtensionToLower();
            string[] sortedExtensions = GetSortedExtensions();
            string result = string.Join(",", sortedExtensions);
            return result;
        }

        public string[] GetSortedExtensions()
        {
            // Sorting uses the default string comparer, which follows the current culture.
            string[] result = this.OrderBy(item => item.FileExtension).Select(item => item.FileExtension).ToArray();
            return result;
        }

        /// <summary>
        /// A leading dot is dropped, so ".PDF" and "pdf" both match an item "pdf", with case
        /// ignored under the current culture. A null extension throws at StartsWith.
        /// </summary>
        public bool ContainsFileExtension(string extension)
        {
            if (extension.StartsWith("."))
                extension = extension.Substring(1);
            foreach (PreviewHandlerAssociation item in this)
                if (item.FileExtension.Equals(extension, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            return false;
        }

        #region Factory Methods

        internal static PreviewHandlerAssociations NewPreviewHandlerAssociations()
        {
            return Csla.DataPortal.CreateChild<PreviewHandlerAssociations>();
        }

        internal static PreviewHandlerAssociations GetPreviewHandlerAssociations(string commaSeparatedValues)
        {
            return Csla.DataPortal.FetchChild<PreviewHandlerAssociations>(commaSeparatedValues);
        }

        private PreviewHandlerAssociations()
        {
        }

        /// <summary>
        /// Null and empty input leave the list empty. Otherwise the string is split on commas
        /// without trimming, so "pdf, doc" yields " doc" with its space kept, and ",," yields empty
        /// entries.
        /// </summary>
        private void Child_Fetch(string commaSeparatedValues)
        {
            if (commaSeparatedValues == null)
                return;
            if (commaSeparatedValues == string.Empty)
                return;

            // Events are off during the bulk add and restored after it, so listeners are not told
            // of each item.
            RaiseListChangedEvents = false;
            var extensions = commaSeparatedValues.Split(new char[] { ',' });
            foreach (var extension in extensions)
                Add(PreviewHandlerAssociation.GetPreviewHandlerAssociation(extension));
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
