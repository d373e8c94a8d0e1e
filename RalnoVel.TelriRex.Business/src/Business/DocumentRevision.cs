/*
 * Represents one revision of a document as a CSLA child object. It holds the revision's code,
 * dates, file name, tags and notes, and saves its own row through Entity Framework in the data
 * portal child methods. The parent DocumentRevisions collection supplies the owning Document. That
 * document's PathDataParent turns stored file names into full paths and back into relative ones.
 * Dates are kept in UTC and exposed in local time. Transmittal membership is loaded on demand only
 * for project-owned documents. The nested CommandCanDelete reports which inbound transmittals and
 * out issues still refer to a revision.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Dravidor.Geometry;
using RalnoVel.TelriRex.DalEf;
using RalnoVel.TelriRex.DocumentManagement;
using Document = RalnoVel.TelriRex.DocumentManagement.Document;
using Microsoft.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
  /// <summary>
  /// Most document-related members reach the owning Document through Parent, so path resolution,
  /// PdfFilePath, IsCurrentRevision and the transmittal list rely on the revision sitting inside a
  /// DocumentRevisions collection.
  /// </summary>
  [Serializable]
  public class DocumentRevision : SortOrderBusinessBase<DocumentRevision>, IHasId, IHasTags
  {
    #region TypeName

    public const string DASH = "-";
    /// <summary>
    /// Used as the StringLength limit for the descriptive text properties and FileName.
    /// </summary>
    internal const int DESCRIPTION_MAX_LENGTH = 255;
    /// <summary>
    /// Used as the StringLength limit on Code.
    /// </summary>
    internal const int STATUS_MAX_LENGTH = 50;

    protected override string FriendlyNameSingular
    {
      get { return StringsCtb.DocumentRevision; }
    }

    protected override string FriendlyNamePlural
    {
      get { return StringsCtb.DocumentRevisions; }
    }

    #endregion

    #region PropertyInfo

    public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
    public static readonly PropertyInfo<Guid> DocumentIdProperty = RP<Guid>(p => p.DocumentId, StringsBiz.Document);

    public static readonly PropertyInfo<string> CodeProperty = RP<string>(p => p.Code, StringsBiz.Code);
    public static readonly PropertyInfo<string> AlternativeCodeProperty = RP<string>(p => p.AlternativeCode, StringsCtb.AlternativeRevisionCode);
    public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
    public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);
    public static readonly PropertyInfo<bool> HasDateReceivedProperty = RP<bool>(p => p.HasDateReceived, StringsCtb.DateReceived);
    public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
    public static readonly PropertyInfo<DateTime?> DateReceivedOrNullProperty = RP<DateTime?>(p => p.DateReceivedOrNull, StringsCtb.DateReceived);
    public static readonly PropertyInfo<string> TransmittalNumberProperty = RP<string>(p => p.TransmittalNumber, StringsCtb.TransmittalNumber);
    public static readonly PropertyInfo<string> StatusProperty = RP<string>(p => p.Status, StringsCtb.RevisionStatus);
    public static readonly PropertyInfo<string> CommentProperty = RP<string>(p => p.Comment, StringsBiz.Comment);
    public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);

    #endregion

    #region Id

    /// <summary>
    /// String fields start as empty strings rather than null, so comparisons and the Trim calls in
    /// TrimStrings work on a freshly created object.
    /// </summary>
    private string m_code = string.Empty;
    private string m_alternativeCode = string.Empty;
    private string m_description = string.Empty;
    /// <summary>
    /// Held in UTC; the Date getter converts back to local time, and Child_Create replaces this
    /// default with the current UTC time.
    /// </summary>
    private DateTime m_date = DateTime.Today.ToUniversalTime();
    private bool m_hasDateReceived = false;
    /// <summary>
    /// Keeps a value even while m_hasDateReceived is false; only that flag decides whether the date
    /// is exposed as set or stored.
    /// </summary>
    private DateTime m_dateReceived = DateTime.Today.ToUniversalTime();
    private string m_transmittalNumber = string.Empty;
    private string m_status = string.Empty;
    private string m_comment = string.Empty;
    private string m_fileName = string.Empty;
    /// <summary>
    /// Re-entry guard: TryScanForRelativePath assigns FileName, and the FileName setter must not
    /// start another scan while this is true.
    /// </summary>
    private bool m_isScanningForRelativePath = false;

    private Guid m_id;
    private Guid m_documentId;
    private DateTime m_lastChanged;
    /// <summary>
    /// Cached result of Path.GetFileName on m_fileName; the FileName setter resets it to null so it
    /// is rebuilt on next read.
    /// </summary>
    private string m_fileNameWithoutPath;
    /// <summary>
    /// Case-insensitive, current-culture comparer used for all file-name equality checks in
    /// IsFileNameIdentical.
    /// </summary>
    private static StringComparer s_stringComparer = StringComparer.CurrentCultureIgnoreCase;
    private string m_tags = string.Empty;
    /// <summary>
    /// Built from m_tags by assignment, on first read of TagsValueItem or whenever Tags changes.
    /// </summary>
    private TagsValueItem m_tagsValueItem = null;
    private string m_notes = string.Empty;

    [DataObjectField(true, true)]
    public Guid Id
    {
      get { return GetProperty(IdProperty, m_id); }
    }

    #endregion

    #region DocumentId

    public Guid DocumentId
    {
      get { return GetProperty(DocumentIdProperty, m_documentId); }
    }

    #endregion

    #region Document

    /// <summary>
    /// Null when the parent is absent or is not a DocumentRevisions list.
    /// </summary>
    public DocumentRevisions DocumentRevisions { get { return Parent as DocumentRevisions; } }

    /// <summary>
    /// Null whenever DocumentRevisions is null.
    /// </summary>
    public Document Document { get { DocumentRevisions parent = DocumentRevisions; return parent != null ? parent.Document : null; } }

    public SortValueItem DocumentNumberSort { get { var document = Document; return document == null ? null : document.NumberSort; } }

    /// <summary>
    /// Reference comparison against the document's current Revision.
    /// </summary>
    private bool IsCurrentRevision
    {
      get { return Document.Revision == this; }
    }

    #endregion

    #region Code

    [Required, StringLength(STATUS_MAX_LENGTH)]
    public string Code
    {
      get { return GetProperty(CodeProperty, m_code); }
      set
      {
        // Skips SetProperty when the value is unchanged, so no change notification or dirty
        // marking occurs; Description, Status, HasDateReceived, FileName and Tags use the same
        // early return.
        if (m_code == value)
          return;
        SetProperty(CodeProperty, ref m_code, value);
      }
    }

    /// <summary>
    /// Looks only at the first character and returns false for an empty code; for example "A1"
    /// gives true here, while CodeBeginsWithNumber gives false.
    /// </summary>
    internal bool CodeBeginsWithLetter
    {
      get
      {
        if (m_code == string.Empty)
          return false;

        char code = m_code[0];
        return char.IsLetter(code);
      }
    }

    internal bool CodeBeginsWithNumber
    {
      get
      {
        if (m_code == string.Empty)
          return false;

        char code = m_code[0];
        return char.IsDigit(code);
      }
    }

    #endregion

    #region AlternativeCode

    [StringLength(DESCRIPTION_MAX_LENGTH)]
    public string AlternativeCode
    {
      get { return GetProperty(AlternativeCodeProperty, m_alternativeCode); }
      set { SetProperty(AlternativeCodeProperty, ref m_alternativeCode, value); }
    }

    #endregion

    #region Description

    [StringLength(DESCRIPTION_MAX_LENGTH)]
    public string Description
    {
      get { return GetProperty(DescriptionProperty, m_description); }
      set
      {
        if (m_description == value)
          return;
        SetProperty(DescriptionProperty, ref m_description, value);
      }
    }

    #endregion

    #region Date

    [RangeDate]
    public DateTime Date
    {
      // Returns the local-time view of the UTC field; the setter converts incoming values with
      // ToUniversalTime before storing.
      get { return m_date.ToLocalTime(); }
      set { SetProperty(DateProperty, ref m_date, value.ToUniversalTime()); }
    }

    #endregion

    #region HasDateReceived

    public bool HasDateReceived
    {
      get { return GetProperty(HasDateReceivedProperty, m_hasDateReceived); }
      set
      {
        if (m_hasDateReceived == value)
          return;
        SetProperty(HasDateReceivedProperty, ref m_hasDateReceived, value);

        // Raises change notifications for both received-date properties, because
        // DateReceivedOrNull depends on this flag.
        OnPropertyChanged(DateReceivedProperty);
        OnPropertyChanged(DateReceivedOrNullProperty);
      }
    }
    #endregion

    #region DateReceived

    [RangeDate]
    public DateTime DateReceived
    {
      get { return m_dateReceived.ToLocalTime(); }
      set
      {
        SetProperty(DateReceivedProperty, ref m_dateReceived, value.ToUniversalTime());

        // DateReceivedOrNull is derived from this field, so bound views are told to re-read it as
        // well.
        OnPropertyChanged(DateReceivedOrNullProperty);
      }
    }

    public string FormatDateReceived(string format)
    {
      // Returns an empty string when no received date is set, otherwise the local date formatted
      // with the caller's format string.
      return !m_hasDateReceived ? string.Empty : DateReceived.ToString(format);
    }

    /// <summary>
    /// Combines the local received date with m_hasDateReceived into a nullable value; SetData makes
    /// the same call on the UTC field when saving.
    /// </summary>
    public DateTime? DateReceivedOrNull { get { return DateReceived.ToNullableDateTime(m_hasDateReceived); } }

    #endregion

    #region TransmittalNumber

    [StringLength(DESCRIPTION_MAX_LENGTH)]
    public string TransmittalNumber
    {
      get { return GetProperty(TransmittalNumberProperty, m_transmittalNumber); }
      set { SetProperty(TransmittalNumberProperty, ref m_transmittalNumber, value); }
    }

    #endregion

    #region Status

    [StringLength(DESCRIPTION_MAX_LENGTH)]
    public string Status
    {
      get { return GetProperty(StatusProperty, m_status); }
      set
      {
        if (m_status == value)
          return;
        SetProperty(StatusProperty, ref m_status, value);
      }
    }

    #endregion

    #region Comment

    [StringLength(DESCRIPTION_MAX_LENGTH)]
    public string Comment
    {
      get { return GetProperty(CommentProperty, m_comment); }
      set { SetProperty(CommentProperty, ref m_comment, value); }
    }

    #endregion

    #region FileName

    /// <summary>
    /// Set on the first FileName assignment, and again by TryScanForRelativePath after each
    /// successful scan. Child_Fetch writes m_fileName directly, so this stays null after a fetch
    /// until FileName is assigned.
    /// </summary>
    public string FileNameBeforeScanForRelativePath { get; private set; }

    [Required, StringLength(DESCRIPTION_MAX_LENGTH)]
    public string FileName
    {
      get { return GetProperty(FileNameProperty, m_fileName); }
      set
      {
        if (m_fileName == value)
          return;
        SetProperty(FileNameProperty, ref m_fileName, value);
        // Records the name as given before any relative-path conversion.
        if (FileNameBeforeScanForRelativePath == null)
          FileNameBeforeScanForRelativePath = m_fileName;
        // Clears the cached FileNameWithoutPath so that it follows the new name.
        m_fileNameWithoutPath = null;

        // The scan runs last, after the new value is stored, and only when this assignment did not
        // itself come from a scan.
        if (!m_isScanningForRelativePath)
          TryScanForRelativePath();
      }
    }

    /// <summary>
    /// Asks the document's path data to turn m_fileName into a relative path. On success it saves
    /// the pre-conversion name and reassigns FileName, whose setter sees the guard and does not
    /// scan again. Any exception, including one thrown when there is no parent Document, is
    /// swallowed and leaves the name as it was. The finally block always clears the guard.
    /// </summary>
    public void TryScanForRelativePath()
    {
      m_isScanningForRelativePath = true;
      try
      {
        string relativePath = m_fileName;
        bool scanned = Document.PathDataParent.TryScanForRelativePath(m_fileName, out relativePath);
        if (scanned)
        {
          FileNameBeforeScanForRelativePath = m_fileName;
          FileName = relativePath;
        }
      }
      catch { }
      finally { m_isScanningForRelativePath = false; }
    }

    public string FileNameWithoutPath
    {
      get
      {
        // Computed lazily; for example, "drawings\A-101.dwg" yields "A-101.dwg".
        if (m_fileNameWithoutPath == null)
          m_fileNameWithoutPath = System.IO.Path.GetFileName(m_fileName);
        return m_fileNameWithoutPath;
      }
    }

    /// <summary>
    /// Returns true if the specified file name refers to the same file as the revision's <see cref="FileName"/>.
    /// </summary>
    public bool IsFileNameIdentical(string fileName)
    {
      // Cheap first check on bare file names; for example, "x\a.pdf" against "y\b.pdf" returns
      // false without any path conversion.
      if (!s_stringComparer.Equals(FileNameWithoutPath, System.IO.Path.GetFileName(fileName)))
        return false;

      // A full-path match, ignoring case, needs no conversion.
      if (s_stringComparer.Equals(m_fileName, fileName))
        return true;

      try
      {
        // The out argument overwrites the fileName parameter, so after this call the comparison is
        // against the caller's value converted to a relative path.
        bool convertedToRelative = Document.PathDataParent.TryScanForRelativePath(fileName, out fileName);
        if (convertedToRelative)
          return s_stringComparer.Equals(m_fileName, fileName);
      }
      catch { }
      return false;
    }

    #endregion

    #region FilePath

    public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath);

    public string FilePath
    {
      get
      {
        Document document = Document;
        // Without a parent document, the stored name is returned unchanged, which may be relative.
        return document != null ? document.PathDataParent.GetFilePath(m_fileName) : m_fileName;
      }
    }

    public string PdfFilePath
    {
      get
      {
        string filePath = FilePath;

        // The extension comparison is case-sensitive, so a name ending in ".PDF" takes the rebuild
        // path below.
        if (Path.GetExtension(filePath) == ".pdf")
          return filePath;

        string folder = Path.GetDirectoryName(filePath);
        // Builds the PDF name from the revision code in the same folder as the resolved file.
        string pdfFilePath = Document.MakePdfFilePath(folder, m_code);

        Guid revisionId = DocumentSuperseder.ExtractRevisionId(filePath);
        // When the source path carries a revision id, the PDF path is mapped to its superseded
        // form using this revision's own id, not the extracted one.
        if (revisionId.IsNotEmpty())
          pdfFilePath = DocumentSuperseder.GetSupersededFilePath(folder, pdfFilePath, m_id);
        return pdfFilePath;
      }
    }

    #endregion

    #region Tags

    public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);

    public string Tags
    {
      get { return GetProperty(TagsProperty, m_tags); }
      set
      {
        if (m_tags == value)
          return;
        SetProperty(TagsProperty, ref m_tags, value);
        // Rebuilds the value item from the new string and notifies bindings of TagsValueItem.
        m_tagsValueItem = m_tags;
        OnPropertyChanged(TagsValueItemProperty);
      }
    }

    public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);

    public TagsValueItem TagsValueItem
    {
      get
      {
        if (m_tagsValueItem == null)
          m_tagsValueItem = m_tags;
        return m_tagsValueItem;
      }
    }

    #endregion

    #region Notes

    public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

    public string Notes
    {
      get { return GetProperty(NotesProperty, m_notes); }
      set { SetProperty(NotesProperty, ref m_notes, value); }
    }

    #endregion

    #region InTransmittalList

    public static readonly PropertyInfo<DocumentRevisionInTransmittalList> InTransmittalListProperty =
      RP<DocumentRevisionInTransmittalList>(p => p.InTransmittalList, StringsCtb.InTransmittals);

    /// <summary>
    /// Excluded from CSLA's n-level undo, so CancelEdit does not restore or clear the loaded list.
    /// </summary>
    [NotUndoable]
    private DocumentRevisionInTransmittalList m_inTransmittalList = null;
    /// <summary>
    /// Prevents a second load from starting while one is still in progress.
    /// </summary>
    private bool m_isLoadingInTransmittalList = false;

    public DocumentRevisionInTransmittalList InTransmittalList
    {
      get
      {
        // Documents not owned by a project never have transmittal lists.
        if (Document.OwnerType != OwnerType.Project)
          return null;
        if (m_inTransmittalList == null)
          _ = TryLoadDocumentRevisionInTransmittalListAsync();
        return m_inTransmittalList;
      }
    }

    /// <summary>
    /// Exceptions go to CtExceptionHandler when an instance exists and are otherwise dropped; the
    /// guard is reset after success or failure.
    /// </summary>
    public async Task TryLoadDocumentRevisionInTransmittalListAsync()
    {
      if (Document.OwnerType != OwnerType.Project)
        return;

      if (m_isLoadingInTransmittalList)
        return;

      m_isLoadingInTransmittalList = true;
      try
      {
        m_inTransmittalList = await DocumentRevisionInTransmittalList.GetListAsync(m_id);
        OnPropertyChanged(InTransmittalListProperty);
      }
      catch (Exception x)
      {
        if (CtExceptionHandler.HasInstance)
          CtExceptionHandler.HandleException(x);
      }
      m_isLoadingInTransmittalList = false;
    }

    /// <summary>
    /// Blocking counterpart of the async loader, with the same guard and error handling.
    /// </summary>
    public void TryLoadDocumentRevisionInTransmittalList()
    {
      if (Document.OwnerType != OwnerType.Project)
        return;

      if (m_isLoadingInTransmittalList)
        return;

      m_isLoadingInTransmittalList = true;
      try
      {
        m_inTransmittalList = DocumentRevisionInTransmittalList.GetList(m_id);
        OnPropertyChanged(InTransmittalListProperty);
      }
      catch (Exception x)
      {
        if (CtExceptionHandler.HasInstance)
          CtExceptionHandler.HandleException(x);
      }
      m_isLoadingInTransmittalList = false;
    }

    /// <summary>
    /// Fills the list from items that were already fetched, without using the loading guard or
    /// raising a change notification.
    /// </summary>
    internal void LoadInTransmittalList(IEnumerable<DocumentRevisionInTransmittalInfo> items)
    {
      m_inTransmittalList = DocumentRevisionInTransmittalList.GetList(items);
    }

    #endregion

    #region Copy

    /// <summary>
    /// Assigns through the public setters, so rules, notifications and relative-path scanning apply
    /// to each value. Only these six values are copied, with the text values trimmed.
    /// </summary>
    public void CopyFrom(DocumentRevision revision)
    {
      Code = revision.m_code.Trim();
      Description = revision.m_description.Trim();
      // Assigns the local value, which the setter converts back to UTC.
      Date = revision.Date;
      Status = revision.m_status.Trim();
      // Takes the source's resolved full path; the FileName setter then tries to make it relative
      // to this revision's document.
      FileName = revision.FilePath;
      Notes = revision.m_notes.Trim();
    }

    #endregion

    #region Extension

    /// <summary>
    /// Includes the leading dot and is empty when the name has no extension.
    /// </summary>
    public string Extension { get { return Path.GetExtension(m_fileName); } }

    #endregion

    #region EditLevels

    /// <summary>
    /// Each ApplyEdit or CancelEdit lowers EditLevel by one. For example, with EditLevel 3 and
    /// expectedEditLevel 1, the loop makes two calls and ends at 1.
    /// </summary>
    public void CheckEditLevels(bool apply, int expectedEditLevel)
    {
      while (EditLevel > expectedEditLevel)
      {
        if (apply)
          ApplyEdit();
        else
          CancelEdit();
      }
    }

    #endregion

    #region Validation Rules

    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();

      BusinessRules.AddRule(new ValidateCodeRule { PrimaryProperty = CodeProperty });
    }

    /// <summary>
    /// Checks the code against the document's RevisionCodeScheme, but only for a new revision that
    /// is the document's only one and whose document has an application type other than None.
    /// Existing or additional revisions pass unchecked.
    /// </summary>
    private class ValidateCodeRule : BusinessRule
    {
      protected override void Execute(IRuleContext context)
      {
        DocumentRevision revision = (DocumentRevision)context.Target;

        if (!revision.IsNew)
          return;

        Document document = revision.Document;
        if (document == null)
          return;

        if (document.Revisions.Count > 1)
          return;

        if (document.ApplicationTypeEnum == ApplicationType.None)
          return;

        string parts;
        if (!document.RevisionCodeScheme.TryParse(revision.m_code, out _, out parts))
          context.AddErrorResult(CodeProperty, StringsCtb.RevisionCodeDoesNotMatchSchemeRule);
      }
    }

    #endregion

    #region Factory Methods

    internal static DocumentRevision NewDocumentRevision()
    {
      return DataPortal.CreateChild<DocumentRevision>();
    }

    internal static DocumentRevision NewDocumentRevision(Guid id)
    {
      return DataPortal.CreateChild<DocumentRevision>(id);
    }

    internal static DocumentRevision GetDocumentRevision(DalEf.DocumentRevision data)
    {
      return DataPortal.FetchChild<DocumentRevision>(data);
    }

    /// <summary>
    /// Returns the transmittal numbers and out-issue numbers that reference the revision; both
    /// arrays are empty when nothing refers to it.
    /// </summary>
    public static void CanDelete(Guid id, out string[] InTransmittalNumbers, out OutIssueNumberAlternativeNumberDto[] outIssueNumbers)
    {
      CommandCanDelete.Execute(id, out InTransmittalNumbers, out outIssueNumbers);
    }

    #endregion

    #region Data Access

    [RunLocal]
    protected override void Child_Create()
    {
      // Delegates to the overload with a fresh id, so every new revision gets a unique key before
      // any save.
      Child_Create(Guid.NewGuid());
    }

    [RunLocal]
    private void Child_Create(Guid id)
    {
      m_id = id;
      m_date = DateTime.UtcNow;
      // Runs the rules at once, so a new revision shows its broken rules, such as the Required
      // Code and FileName, before any edit.
      BusinessRules.CheckRules();
    }

    /// <summary>
    /// Assigns backing fields directly, bypassing the setters, so no notifications, scanning or
    /// dirty marking happen. Nullable columns become empty strings, mirroring the ToNullable calls
    /// in SetData.
    /// </summary>
    private void Child_Fetch(DalEf.DocumentRevision data)
    {
      m_id = data.Id;
      m_documentId = data.DocumentId;
      m_code = data.Code;
      m_alternativeCode = data.AlternativeCode.ToStringEmpty();
      m_description = data.Description;
      m_date = data.Date;
      // The flag records whether the column held a value; the date field gets a fallback when it
      // did not.
      m_hasDateReceived = data.DateReceived.HasValue;
      m_dateReceived = data.DateReceived.ToDateTimeOrTodayUtc();
      m_transmittalNumber = data.TransmittalNumber.ToStringEmpty();
      m_status = data.Status;
      m_comment = data.Comment.ToStringEmpty();
      m_fileName = data.FileName;
      m_tags = data.Tags.ToStringEmpty();
      m_notes = data.Notes.ToStringEmpty();
      m_sortOrder = data.SortOrder;
      // Kept so Child_Update can send the same LastChanged back with the modified row.
      m_lastChanged = data.LastChanged;
    }

    private void Child_Insert(Document document)
    {
      // The document id comes from the parent passed in by the data portal, since a new revision
      // has none of its own.
      m_documentId = document.Id;
      using (DbContextManager<EfDbContext> ctxMgr = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        EfDbContext ctx = ctxMgr.DbContext;
        var data = new DalEf.DocumentRevision();
        SetData(data);
        ctx.DocumentRevisions.Add(data);
        ctx.SaveChanges();
        // Reads back LastChanged from the entity after SaveChanges so later updates carry the
        // stored value.
        m_lastChanged = data.LastChanged;
      }
    }

    private void Child_Update(Document document)
    {
      // Saves only when this object's own fields changed; child objects are not covered by this
      // check.
      if (IsSelfDirty)
      {
        using (DbContextManager<EfDbContext> ctxMgr = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
        {
          EfDbContext ctx = ctxMgr.DbContext;
          var data = new DalEf.DocumentRevision();
          SetData(data);
          // Sends the LastChanged value from the last fetch or save along with the attached row.
          data.LastChanged = m_lastChanged;
          ctx.AttachAsModified(data);
          ctx.SaveChanges();
          m_lastChanged = data.LastChanged;
        }
      }
    }

    private void SetData(DalEf.DocumentRevision data)
    {
      // Trims the backing fields in place before mapping, so the object itself holds the trimmed
      // values after a save.
      TrimStrings();
      data.Id = m_id;
      data.DocumentId = m_documentId;
      data.Code = m_code;
      // Empty optional strings are stored as null; Child_Fetch turns them back into empty strings.
      data.AlternativeCode = m_alternativeCode.ToNullable();
      data.Description = m_description;
      data.Date = m_date;
      data.DateReceived = m_dateReceived.ToNullableDateTime(m_hasDateReceived);
      data.TransmittalNumber = m_transmittalNumber.ToNullable();
      data.Status = m_status;
      data.Comment = m_comment.ToNullable();
      data.FileName = m_fileName;
      data.Tags = m_tags.ToNullable();
      data.Notes = m_notes.ToNullable();
      data.SortOrder = m_sortOrder;
    }

    /// <summary>
    /// Edits fields directly, so no change notifications are raised; the comment and transmittal
    /// number are left untrimmed.
    /// </summary>
    void TrimStrings()
    {
      m_code = m_code.Trim();
      m_alternativeCode = m_alternativeCode.Trim();
      m_description = m_description.Trim();
      m_status = m_status.Trim();
      m_fileName = m_fileName.Trim();
      m_tags = m_tags.Trim();
      m_notes = m_notes.Trim();
    }

    private void Child_DeleteSelf()
    {
      using (DbContextManager<EfDbContext> ctxMgr = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
      {
        EfDbContext ctx = ctxMgr.DbContext;
        // Removes the row by primary key within the managed context.
        ctx.DeleteByPK<DalEf.DocumentRevision>(m_id);
      }
    }

    #endregion

    #region Command

    [Serializable]
    private class CommandCanDelete : CslaCommandBase<CommandCanDelete>
    {
      public static void Execute(Guid id, out string[] inTransmittalNumbers, out OutIssueNumberAlternativeNumberDto[] outIssueSequenceNumbers)
      {
        var cmd = new CommandCanDelete(id);
        // DataPortal.Execute returns the executed command, so results are read from the returned
        // instance rather than the one created above.
        cmd = DataPortal.Execute(cmd);
        inTransmittalNumbers = cmd.InTransmittalNumbers;
        outIssueSequenceNumbers = cmd.OutIssueSequenceNumbers;
      }

      public Guid Id { get; private set; }

      public string[] InTransmittalNumbers { get; private set; }

      public OutIssueNumberAlternativeNumberDto[] OutIssueSequenceNumbers { get; private set; }

      private void Create(Guid id)
      {
        Id = id;
      }

      private CommandCanDelete(Guid id)
      {
        Create(id);
      }

      public CommandCanDelete()
      { /* Require use of factory method */
      }

      protected override void DataPortal_Execute()
      {
        using (DalEf.EfDbContext ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
        {
          // Distinct inbound transmittal numbers, sorted, for every transmittal that lists this
          // revision.
          InTransmittalNumbers = ctx.InTransmittalDocumentRevisions.Select(r => new { r, r.InTransmittal })
            .Where(h=>h.r.DocumentRevisionId == Id)
            .Select(h=>h.InTransmittal.Number)
            .Distinct()
            .OrderBy(x=>x)
            .ToArray();

          // Distinct out-issue number pairs reached through each out-transmittal item that refers
          // to this revision.
          OutIssueSequenceNumbers = ctx.OutTransmittalItems.Select(x => new { x, i = x.OutTransmittal.OutIssue })
            .Where(h => h.x.DocumentRevisionId == Id)
            .Select(h => new OutIssueNumberAlternativeNumberDto { Number = h.i.Number, AlternativeNumber = h.i.AlternativeNumber})
            .Distinct()
            .OrderBy(x=>x)
            .ToArray();
        }
      }
    }

    #endregion

    #region ToString

    public override string ToString()
    {
      // Shows the revision by its code in lists and bindings.
      return Code;
    }

    #endregion
  }
}
