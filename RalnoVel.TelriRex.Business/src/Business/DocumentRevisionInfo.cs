/*
 * Gives a read-only, selectable view of one document revision, filled by Child_Fetch from a
 * DocumentRevisionInfoDto. Besides the stored fields, it derives the revision's full file path, a
 * matching PDF path, the file's folder and its extension. It also keeps two linked selection
 * flags: the base Selected for the revision file and PdfSelected for its PDF. When the revision
 * file is itself that PDF, setting either flag sets the other. The check for whether the PDF
 * exists touches the file system and is cached per instance.
 */
using System;
using Csla;
using Csla.Data;
using Dravidor.Business;
using CsDal = RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using System.IO;
using Csla.Core;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// DocumentRevisionInfo (read only object).
    /// </summary>
    [Serializable]
    public class DocumentRevisionInfo : SelectableCategoryReadOnlyBase<DocumentRevisionInfo>
    {
        #region Properties

        public Guid DocumentId { get; private set; }

        public string DocumentCollectionFolderPath { get; private set; }

        public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p=>p.Number, StringsBiz.Number);
        public SortValueItem Number { get; private set; }

        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        public SortValueItem AlternativeNumber { get; private set; }

        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        public string RevisionCode { get; private set; }

        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        public string Title1 { get; private set; }

        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        public string Title2 { get; private set; }

        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        public string Title3 { get; private set; }

        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        public string Title4 { get; private set; }
        
        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        /// <summary>
        /// Derived, not stored: a revision counts as archived exactly when it has an archive date.
        /// </summary>
        public bool IsArchived { get { return DateArchivedOrNull.HasValue; } }

        public static readonly PropertyInfo<Nullable<DateTime>> DateArchivedOrNullProperty = RP<Nullable<DateTime>>(p => p.DateArchivedOrNull, StringsCtb.DateArchived);
        public Nullable<DateTime> DateArchivedOrNull { get; private set; }

        public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
        public TagsValueItem Tags { get; private set; }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes { get; private set; }

        public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, StringsCtb.RevisionDescription);
        public string RevisionDescription { get; private set; }
        
        public static readonly PropertyInfo<DateTime> RevisionDateProperty = RP<DateTime>(p => p.RevisionDate, StringsCtb.RevisionDate);
        public DateTime RevisionDate { get; private set; }
        
        public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsCtb.RevisionStatus);
        public string RevisionStatus { get; private set; }
        
        public static readonly PropertyInfo<string> RevisionNotesProperty = RP<string>(p => p.RevisionNotes, StringsCtb.RevisionNotes);
        public string RevisionNotes { get; private set; }
        
        public int SortOrder { get; private set; }

        public static readonly PropertyInfo<string> IsCurrentRevisionProperty = RP<string>(p => p.IsCurrentRevision, StringsCtb.CurrentRevision);
        public bool IsCurrentRevision { get; private set; }

        public static readonly PropertyInfo<string> RevisionFileNameProperty = RP<string>(p => p.RevisionFileName, StringsCtb.RevisionFileName);
        public string RevisionFileName { get; private set; }

        public static readonly PropertyInfo<string> RevisionFilePathProperty = RP<string>(p => p.RevisionFilePath, StringsCtb.RevisionFilePath);
        public string RevisionFilePath { get; private set; }
        
        /// <summary>
        /// Cache for PdfExists. m_pdfChecked turns true only after a File.Exists call returns
        /// without throwing.
        /// </summary>
        private bool m_pdfChecked;
        private bool m_pdfExists;
        public static readonly PropertyInfo<bool> PdfExistsProperty = RP<bool>(p => p.PdfExists, StringsCtb.PdfExists);
        public bool PdfExists
        { 
            get
            {
                if (!m_pdfChecked)
                {
                    try
                    {
                        // If the check throws, the flag stays unset, so the next read tries again
                        // and returns the previous m_pdfExists, which starts as false.
                        m_pdfExists = System.IO.File.Exists(RevisionPdfFilePath);
                        m_pdfChecked = true;
                    }
                    catch
                    { }
                }  
                return m_pdfExists;
            }
        }

        private bool m_selectedPdf;
        public static readonly PropertyInfo<bool> PdfSelectedProperty = RP<bool>(p => p.PdfSelected, StringsCtb.PdfSelected);
        public bool PdfSelected
        {
            get
            {
                return m_selectedPdf;
            }
            set
            {
                // This equality check ends the mutual calls with Selected. For revision file
                // "x.pdf", setting Selected to true sets PdfSelected to true, which sets Selected
                // to true again. That inner call reaches PdfSelected once more, finds the value
                // unchanged and returns here.
                if (m_selectedPdf == value)
                    return;
                // A PDF selection can only change while the PDF exists on disk; otherwise the
                // assignment is silently ignored.
                if (PdfExists)
                {
                    m_selectedPdf = value;
                    OnPropertyChanged(nameof(PdfSelected));
                    if (RevisionFilePath == RevisionPdfFilePath)
                        Selected = value;   // Deselects
                }
            }
        }

        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                // The base flag is set first, so the PdfSelected setter's call back into Selected
                // finds it already holding the new value.
                base.Selected = value;
                if (RevisionFilePath == RevisionPdfFilePath) 
                    PdfSelected = value;    // Deselects
            }
        }

        public static readonly PropertyInfo<bool> SelectedOrPdfSelectedProperty = RP<bool>(p => p.SelectedOrPdfSelected);
        public bool SelectedOrPdfSelected
        { 
            // Reads the field directly, so this getter never triggers the PdfExists file check.
            get { return Selected || m_selectedPdf; }
        }
        
        public bool UseSelectedInsteadOfSelectedPdf
        {
            get 
            { 
                if (!Selected)
                    return false;
                if (!PdfSelected)
                    return false;
                // Reached only with both flags set. It is true when the revision file is the PDF
                // itself, compared case-insensitively, so "A.PDF" and "A.pdf" count as the same
                // path.
                return RevisionFilePath.Equals(RevisionPdfFilePath, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        public string RevisionPdfFilePath
        {
            get 
            {
                // The extension test is case-sensitive. "A.dwg" gives "A.pdf", and "A.PDF" also
                // gives "A.pdf" through ChangeExtension, which then no longer equals
                // RevisionFilePath under the ordinal comparisons in the setters.
                if (Path.GetExtension(RevisionFilePath) == ".pdf")
                    return RevisionFilePath;
                return Path.ChangeExtension(RevisionFilePath, ".pdf");
            }
        }

        public static readonly PropertyInfo<string> FileExtensionProperty = RP<string>(p => p.FileExtension, StringsBiz.FileExtension);
        /// <summary>
        /// FileExtension and FileExtensionNoDot differ only in the flag passed to
        /// PathHelper.GetExtension; both read RevisionFileName.
        /// </summary>
        public string FileExtension
        {
            get { return PathHelper.GetExtension(RevisionFileName, true); }
        }

        public static readonly PropertyInfo<string> FileExtensionNoDotProperty = RP<string>(p => p.FileExtensionNoDot, StringsBiz.FileExtension);
        public string FileExtensionNoDot
        {
            get { return PathHelper.GetExtension(RevisionFileName, false); }
        }

        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public string FolderPath
        {
            // RevisionFilePath is built from the collection folder, so this usually returns
            // DocumentCollectionFolderPath itself.
            get { return Path.GetDirectoryName(RevisionFilePath); }
        }

        public static readonly PropertyInfo<TagsValueItem> OutIssueNumbersProperty = RP<TagsValueItem>(p => p.OutIssueNumbers, StringsCtb.OutIssueNumbers);
        public TagsValueItem OutIssueNumbers { get; private set; }

        /// <summary>
        /// Data-mapping method called by server DataPortal to fetch the data.
        /// </summary>
        /// <param name="dto">The source object.</param>
        private void Child_Fetch(DocumentRevisionInfoDto dto)
        {
            // Set id value
            Id = dto.Id;
            DocumentId = dto.DocumentId;
            DocumentCollectionFolderPath = dto.DocumentCollectionFolderPath;
            // The text fields are converted into SortValueItem and TagsValueItem through explicit
            // casts. The optional ones go through ToStringEmpty first, while Number, Title1, Code,
            // Description, Status and FileName are copied as they come.
            Number = (SortValueItem)dto.Number;
            AlternativeNumber = (SortValueItem)dto.AlternativeNumber.ToStringEmpty();
            RevisionCode = dto.Code;

            Title1 = dto.Title1;
            Title2 = dto.Title2.ToStringEmpty();
            Title3 = dto.Title3.ToStringEmpty();
            Title4 = dto.Title4.ToStringEmpty();
            // Kept nullable so that IsArchived stays false for revisions with no archive date.
            DateArchivedOrNull = dto.DateArchived.ToNullableLocalTime();
            Tags = (TagsValueItem)dto.Tags.ToStringEmpty();
            Notes = dto.Notes.ToStringEmpty();
            RevisionDescription = dto.Description;
            RevisionDate = dto.DateUtc.ToLocalTime();
            RevisionStatus = dto.Status;
            RevisionNotes = dto.RevisionNotes.ToStringEmpty();
            RevisionFileName = dto.FileName;
            // The full path is fixed at fetch time and drives RevisionPdfFilePath, FolderPath and
            // PdfExists. For example, "C:\Docs" and "A-100.dwg" give "C:\Docs\A-100.dwg".
            RevisionFilePath = Path.Combine(DocumentCollectionFolderPath, RevisionFileName);
            SortOrder = dto.SortOrder;
            IsCurrentRevision = dto.IsCurrentRevision;
            OutIssueNumbers = (TagsValueItem)dto.OutIssueNumbers;
            // Passes the category and two comparable keys, the number and a sort value parsed from
            // SortOrder as text, so revisions order by number and then by revision position.
            SetCategoryProperties(dto.Category, new IComparable[] { Number, StringNumberSortValueParser.ToSortValue(SortOrder.ToString()) });
        }

        protected override string FriendlyNameSingular { get { return StringsCtb.DocumentRevision; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.DocumentRevisions; } }
        #endregion
    }

    /// <summary>
    /// Dto type class for <see cref="DocumentRevisionInfo"/>.
    /// </summary>
    [Serializable]
    public class DocumentRevisionInfoDto
    {
        /// <summary>
        /// Mapped one to one in Child_Fetch. DateUtc is converted to local time there, and
        /// DateArchived is converted through ToNullableLocalTime.
        /// </summary>
        public Guid Id { get; set; }
        public Guid DocumentId { get; set; }
        public string DocumentCollectionFolderPath { get; set; }
        public string Category { get; set; }
        public string Number { get; set; }
        public string AlternativeNumber { get; set; }
        public string Code { get; set; }
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public string Title4 { get; set; }
        public DateTime? DateArchived { get; set; }
        public string Tags { get; set; }
        public string Notes { get; set; }
        public string Description { get; set; }
        public DateTime DateUtc { get; set; }
        public string Status { get; set; }
        public string RevisionNotes { get; set; }
        public string FileName { get; set; }
        public int SortOrder { get; set; }
        public bool IsCurrentRevision { get; set; }
        public string[] OutIssueNumbers { get; set; }
    }
}
