/*
 * A CSLA child business object for one revision of a document, holding its code, description,
 * dates, status, file name, tags and notes. Reads and writes go through an EF6 DbContextManager in
 * the Child_Fetch, Child_Insert, Child_Update and Child_DeleteSelf methods, and SetData trims the
 * fields into the data entity. Dates are held in UTC and shown in local time. Setting a file name
 * asks the owning Document's PathData for a relative form, and a flag stops that from recursing.
 * The ancestor properties walk Parent up to the Document, and several members need that Document.
 * CanDelete runs a command that lists the transmittals and issues that refer to a revision.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Business.Dal;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DalEf;
using Enumerable = System.Linq.Enumerable;

namespace RalnoVel.TelriRex.DocumentManagement
{
   [Serializable]
    public class DocumentRevision : SortOrderBusinessBase<DocumentRevision>, IHasId, IHasTags
   {
      public const string DASH = "-";

      #region Constants

      /// <summary>
      /// Limit on Description length, applied through the StringLength attribute on Description.
      /// </summary>
      internal const int DESCRIPTION_MAX_LENGTH = 255;
      internal const int STATUS_MAX_LENGTH = 50;

      #endregion

      #region Properties
      /// <summary>
      /// Read-only; its value is set only in Child_Create or Child_Fetch.
      /// </summary>
      public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
      [DataObjectField(true, true)]
      public Guid Id
      {
         get { return GetProperty(IdProperty, m_id); }
      }

      /// <summary>
      /// Filled from fetched data, or from the parent Document in Child_Insert; a new revision
      /// holds Guid.Empty until it is inserted.
      /// </summary>
      public static readonly PropertyInfo<Guid> DocumentIdProperty = RP<Guid>(p => p.DocumentId, StringsBiz.Document);
      public Guid DocumentId
      {
         get { return GetProperty(DocumentIdProperty, m_documentId); }
      }

      #region Ancestors
      public DocumentRevisions DocumentRevisions
      {
         // Null when the revision is not held in a DocumentRevisions collection.
         get { return Parent as DocumentRevisions; }
      }

      public Document Document
      {
         get
         {
            // Null when the revision is detached; members that use Document.PathData then fail or
            // fall back.
            DocumentRevisions rs = DocumentRevisions;
            if (rs != null) return rs.Document;
            return null;
         }
      }

      public SortValueItem DocumentNumberSort
      {
         get
         {
            Document d = Document;
            return d == null ? null : d.NumberSort;
         }
      }
      #endregion

      private bool IsCurrentRevision
      {
         // Needs an attached Document and compares by reference with that document's current
         // revision object.
         get { return Document.Revision == this; }
      }

      public static readonly PropertyInfo<string> CodeProperty = RP<string>(p => p.Code, StringsBiz.Code);
      [Required]
      [StringLength(50)]
      public string Code
      {
         get { return GetProperty(CodeProperty, m_code); }
         set
         {
            // Returning early on an equal value keeps SetProperty from marking the object dirty or
            // raising change events.
            if (m_code == value) return;
            SetProperty(CodeProperty, ref m_code, value);
         }
      }

      internal bool CodeBeginsWithLetter
      {
         // An empty code gives false for both this test and the digit test; "A1" gives true here
         // and false for CodeBeginsWithNumber.
         get { return m_code == string.Empty ? false : char.IsLetter(m_code[0]); }
      }

      internal bool CodeBeginsWithNumber
      {
         get { return m_code == string.Empty ? false : char.IsDigit(m_code[0]); }
      }

      public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
      [StringLength(DESCRIPTION_MAX_LENGTH)]
      public string Description
      {
         get { return GetProperty(DescriptionProperty, m_description); }
         set
         {
            if (m_description == value) return;
            SetProperty(DescriptionProperty, ref m_description, value);
         }
      }

      public static readonly PropertyInfo<DateTime> DateProperty = RP<DateTime>(p => p.Date, StringsBiz.Date);
      [RangeDate]
      public DateTime Date
      {
         // m_date is held in UTC; the getter converts to local time and the setter back to UTC, so
         // a local 10:00 at UTC+2 is stored as 08:00.
         get { return m_date.ToLocalTime(); }
         set
         {
            var v = value.ToUniversalTime();
            SetProperty(DateProperty, ref m_date, v);
         }
      }

      public static readonly PropertyInfo<bool> HasDateReceivedProperty = RP<bool>(p => p.HasDateReceived, StringsCtb.DateReceived);
      public bool HasDateReceived
      {
         get { return GetProperty(HasDateReceivedProperty, m_hasDateReceived); }
         set
         {
            if (m_hasDateReceived == value) return;
            // DateReceived and DateReceivedOrNull both depend on this flag, so their change
            // notices are raised here as well.
            SetProperty(HasDateReceivedProperty, ref m_hasDateReceived, value);
            OnPropertyChanged(DateReceivedProperty);
            OnPropertyChanged(DateReceivedOrNullProperty);
         }
      }

      public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
      [RangeDate]
      public DateTime DateReceived
      {
         get { return m_dateReceived.ToLocalTime(); }
         set
         {
            var v = value.ToUniversalTime();
            SetProperty(DateReceivedProperty, ref m_dateReceived, v);
            // DateReceivedOrNull has no backing field, so a change here must be announced for it
            // too.
            OnPropertyChanged(DateReceivedOrNullProperty);
         }
      }

      public static readonly PropertyInfo<DateTime?> DateReceivedOrNullProperty = RP<DateTime?>(p => p.DateReceivedOrNull, StringsCtb.DateReceived);
      public string FormatDateReceived(string format)
      {
         // Empty text when no received date is set, whatever m_dateReceived holds.
         return m_hasDateReceived ? DateReceived.ToString(format) : string.Empty;
      }

      public DateTime? DateReceivedOrNull
      {
         // Combines DateReceived with the flag through ToNullableDateTime; the setters above raise
         // its change notices.
         get { return DateReceived.ToNullableDateTime(m_hasDateReceived); }
      }

      public static readonly PropertyInfo<string> StatusProperty = RP<string>(p => p.Status, StringsCtb.RevisionStatus);
      [StringLength(255)]
      public string Status
      {
         get { return GetProperty(StatusProperty, m_status); }
         set
         {
            if (m_status == value) return;
            SetProperty(StatusProperty, ref m_status, value);
         }
      }

      /// <summary>
      /// Set to the first file name assigned, then to the unscanned name each time a scan changes
      /// the name.
      /// </summary>
      public string FileNameBeforeScanForRelativePath
      {
         get;
         private set;
      }

      public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
      [Required]
      [StringLength(255)]
      public string FileName
      {
         get { return GetProperty(FileNameProperty, m_fileName); }
         set
         {
            if (m_fileName == value) return;
            SetProperty(FileNameProperty, ref m_fileName, value);
            // m_fileName already holds the new value, so this records it only when nothing was
            // recorded before.
            if (FileNameBeforeScanForRelativePath == null) FileNameBeforeScanForRelativePath = m_fileName;
            // Clears the cached short name so FileNameWithoutPath recomputes it from the new
            // value.
            m_fileNameWithoutPath = null;
            // The scan assigns FileName again; while the flag is set that assignment does not scan
            // a second time.
            if (!m_isScanningForRelativePath) TryScanForRelativePath();
         }
      }

      public void TryScanForRelativePath()
      {
         // The flag must be set before the scan assigns FileName, or the setter would call back
         // into this method.
         m_isScanningForRelativePath = true;
         try
         {
            String newFileName = m_fileName;
            Boolean changed;
            // A null Document or a failing PathData throws here; the empty catch swallows it and
            // leaves the name as it was set.
            changed = Document.PathData.TryScanForRelativePath(m_fileName, out newFileName);
            if (changed)
            {
               // Records the name as it was before the scan, then stores the relative form through
               // the setter so change tracking still applies.
               FileNameBeforeScanForRelativePath = m_fileName;
               FileName = newFileName;
            }
         }
         catch { }
         finally
         {
            // Reset in finally so a failed scan does not turn off later scans.
            m_isScanningForRelativePath = false;
         }
      }

      /// <summary>
      /// Shared comparer for file name checks: current culture, case ignored.
      /// </summary>
      private static StringComparer s_stringComparer = StringComparer.CurrentCultureIgnoreCase;

      public string FileNameWithoutPath
      {
         get
         {
            // Cached on first read; "C:\a\b.pdf" gives "b.pdf".
            if (m_fileNameWithoutPath == null) m_fileNameWithoutPath = Path.GetFileName(m_fileName);
            return m_fileNameWithoutPath;
         }
      }

      /// <summary>
      /// The short names must match first, which keeps the scan off the common no-match path. Equal
      /// full names match outright; otherwise the stored name is compared with the scanned form of
      /// the argument. The fileName argument is overwritten by that scan. Comparison uses the
      /// current culture and ignores case.
      /// </summary>
      public bool IsFileNameIdentical(string fileName)
      {
         if (!s_stringComparer.Equals(FileNameWithoutPath, Path.GetFileName(fileName))) return false;
         if (s_stringComparer.Equals(m_fileName, fileName)) return true;
         try
         {
            // A detached revision throws on Document; the catch turns that into a false result.
            bool scanned = Document.PathData.TryScanForRelativePath(fileName, out fileName);
            if (scanned) return s_stringComparer.Equals(m_fileName, fileName);
         }
         catch { }
         return false;
      }

      public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath);
      public string FilePath
      {
         get
         {
            Document d = Document;
            // Full path resolved by the document's PathData when attached, otherwise the raw
            // stored name.
            return d == null ? m_fileName : d.PathData.GetFilePath(m_fileName);
         }
      }

      public static readonly PropertyInfo<string> TagsProperty = RP<string>(p => p.Tags, StringsBiz.Tags);
      public string Tags
      {
         get { return GetProperty(TagsProperty, m_tags); }
         set
         {
            if (m_tags == value) return;
            SetProperty(TagsProperty, ref m_tags, value);
            // Rebuilds the parsed tags from the new string and announces TagsValueItem, which has
            // no setter of its own.
            m_tagsValueItem = m_tags;
            OnPropertyChanged(TagsValueItemProperty);
         }
      }

      public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(p => p.TagsValueItem, StringsBiz.Tags);
      public TagsValueItem TagsValueItem
      {
         get
         {
            // Built lazily from the string on first read after a fetch.
            if (m_tagsValueItem == null) m_tagsValueItem = m_tags;
            return m_tagsValueItem;
         }
      }

      public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
      public string Notes
      {
         get { return GetProperty(NotesProperty, m_notes); }
         set
         {
            // No equality guard here; SetProperty is called on every assignment.
            SetProperty(NotesProperty, ref m_notes, value);
         }
      }

      public void CopyFrom(DocumentRevision revision)
      {
         // Copies trimmed values through the setters, so each change is tracked; tags and the
         // received date are not copied.
         Code = revision.m_code.Trim();
         Description = revision.m_description.Trim();
         Date = revision.Date;
         Status = revision.m_status.Trim();
         // Takes the source's full path, so the FileName setter may rescan it relative to this
         // revision's document.
         FileName = revision.FilePath;
         Notes = revision.m_notes.Trim();
      }

      public string Extension
      {
         // Includes the leading dot, as ".pdf"; empty when the name has no extension.
         get { return Path.GetExtension(m_fileName); }
      }

      public void CheckEditLevels(Boolean apply, Int32 expectedEditLevel)
      {
         // Applies or cancels one CSLA edit level per pass until EditLevel equals
         // expectedEditLevel; at or below that level nothing happens.
         while (EditLevel > expectedEditLevel)
         {
            if (apply) ApplyEdit();
            else CancelEdit();
         }
      }
      #endregion

      private Guid m_id;
      private Guid m_documentId;
      /// <summary>
      /// Concurrency value read back after each save and sent with the next update.
      /// </summary>
      private DateTime m_lastChanged;
      private string m_code = string.Empty;
      private string m_description = string.Empty;
      /// <summary>
      /// Default for objects built without Child_Create; Child_Create replaces it with the current
      /// UTC time.
      /// </summary>
      private DateTime m_date = DateTime.Today.ToUniversalTime();
      private bool m_hasDateReceived = false;
      private DateTime m_dateReceived = DateTime.Today.ToUniversalTime();
      private string m_status = string.Empty;
      private string m_fileName = string.Empty;
      private string m_fileNameWithoutPath = null;
      private bool m_isScanningForRelativePath = false;
      private string m_tags = string.Empty;
      private TagsValueItem m_tagsValueItem = null;
      private string m_notes = string.Empty;
      /// <summary>
      /// Excluded from undo so CancelEdit does not discard or restore the cached transmittal list.
      /// </summary>
      [NotUndoable]
      private DocumentRevisionInTransmittalList m_inTransmittalList = null;

      public override string ToString()
      {
         return Code;
      }

      public DocumentRevisionInTransmittalList InTransmittalList
      {
         get
         {
            // Loaded lazily by revision id; after a failure the field stays null and the next read
            // retries.
            if (m_inTransmittalList == null)
            {
               try
               {
                  m_inTransmittalList = DocumentRevisionInTransmittalList.GetList(m_id);
               }
               catch (Exception ex)
               {
                  // With no exception handler registered the error propagates; otherwise it is
                  // handled and null is returned.
                  if (!CtExceptionHandler.HasInstance) throw;
                  CtExceptionHandler.HandleException(ex);
               }
            }
            return m_inTransmittalList;
         }
      }

      internal void LoadInTransmittalList(IEnumerable<DocumentRevisionInTransmittalInfo> items)
      {
         // Fills the cache from rows already read, so InTransmittalList does not query per
         // revision.
         m_inTransmittalList = DocumentRevisionInTransmittalList.GetList(items);
      }

      public static readonly PropertyInfo<DocumentRevisionInTransmittalList> InTransmittalListProperty = RP<DocumentRevisionInTransmittalList>(p => p.InTransmittalList, StringsCtb.InTransmittals);

      #region Standard Business Object

      protected override void AddBusinessRules()
      {
         base.AddBusinessRules();

         // Attaches the revision code check to Code so it reruns whenever Code changes.
         BusinessRules.AddRule(new ValidateCodeRule
         {
            PrimaryProperty = CodeProperty
         });
      }

      private class ValidateCodeRule : BusinessRule
      {
         /// <summary>
         /// Checks the code only for a new revision of a non-General document that has at most one
         /// revision; other cases pass.
         /// </summary>
         protected override void Execute(RuleContext context)
         {
            var revision = (DocumentRevision)context.Target;
            if (!revision.IsNew) return;
            Document document = revision.Document;
            if (document == null) return;
            if (document.Revisions.Count > 1) return;
            if (document.ApplicationType == ApplicationType.General) return;

            String reference;
            String version;
            // The parsed reference and version are discarded; only the success of parsing against
            // the document's scheme matters.
            if (!document.RevisionCodeScheme.TryParse(revision.m_code, out reference, out version))
               context.AddErrorResult(CodeProperty, StringsCtb.RevisionCodeDoesNotMatchSchemeRule);
         }
      }

      internal static DocumentRevision NewDocumentRevision()
      {
         // Creates a child through the data portal, which runs Child_Create with a fresh Guid.
         return DataPortal.CreateChild<DocumentRevision>();
      }

      internal static DocumentRevision NewDocumentRevision(Guid id)
      {
         return DataPortal.CreateChild<DocumentRevision>(id);
      }

      internal static DocumentRevision GetDocumentRevision(DalEf.DocumentRevision data)
      {
         // Builds a revision from an existing data row through Child_Fetch.
         return DataPortal.FetchChild<DocumentRevision>(data);
      }

      protected DocumentRevision()
      {
      }

      [RunLocal]
      protected override void Child_Create()
      {
         // Delegates so both factory paths share the same setup.
         Child_Create(Guid.NewGuid());
      }

      [RunLocal]
      private void Child_Create(Guid id)
      {
         m_id = id;
         m_date = DateTime.UtcNow;
         // Runs rules at once so validation state is set on a new object; ValidateCodeRule passes
         // while the revision is still detached.
         BusinessRules.CheckRules();
      }

      private void Child_Fetch(DalEf.DocumentRevision data)
      {
         // Fields are assigned directly, skipping the setters, so no path scan runs and nothing is
         // marked dirty.
         m_id = data.Id;
         m_documentId = data.DocumentId;
         m_code = data.Code;
         m_description = data.Description;
         m_date = data.Date;
         m_hasDateReceived = data.DateReceived.HasValue;
         // When no date was received the field still gets a value, and the flag alone marks it as
         // absent.
         m_dateReceived = data.DateReceived.ToDateTimeOrTodayUtc();
         m_status = data.Status;
         m_fileName = data.FileName;
         m_tags = data.Tags.ToStringEmpty();
         m_notes = data.Notes.ToStringEmpty();
         m_sortOrder = data.SortOrder;
         m_lastChanged = data.LastChanged;
      }

      private void Child_Insert(Document document)
      {
         // The foreign key comes from the parent passed by the data portal at save time.
         m_documentId = document.Id;
         using (DbContextManager<EfDbContext> dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
         {
            EfDbContext ctx = dbContextManager.DbContext;
            DalEf.DocumentRevision data = new DalEf.DocumentRevision();
            SetData(data);
            ctx.DocumentRevisions.Add(data);
            ctx.SaveChanges();
            // Reads back LastChanged after SaveChanges so the next update sends the stored value.
            m_lastChanged = data.LastChanged;
         }
      }

      private void Child_Update(Document document)
      {
         // Unchanged revisions skip the database round trip.
         if (IsSelfDirty)
         {
            using (DbContextManager<EfDbContext> dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
               EfDbContext ctx = dbContextManager.DbContext;
               DalEf.DocumentRevision data = new DalEf.DocumentRevision();
               SetData(data);
               // Sends the LastChanged read earlier, so the context compares against the row as
               // last seen.
               data.LastChanged = m_lastChanged;
               ctx.AttachAsModified(data);
               ctx.SaveChanges();
               m_lastChanged = data.LastChanged;
            }
         }
      }

      private void SetData(DalEf.DocumentRevision data)
      {
         // Trimming writes back into the fields so the object matches what is stored.
         m_notes = m_notes.Trim();
         data.Id = m_id;
         data.DocumentId = m_documentId;
         data.Code = (m_code = m_code.Trim());
         data.Description = (m_description = m_description.Trim());
         data.Date = m_date;
         data.DateReceived = m_dateReceived.ToNullableDateTime(m_hasDateReceived);
         data.Status = (m_status = m_status.Trim());
         data.FileName = (m_fileName = m_fileName.Trim());
         // Tags and notes pass through ToNullableString before storage; Child_Fetch maps them back
         // with ToStringEmpty.
         data.Tags = m_tags.ToNullableString();
         data.Notes = m_notes.ToNullableString();
         data.SortOrder = m_sortOrder;
      }

      private void Child_DeleteSelf()
      {
         using (DbContextManager<EfDbContext> dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
         {
            EfDbContext ctx = dbContextManager.DbContext;
            // Deletes by primary key without loading the row.
            ctx.DeleteByPK<DalEf.DocumentRevision>(m_id);
         }
      }

      #endregion

      protected override string FriendlyNameSingular { get { return StringsCtb.DocumentRevision; } }
      protected override string FriendlyNamePlural { get { return StringsCtb.DocumentRevisions; } }

      #region CommandCanDelete

      [Serializable]
      private class CommandCanDelete : CommandBase<CommandCanDelete>
      {
         public Guid Id { get; private set; }

         public String[] InTransmittalNumbers { get; private set; }

         public Int32[] OutIssueSequenceNumbers { get; private set; }

         private CommandCanDelete(Guid id)
         {
            Id = id;
         }

         public static void CanDelete(Guid id, out String[] InTransmittalNumbers, out Int32[] outIssueSequenceNumbers)
         {
            var command = new CommandCanDelete(id);
            // The result is read from the instance that Execute returns, which may be a copy and
            // not the one passed in.
            command = DataPortal.Execute(command);
            InTransmittalNumbers = command.InTransmittalNumbers;
            outIssueSequenceNumbers = command.OutIssueSequenceNumbers;
         }

         protected override void DataPortal_Execute()
         {
            using (Csla.Data.EF6.DbContextManager<EfDbContext> dbContextManager = Csla.Data.EF6.DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
               EfDbContext ctx = dbContextManager.DbContext;
               // Distinct in-transmittal numbers that link this revision, sorted ascending.
               InTransmittalNumbers = ctx.InTransmittalDocumentRevisions
                  .Select(r => new { r, t = r.InTransmittal })
                  .Where(h => h.r.DocumentRevisionId == Id)
                  .Select(h => h.t.Number)
                  .Distinct()
                  .OrderBy(x => x)
                  .ToArray();
               // Distinct out-issue numbers reached through out-transmittal items for this
               // revision, sorted ascending.
               OutIssueSequenceNumbers = ctx.OutTransmittalItems
                  .Select(x => new { x, i = x.OutTransmittal.OutIssue })
                  .Where(h => h.x.DocumentRevisionId == Id)
                  .Select(h => h.i.Number)
                  .Distinct()
                  .OrderBy(x => x)
                  .ToArray();

            }
         }
      }
      #endregion

      #region CanDelete
      /// <summary>
      /// Reports the references only; the caller decides whether to allow the delete, for example
      /// when both arrays are empty.
      /// </summary>
      public static void CanDelete(Guid id, out String[] InTransmittalNumbers, out Int32[] outIssueSequenceNumbers)
      {
         CommandCanDelete.CanDelete(id, out InTransmittalNumbers, out outIssueSequenceNumbers);
      }
      #endregion
   }
}
