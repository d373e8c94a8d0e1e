/*
 * Read-only row for one filed e-mail. Child_Fetch fills it from an EmailInfoDto and resolves
 * EmailBoxFolderPath from the box folder and its owner's folder. LoadOwnerData later sets
 * OwnerType, Owner and EmailBoxName, and OnObjectSaved copies fresh values from a saved Email.
 * FromNameOrAddress, FilePath, FileExists, AttachmentsOneLine and NumberOfAttachments are computed
 * on every read. OwnerTypeSort is stored and rebuilt by SetOwnerTypeSort whenever its parts may
 * have changed.
 */
using System;
using System.IO;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only summary of a filed email, as listed by EmailList. The owner of its email box is
    /// filled in afterwards by LoadOwnerData.
    /// </summary>
    [Serializable]
    public class EmailInfo : SelectableCategoryReadOnlyBase<EmailInfo>
    {
        #region Properties

        public Guid EmailBoxId { get; private set; }
        public string EmailBoxFolderPath { get; private set; }

        public static readonly PropertyInfo<SortValueItem> EmailBoxNameProperty = RP<SortValueItem>(p => p.EmailBoxName, StringsCtb.EmailBox);
        /// <summary>
        /// Starts empty; strings are assigned straight to it through SortValueItem's conversion
        /// from string.
        /// </summary>
        public SortValueItem EmailBoxName { get; private set; } = string.Empty;

        /// <summary>
        /// Stays General until LoadOwnerData sets the real type.
        /// </summary>
        public OwnerType OwnerType { get; private set; } = OwnerType.General;

        public static readonly PropertyInfo<MultiValueSortItem> OwnerTypeSortProperty = RP<MultiValueSortItem>(p => p.OwnerTypeSort, StringsCtb.OwnerType);
        public MultiValueSortItem OwnerTypeSort { get; private set; }

        public static readonly PropertyInfo<string> OwnerProperty = RP<string>(p => p.Owner, StringsBiz.Owner);
        public string Owner { get; private set; } = string.Empty;

        public static readonly PropertyInfo<SortValueItem> SubjectProperty = RP<SortValueItem>(p => p.Subject, StringsBiz.Subject);
        public SortValueItem Subject { get; private set; } = string.Empty;

        public static readonly PropertyInfo<string> FromAddressProperty = RP<string>(p => p.FromAddress, StringsCtb.FromAddress);
        public string FromAddress { get; private set; }

        public static readonly PropertyInfo<string> FromNameProperty = RP<string>(p => p.FromName, StringsCtb.FromName);
        public string FromName { get; private set; }

        public static readonly PropertyInfo<string> FromNameOrAddressProperty = RP<string>(p => p.FromNameOrAddress, StringsBiz.From);
        public string FromNameOrAddress
        {
            get { return string.IsNullOrWhiteSpace(FromName) ? FromAddress : FromName; }
        }

        public static readonly PropertyInfo<string> BodyProperty = RP<string>(p => p.Body, StringsCtb.Body);
        public string Body { get; private set; }

        public static readonly PropertyInfo<string> FileNameProperty = RP<string>(p => p.FileName, StringsBiz.FileName);
        public string FileName { get; private set; }

        public static readonly PropertyInfo<string> FilePathProperty = RP<string>(p => p.FilePath, StringsCtb.FullPath);
        public string FilePath
        {
            // FileName is resolved as a path relative to EmailBoxFolderPath.
            get { return FolderTypeARExtensions.GetPath(FolderTypeAR.Relative, FileName, EmailBoxFolderPath); }
        }

        public static readonly PropertyInfo<bool> FileExistsProperty = RP<bool>(p => p.FileExists, StringsBiz.FileName);
        public bool FileExists
        {
            // Checks the file system at every read; the result is not cached.
            get { return File.Exists(FilePath); }
        }

        public static readonly PropertyInfo<DateTime> DateReceivedProperty = RP<DateTime>(p => p.DateReceived, StringsCtb.DateReceived);
        public DateTime DateReceived { get; private set; }

        public static readonly PropertyInfo<TagsValueItem> ToOneLineProperty = RP<TagsValueItem>(p => p.ToOneLine, StringsBiz.To);
        public TagsValueItem ToOneLine { get; private set; }

        public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
        public TagsValueItem Tags { get; private set; }

        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);
        public string Notes { get; private set; }

        public string[] Attachments { get; private set; } = new string[0];

        public static readonly PropertyInfo<TagsValueItem> AttachmentsOneLineProperty = RP<TagsValueItem>(p => p.AttachmentsOneLine, StringsBiz.Attachments);
        public TagsValueItem AttachmentsOneLine
        {
            // The string array converts to TagsValueItem, the same conversion used for ToOneLine
            // in Child_Fetch.
            get { return Attachments; }
        }

        public static readonly PropertyInfo<int> NumberOfAttachmentsProperty = RP<int>(p => p.NumberOfAttachments, StringsCtb.NumberOfAttachments);
        public int NumberOfAttachments
        {
            // Attachments is never null, because it starts as an empty array and both loaders
            // assign an array.
            get { return Attachments.Length; }
        }

        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        public bool IsArchived { get; private set; }

        public override string ToString()
        {
            return Subject.ToString();
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Email; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Emails; }
        }

        private void SetOwnerTypeSort()
        {
            // The rows sort by the owner type's friendly name, then by owner, then by box name, so
            // e-mails group by type before owner.
            OwnerTypeSort = new MultiValueSortItem(OwnerType.GetFriendlyName(), Owner, EmailBoxName);
        }

        #endregion
        #region Methods

        /// <summary>
        /// Takes the owner and name of the email's box.
        /// </summary>
        public void LoadOwnerData(EmailBoxOwnerDto ownerData)
        {
            // Project is checked first, then company, then contact, so a box with several ids set
            // takes the first type in that order; with no ids it is General.
            if (ownerData.ProjectId.HasValue)
                OwnerType = OwnerType.Project;
            else if (ownerData.CompanyId.HasValue)
                OwnerType = OwnerType.Company;
            else if (ownerData.ContactId.HasValue)
                OwnerType = OwnerType.Contact;
            else
                OwnerType = OwnerType.General;
            Owner = ownerData.Owner ?? string.Empty;
            EmailBoxName = ownerData.Name ?? string.Empty;
            // Rebuilt here because all three parts of the sort key have just changed.
            SetOwnerTypeSort();
        }

        /// <summary>
        /// Refreshes the summary from the saved email, so a list can show the change without a
        /// refetch.
        /// </summary>
        public void OnObjectSaved(Email email)
        {
            // EmailBoxId can change here, but OwnerType, Owner, EmailBoxName and OwnerTypeSort
            // keep their old values until LoadOwnerData runs again.
            Id = email.Id;
            EmailBoxId = email.EmailBoxId;
            EmailBoxFolderPath = email.EmailBoxFolderPath;
            Subject = email.Subject;
            FromAddress = email.FromAddress;
            FromName = email.FromName;
            Body = email.Body;
            FileName = email.FileName;
            DateReceived = email.DateReceived;
            ToOneLine = email.ToOneLine;
            Tags = email.TagsValueItem;
            Notes = email.Notes;
            // Only the attachment file names are kept, taken from the saved e-mail's attachment
            // children.
            Attachments = email.Attachments.Select(a => a.FileName).ToArray();
            IsArchived = email.IsArchived;
            SetCategoryProperties(email.Category, Subject);
        }

        #endregion
        #region Data Access

        private void Child_Fetch(EmailInfoDto dto)
        {
            Id = dto.Id;
            EmailBoxId = dto.EmailBoxId;

            // The box folder is relative to its owner's folder; only the owner's folder is filled.
            string ownerFolderPath = string.Empty;
            // Only the first non-empty owner folder is used, checked in project, company, contact
            // order; a box with no owner folder resolves against an empty owner path.
            if (!string.IsNullOrEmpty(dto.ProjectFolder))
                ownerFolderPath = dto.ProjectFolderType.GetPath(dto.ProjectFolder);
            else if (!string.IsNullOrEmpty(dto.CompanyFolder))
                ownerFolderPath = dto.CompanyFolderType.GetPath(dto.CompanyFolder);
            else if (!string.IsNullOrEmpty(dto.ContactFolder))
                ownerFolderPath = dto.ContactFolderType.GetPath(dto.ContactFolder);
            string siteFolderName;
            string folder;
            // The stored box folder string is split into a site folder name and a folder before it
            // is resolved.
            FolderEditor.LoadSiteFolderNameAndFolder(dto.EmailBoxFolder, out siteFolderName, out folder);
            // The box's folder type decides how the folder, owner path and site folder name are
            // combined into the final path.
            EmailBoxFolderPath = dto.EmailBoxFolderType.GetPath(folder, ownerFolderPath, siteFolderName);

            Subject = dto.Subject ?? string.Empty;
            FromAddress = dto.FromAddress ?? string.Empty;
            FromName = dto.FromName ?? string.Empty;
            Body = dto.Body ?? string.Empty;
            FileName = dto.FileName ?? string.Empty;
            // The UTC column is copied without conversion, so DateReceived holds UTC.
            DateReceived = dto.DateReceivedUtc;
            ToOneLine = dto.ToNamesOrAddresses ?? new string[0];
            Tags = (TagsValueItem)(dto.Tags ?? string.Empty);
            Notes = dto.Notes ?? string.Empty;
            Attachments = dto.Attachments ?? new string[0];
            IsArchived = dto.IsArchived;
            // Built before owner data is known, from General and an empty owner and box name;
            // LoadOwnerData rebuilds it later.
            SetOwnerTypeSort();
            SetCategoryProperties(dto.Category, Subject);
        }

        #endregion
    }
}
