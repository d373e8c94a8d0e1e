using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dravidor.Business;
using RalnoVel.TelriRex.DalEf;
using Csla.Data.EF6;
using Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// An object to be used for CSLA data binding into a table for viewing collections of document revisions 
    /// and getting them validated by the users of the system or access related services from the Document Audit forms.
    /// It contains all fields from a document and the current revision with the required data types.
    /// </summary>
    [Serializable]
    public class DocumentRevisionAuditItem : CtBusinessBase<DocumentRevisionAuditItem>
    {
        /// <summary>
        /// The key id of a document revison.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// The key id of a document
        /// </summary>
        public Guid DocumentId { get; private set; }

        /// <summary>
        /// The category number combined and sortable category number 
        /// </summary>
        public MultiValueSortItem CategorySort { get; private set; }
        /// <summary>
        /// Registers the CSLA property metadata. The second argument is the display name used for
        /// grid columns and messages.
        /// </summary>
        public static readonly PropertyInfo<MultiValueSortItem> CategorySortProperty = RP<MultiValueSortItem>(p => p.CategorySort, StringsBiz.Category);

        /// <summary>
        /// The document number combined and sortable number 
        /// </summary>
        public SortValueItem Number { get; private set; }
        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);

        /// <summary>
        /// The revision code, e.g. P1 or 01.
        /// </summary>
        public string RevisionCode { get; private set; }
        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);

        /// <summary>
        /// The alternative drawing or file number
        /// </summary>
        public SortValueItem AlternativeNumber { get; private set; }
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);

        /// <summary>
        /// Title line one
        /// </summary>
        public string Title1 { get; private set; }
        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);

        /// <summary>
        /// Title line two
        /// </summary>
        public string Title2 { get; private set; }
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);

        /// <summary>
        /// Title line three
        /// </summary>
        public string Title3 { get; private set; }
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);

        /// <summary>
        /// Title line four
        /// </summary>
        public string Title4 { get; private set; }
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);

        /// <summary>
        /// The document notes
        /// </summary>
        public string Notes { get; private set; }
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

        /// <summary>
        /// The description of the change made in this revision
        /// </summary>
        public string RevisionDescription { get; private set; }
        public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, StringsCtb.RevisionDescription);

        /// <summary>
        /// The issue date of the revision
        /// </summary>
        public DateTime RevisionDate { get; private set; }
        public static readonly PropertyInfo<DateTime> RevisionDateProperty = RP<DateTime>(p => p.RevisionDate, StringsCtb.RevisionDate);

        /// <summary>
        /// The status of the document revision
        /// </summary>
        public string RevisionStatus { get; private set; }
        public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsCtb.RevisionStatus);

        /// <summary>
        /// The notes field of the revision entry
        /// </summary>
        public string RevisionNotes { get; private set; }
        public static readonly PropertyInfo<string> RevisionNotesProperty = RP<string>(p => p.RevisionNotes, StringsCtb.RevisionNotes);

        /// <summary>
        /// The file name in the revision
        /// </summary>
        public string RevisionFileName { get; private set; }
        public static readonly PropertyInfo<string> RevisionFileNameProperty = RP<string>(p => p.RevisionFileName, StringsCtb.RevisionFileName);

        /// <summary>
        /// The file path in the revision
        /// </summary>
        public string RevisionFilePath { get; private set; }
        public static readonly PropertyInfo<string> RevisionFilePathProperty = RP<string>(p => p.RevisionFilePath, StringsCtb.RevisionFilePath);

        /// <summary>
        /// File path data passed in to this object once to save having mutiple passings
        /// </summary>
        public PathDataProject PathData { get; private set; }

        /// <summary>
        /// This property is not in a database table - it is only here for the document audit process when renaming files
        /// in an external process to the file in the Revision File Path.
        /// </summary>
        private string m_fileName = string.Empty;
        /// <summary>
        /// Built once, for example "New" + " " + "file name" in lower case, and used only as the
        /// display name of NewFileName.
        /// </summary>
        private static readonly string NEW_FILE_NAME = StringsBiz.New + " " + StringsBiz.FileName.ToLower();
        [StringLength(255)]
        public string NewFileName
        {
            get
            {
                // Read through GetProperty, so CSLA authorization rules still apply to this field
                // even though it has no database column.
                return GetProperty(NewFileNameProperty, m_fileName);
            }
            private set
            {
                // SetProperty marks the object dirty and runs the validation rules, including
                // StringLength(255).
                SetProperty(NewFileNameProperty, ref m_fileName, value);
            }
        }
        public static readonly PropertyInfo<string> NewFileNameProperty = RP<string>(p => p.NewFileName, NEW_FILE_NAME);

        /// <summary>
        /// Looks up the file name of RevisionFilePath in the dictionary and, if it is found, sets
        /// NewFileName to the mapped value. It returns false without changing anything when there
        /// is no match. The key is lower-cased, so the dictionary must be keyed by lower-case file
        /// names, for example "a-101.dwg", for matching to ignore case. A null RevisionFilePath
        /// makes Path.GetFileName return null, and ToLower then throws.
        /// </summary>
        public bool SearchForNewFileName(Dictionary<string, string> nameFileNameDictionary)
        {
            // Look up the lower case file name of the revision file path in the dictionary
            string searchExtendedFileName = Path.GetFileName(RevisionFilePath).ToLower();

            string model;
            if (!nameFileNameDictionary.TryGetValue(searchExtendedFileName, out model))
                return false;

            // Goes through the property setter, so the new name is validated and the item is
            // marked as changed.
            NewFileName = model;
            return true;
        }

        /// <summary>
        /// Create a new non database enabled document revision audit item object to be used for data binding for the grid
        /// in the document audit process.
        /// </summary>
        /// <param name="revision">The revision on which to base the new object</param>
        /// <returns>A fully populated new revision object</returns>
        public static DocumentRevisionAuditItem NewDocumentRevisionAuditItem(DocumentRevision revision)
        {
            // The revision is passed to DataPortal_Create. RunLocal keeps creation in this
            // process, so the EF entity and its Document navigation property stay usable.
            return Csla.DataPortal.Create<DocumentRevisionAuditItem>(revision);
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private DocumentRevisionAuditItem()
        {
        }

        #region CSLA Child Overrides

        /// <summary>
        /// RunLocal stops the portal from serializing the EF revision to a server, where its
        /// lazy-loaded Document would not be available.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(DocumentRevision revision)
        {
            // Reads the Document navigation property. The revision must still be attached to a
            // live context, or already have Document loaded, or the fields below cannot be filled.
            Document doc = revision.Document;

            // Id and DocumentId are plain properties, not registered, so they do not take part in
            // CSLA change tracking.
            Id = revision.Id;
            DocumentId = revision.DocumentId;
            // The sort objects are taken as the document provides them, so grid sorting follows
            // their comparison rules.
            CategorySort = doc.CategorySort;
            Number = doc.NumberSort;
            RevisionCode = revision.Code;
            AlternativeNumber = doc.AlternativeNumberSort;
            Title1 = doc.Title1;
            Title2 = doc.Title2;
            Title3 = doc.Title3;
            Title4 = doc.Title4;
            Notes = doc.Notes;
            RevisionDescription = revision.Description;
            RevisionDate = revision.Date;
            RevisionStatus = revision.Status;
            RevisionNotes = revision.Notes;
            RevisionFileName = revision.FileName;
            RevisionFilePath = revision.FilePath;
        }

        /// <summary>
        /// Used by the base class when it builds messages about this item, so the item is shown to
        /// users as a document.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsBiz.Document;
            }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsBiz.Documents;
            }
        }
        #endregion
    }

    /// <summary>
    /// A list of document revision audit item objects. This list is normally the BindingList within the main revision data set object.
    /// </summary>
    [Serializable]
    public class DocumentRevisionAuditItems : CoreBusinessListBase<DocumentRevisionAuditItems, DocumentRevisionAuditItem> 
    {
        /// <summary>
        /// Add a new document revision audit item to this list which uses data from the revision and its document
        /// </summary>
        /// <param name="revision">The revision on which to base the new audit item</param>
        /// <returns>The added audit item</returns>
        public DocumentRevisionAuditItem AddNew(DocumentRevision revision)
        {
            // Each item is created through the portal. Items added this way are new objects, not
            // ones loaded from the database.
            var item = DocumentRevisionAuditItem.NewDocumentRevisionAuditItem(revision);
            Add(item);
            return item;
        }
        /// <summary>
        /// Create a new empty list of document revision audit items
        /// </summary>
        /// <returns>A new list object</returns>
        public static DocumentRevisionAuditItems NewDocumentRevisionAuditItems()
        {
            // Creates the list through the portal, so the CSLA create behaviour of the base list
            // runs before any items are added.
            return Csla.DataPortal.Create<DocumentRevisionAuditItems>();
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private DocumentRevisionAuditItems()
        {
        }
    }
}
