/*
 * Holds one document record as a CSLA business object. The record carries its class, numbering,
 * titles, archive state and descriptive metadata, and owns revisions and related files as
 * children. Most properties read and write through CSLA's GetProperty and SetProperty. Setters for
 * values that feed computed properties also clear cached sort keys or raise change notifications
 * for those properties. Two copy methods bring values over from another Document, one merging only
 * non-blank values and one overwriting. Saving first marks related files for review when an
 * existing document has gained a revision. Validity and the broken-rule text combine this object's
 * rules with those of its revisions and related files.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Csla;
using Csla.Core;
using Dravidor.Business.Csla;
using Dravidor.Poco;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Csla.Rules;
using Csla.Rules.CommonRules;
using STF = System.Threading.Tasks;
using System.Web;
using System.ComponentModel.DataAnnotations;


namespace RalnoVel.TelriRex.DocumentManagement; 

#region Document

public partial class
  Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
{

  #region Fields



  /// <summary>
  /// Backing value for Id, which exposes it without a setter.
  /// </summary>
  private Guid m_id;

  private Guid m_documentCollectionId;

  /// <summary>
  /// Backing value for DocumentClassId; TryLoadDocumentClassNameAsync also reads it directly to
  /// look up the class in the cache.
  /// </summary>
  private Guid m_documentClassId;




  private DateTime m_lastChangedDocument;

  private DateTime m_lastChangedOperator;

  private DateTime m_lastChangedNumeric;

  private DateTime m_lastChangedDate;

  private DateTime m_lastChangedStringAD;

  private DateTime m_lastChangedStringEP;

  private DateTime m_lastChangedStringRZ;



  /// <summary>
  /// Backing value for IsRemoved.
  /// </summary>
  private bool m_isRemoved;




  private DocumentMembers m_documentMembers;
  #endregion




  #region Methods

  /// <summary>
  /// Picks the first available label: the number text if not empty, else the new-document
  /// placeholder for unsaved objects, else the generic document caption. A number made only of
  /// spaces is not empty, so it is returned as is.
  /// </summary>
  public override string ToString()
  {
    string s = m_number.ToString();

    if (s != string.Empty)
      return s;
    else if (IsNew)
      return NewDocumentNumber;
    else
      return StringsBiz.Document;
  }

  #endregion

  #region Properties


  /// <summary>
  /// Marks Id as the primary key and identity column for data-binding designers.
  /// </summary>
  [DataObjectField(true, true)]
  public Guid Id
  {
    get { return m_id; }
  }





  /// <summary>
  /// Changing the class id here does not refresh DocumentClassName; that name is only filled by
  /// TryLoadDocumentClassNameAsync.
  /// </summary>
  public Guid DocumentClassId
  {
    get { return GetProperty(DocumentClassIdProperty, m_documentClassId); }
    set { SetProperty(DocumentClassIdProperty, ref m_documentClassId, value); }
  }





  /// <summary>
  /// ReadProperty and LoadProperty skip CSLA authorization checks, and LoadProperty does not mark
  /// the object dirty, so filling this display value never makes the document look edited.
  /// </summary>
  public string DocumentClassName
  {
    get
    {
      return ReadProperty(DocumentClassNameProperty);
    }
    private set
    {
      LoadProperty(DocumentClassNameProperty, value);
    }
  }








  /// <summary>
  /// Fetches the document class from the cache by the current class id and copies its name into
  /// DocumentClassName. Any exception is passed to Dump and swallowed, so the name keeps its
  /// previous value and callers never see the failure.
  /// </summary>
  private async STF.Task TryLoadDocumentClassNameAsync()
  {
    try
    {
      var documentClass = await DocumentClass.GetCachedDocumentClassAsync(m_documentClassId);
      this.DocumentClassName = documentClass.Name;
    }
    catch (Exception ex)
    {
      ex.Dump();
    }
  }





  /// <summary>
  /// Raw integer store for the application type; ApplicationTypeEnum is the typed view over the
  /// same field.
  /// </summary>
  public int ApplicationType
  {
    get { return GetProperty(ApplicationTypeProperty, m_applicationType); }
    set { SetProperty(ApplicationTypeProperty, ref m_applicationType, value); }
  }





  public ApplicationType ApplicationTypeEnum
  {
    get
    {
      // Stored numbers that are not members of the enum read back as None, e.g. a stored 99 reads
      // as None while the field itself stays 99.
      if (Enum.IsDefined(typeof(ApplicationType), m_applicationType))
        return (ApplicationType)m_applicationType;
      else
        return TelriRex.Business.ApplicationType.None;
    }
    // Values outside the enum are ignored without error, leaving the stored number unchanged.
    set
    {
      if (Enum.IsDefined(typeof(ApplicationType), value))
        ApplicationType = (int)value;
    }
  }





  /// <summary>
  /// Goes through ApplicationTypeEnum, so an undefined stored number displays as the friendly name
  /// of None.
  /// </summary>
  public string ApplicationTypeDisplay
  {
    get { return ApplicationTypeEnum.GetFriendlyName(); }
  }





  /// <summary>
  /// Tests the raw number, so an undefined non-zero value counts as present even though
  /// ApplicationTypeEnum reports None.
  /// </summary>
  public bool HasApplicationType
  {
    get { return m_applicationType != 0; }
  }





  [StringLength(50)]
  public string Type
  {
    get { return GetProperty(TypeProperty, m_type); }
    set { SetProperty(TypeProperty, ref m_type, value); }
  }





  /// <summary>
  /// The length limit and the Required attribute are DataAnnotations attributes; Number may not be
  /// empty and is capped at 100 characters.
  /// </summary>
  [Required]
  [StringLength(100)]
  public string Number
  {
    get { return GetProperty(NumberProperty, m_number); }
    set
    {
      // NumberSort and CategorySort are both derived from the number. The cached sort key is
      // dropped and both are announced as changed so bound views re-sort. This happens even when
      // the new value equals the old one.
      SetProperty(NumberProperty, ref m_number, value);
      m_numberSort = null;
      OnPropertyChanged(NumberSortProperty);
      OnPropertyChanged(CategorySortProperty);
    }
  }






  /// <summary>
  /// True for null, blank, or text exactly equal to the NewDocumentNumber placeholder, i.e. a
  /// document that still has no real number.
  /// </summary>
  public bool IsNumberEmptyOrNewDocument
  {
    get { return m_number.IsNullOrWhiteSpace() || m_number == NewDocumentNumber; }
  }





  /// <summary>
  /// Built lazily from the current number and cached until the Number setter resets the cache to
  /// null.
  /// </summary>
  public SortValueItem NumberSort
  {
    get
    {
      if (m_numberSort == null)
        m_numberSort = new SortValueItem(m_number);
      return m_numberSort;
    }
  }





  private string NumberTrimmed
  {
    get { return m_number.Trim(); }
  }






  /// <summary>
  /// Builds a fresh pair of category and number sort key on every read, so it always reflects the
  /// latest category and number.
  /// </summary>
  public override CategorySort CategorySort
  {
    get { return new CategorySort(m_category, NumberSort); }
  }





  [StringLength(100)]
  public string AlternativeNumber
  {
    get { return GetProperty(AlternativeNumberProperty, m_alternativeNumber); }
    set
    {
      // Same pattern as Number: clear the cached sort key and notify its dependent property after
      // the value changes.
      SetProperty(AlternativeNumberProperty, ref m_alternativeNumber, value);
      m_alternativeNumberSort = null;
      OnPropertyChanged(AlternativeNumberSortProperty);
    }
  }






  /// <summary>
  /// Lazily built and cached, reset by the AlternativeNumber setter.
  /// </summary>
  public SortValueItem AlternativeNumberSort
  {
    get
    {
      if (m_alternativeNumberSort == null)
        m_alternativeNumberSort = new SortValueItem(m_alternativeNumber);
      return m_alternativeNumberSort;
    }
  }





  /// <summary>
  /// Title1 to Title4 are plain text values, each limited to 255 characters.
  /// </summary>
  [StringLength(255)]
  public string Title1
  {
    get { return GetProperty(Title1Property, m_title1); }
    set { SetProperty(Title1Property, ref m_title1, value); }
  }





  [StringLength(255)]
  public string Title2
  {
    get { return GetProperty(Title2Property, m_title2); }
    set { SetProperty(Title2Property, ref m_title2, value); }
  }





  [StringLength(255)]
  public string Title3
  {
    get { return GetProperty(Title3Property, m_title3); }
    set { SetProperty(Title3Property, ref m_title3, value); }
  }





  [StringLength(255)]
  public string Title4
  {
    get { return GetProperty(Title4Property, m_title4); }
    set { SetProperty(Title4Property, ref m_title4, value); }
  }






  public bool IsArchived
  {
    get { return GetProperty(IsArchivedProperty, m_isArchived); }
    set
    {
      // Returning early on an unchanged value avoids raising notifications for the two date
      // properties that depend on this flag.
      if (m_isArchived == value) return;
      SetProperty(IsArchivedProperty, ref m_isArchived, value);
      // DateArchived and DateArchivedOrNull both depend on the archived flag, so bound views must
      // be told they may have changed.
      OnPropertyChanged(DateArchivedProperty);
      OnPropertyChanged(DateArchivedOrNullProperty);
    }
  }






  /// <summary>
  /// Stored in UTC and exposed in local time. Example: in a UTC+2 zone, setting 10:00 local stores
  /// 08:00 UTC, and reading converts it back to 10:00.
  /// </summary>
  [RangeDate]
  public DateTime DateArchived
  {
    get { return m_dateArchived.ToLocalTime(); }
    set
    {
      // ToUniversalTime leaves a value already marked as UTC unchanged and treats an unspecified
      // kind as local time.
      SetProperty(DateArchivedProperty, ref m_dateArchived, value.ToUniversalTime());
      OnPropertyChanged(DateArchivedOrNullProperty);
    }
  }





  /// <summary>
  /// Returns an empty string whenever the document is not archived, whatever date is stored.
  /// </summary>
  public string FormatDateArchived(string format)
  {
    if (!m_isArchived)
      return string.Empty;
    else
      return DateArchived.ToString(format);
  }





  /// <summary>
  /// Combines the local archive date with the archived flag through ToNullableDateTime. It is
  /// notified whenever either the flag or the date changes.
  /// </summary>
  public DateTime? DateArchivedOrNull
  {
    get { return DateArchived.ToNullableDateTime(m_isArchived); }
  }





  public bool IsRemoved
  {
    get { return GetProperty(IsRemovedProperty, m_isRemoved); }
    set { SetProperty(IsRemovedProperty, ref m_isRemoved, value); }
  }

  #endregion
  #region Methods








  /// <summary>
  /// Merges another document's values into this one without wiping existing data. Text fields are
  /// copied only when the source value is not blank, and dated fields only when the source's flag
  /// is set. Sheet, quantity, number and yes/no fields are always overwritten, even with zero or
  /// false. Revisions, tags, alternative number and class id are left untouched.
  /// </summary>
  public void CopyValuesThatAreNotEmpty(Document document)
  {
    // An existing document keeps its own number; only an unsaved one takes the source number, even
    // a blank one.
    if (IsNew)
      Number = document.m_number;
    if (!document.m_category.IsNullOrWhiteSpace())
      Category = document.m_category;
    if (!document.m_title1.IsNullOrWhiteSpace())
      Title1 = document.m_title1;
    if (!document.m_title2.IsNullOrWhiteSpace())
      Title2 = document.m_title2;
    if (!document.m_title3.IsNullOrWhiteSpace())
      Title3 = document.m_title3;
    if (!document.m_title4.IsNullOrWhiteSpace())
      Title4 = document.m_title4;
    if (!document.m_notes.IsNullOrWhiteSpace())
      Notes = document.m_notes;

    // Only a source that is archived changes anything here; a source that is not archived leaves
    // this document's archive state as it was.
    if (document.m_isArchived)
    {
      IsArchived = true;
      DateArchived = document.m_dateArchived;
    }

    if (!document.m_createdBy.IsNullOrWhiteSpace())
      CreatedBy = document.m_createdBy;
    // Each dated field copies its flag and its value together, so a date is never copied without
    // its flag being set.
    if (document.m_hasCreatedDate)
    {
      HasCreatedDate = true;
      CreatedDate = document.m_createdDate;
    }
    if (!document.m_createdCertification.IsNullOrWhiteSpace())
      CreatedCertification = document.m_createdCertification;
    if (!document.m_createdSignature.IsNullOrWhiteSpace())
      CreatedSignature = document.m_createdSignature;
    if (!document.m_drawnBy.IsNullOrWhiteSpace())
      DrawnBy = document.m_drawnBy;
    if (document.m_hasDrawnDate)
    {
      HasDrawnDate = document.m_hasDrawnDate;
      DrawnDate = document.m_drawnDate;
    }
    if (!document.m_drawnCertification.IsNullOrWhiteSpace())
      DrawnCertification = document.m_drawnCertification;
    if (!document.m_drawnSignature.IsNullOrWhiteSpace())
      DrawnSignature = document.m_drawnSignature;
    if (!document.m_checkedBy.IsNullOrWhiteSpace())
      CheckedBy = document.m_checkedBy;
    if (document.m_hasCheckedDate)
    {
      HasCheckedDate = document.m_hasCheckedDate;
      CheckedDate = document.m_checkedDate;
    }
    if (!document.m_checkedCertification.IsNullOrWhiteSpace())
      CheckedCertification = document.m_checkedCertification;
    if (!document.m_checkedSignature.IsNullOrWhiteSpace())
      CheckedSignature = document.m_checkedSignature;
    if (!document.m_approvedBy.IsNullOrWhiteSpace())
      ApprovedBy = document.m_approvedBy;
    if (document.m_hasApprovedDate)
    {
      HasApprovedDate = document.m_hasApprovedDate;
      ApprovedDate = document.m_approvedDate;
    }
    if (!document.m_approvedCertification.IsNullOrWhiteSpace())
      ApprovedCertification = document.m_approvedCertification;
    if (!document.m_approvedSignature.IsNullOrWhiteSpace())
      ApprovedSignature = document.m_approvedSignature;
    if (!document.m_designedBy.IsNullOrWhiteSpace())
      DesignedBy = document.m_designedBy;
    if (document.m_hasDesignedDate)
    {
      HasDesignedDate = document.m_hasDesignedDate;
      DesignedDate = document.m_designedDate;
    }
    if (!document.m_designedCertification.IsNullOrWhiteSpace())
      DesignedCertification = document.m_designedCertification;
    if (!document.m_designedSignature.IsNullOrWhiteSpace())
      DesignedSignature = document.m_designedSignature;
    if (!document.m_verifiedBy.IsNullOrWhiteSpace())
      VerifiedBy = document.m_verifiedBy;
    if (document.m_hasVerifiedDate)
    {
      HasVerifiedDate = document.m_hasVerifiedDate;
      VerifiedDate = document.m_verifiedDate;
    }
    if (!document.m_verifiedCertification.IsNullOrWhiteSpace())
      VerifiedCertification = document.m_verifiedCertification;
    if (!document.m_verifiedSignature.IsNullOrWhiteSpace())
      VerifiedSignature = document.m_verifiedSignature;
    if (!document.m_directedBy.IsNullOrWhiteSpace())
      DirectedBy = document.m_directedBy;
    if (document.m_hasDirectedDate)
    {
      HasDirectedDate = document.m_hasDirectedDate;
      DirectedDate = document.m_directedDate;
    }
    if (!document.m_directedCertification.IsNullOrWhiteSpace())
      DirectedCertification = document.m_directedCertification;
    if (!document.m_directedSignature.IsNullOrWhiteSpace())
      DirectedSignature = document.m_directedSignature;
    if (!document.m_authorisedBy.IsNullOrWhiteSpace())
      AuthorisedBy = document.m_authorisedBy;
    if (document.m_hasAuthorisedDate)
    {
      HasAuthorisedDate = document.m_hasAuthorisedDate;
      AuthorisedDate = document.m_authorisedDate;
    }
    if (!document.m_authorisedCertification.IsNullOrWhiteSpace())
      AuthorisedCertification = document.m_authorisedCertification;
    if (!document.m_authorisedSignature.IsNullOrWhiteSpace())
      AuthorisedSignature = document.m_authorisedSignature;

    // These counts and numbers have no empty state to test, so they are always taken from the
    // source.
    SheetNumber = document.m_sheetNumber;
    SheetTotal = document.m_sheetTotal;
    Quantity = document.m_quantity;

    IntegerNumber = document.m_integerNumber;
    DecimalNumber = document.m_decimalNumber;

    // Flags are copied in both directions, so a false in the source clears a true here.
    IsAssigned = document.m_isAssigned;
    IsFlagged = document.m_isFlagged;
    IsReleased = document.m_isReleased;

    if (document.m_hasDateAccepted)
    {
      HasDateAccepted = document.m_hasDateAccepted;
      DateAccepted = document.m_dateAccepted;
    }
    if (document.m_hasDateCopyrighted)
    {
      HasDateCopyrighted = document.m_hasDateCopyrighted;
      DateCopyrighted = document.m_dateCopyrighted;
    }
    if (document.m_hasDateSubmitted)
    {
      HasDateSubmitted = document.m_hasDateSubmitted;
      DateSubmitted = document.m_dateSubmitted;
    }

    if (!document.m_abstract.IsNullOrWhiteSpace())
      Abstract = document.m_abstract;
    if (!document.m_account.IsNullOrWhiteSpace())
      Account = document.m_account;
    if (!document.m_alternative.IsNullOrWhiteSpace())
      Alternative = document.m_alternative;
    if (!document.m_available.IsNullOrWhiteSpace())
      Available = document.m_available;
    if (!document.m_classification.IsNullOrWhiteSpace())
      Classification = document.m_classification;
    if (!document.m_comment.IsNullOrWhiteSpace())
      Comment = document.m_comment;
    if (!document.m_contact.IsNullOrWhiteSpace())
      Contact = document.m_contact;
    if (!document.m_contributor.IsNullOrWhiteSpace())
      Contributor = document.m_contributor;
    if (!document.m_copyright.IsNullOrWhiteSpace())
      Copyright = document.m_copyright;
    if (!document.m_coverage.IsNullOrWhiteSpace())
      Coverage = document.m_coverage;
    if (!document.m_department.IsNullOrWhiteSpace())
      Department = document.m_department;
    if (!document.m_description.IsNullOrWhiteSpace())
      Description = document.m_description;
    if (!document.m_discipline.IsNullOrWhiteSpace())
      Discipline = document.m_discipline;
    if (!document.m_division.IsNullOrWhiteSpace())
      Division = document.m_division;
    if (!document.m_event.IsNullOrWhiteSpace())
      Event = document.m_event;
    if (!document.m_extent.IsNullOrWhiteSpace())
      Extent = document.m_extent;
    if (!document.m_format.IsNullOrWhiteSpace())
      Format = document.m_format;
    if (!document.m_genre.IsNullOrWhiteSpace())
      Genre = document.m_genre;
    if (!document.m_identifier.IsNullOrWhiteSpace())
      Identifier = document.m_identifier;
    if (!document.m_importance.IsNullOrWhiteSpace())
      Importance = document.m_importance;
    if (!document.m_issued.IsNullOrWhiteSpace())
      Issued = document.m_issued;
    if (!document.m_label.IsNullOrWhiteSpace())
      Label = document.m_label;
    if (!document.m_language.IsNullOrWhiteSpace())
      Language = document.m_language;
    if (!document.m_license.IsNullOrWhiteSpace())
      License = document.m_license;
    if (!document.m_location.IsNullOrWhiteSpace())
      Location = document.m_location;
    if (!document.m_mediator.IsNullOrWhiteSpace())
      Mediator = document.m_mediator;
    if (!document.m_medium.IsNullOrWhiteSpace())
      Medium = document.m_medium;
    if (!document.m_modified.IsNullOrWhiteSpace())
      Modified = document.m_modified;
    if (!document.m_multilineText.IsNullOrWhiteSpace())
      MultilineText = document.m_multilineText;
    if (!document.m_orientation.IsNullOrWhiteSpace())
      Orientation = document.m_orientation;
    if (!document.m_priority.IsNullOrWhiteSpace())
      Priority = document.m_priority;
    if (!document.m_provenance.IsNullOrWhiteSpace())
      Provenance = document.m_provenance;
    if (!document.m_publisher.IsNullOrWhiteSpace())
      Publisher = document.m_publisher;
    if (!document.m_references.IsNullOrWhiteSpace())
      References = document.m_references;
    if (!document.m_relation.IsNullOrWhiteSpace())
      Relation = document.m_relation;
    if (!document.m_replaces.IsNullOrWhiteSpace())
      Replaces = document.m_replaces;
    if (!document.m_rights.IsNullOrWhiteSpace())
      Rights = document.m_rights;
    if (!document.m_rightsHolder.IsNullOrWhiteSpace())
      RightsHolder = document.m_rightsHolder;
    if (!document.m_scale.IsNullOrWhiteSpace())
      Scale = document.m_scale;
    if (!document.m_sensitivity.IsNullOrWhiteSpace())
      Sensitivity = document.m_sensitivity;
    if (!document.m_subject.IsNullOrWhiteSpace())
      Subject = document.m_subject;
    if (!document.m_source.IsNullOrWhiteSpace())
      Source = document.m_source;
    if (!document.m_spatial.IsNullOrWhiteSpace())
      Spatial = document.m_spatial;
    if (!document.m_summary.IsNullOrWhiteSpace())
      Summary = document.m_summary;
    if (!document.m_temporal.IsNullOrWhiteSpace())
      Temporal = document.m_temporal;
    if (!document.m_type.IsNullOrWhiteSpace())
      Type = document.m_type;
    if (!document.m_url.IsNullOrWhiteSpace())
      Url = document.m_url;
    if (!document.m_valid.IsNullOrWhiteSpace())
      Valid = document.m_valid;
    if (!document.m_workflowStatus.IsNullOrWhiteSpace())
      WorkflowStatus = document.m_workflowStatus;
  }








  /// <summary>
  /// Makes this document a full copy of another. Every text, number and flag value is overwritten,
  /// including blanks, and the class, alternative number and tags are copied too. Dated fields are
  /// still copied only when the source flag is set, so a date present here survives when the source
  /// has none. Revisions are copied at the end.
  /// </summary>
  public void CopyAllValues(Document copyFrom)
  {
    DocumentClassId = copyFrom.DocumentClassId;

    Category = copyFrom.m_category;
    Number = copyFrom.m_number;
    AlternativeNumber = copyFrom.m_alternativeNumber;
    Title1 = copyFrom.m_title1;
    Title2 = copyFrom.m_title2;
    Title3 = copyFrom.m_title3;
    Title4 = copyFrom.m_title4;
    Tags = copyFrom.m_tags;
    Notes = copyFrom.m_notes;

    // Reads the source's DateArchived property, i.e. local time, which the setter converts back to
    // UTC.
    if (copyFrom.m_isArchived)
    {
      IsArchived = true;
      DateArchived = copyFrom.DateArchived;
    }

    CreatedBy = copyFrom.m_createdBy;
    if (copyFrom.m_hasCreatedDate)
    {
      HasCreatedDate = true;
      CreatedDate = copyFrom.CreatedDate;
    }
    CreatedCertification = copyFrom.m_createdCertification;
    CreatedSignature = copyFrom.m_createdSignature;
    DrawnBy = copyFrom.m_drawnBy;
    if (copyFrom.m_hasDrawnDate)
    {
      HasDrawnDate = copyFrom.m_hasDrawnDate;
      DrawnDate = copyFrom.DrawnDate;
    }
    DrawnCertification = copyFrom.m_drawnCertification;
    DrawnSignature = copyFrom.m_drawnSignature;
    CheckedBy = copyFrom.m_checkedBy;
    if (copyFrom.m_hasCheckedDate)
    {
      HasCheckedDate = copyFrom.m_hasCheckedDate;
      CheckedDate = copyFrom.CheckedDate;
    }
    CheckedCertification = copyFrom.m_checkedCertification;
    CheckedSignature = copyFrom.m_checkedSignature;
    ApprovedBy = copyFrom.m_approvedBy;
    if (copyFrom.m_hasApprovedDate)
    {
      HasApprovedDate = copyFrom.m_hasApprovedDate;
      ApprovedDate = copyFrom.ApprovedDate;
    }
    ApprovedCertification = copyFrom.m_approvedCertification;
    ApprovedSignature = copyFrom.m_approvedSignature;
    DesignedBy = copyFrom.m_designedBy;
    if (copyFrom.m_hasDesignedDate)
    {
      HasDesignedDate = copyFrom.m_hasDesignedDate;
      DesignedDate = copyFrom.DesignedDate;
    }
    DesignedCertification = copyFrom.m_designedCertification;
    DesignedSignature = copyFrom.m_designedSignature;
    VerifiedBy = copyFrom.m_verifiedBy;
    if (copyFrom.m_hasVerifiedDate)
    {
      HasVerifiedDate = copyFrom.m_hasVerifiedDate;
      VerifiedDate = copyFrom.VerifiedDate;
    }
    VerifiedCertification = copyFrom.m_verifiedCertification;
    VerifiedSignature = copyFrom.m_verifiedSignature;
    DirectedBy = copyFrom.m_directedBy;
    if (copyFrom.m_hasDirectedDate)
    {
      HasDirectedDate = copyFrom.m_hasDirectedDate;
      DirectedDate = copyFrom.DirectedDate;
    }
    DirectedCertification = copyFrom.m_directedCertification;
    DirectedSignature = copyFrom.m_directedSignature;
    AuthorisedBy = copyFrom.m_authorisedBy;
    if (copyFrom.m_hasAuthorisedDate)
    {
      HasAuthorisedDate = copyFrom.m_hasAuthorisedDate;
      AuthorisedDate = copyFrom.AuthorisedDate;
    }
    AuthorisedCertification = copyFrom.m_authorisedCertification;
    AuthorisedSignature = copyFrom.m_authorisedSignature;

    SheetNumber = copyFrom.m_sheetNumber;
    SheetTotal = copyFrom.m_sheetTotal;
    Quantity = copyFrom.m_quantity;

    IntegerNumber = copyFrom.m_integerNumber;
    DecimalNumber = copyFrom.m_decimalNumber;

    IsAssigned = copyFrom.m_isAssigned;
    IsFlagged = copyFrom.m_isFlagged;
    IsReleased = copyFrom.m_isReleased;

    if (copyFrom.m_hasDateAccepted)
    {
      HasDateAccepted = copyFrom.m_hasDateAccepted;
      DateAccepted = copyFrom.DateAccepted;
    }
    if (copyFrom.m_hasDateCopyrighted)
    {
      HasDateCopyrighted = copyFrom.m_hasDateCopyrighted;
      DateCopyrighted = copyFrom.DateCopyrighted;
    }
    if (copyFrom.m_hasDateSubmitted)
    {
      HasDateSubmitted = copyFrom.m_hasDateSubmitted;
      DateSubmitted = copyFrom.DateSubmitted;
    }

    Abstract = copyFrom.m_abstract;
    Account = copyFrom.m_account;
    Alternative = copyFrom.m_alternative;
    Available = copyFrom.m_available;
    Classification = copyFrom.m_classification;
    Comment = copyFrom.m_comment;
    Contact = copyFrom.m_contact;
    Contributor = copyFrom.m_contributor;
    Copyright = copyFrom.m_copyright;
    Coverage = copyFrom.m_coverage;
    Department = copyFrom.m_department;
    Description = copyFrom.m_description;
    Discipline = copyFrom.m_discipline;
    Division = copyFrom.m_division;
    Event = copyFrom.m_event;
    Extent = copyFrom.m_extent;
    Format = copyFrom.m_format;
    Genre = copyFrom.m_genre;
    Identifier = copyFrom.m_identifier;
    Importance = copyFrom.m_importance;
    Issued = copyFrom.m_issued;
    Label = copyFrom.m_label;
    Language = copyFrom.m_language;
    License = copyFrom.m_license;
    Location = copyFrom.m_location;
    Mediator = copyFrom.m_mediator;
    Medium = copyFrom.m_medium;
    Modified = copyFrom.m_modified;
    MultilineText = copyFrom.m_multilineText;
    Orientation = copyFrom.m_orientation;
    Priority = copyFrom.m_priority;
    Provenance = copyFrom.m_provenance;
    Publisher = copyFrom.m_publisher;
    References = copyFrom.m_references;
    Relation = copyFrom.m_relation;
    Replaces = copyFrom.m_replaces;
    Rights = copyFrom.m_rights;
    RightsHolder = copyFrom.m_rightsHolder;
    Scale = copyFrom.m_scale;
    Sensitivity = copyFrom.m_sensitivity;
    Subject = copyFrom.m_subject;
    Source = copyFrom.m_source;
    Spatial = copyFrom.m_spatial;
    Summary = copyFrom.m_summary;
    Temporal = copyFrom.m_temporal;
    Type = copyFrom.m_type;
    Url = copyFrom.m_url;
    Valid = copyFrom.m_valid;
    WorkflowStatus = copyFrom.m_workflowStatus;

    // Adds blank revisions until there is at least one target per source revision. Example: a
    // source with 3 revisions and this document with 1 leads to two AddNew calls. Extra revisions
    // here beyond the source count are kept and not changed.
    while (Revisions.Count < copyFrom.Revisions.Count)
      Revisions.AddNew();

    // Both lists are taken in sorted order so the i-th revision of the source fills the i-th
    // revision here. Example: the source's first sorted revision is copied into this document's
    // first sorted revision.
    var copyFromRevisions = copyFrom.Revisions.GetSortedItems();
    var revisions = this.Revisions.GetSortedItems();
    for (int i = 0; i < copyFromRevisions.Count; i++)
      revisions[i].CopyFrom(copyFromRevisions[i]);
  }





  /// <summary>
  /// A document with no revisions is invalid even when no rule is broken. Base validity covers this
  /// object and its children as CSLA defines it.
  /// </summary>
  public override bool IsValid
  {
    get { return base.IsValid && Revisions.Count > 0; }
  }






  /// <summary>
  /// BeforeSave runs before the base save so the review flags it sets on related files become part
  /// of the same saved object graph.
  /// </summary>
  protected override STF.Task<Document> SaveAsync(bool forceUpdate, object userState, bool isSync)
  {
    BeforeSave();
    return base.SaveAsync(forceUpdate, userState, isSync);
  }





  private void BeforeSave()
  {
    SetRelatedFileReviewRequiredIfAnyNewRevisions();
  }





  /// <summary>
  /// Skips unsaved documents and documents whose revision list has no changes. The first new
  /// revision found marks every related file as needing review, and the loop stops there because
  /// one is enough.
  /// </summary>
  private void SetRelatedFileReviewRequiredIfAnyNewRevisions()
  {
    if (IsNew) return;
    var revisions = Revisions;
    if (!revisions.IsDirty) return;
    foreach (var revision in revisions)
    {
      if (revision.IsNew)
      {
        RelatedFiles.SetAllIsReviewRequired(true);
        return;
      }
    }
  }






  /// <summary>
  /// Empty when valid. Otherwise the text is this object's rule messages, then a "Revisions:"
  /// heading with the revision messages, then a "RelatedFiles:" heading with the related-file
  /// messages. A section is left out when it has no text.
  /// </summary>
  public string BrokenRules
  {
    get
    {
      if (IsValid)
        return string.Empty;
      else
      {
        var sb = new StringBuilder();
        sb.Append(BrokenRulesCollection.ToString());
        string revisionBrokenRules = Revisions.BrokenRules;
        if (revisionBrokenRules != string.Empty)
        {
          // A blank separator line is added only when something has already been written, so the
          // result never starts with an empty line.
          if (sb.Length > 0)
            sb.AppendLine();
          sb.AppendLine(StringsCtb.Revisions + ":");
          sb.Append(revisionBrokenRules);
        }
        string relatedFilesBrokenRules = RelatedFiles.BrokenRules;
        if (relatedFilesBrokenRules != string.Empty)
        {
          if (sb.Length > 0)
            sb.AppendLine();
          sb.AppendLine(StringsCtb.RelatedFiles + ":");
          sb.Append(relatedFilesBrokenRules);
        }
        return sb.ToString();
      }
    }
  }





  /// <summary>
  /// Mirrors IsValid, so a document with no revisions reports broken rules.
  /// </summary>
  public bool HasBrokenRules
  {
    get { return !IsValid; }
  }





  /// <summary>
  /// Built from resource strings with the document caption lower-cased, so the text follows the
  /// current culture. ToString returns it and IsNumberEmptyOrNewDocument compares against it.
  /// </summary>
  public static string NewDocumentNumber
  {
    get { return string.Format(StringsBiz.NewObject, StringsBiz.Document.ToLower()); }
  }




  /// <summary>
  /// Treats changes to the revision code scheme as changes to this document. The scheme is
  /// consulted only when the field manager already holds a value for it, so a scheme that was never
  /// loaded counts as clean.
  /// </summary>
  public override bool IsSelfDirty
  {
    get
    {
      bool isDirty = false;
      if (this.FieldManager.FieldExists(RevisionCodeSchemeProperty))
        isDirty = this.RevisionCodeScheme.IsDirty;
      return base.IsSelfDirty | isDirty;
    }
  }








  /// <summary>
  /// Uses this object's current edit level as the target, so children are brought to it. The loop
  /// on this object itself then has nothing to do.
  /// </summary>
  public void CheckEditLevels(bool apply)
  {
    CheckEditLevels(apply, base.EditLevel);
  }








  /// <summary>
  /// First brings each revision and related file to the expected level, then applies or cancels
  /// this object's own edit levels one at a time. Example: at level 3 with expected 1 and apply
  /// true, ApplyEdit runs twice. At or below the expected level nothing is done to this object.
  /// </summary>
  public void CheckEditLevels(bool apply, int expectedEditLevel)
  {
    foreach (DocumentRevision revision in this.Revisions)
      revision.CheckEditLevels(apply, expectedEditLevel);
    foreach (DocumentRelatedFile ent in this.RelatedFiles)
      ent.CheckEditLevels(apply, expectedEditLevel);
    while (base.EditLevel > expectedEditLevel)
    {
      if (apply)
        base.ApplyEdit();
      else
        base.CancelEdit();
    }
  }





  #endregion
}




#endregion
