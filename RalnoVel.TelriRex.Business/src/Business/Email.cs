/*
 * Holds one stored email as an editable CSLA business object: its text fields live in private
 * backing fields and are read and written through GetProperty and SetProperty, while setters clear
 * the cached sort, file-name and tag items built from them. A new email is created from an email
 * box, which supplies the owner values and the box id. A fetch builds an EmailDto from one EF
 * projection plus the recipient, attachment and box-authorisation rows, then copies it into fields
 * and child lists. Insert and update copy trimmed fields into a fresh EF entity through SetData
 * and then save the loaded child lists. The child update and delete variants only queue commands
 * on the context's batch processor. Two nested commands read the tag list for a box and move many
 * emails to another box with batched SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Rules;
using Microsoft.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    /* Each property of an editable business object can be in one of three different states:
     * 
     *   new - the property has been assigned a default value
     *   dirty - the property has been changed
     *   clean - the property has been saved
     * 
     * The IsNew and IsDirty properties indicate if any properties of the object are new or dirty.
     * 
     * Data portal update operations are affected by object state. As a general rule, if the object
     * isn't dirty then the data portal doesn't update the database. Though keep in mind the
     * following exceptions:
     * 
     *  1. A clean object may contain clean child objects. When the data portal saves an object
     *     it is automatically cascaded to child objects of that object. See the Saving Data topic
     *     in the Creating Business Objects section of help for more information.
     *     
     *  2. A dirty root object with new child objects will have its values inserted rather than
     *     updated since it is new from the database's point of view.
     */

    /// <summary>
    /// Editable business object of an email stored in an email box.
    /// </summary>
    [Serializable]
    public class Email
        : CtCategoryOwnedFolderItemBase<Email>
        , IHasId, IHasTags
        , IAuthorisationCanEdit
    {
        #region Constructors

        /// <summary>
        /// Callers go through NewEmail, GetEmail and the other factories, which run the
        /// DataPortal_Create and DataPortal_Fetch methods below.
        /// </summary>
        public Email()
        { /* Use factory methods and do not use direct creation. */ }

        #endregion

        #region Declarations

        /// <summary>
        /// Only Create and Fetch set this field, and the Id getter reads it directly because there
        /// is no setter.
        /// </summary>
        private Guid m_id;
        /// <summary>
        /// Set from the box in Create and from the row in Fetch. UpdateEmailBoxId changes this
        /// column in the database but does not change this field on loaded objects.
        /// </summary>
        private Guid m_emailBoxId;

        public static readonly string NO_CATEGORY = StringsBiz.NoCategory;
        #endregion

        #region Next values (for EmailDto)

        /// <summary>
        /// New objects start with empty strings rather than null, so the comparisons with
        /// string.Empty and the Trim calls in SetData work before any setter runs. Fetch replaces
        /// these fields with the entity's values as they are.
        /// </summary>
        private string m_subject = string.Empty;
        private string m_fromAddress = string.Empty;
        private string m_fromName = string.Empty;
        private string m_body = string.Empty;
        private string m_fileName = string.Empty;
        private string m_tags = string.Empty;
        private string m_notes = string.Empty;

        /// <summary>
        /// Stored in UTC. The default is local midnight today converted to UTC, and DateReceived
        /// converts back to local time when it is read.
        /// </summary>
        private DateTime m_dateReceived = DateTime.Today.ToUniversalTime();
        private bool m_isArchived = false;

        /// <summary>
        /// Read on fetch, sent back with the entity on update, and replaced with the entity's value
        /// after each save. It never goes through SetProperty, so it does not affect dirty
        /// tracking.
        /// </summary>
        private DateTime m_lastChanged;

        #endregion

        #region Override

        /// <summary>
        /// An empty subject falls back to the StringsBiz.Email text, so the object never shows as a
        /// blank string.
        /// </summary>
        public override string ToString()
        {
            string sSubject = m_subject.ToString();
            if (sSubject != string.Empty)
                return sSubject;

            return StringsBiz.Email;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter reads the field directly. DataObjectField(true, true) marks the property as
        /// primary key and identity for data-bound components.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(exp => exp.Id, StringsBiz.Id);
        [DataObjectField(true, true)]
        public Guid Id
        {
            get { return m_id; }
        }

        public static readonly PropertyInfo<Guid> EmailBoxIdProperty = RP<Guid>(exp => exp.EmailBoxId, StringsCtb.EmailBoxId);
        public Guid EmailBoxId
        {
            get { return GetProperty<Guid>(EmailBoxIdProperty, m_emailBoxId); }
        }

        #region CategorySort

        /// <summary>
        /// Built fresh on every read. Emails are ordered by category, then by received ticks, then
        /// by sender name or address, then by subject. Two emails in the same category therefore
        /// sort by date before sender.
        /// </summary>
        public override CategorySort CategorySort
        {
            get { return new CategorySort(m_category, new IComparable[] { m_dateReceived.Ticks, FromNameOrAddress, m_subject }); }
        }

        #endregion

        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(exp => exp.Subject, StringsBiz.Subject);
        [StringLength(255)]
        public string Subject
        {
            get { return GetProperty<string>(SubjectProperty, m_subject); }
            // A null subject is stored as an empty string. The cached SubjectSort is dropped, and
            // change notifications go out for CategorySort and SubjectSort because both are
            // derived from the subject.
            set
            {
                if (value == null)
                    value = string.Empty;
                SetProperty<string>(SubjectProperty, ref m_subject, value);

                // It is a read only property hence its backing storage can be set to null
                m_subjectSort = null;
                this.OnPropertyChanged(CategorySortProperty);
                this.OnPropertyChanged(SubjectSortProperty);
            }
        }

        #region Subject Sort

        public static readonly PropertyInfo<SortValueItem> SubjectSortProperty = RP<SortValueItem>(exp => exp.SubjectSort, StringsCtb.Subject);

        private SortValueItem m_subjectSort = null;
        /// <summary>
        /// Built from the current subject on first read and cached until the Subject setter clears
        /// it.
        /// </summary>
        public SortValueItem SubjectSort
        {
            get
            {
                if (m_subjectSort == null)
                    m_subjectSort = new SortValueItem(m_subject);
                return m_subjectSort;
            }
        }

        #endregion

        public static readonly PropertyInfo<string> FromAddressProperty = RP<string>(exp => exp.FromAddress, StringsCtb.FromAddress);
        [StringLength(255)]
        public string FromAddress
        {
            get { return GetProperty<string>(FromAddressProperty, m_fromAddress); }
            set
            {
                // Unlike Subject, a null value is stored as given. Only the address sort cache is
                // cleared and notified.
                SetProperty<string>(FromAddressProperty, ref m_fromAddress, value);
                m_fromAddressSort = null;
                this.OnPropertyChanged(FromAddressSortProperty);
            }
        }

        #region FromAddress Sort

        public static readonly PropertyInfo<SortValueItem> FromAddressSortProperty = RP<SortValueItem>(exp => exp.FromAddressSort, StringsCtb.FromAddress);

        private SortValueItem m_fromAddressSort = null;
        public SortValueItem FromAddressSort
        {
            get
            {
                if (m_fromAddressSort == null)
                    m_fromAddressSort = new SortValueItem(m_fromAddress);
                return m_fromAddressSort;
            }
        }

        #endregion


        public static readonly PropertyInfo<string> FromNameProperty = RP<string>(exp => exp.FromName, StringsCtb.FromName);
        [StringLength(255)]
        public string FromName
        {
            get { return GetProperty<string>(FromNameProperty, m_fromName); }
            set
            {
                SetProperty<string>(FromNameProperty, ref m_fromName, value);
            }
        }

        public static readonly PropertyInfo<string> FromNameOrAddressProperty = RP<string>(exp => exp.FromNameOrAddress, StringsBiz.From);
        /// <summary>
        /// Computed on each read: the name when it is not empty, otherwise the address.
        /// </summary>
        public string FromNameOrAddress
        {
            get
            {
                if (m_fromName != string.Empty)
                    return m_fromName;
                return m_fromAddress;
            }
        }

        public static readonly PropertyInfo<string> BodyProperty = RP<string>(exp => exp.Body, StringsCtb.Body);
        public string Body
        {
            get { return GetProperty<string>(BodyProperty, m_body); }
            set { SetProperty<string>(BodyProperty, ref m_body, value); }
        }

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(exp => exp.FileName, StringsBiz.FileName);
        /// <summary>
        /// Used by IsFileNameIdentical, so file names compare case-insensitively under the current
        /// culture.
        /// </summary>
        private static StringComparer s_stringComparer = StringComparer.CurrentCultureIgnoreCase;
        /// <summary>
        /// Holds the first value given to FileName. It is overwritten with the absolute name just
        /// before a successful scan replaces FileName with its relative form.
        /// </summary>
        public string FileNameBeforeScanForRelativePath { get; private set; }
        [Required, StringLength(255)]
        public string FileName
        {
            get { return GetProperty<string>(FileNameProperty, m_fileName); }
            // The early return on an equal value avoids a rescan and an unneeded change. After
            // storing the value, the cached bare name is cleared. A scan runs unless the
            // assignment came from TryScanForRelativePath itself; the flag stops that inner
            // assignment from scanning again.
            set
            {
                // nothing to do if the value is unchanged
                if (m_fileName == value)
                    return;
                
                SetProperty<string>(FileNameProperty, ref m_fileName, value);
                if (FileNameBeforeScanForRelativePath == null)
                    FileNameBeforeScanForRelativePath = m_fileName;
                
                m_fileNameWithoutPath = null;
                if (!m_isScanningForRelativePath)
                    TryScanForRelativePath();
            }
        }

        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(exp => exp.FilePath);

        private bool m_isScanningForRelativePath = false;
        public string EmailBoxFolderPath
        {
            get { return ParentFolderPath; }
        }

        /// <summary>
        /// Asks FolderTypeARExtensions.ScanForRelativePath whether the current file name can be
        /// expressed relative to the box folder. On success it keeps the old name and assigns the
        /// relative one through the FileName setter, so the change is tracked. Any exception is
        /// swallowed and the name stays as it was. The finally block clears the flag so later
        /// assignments scan again.
        /// </summary>
        public void TryScanForRelativePath()
        {
            try
            {
                m_isScanningForRelativePath = true;
                FolderTypeAR folder = FolderTypeAR.Absolute;
                string relativePath = m_fileName;
                bool result = FolderTypeARExtensions.ScanForRelativePath(m_fileName, EmailBoxFolderPath, out folder, out relativePath);
                if (result)
                {
                    FileNameBeforeScanForRelativePath = m_fileName;
                    FileName = relativePath;
                }
            }
            catch { }
            finally
            {
                m_isScanningForRelativePath = false;
            }
        }

        private string m_fileNameWithoutPath;
        /// <summary>
        /// Path.GetFileName of the stored name, cached until FileName changes.
        /// </summary>
        public string FileNameWithoutPath
        {
            get
            {
                if (m_fileNameWithoutPath == null)
                    m_fileNameWithoutPath = Path.GetFileName(m_fileName);
                return m_fileNameWithoutPath;
            }
        }

        /// <summary>
        /// Matches in three steps. First the bare file names must match, ignoring case; for
        /// example, "x.msg" against a path ending in "y.msg" returns false at once. Next the full
        /// strings are compared. Last, the argument is reduced to its form relative to the box
        /// folder and compared with the stored name. This lets an absolute path match a stored
        /// relative name.
        /// </summary>
        public bool IsFileNameIdentical(string fileName)
        {
            bool result = s_stringComparer.Equals(FileNameWithoutPath, Path.GetFileName(fileName));
            if (!result)
                return false;

            if (s_stringComparer.Equals(m_fileName, fileName))
                return true;

            try
            {
                FolderTypeAR folder = FolderTypeAR.Absolute;
                // The out argument overwrites fileName with the relative form. A failed scan or an
                // exception falls through to false.
                result = FolderTypeARExtensions.ScanForRelativePath(fileName, EmailBoxFolderPath, out folder, out fileName);
                if (result)
                    return s_stringComparer.Equals(m_fileName, fileName);
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Rebuilds a full path by treating the stored name as relative to the box folder.
        /// </summary>
        public string FilePath => FolderTypeARExtensions.GetPath(FolderTypeAR.Relative, m_fileName, EmailBoxFolderPath);

        /// <summary>
        /// True when PathHelper.IsValidPath does not accept the stored name as a path.
        /// </summary>
        public bool IsFileNameRelativePath => !PathHelper.IsValidPath(m_fileName);

        /// <summary>
        /// Saved emails keep their names, so only new objects get one. The new name goes through
        /// the FileName setter, which also runs the relative-path scan.
        /// </summary>
        public void GenerateFileName(string folderPath, bool createCategorySubfolders)
        {
            if (!IsNew)
                return;
            folderPath = GetFolderPath(EmailBoxFolderPath, folderPath, m_category, createCategorySubfolders);
            FileName = EmailHelper.GenerateFileName(folderPath, FromAddress, FromName, Subject, DateReceived);
        }

        /// <summary>
        /// An empty folderPath falls back to the box folder. With subfolders on, a non-empty
        /// category is appended unless the path already ends with that text, ignoring case. For
        /// example, an empty folderPath, box folder "D:\Box" and category "Invoices" give
        /// "D:\Box\Invoices", while "D:\Box\Invoices" is returned unchanged.
        /// </summary>
        public static string GetFolderPath(string emailBoxFolderPath, string folderPath, string category, bool createCategorySubfolders)
        {
            if (string.IsNullOrEmpty(folderPath))
                folderPath = emailBoxFolderPath;
            if (createCategorySubfolders)
            {
                if (!string.IsNullOrEmpty(category))
                    if (!folderPath.EndsWith(category, StringComparison.CurrentCultureIgnoreCase))
                        folderPath = Path.Combine(folderPath, category);
            }
            return folderPath;
        }

        public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(exp => exp.DateReceived, StringsCtb.DateReceived);
        [RangeDate]
        public DateTime DateReceived
        {
            // Reads bypass GetProperty and convert the stored UTC value to local time. The setter
            // converts back before storing, so a 10:00 local value at UTC+2 is stored as 08:00.
            get { return m_dateReceived.ToLocalTime(); }
            set
            {
                SetProperty<DateTime>(DateReceivedProperty, ref m_dateReceived, value.ToUniversalTime());
                OnPropertyChanged(DateReceivedProperty);
            }
        }

        public static readonly PropertyInfo<string> TagsProperty = RP<string>(exp => exp.Tags, StringsBiz.Tags);
        public string Tags
        {
            get { return GetProperty<string>(TagsProperty, m_tags); }
            // An unchanged value returns early. Otherwise the cached TagsValueItem is rebuilt from
            // the new string through its implicit conversion, and its change is raised.
            set
            {
                if (m_tags == value)
                    return;

                SetProperty<string>(TagsProperty, ref m_tags, value);
                m_tagsValueItem = m_tags;
                OnPropertyChanged(TagsValueItemProperty);
            }
        }

        public static readonly PropertyInfo<TagsValueItem> TagsValueItemProperty = RP<TagsValueItem>(exp => exp.TagsValueItem, StringsBiz.Tags);
        private TagsValueItem m_tagsValueItem = null;
        /// <summary>
        /// Built lazily from the tag string through the implicit string conversion and kept until
        /// Tags changes.
        /// </summary>
        public TagsValueItem TagsValueItem
        {
            get
            {
                if (m_tagsValueItem == null)
                    m_tagsValueItem = m_tags;
                return m_tagsValueItem;
            }
        }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(exp => exp.Notes, StringsBiz.Notes);
        public string Notes
        {
            get { return GetProperty<string>(NotesProperty, m_notes); }
            set { SetProperty<string>(NotesProperty, ref m_notes, value); }
        }

        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(exp => exp.IsArchived, StringsBiz.Archived);
        public bool IsArchived
        {
            get { return GetProperty<bool>(IsArchivedProperty, m_isArchived); }
            set { SetProperty<bool>(IsArchivedProperty, ref m_isArchived, value); }
        }

        /// <summary>
        /// Copies through the public setters, so each value is tracked as changed and the setter
        /// rules run: a null subject becomes empty and the file name is rescanned. DateReceived
        /// goes out as local time and is converted back to UTC on set. Id, box id and owner values
        /// are not copied, because Create has already set them for the new object.
        /// </summary>
        public void CopyFrom(Email copyFrom)
        {
            // do not copy base properties
            Category = copyFrom.m_category;

            Subject = copyFrom.m_subject;
                
            FromAddress = copyFrom.m_fromAddress;
            FromName = copyFrom.m_fromName;
            DateReceived = copyFrom.DateReceived;
            Body = copyFrom.m_body;
            FileName = copyFrom.m_fileName;
            Tags = copyFrom.m_tags;
            Notes = copyFrom.m_notes;
            IsArchived = copyFrom.m_isArchived;

            // Children
            Recipients.CopyFrom(copyFrom.Recipients);
            Attachments.CopyFrom(copyFrom.Attachments);
        }

        #endregion

        #region Extra Properties

        public static readonly PropertyInfo<string> BrokenRulesProperty = RP<string>(p => p.BrokenRules);
        /// <summary>
        /// Empty when the object and its children are valid. Otherwise the object's own broken
        /// rules come first, followed by a "Recipients:" heading and the recipients' broken rules
        /// when there are any.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                if (IsValid)
                    return String.Empty;
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(BrokenRulesCollection.ToString());
                    string strBuf = Recipients.BrokenRules;
                    if (strBuf != string.Empty)
                    {
                        if (sb.Length > 0) sb.AppendLine();
                        sb.AppendLine(StringsCtb.Recipients + ":");
                        sb.Append(strBuf);
                    }

                    return sb.ToString();
                }
            }
        }

        public static readonly PropertyInfo<bool> HasBrokenRulesProperty = RP<bool>(p => p.HasBrokenRules);
        public bool HasBrokenRules
        {
            // CSLA's IsValid also accounts for child objects, so a broken recipient rule makes
            // this true.
            get { return !IsValid; }
        }

        public static readonly PropertyInfo<bool> CanEditProperty = RP<bool>(p => p.CanEdit);

        /// <summary>
        /// The NewObject format filled with the lower-cased email word.
        /// </summary>
        public static string NewEmailSubject { get { return string.Format(StringsBiz.NewObject, StringsBiz.Email.ToLower()); } }

        /// <summary>
        /// Derives the category from the folder holding the file. The folder part of FilePath is
        /// made relative to parentFolder, which defaults to the box folder, and Category is set
        /// only when that relative path is not empty.
        /// </summary>
        public void CopyRelativeFolderToCategory(string parentFolder = null)
        {
            string fullPath = FilePath;

            if (parentFolder == null)
                parentFolder = EmailBoxFolderPath;
            string folderPath = Path.GetDirectoryName(fullPath);

            string relativeFolderPath = PathHelper.GetRelativePath(parentFolder, folderPath);
            if (!string.IsNullOrEmpty(relativeFolderPath))
                Category = relativeFolderPath;
        }

        #endregion

        #region Extra Children

        /// <summary>
        /// True for newly created emails. On fetch it comes from the box's authorisations. Only
        /// this class sets it.
        /// </summary>
        public bool CanEdit { get; private set; }

        #region Recipients

        public static readonly PropertyInfo<EmailRecipients> RecipientsProperty = RegisterProperty<EmailRecipients>(b => b.Recipients, StringsCtb.EmailRecipients, RelationshipTypes.LazyLoad);
        public EmailRecipients Recipients
        {
            get
            {
                // Lazy load: the first read of an email that was not fetched loads an empty list
                // with LoadProperty, which does not mark the object dirty. Fetch always loads the
                // list from the DTO.
                if (!FieldManager.FieldExists(RecipientsProperty))
                    LoadProperty<EmailRecipients>(RecipientsProperty, EmailRecipients.NewEmailRecipients());
                return GetProperty<EmailRecipients>(RecipientsProperty);
            }
        }

        #region ToOneLine

        public static readonly PropertyInfo<TagsValueItem> ToOneLineProperty = RP<TagsValueItem>(exp => exp.ToOneLine, StringsBiz.To);
        public TagsValueItem ToOneLine
        {
            // Recomputed from the recipients on every read.
            get { return Recipients.GetNamesOrAddresses(); }
        }

        #endregion

        #endregion

        #region Attachments

        public static readonly PropertyInfo<EmailAttachments> AttachmentsProperty = RegisterProperty<EmailAttachments>(b => b.Attachments, StringsCtb.EmailAttachments, RelationshipTypes.LazyLoad);
        public EmailAttachments Attachments
        {
            get
            {
                if (!FieldManager.FieldExists(AttachmentsProperty))
                    LoadProperty<EmailAttachments>(AttachmentsProperty, EmailAttachments.NewEmailAttachments());
                return GetProperty<EmailAttachments>(AttachmentsProperty);
            }
        }

        #region NumberOfAttachments

        public static readonly PropertyInfo<int> NumberOfAttachmentsProperty = RP<int>(exp => exp.NumberOfAttachments, StringsCtb.NumberOfAttachments);
        public int NumberOfAttachments
        {
            // Reading this count creates the Attachments list if it is not loaded yet.
            get { return Attachments.Count; }
        }

        #endregion

        #region AttachmentsOneLine

        public static readonly PropertyInfo<TagsValueItem> AttachmentsOneLineProperty = RP<TagsValueItem>(exp => exp.AttachmentsOneLine, StringsBiz.Attachments);
        public TagsValueItem AttachmentsOneLine
        {
            get
            {
                // The file names are turned into a TagsValueItem through the implicit conversion
                // from a string array.
                return
                    Attachments.Select(a => a.FileName).ToArray();
            }
        }

        #endregion

        #endregion

        #endregion

        #region Extra Methods

        /// <summary>
        /// The base call is where CSLA adds the data annotation rules, such as StringLength and
        /// Required on the properties. No extra rules are added here.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="Email"/> object.
        /// </summary>
        /// <returns>A new object.</returns>
        public static Email NewEmail(IEmailBox emailBox)
        {
            // Runs DataPortal_Create(IEmailBox), which is marked RunLocal and builds the object
            // from the box without database access.
            return DataPortal.Create<Email>(emailBox);
        }

        public static Email NewEmail(IEmailBox emailBox, Email copyFrom)
        {
            // The CopyCriteria overload creates the email in the box and then copies values and
            // children from copyFrom.
            return DataPortal.Create<Email>(new CopyCriteria(emailBox, copyFrom));
        }

        /// <summary>
        /// Factory method. Loads an <see cref="Email"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Id parameter of the Email to fetch.</param>
        /// <returns>A reference to the fetched <see cref="Email"/> object.</returns>
        public static Email GetEmail(Guid id)
        {
            // Runs DataPortal_Fetch, which throws when no single email has this id.
            return DataPortal.Fetch<Email>(id);
        }
        public static async Task<Email> GetEmailAsync(Guid id)
        {
            return await DataPortal.FetchAsync<Email>(id);
        }

        internal static Email GetEmail(EmailDto data)
        {
            // Used for an email whose row is already loaded into an EmailDto, so no query runs
            // here.
            return DataPortal.FetchChild<Email>(data);
        }

        /// <summary>
        /// Factory method. Deletes a <see cref="Email"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Id of the Email to delete.</param>
        public static void DeleteEmail(Guid id)
        {
            // Runs DataPortal_Delete for the id without fetching the object first.
            DataPortal.Delete<Email>(id);
        }
        public static async Task DeleteEmailAsync(Guid id)
        {
            await DataPortal.DeleteAsync<Email>(id);
        }

        #endregion

        #region Data Access

        #region Csla Create

        /// <summary>
        /// RunLocal keeps creation on the calling side; everything needed comes from the box
        /// object.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(IEmailBox emailBox)
        {
            Create(emailBox);
        }
        [RunLocal]
        private void DataPortal_Create(CopyCriteria criteria)
        {
            // Create must run first: it sets the id, box id and owner values, which CopyFrom
            // leaves alone.
            Create(criteria.EmailBox);
            CopyFrom(criteria.CopyFrom);
        }
        [RunLocal]
        private void Child_Create(IEmailBox emailBox)
        {
            Create(emailBox);
        }

        // for both
        private void Create(IEmailBox emailBox)
        {
            // Owner values from the box are passed to the base class before the email's own fields
            // are set.
            SetOwnerValues(emailBox.OwnerType, emailBox.OwnerId, emailBox.ProjectNumber.Value, emailBox.ProjectName, emailBox.ProjectInternalName, emailBox.CompanyName, emailBox.ContactName, emailBox.MapProjectDrive, emailBox.ProjectDriveLetter, emailBox.FolderPath, emailBox.FolderType, emailBox.Folder);
            
            // The id is made here, so Insert writes it rather than reading one back.
            m_id = Guid.NewGuid();
            m_emailBoxId = emailBox.Id;

            CanEdit = true;

            // Checking rules now shows broken rules, such as the required file name, on a new
            // email before anything is edited.
            BusinessRules.CheckRules();
        }

        #endregion

        #region Csla Fetch

        /// <summary>
        /// The email with its box's owner and folders, its recipients and attachments; it may be
        /// edited as the box's grants allow. Single throws when no email has this id.
        /// </summary>
        private void DataPortal_Fetch(Guid id)
        {
            // The manager supplies the context for this connection string and disposes it when the
            // using block ends.
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
                Fetch(GetEmailDto(dbContextManager.DbContext, id));
        }

        /// <summary>
        /// The row of the email with its box's owner and folders, recipients, attachments and
        /// whether the box's grants let it be edited (for Fetch here and for Emails).
        /// </summary>
        internal static EmailDto GetEmailDto(RalnoVel.TelriRex.DalEf.EfDbContext ctx, Guid id)
        {
            // One query projects the email together with its box's project, company and contact
            // values. Single throws when zero rows or more than one row match. Values from a
            // related row that does not exist come back null, which is why the folder types are
            // cast to byte?. MapProjectDrive checks Project for null so that it stays a plain
            // bool.
            var row = ctx.Emails.Where(e => e.Id == id).Select(e => new
            {
                Email = e,
                e.EmailBox.ProjectId,
                e.EmailBox.CompanyId,
                e.EmailBox.ContactId,
                ProjectNumber = e.EmailBox.Project.ProjectBase.Number,
                ProjectName = e.EmailBox.Project.ProjectBase.Name,
                ProjectInternalName = e.EmailBox.Project.ProjectBase.InternalName,
                MapProjectDrive = e.EmailBox.Project != null && e.EmailBox.Project.MapProjectDrive,
                ProjectDriveLetter = e.EmailBox.Project.ProjectDriveLetter,
                ProjectFolderType = (byte?)e.EmailBox.Project.ProjectBase.FolderType,
                ProjectFolder = e.EmailBox.Project.ProjectBase.Folder,
                CompanyName = e.EmailBox.Company.Name,
                CompanyFolderType = (byte?)e.EmailBox.Company.FolderType,
                CompanyFolder = e.EmailBox.Company.Folder,
                ContactSurname = e.EmailBox.Contact.Surname,
                ContactFirstName = e.EmailBox.Contact.FirstName,
                ContactFolderType = (byte?)e.EmailBox.Contact.FolderType,
                ContactFolder = e.EmailBox.Contact.Folder,
                ParentFolderType = e.EmailBox.FolderType,
                ParentFolder = e.EmailBox.Folder,
            }).Single();

            // Nulls become empty strings and a missing folder type becomes 0 cast to the enum.
            // Contact names and the box's own folder columns are taken as they are.
            var data = new EmailDto
            {
                Email = row.Email,
                ProjectId = row.ProjectId,
                CompanyId = row.CompanyId,
                ContactId = row.ContactId,
                ProjectNumber = row.ProjectNumber ?? string.Empty,
                ProjectName = row.ProjectName ?? string.Empty,
                ProjectInternalName = row.ProjectInternalName ?? string.Empty,
                CompanyName = row.CompanyName ?? string.Empty,
                ContactSurname = row.ContactSurname,
                ContactFirstName = row.ContactFirstName,
                MapProjectDrive = row.MapProjectDrive,
                ProjectDriveLetter = row.ProjectDriveLetter,
                ProjectFolderType = (FolderTypeAF)(row.ProjectFolderType ?? 0),
                ProjectFolder = row.ProjectFolder ?? string.Empty,
                CompanyFolderType = (FolderTypeAF)(row.CompanyFolderType ?? 0),
                CompanyFolder = row.CompanyFolder ?? string.Empty,
                ContactFolderType = (FolderTypeAF)(row.ContactFolderType ?? 0),
                ContactFolder = row.ContactFolder ?? string.Empty,
                ParentFolderType = (FolderTypeARF)row.ParentFolderType,
                ParentFolder = row.ParentFolder,
            };
            // Recipients are ordered by their ToCcBcc value and attachments by file name, so the
            // child lists load in that order.
            data.Recipients.AddRange(ctx.EmailRecipients.Where(r => r.EmailId == id).OrderBy(r => r.ToCcBcc).ToArray());
            data.Attachments.AddRange(ctx.EmailAttachments.Where(a => a.EmailId == id).OrderBy(a => a.FileName).ToArray());

            // The edit right comes from all authorisation rows of the email's box, each with its
            // role name, evaluated by EmailBoxAuthorisations.
            Guid emailBoxId = row.Email.EmailBoxId;
            var authorisations = ctx.EmailBoxAuthorisations.Where(a => a.EmailBoxId == emailBoxId)
                .Select(a => new DalEfEmailBoxAuthorisation { EmailBoxAuthorisation = a, Authorisation = a.Authorisation, RoleName = a.Authorisation.Role.Name })
                .ToArray();
            data.CanEdit = EmailBoxAuthorisations.GetEmailBoxAuthorisations(authorisations).CanEdit;

            return data;
        }

        private void Child_Fetch(EmailDto data)
        {
            Fetch(data);
        }

        /// <summary>
        /// The base Fetch receives owner and folder values first, so the box folder path is ready.
        /// Fields are then assigned directly, which leaves the object clean. The child lists are
        /// loaded with LoadProperty, which also avoids marking anything dirty.
        /// </summary>
        private void Fetch(EmailDto data)
        {
            RalnoVel.TelriRex.DalEf.Email dataEmail = data.Email;
            Fetch(data.ProjectId, data.CompanyId, data.ContactId, data.ProjectNumber, data.ProjectName, data.ProjectInternalName, data.CompanyName, data.ContactSurname, data.ContactFirstName, data.MapProjectDrive, data.ProjectDriveLetter, data.ProjectFolderType, data.ProjectFolder, data.CompanyFolderType, data.CompanyFolder, data.ContactFolderType, data.ContactFolder, dataEmail.EmailBoxId, data.ParentFolderType, data.ParentFolder);

            m_id = dataEmail.Id;
            m_emailBoxId = dataEmail.EmailBoxId;
            
            m_category = dataEmail.Category;

            m_subject = dataEmail.Subject;

            m_fromAddress = dataEmail.FromAddress;
            m_fromName = dataEmail.FromName;
            m_body = dataEmail.Body;
            m_fileName = dataEmail.FileName;
            m_dateReceived = dataEmail.DateReceived;
            m_tags = dataEmail.Tags;
            m_notes = dataEmail.Notes;

            m_isArchived = dataEmail.IsArchived;

            m_lastChanged = dataEmail.LastChanged;

            CanEdit = data.CanEdit;

            LoadProperty<EmailRecipients>(RecipientsProperty, EmailRecipients.GetEmailRecipients(data.Recipients));
            LoadProperty<EmailAttachments>(AttachmentsProperty, EmailAttachments.GetEmailAttachments(data.Attachments));
        }

        #endregion

        #region Load

        /// <summary>
        /// Child_Update queues its update and leaves m_lastChanged unchanged. This lets a new value
        /// be set later without marking the object dirty.
        /// </summary>
        internal void LoadLastChanged(DateTime lastChanged)
        {
            m_lastChanged = lastChanged;
        }

        #endregion

        #region Data Transfer

        /// <summary>
        /// Each string is trimmed and written both to the entity and back to its field, so the
        /// object holds exactly the stored text. The Id and box id are copied as they are.
        /// LastChanged is not set here; the update paths set it themselves.
        /// </summary>
        protected void SetData(RalnoVel.TelriRex.DalEf.Email data)
        {
            data.Id = m_id;
            data.EmailBoxId = m_emailBoxId;
            data.Category = m_category = m_category.Trim();
            data.Subject = m_subject = m_subject.Trim();
            data.FromAddress = m_fromAddress = m_fromAddress.Trim();
            data.FromName = m_fromName = m_fromName.Trim();
            data.DateReceived = m_dateReceived;
            data.Body = m_body = m_body.Trim();
            data.FileName = m_fileName = m_fileName.Trim();
            data.Tags = m_tags = m_tags.Trim();
            data.Notes = m_notes = m_notes.Trim();

            data.IsArchived = m_isArchived;
        }

        #endregion

        #region Update Children

        /// <summary>
        /// Only child lists that were loaded are saved. The email is passed as the parent, so the
        /// children can read its values when saving.
        /// </summary>
        protected void UpdateChildren()
        {
            if (FieldManager.FieldExists(RecipientsProperty))
                DataPortal.UpdateChild(ReadProperty<EmailRecipients>(RecipientsProperty), this);
            if (FieldManager.FieldExists(AttachmentsProperty))
                DataPortal.UpdateChild(ReadProperty<EmailAttachments>(AttachmentsProperty), this);
        }

        #endregion

        #region Insert

        /// <summary>
        /// Inserts a new <see cref="Email"/> object in the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // DataPortal_Insert wraps the insert in a transaction scope. Child_Insert runs the
            // same code when a parent list saves the email.
            Insert();
        }
        private void Child_Insert()
        {
            Insert();
        }

        private void Insert()
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext ctx = dbContextManager.DbContext;

                RalnoVel.TelriRex.DalEf.Email data = new RalnoVel.TelriRex.DalEf.Email();
                SetData(data);
                ctx.Emails.Add(data);
                // The email row is saved before UpdateChildren runs. LastChanged is then taken
                // from the entity as it stands after the save.
                ctx.SaveChanges();
                m_lastChanged = data.LastChanged;

                UpdateChildren();
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="Email"/> object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Only a self-dirty email writes its row, but children are always offered their own
            // update. A new entity is filled from the fields, given the last known LastChanged,
            // and attached as modified instead of being loaded first.
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // if it self dirty
                if (IsSelfDirty)
                {
                    RalnoVel.TelriRex.DalEf.EfDbContext ctx = dbContextManager.DbContext;

                    RalnoVel.TelriRex.DalEf.Email data = new RalnoVel.TelriRex.DalEf.Email();
                    SetData(data);
                    data.LastChanged = m_lastChanged;
                    ctx.AttachAsModified(data);
                    ctx.SaveChanges();
                    m_lastChanged = data.LastChanged;
                }

                UpdateChildren();
            }
        }
        /// <summary>
        /// Runs under a parent list. The update is only appended to the context's batch processor,
        /// with no SaveChanges here. The id is added to emailIds so the caller knows which rows
        /// this email changed.
        /// </summary>
        private void Child_Update(List<Guid> emailIds)
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                if (IsSelfDirty)
                {
                    RalnoVel.TelriRex.DalEf.EfDbContext ctx = dbContextManager.DbContext;

                    RalnoVel.TelriRex.DalEf.Email data = new RalnoVel.TelriRex.DalEf.Email();
                    SetData(data);
                    data.LastChanged = m_lastChanged;
                    ctx.BatchProcessor.AppendUpdateCommand(data);

                    emailIds.Add(m_id);
                }

                UpdateChildren();
            }
        }

        #endregion

        #region DeleteSelf

        /// <summary>
        /// Self deletes the <see cref="Email"/> object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by the object's own id, using the same path as DeleteEmail.
            DataPortal_Delete(m_id);
        }

        /// <summary>
        /// Deletes the <see cref="Email"/> object from database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext ctx = dbContextManager.DbContext;
                // Deletes the email row by primary key without loading it.
                ctx.DeleteByPK<RalnoVel.TelriRex.DalEf.Email>(id);
            }
        }
        /// <summary>
        /// Queues the delete in the shared batch, as Child_Update queues its update; the parent
        /// runs the batch.
        /// </summary>
        private void Child_DeleteSelf()
        {
            using (DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext> dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // The shared context's batch processor holds the delete until the parent runs the
                // batch.
                dbContextManager.DbContext.BatchProcessor.AppendDeleteCommand<RalnoVel.TelriRex.DalEf.Email>(m_id);
            }
        }

        protected override string FriendlyNameSingular => StringsBiz.Email;
        protected override string FriendlyNamePlural => StringsBiz.Emails;

        #endregion

        #region Get Tags

        /// <summary>
        /// Runs CommandGetTags through the data portal and returns its sorted result.
        /// </summary>
        public static string[] GetTags(Guid emailBoxId)
        {
            return CommandGetTags.GetTags(emailBoxId);
        }
        public async static Task<string[]> GetTagsAsync(Guid emailBoxId)
        {
            return await CommandGetTags.GetTagsAsync(emailBoxId);
        }

        #endregion

        #region UpdateEmailBoxId

        /// <summary>
        /// An empty dictionary does nothing. Otherwise each email id in the keys is moved to the
        /// new box and given the paired file name.
        /// </summary>
        public static void UpdateEmailBoxId(Guid newEmailBoxId, Dictionary<Guid, string> dictionaryIdFileName)
        {
            if (dictionaryIdFileName.Count > 0)
                CommandUpdateEmailBoxId.Execute(newEmailBoxId, dictionaryIdFileName);
        }

        #endregion

        #endregion

        #region Nested classes

        #region CopyCriteria

        /// <summary>
        /// Serializable so it can carry the box and the source email through the data portal to the
        /// CopyCriteria overload of DataPortal_Create.
        /// </summary>
        [Serializable]
        private class CopyCriteria : CriteriaBase<CopyCriteria>
        {
            public IEmailBox EmailBox { get; private set; }
            public Email CopyFrom { get; private set; }

            public CopyCriteria(IEmailBox emailBox, Email copyFrom)
            {
                EmailBox = emailBox;
                CopyFrom = copyFrom;
            }
        }

        #endregion

        #region CommandGetTags

        [Serializable]
        private class CommandGetTags : CslaCommandBase<CommandGetTags>
        {
            /// <summary>
            /// The data portal returns a command object, and the result is read from that returned
            /// object, not from the one that was sent.
            /// </summary>
            public static string[] GetTags(Guid emailBoxId)
            {
                CommandGetTags command = new CommandGetTags(emailBoxId);
                command = DataPortal.Execute(command);
                return command.Result;
            }
            public static async Task<string[]> GetTagsAsync(Guid emailBoxId)
            {
                CommandGetTags cmd = new CommandGetTags(emailBoxId);
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd.Result;
            }

            public Guid EmailBoxId { get; private set; }
            public string[] Result { get; private set; }

            #region Create

            private void Create(Guid emailBoxId)
            {
                EmailBoxId = emailBoxId;
            }

            #endregion

            #region Constructors

            private CommandGetTags(Guid emailBoxId)
            {
                Create(emailBoxId);
            }

            /// <summary>
            /// A public parameterless constructor is kept alongside the private one that takes the
            /// box id.
            /// </summary>
            public CommandGetTags()
            {
            }

            #endregion

            #region Overrides

            protected override void DataPortal_Execute()
            {
                using (RalnoVel.TelriRex.DalEf.EfDbContext ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Combines the stored common strings of the EmailTag type with the non-empty
                    // tag strings of this box's emails. Both lists are de-duplicated in the query
                    // before TagsHelper.GetSortedTags merges them.
                    IQueryable<string> result1 = ctx.CommonStrings.Where(s => s.Type == (int) CommonStringType.EmailTag).Select(s => s.Value);
                    IQueryable<string> result2 = ctx.Emails.Where(e => e.EmailBoxId == EmailBoxId && e.Tags != null && e.Tags != string.Empty).Select(e => e.Tags);

                    Result = TagsHelper.GetSortedTags(true, result1.Distinct(), result2.Distinct());
                }
            }

            #endregion

        }

        #endregion

        #region StoredUpdateEmailBoxId

        [Serializable]
        private class CommandUpdateEmailBoxId : CslaCommandBase<CommandUpdateEmailBoxId>
        {
            /// <summary>
            /// Runs DataPortal_Execute through the data portal. Nothing is returned.
            /// </summary>
            public static void Execute(Guid newEmailBoxId, Dictionary<Guid, string> dictionaryIdFileName)
            {
                CommandUpdateEmailBoxId command = new CommandUpdateEmailBoxId(newEmailBoxId, dictionaryIdFileName);
                DataPortal.Execute(command);
            }

            public Guid NewEmailBoxId { get; private set; }
            public Dictionary<Guid, string> Dictionary { get; private set; }
            #region Create

            private void Create(Guid newEmailBoxId, Dictionary<Guid, string> dictionaryIdFileName)
            {
                NewEmailBoxId = newEmailBoxId;
                Dictionary = dictionaryIdFileName;
            }

            #endregion

            #region Constructors

            private CommandUpdateEmailBoxId(Guid newEmailBoxId, Dictionary<Guid, string> dictionaryIdFileName)
            {
                Create(newEmailBoxId, dictionaryIdFileName);
            }

            public CommandUpdateEmailBoxId()
            {
            }

            #endregion

            #region Overrides

            /// <summary>
            /// All batches run inside one transaction scope, so a failure in a later batch also
            /// rolls back the earlier ones.
            /// </summary>
            [Transactional(TransactionalTypes.TransactionScope)]
            protected override void DataPortal_Execute()
            {
                using (RalnoVel.TelriRex.DalEf.EfDbContext ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    StringBuilder script = new StringBuilder();
                    List<object> parameters = new List<object>();
                    // The table name is read from the EF model for the Email entity.
                    EfTableDefinition tableDefinition = ctx.GetTableDefinition(typeof(RalnoVel.TelriRex.DalEf.Email));
                    string tableName = tableDefinition.TableName;
                    // Builds one parameterized UPDATE per pair, using the {n} placeholders of
                    // ExecuteSqlRaw. Each statement adds three parameters: the first pair uses
                    // {0}, {1}, {2} and the second uses {3}, {4}, {5}. A null file name is written
                    // as an empty string.
                    foreach (KeyValuePair<Guid, string> pair in Dictionary)
                    {
                        Guid fileId = pair.Key;
                        string fileName = pair.Value ?? string.Empty;
                        script.Append("UPDATE ");
                        script.Append(tableName);
                        script.Append(" SET [EmailBoxId] = {");
                        script.Append(parameters.Count);
                        script.Append("}, [FileName] = {");
                        script.Append(parameters.Count + 1);
                        script.Append("} WHERE Id = {");
                        script.Append(parameters.Count + 2);
                        script.Append("}");
                        script.AppendLine();
                        parameters.Add(NewEmailBoxId);
                        parameters.Add(fileName);
                        parameters.Add(fileId);

                        // Each statement adds three parameters, so the first flush comes after 667
                        // statements (2001 parameters, while 666 statements give only 1998). This
                        // keeps each command below the 2100 parameters SQL Server accepts.
                        // Clearing both builders restarts the numbering at {0}.
                        if (parameters.Count >= 2000)
                        {
                            ctx.Database.ExecuteSqlRaw(script.ToString(), parameters.ToArray());
                            script.Clear();
                            parameters.Clear();
                        }
                    }
                    
                    // Sends whatever statements are left after the last full batch. Nothing is
                    // sent when the last flush took everything.
                    if (script.Length > 0)
                        ctx.Database.ExecuteSqlRaw(script.ToString(), parameters.ToArray());
                }
            }

            #endregion

        }

        #endregion

        #endregion

    }
}
