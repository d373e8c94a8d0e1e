/*
 * Builds audit-report rows for document revisions. Each DocumentRevisionAuditItem takes a snapshot
 * of a revision and its document when it is created. Its only settable member is NewFileName,
 * which goes through CSLA's property methods and a length attribute. DocumentRevisionAuditItems
 * creates items through the data portal and appends them to itself. A caller can then match each
 * item's file against a lookup of replacement names with SearchForNewFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Csla;
using System.IO;
using Dravidor.Business.Csla;
using Dravidor.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A named list type over the EF DocumentRevision entity. It adds no members.
    /// </summary>
    internal class DalEfDocumentRevisions : List<RalnoVel.TelriRex.DalEf.DocumentRevision>
    {
    }

    [Serializable]
    public class DocumentRevisionAuditItem : CtBusinessBase<DocumentRevisionAuditItem>
    {
        /// <summary>
        /// These are plain auto-properties with private setters. They are filled only by
        /// DataPortal_Create and are not stored through GetProperty or SetProperty.
        /// </summary>
        public Guid Id { get; private set; }
        public Guid DocumentId { get; private set; }
        public MultiValueSortItem CategorySort { get; private set; }
        public SortValueItem Number { get; private set; }
        public string RevisionCode { get; private set; }
        public SortValueItem AlternativeNumber { get; private set; }
        public string Title1 { get; private set; }
        public string Title2 { get; private set; }
        public string Title3 { get; private set; }
        public string Title4 { get; private set; }
        public string Notes { get; private set; }
        public string RevisionDescription { get; private set; }
        public DateTime RevisionDate { get; private set; }
        public string RevisionStatus { get; private set; }
        public string RevisionNotes { get; private set; }
        public string RevisionFileName { get; private set; }
        public string RevisionFilePath { get; private set; }
        public PathDataProject PathData { get; private set; }

        /// <summary>
        /// Backing field for NewFileName. It is passed by reference to SetProperty, so CSLA updates
        /// it and can track the change.
        /// </summary>
        private string m_fileName = string.Empty;

        /// <summary>
        /// Adds a 255-character limit to NewFileName as a data-annotation attribute.
        /// </summary>
        [StringLength(255)]
        public string NewFileName
        {
            get
            {
                return GetProperty(NewFileNameProperty, m_fileName);
            }
            private set
            {
                SetProperty(NewFileNameProperty, ref m_fileName, value);
            }
        }

        /// <summary>
        /// Static field initializers run in the order they are written, so this text is already
        /// built when NewFileNameProperty uses it below.
        /// </summary>
        private static readonly string NEW_FILE_NAME = StringsBiz.New + " " + StringsBiz.FileName.ToLower();
        public static readonly PropertyInfo<MultiValueSortItem> CategorySortProperty = RP<MultiValueSortItem>(p => p.CategorySort, StringsBiz.Category);
        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, StringsCtb.RevisionDescription);
        public static readonly PropertyInfo<DateTime> RevisionDateProperty = RP<DateTime>(p => p.RevisionDate, StringsCtb.RevisionDate);
        public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsCtb.RevisionStatus);
        public static readonly PropertyInfo<string> RevisionNotesProperty = RP<string>(p => p.RevisionNotes, StringsCtb.RevisionNotes);
        public static readonly PropertyInfo<string> RevisionFileNameProperty = RP<string>(p => p.RevisionFileName, StringsCtb.RevisionFileName);
        public static readonly PropertyInfo<string> RevisionFilePathProperty = RP<string>(p => p.RevisionFilePath, StringsCtb.RevisionFilePath);
        public static readonly PropertyInfo<string> NewFileNameProperty = RP<string>(p => p.NewFileName, NEW_FILE_NAME);

        /// <summary>
        /// Uses only the file-name part of RevisionFilePath, in lower case, as the key, so the
        /// dictionary's keys must be lower-case names unless it uses a case-insensitive comparer.
        /// For example, a path ending in Plan.PDF looks up "plan.pdf". On a hit, NewFileName takes
        /// the stored value and the method returns true. On a miss, it returns false and
        /// NewFileName is unchanged.
        /// </summary>
        public bool SearchForNewFileName(Dictionary<string, string> nameFileNameDictionary)
        {
            string ourFileName = Path.GetFileName(RevisionFilePath).ToLower();
            string theirFileName;
            if (!nameFileNameDictionary.TryGetValue(ourFileName, out theirFileName))
                return false;

            NewFileName = theirFileName;
            return true;
        }

        /// <summary>
        /// DataPortal.Create with a revision argument is sent to the DataPortal_Create overload
        /// that takes a DocumentRevision.
        /// </summary>
        public static DocumentRevisionAuditItem NewDocumentRevisionAuditItem(DocumentRevision revision)
        {
            return DataPortal.Create<DocumentRevisionAuditItem>(revision);
        }

        #region Constructors

        public DocumentRevisionAuditItem()
        { }

        #endregion

        /// <summary>
        /// RunLocal keeps creation on the calling side, so the data portal does not carry the
        /// revision object to a server.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(DocumentRevision revision)
        {
            // Values are read once from the revision and its Document. Later edits to the revision
            // do not update this item.
            var document = revision.Document;
            Id = revision.Id;
            DocumentId = revision.DocumentId;
            CategorySort = document.CategorySort;
            Number = document.NumberSort;
            RevisionCode = revision.Code;
            AlternativeNumber = document.AlternativeNumberSort;
            Title1 = document.Title1;
            Title2 = document.Title2;
            Title3 = document.Title3;
            Title4 = document.Title4;
            Notes = document.Notes;
            RevisionDescription = revision.Description;
            RevisionDate = revision.Date;
            RevisionStatus = revision.Status;
            RevisionNotes = revision.Notes;
            RevisionFileName = revision.FileName;
            RevisionFilePath = revision.FilePath;
        }

        /// <summary>
        /// Messages built from the friendly names refer to documents, not revisions.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Document; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Documents; }
        }
    }

    [Serializable]
    public class DocumentRevisionAuditItems : CoreBusinessListBase<DocumentRevisionAuditItems, DocumentRevisionAuditItem>
    {
        /// <summary>
        /// Creates the item through its data-portal factory, appends it, and returns it so the
        /// caller can go on using that item, for example with SearchForNewFileName.
        /// </summary>
        public DocumentRevisionAuditItem AddNew(DocumentRevision revision)
        {
            var item = DocumentRevisionAuditItem.NewDocumentRevisionAuditItem(revision);
            Add(item);
            return item;
        }

        /// <summary>
        /// Creates an empty list through the data portal with no criteria.
        /// </summary>
        public static DocumentRevisionAuditItems NewDocumentRevisionAuditItems()
        {
            return DataPortal.Create<DocumentRevisionAuditItems>();
        }

        #region Constructors

        /// <summary>
        /// Public parameterless constructor that CSLA's data portal uses to create the list.
        /// </summary>
        public DocumentRevisionAuditItems()
        { }

        #endregion
    }
}
