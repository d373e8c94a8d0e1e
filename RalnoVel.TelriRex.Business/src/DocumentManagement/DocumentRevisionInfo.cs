/*
 * Read-only snapshot of one document revision together with its document's number, titles, archive
 * state, tags, notes and category, built from flat values by the internal constructor. The
 * constructor resolves the folder of the document collection and joins the revision file name onto
 * it, and a PDF path next to that file is derived from the result. Selection is tracked in two
 * places: the base Selected flag covers the revision file, and PdfSelected covers its PDF. When
 * the revision file is itself the PDF, setting either flag sets the other. The static property
 * infos give each exposed value a friendly name for display.
 */
using Csla;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Business.Dal;
using Dravidor.Cooperative.Business;
using System;
using System.IO;

namespace RalnoVel.TelriRex.DocumentManagement
{
  [Serializable()]
  public class DocumentRevisionInfo : SelectableCategoryReadOnlyBase<DocumentRevisionInfo>
  {
    #region Business Methods

    #region Csla Property Infos

    public static readonly PropertyInfo<SortValueItem> NumberProperty = RP<SortValueItem>(p => p.Number, StringsBiz.Number);
    public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP<SortValueItem>(p => p.AlternativeNumber, Business.StringsCtb.AlternativeNumber);
    public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, Business.StringsCtb.RevisionCode);
    public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, Business.StringsCtb.Title1);
    public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, Business.StringsCtb.Title2);
    public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, Business.StringsCtb.Title3);
    public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, Business.StringsCtb.Title4);
    public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);
    public static readonly PropertyInfo<DateTime?> DateArchivedOrNullProperty = RP<DateTime?>(p => p.DateArchivedOrNull, Business.StringsCtb.DateArchived);
    public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
    public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

    public static readonly PropertyInfo<string> RevisionDescriptionProperty = RP<string>(p => p.RevisionDescription, Business.StringsCtb.RevisionDescription);
    public static readonly PropertyInfo<DateTime> RevisionDateProperty = RP<DateTime>(p => p.RevisionDate, Business.StringsCtb.RevisionDate);
    public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, Business.StringsCtb.RevisionStatus);
    public static readonly PropertyInfo<string> RevisionNotesProperty = RP<string>(p => p.RevisionNotes, Business.StringsCtb.RevisionNotes);
    public static readonly PropertyInfo<string> IsCurrentRevisionProperty = RP<string>(p => p.IsCurrentRevision, Business.StringsCtb.CurrentRevision);
    public static readonly PropertyInfo<string> RevisionFileNameProperty = RP<string>(p => p.RevisionFileName, Business.StringsCtb.RevisionFileName);
    public static readonly PropertyInfo<string> RevisionFilePathProperty = RP<string>(p => p.RevisionFilePath, Business.StringsCtb.RevisionFilePath);
    public static readonly PropertyInfo<bool> PdfExistsProperty = RP<bool>(p => p.PdfExists, Business.StringsCtb.PdfExists);
    public static readonly PropertyInfo<bool> PdfSelectedProperty = RP<bool>(p => p.PdfSelected, Business.StringsCtb.PdfSelected);
    /// <summary>
    /// Registered without a friendly name, unlike the other property infos.
    /// </summary>
    public static readonly PropertyInfo<bool> SelectedOrPdfSelectedProperty = RP<bool>(p => p.SelectedOrPdfSelected);
    public static readonly PropertyInfo<string> FileExtensionProperty = RP<string>(p => p.FileExtension, StringsBiz.FileExtension);
    public static readonly PropertyInfo<string> FileExtensionNoDotProperty = RP<string>(p => p.FileExtensionNoDot, StringsBiz.FileExtension);
    public static readonly PropertyInfo<bool> HasBeenIssuedProperty = RP<bool>(p => p.HasBeenIssued, Business.StringsCtb.Issued);

    #endregion

    public Guid DocumentId { get; private set; }
    public String DocumentCollectionFolderPath { get; private set; }
    public SortValueItem Number { get; private set; }
    public string RevisionCode { get; private set; }
    public SortValueItem AlternativeNumber { get; private set; }
    public string Title1 { get; private set; }
    public string Title2 { get; private set; }
    public string Title3 { get; private set; }
    public string Title4 { get; private set; }
    public DateTime? DateArchivedOrNull { get; private set; }
    /// <summary>
    /// Derived on every read: true exactly when an archive date is present.
    /// </summary>
    public bool IsArchived { get { return DateArchivedOrNull != null; } }
    public TagsValueItem Tags { get; private set; }
    public string Notes { get; private set; }
    public string RevisionDescription { get; private set; }
    public DateTime RevisionDate { get; private set; }
    public string RevisionStatus { get; private set; }
    public string RevisionNotes { get; private set; }
    public int SortOrder { get; private set; }
    public bool IsCurrentRevision { get; private set; }
    public String RevisionFileName { get; private set; }
    public String RevisionFilePath { get; private set; }
    /// <summary>
    /// Both extension properties are recomputed from RevisionFileName on every read and differ only
    /// in the second argument passed to PathHelper.GetExtension.
    /// </summary>
    public String FileExtension { get { return PathHelper.GetExtension(RevisionFileName, true, true); } }
    public String FileExtensionNoDot { get { return PathHelper.GetExtension(RevisionFileName, false, true); } }
    /// <summary>
    /// Setting Selected also sets PdfSelected when the revision file path equals its PDF path, so
    /// selecting a PDF revision marks the PDF as well.
    /// </summary>
    public override bool Selected
    {
      get
      {
        return base.Selected;
      }
      set
      {
        base.Selected = value;
        if (this.RevisionFilePath == this.RevisionPdfFilePath)
          this.PdfSelected = value;
      }
    }

    public String RevisionPdfFilePath
    {
      get
      {
        // The extension test is ordinal: for "A.PDF" the result is "A.pdf", which the ==
        // comparisons in Selected and PdfSelected treat as a different path, while
        // UseSelectedInsteadOfSelectedPdf compares ignoring case.
        if (Path.GetExtension(RevisionFilePath) == ".pdf")
          return RevisionFilePath;
        else
          return Path.ChangeExtension(RevisionFilePath, ".pdf");
      }
    }

    /// <summary>
    /// m_pdfChecked caches the disk lookup, so File.Exists runs until it succeeds once and its
    /// answer is then reused for the life of the instance.
    /// </summary>
    private bool m_pdfChecked;
    private bool m_pdfExists;
    public bool PdfExists
    {
      get
      {
        if (!m_pdfChecked)
        {
          // If building the path or checking it throws, the flag stays false and the result stays
          // false, so the next read tries again.
          try
          {
            m_pdfExists = File.Exists(RevisionPdfFilePath);
            m_pdfChecked = true;
          }
          catch
          {
          }
        }
        return m_pdfExists;
      }
    }

    private bool m_selectedPdf;
    public bool PdfSelected
    {
      get
      {
        return m_selectedPdf;
      }
      set
      {
        // An unchanged value returns at once, so no change notification is raised.
        if (m_selectedPdf == value)
          return;
        // The PDF flag can only change while the PDF exists on disk; otherwise the assignment is
        // dropped without notice.
        if (PdfExists)
        {
          m_selectedPdf = value;
          OnPropertyChanged("PdfSelected");
          if (this.RevisionFilePath == this.RevisionPdfFilePath)
            base.Selected = value;          
        }
      }
    }

    /// <summary>
    /// True when either the revision file or its PDF is picked; DocumentRevisionList counts items
    /// by this value.
    /// </summary>
    public bool SelectedOrPdfSelected
    {
      get
      {
        return Selected || m_selectedPdf;
      }
    }

    /// <summary>
    /// True only when both flags are set and the revision file already is the PDF (paths compared
    /// ignoring case), meaning both selections name the same file.
    /// </summary>
    public bool UseSelectedInsteadOfSelectedPdf
    {
      get
      {
        if (!Selected)
          return false;
        if (!PdfSelected)
          return false;
        return RevisionFilePath.Equals(this.RevisionPdfFilePath, StringComparison.CurrentCultureIgnoreCase);
      }
    }

    protected override string FriendlyNameSingular
    {
      get
      {
        return Business.StringsCtb.DocumentRevision;
      }
    }

    protected override string FriendlyNamePlural
    {
      get
      {
        return Business.StringsCtb.DocumentRevisions;
      }
    }

    public bool HasBeenIssued { get; private set; }

    /// <summary>
    /// Optional text arguments become empty strings through ToStringEmpty, and stored dates are
    /// converted from UTC to local time. Number, AlternativeNumber and Tags are assigned strings,
    /// which are converted to their value-item types.
    /// </summary>
    internal DocumentRevisionInfo(
      Guid id, 
      Guid documentId,
      FolderTypeAR documentCollectionFolderType, 
      string documentCollectionFolder,
      string projectFolder, 
      string companyFolder,
      string contactFolder,
      string category, 
      string number,
      string alternativeNumber,
      string code, 
      string title1, 
      string title2,
      string title3,
      string title4,
      DateTime? dateArchived,
      string tags,
      string notes,
      string description,
      DateTime dateUtc, 
      string status, 
      string revisionNotes, 
      string fileName,
      int sortOrder,
      bool isCurrentRevision,
      bool hasBeenIssued
      )
    {
      Id = id;
      DocumentId = documentId;
      Number = number;
      AlternativeNumber = alternativeNumber.ToStringEmpty();
      RevisionCode = code;
      Title1 = title1;
      Title2 = title2.ToStringEmpty();
      Title3 = title3.ToStringEmpty();
      Title4 = title4.ToStringEmpty();
      // A null archive date stays null, which keeps IsArchived false.
      DateArchivedOrNull = dateArchived.ToLocalTimeOrNull();
      Tags = tags.ToStringEmpty();
      Notes = notes.ToStringEmpty();
      RevisionDescription = description;
      // DateTime.ToLocalTime treats a value whose kind is unspecified as UTC.
      RevisionDate = dateUtc.ToLocalTime();
      RevisionStatus = status;
      RevisionNotes = DalHelper.ToStringEmpty(revisionNotes);
      RevisionFileName = fileName;
      SortOrder = sortOrder;
      IsCurrentRevision = isCurrentRevision;
      HasBeenIssued = hasBeenIssued;
      // Runs after Number is assigned, because the converted Number is passed in.
      SetCategoryProperties(category, Number);
      // The project folder takes priority over the company folder, and the company folder over the
      // contact folder. For example, with an empty project folder and a company folder "Acme", the
      // path is resolved from the root and "Acme". If all three are empty, the root itself is
      // used.
      string documentCollectionFolderRoot = FolderTypeAF.DocumentCollections.GetPath(documentCollectionFolder);
      if (!string.IsNullOrEmpty(projectFolder))
        DocumentCollectionFolderPath = documentCollectionFolderType.GetPath(documentCollectionFolderRoot, projectFolder);
      else if (!string.IsNullOrEmpty(companyFolder))
        DocumentCollectionFolderPath = documentCollectionFolderType.GetPath(documentCollectionFolderRoot, companyFolder);
      else if (!string.IsNullOrEmpty(contactFolder))
        DocumentCollectionFolderPath = documentCollectionFolderType.GetPath(documentCollectionFolderRoot, contactFolder);
      else
        DocumentCollectionFolderPath = documentCollectionFolderRoot;
      // If RevisionFileName is an absolute path, Path.Combine returns it unchanged and ignores the
      // folder.
      RevisionFilePath = Path.Combine(DocumentCollectionFolderPath, RevisionFileName);
    }

    #endregion
  }
}
