/*
 * Holds one company's summary for lists: name, archive flag, folder, ABN, contact details, tags
 * and notes. The values are either passed in whole through the long constructor or copied from a
 * saved Company by OnObjectSaved. FilterArchived is a static callback that decides visibility from
 * a boolean filter value and accepts either a bare flag or a CompanyInfo as the item. Both filling
 * paths set the category properties last, from the category and the current name.
 */
using System;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only summary of a company, as listed by CompanyList.
    /// </summary>
    [Serializable]
    public class CompanyInfo : SelectableCategoryReadOnlyBase<CompanyInfo>, ICompanyInfo
    {
        #region Properties

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public static readonly PropertyInfo<string> ABNDisplayProperty = RP<string>(p => p.ABNDisplay, StringsBiz.ABN);
        public static readonly PropertyInfo<string> WebsiteProperty = RP<string>(p => p.Website, StringsBiz.Website);
        public static readonly PropertyInfo<string> EmailAddressProperty = RP<string>(p => p.EmailAddress, StringsBiz.EmailAddress);
        public static readonly PropertyInfo<string> PhoneNumberProperty = RP<string>(p => p.PhoneNumber, StringsBiz.PhoneNumber);
        public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, StringsBiz.Folder);
        public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, StringsBiz.Archived);
        public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, StringsBiz.Tags);
        public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

        public string Name { get; private set; }
        public string ABN { get; private set; }
        /// <summary>
        /// Formatted on every read from the stored ABN, so refreshing ABN also changes the display.
        /// The registered property is ABNDisplayProperty; ABN has none of its own.
        /// </summary>
        public string ABNDisplay { get { return ABNHelper.FormatABNWithSpaces(ABN); } }
        public string Website { get; private set; }
        public string EmailAddress { get; private set; }
        public string PhoneNumber { get; private set; }
        public bool IsArchived { get; private set; }
        public FolderTypeAF FolderType { get; private set; }
        public string Folder { get; private set; }
        public string FolderPath { get; private set; }
        public TagsValueItem Tags { get; private set; }
        public string Notes { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.Company; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Companies; }
        }

        /// <summary>
        /// Filter callback: with a filter value of false the archived companies are left out.
        /// </summary>
        public static bool FilterArchived(object item, object filterValue)
        {
            var includeArchived = filterValue as bool?;
            if (includeArchived == null || includeArchived.Value)
                return true;
            // With a false filter, an item that is a bare bool is read as the archived flag: true
            // returns false, so the item is hidden, and false keeps it.
            var isArchived = item as bool?;
            if (isArchived != null)
                return !isArchived.Value;
            var companyInfo = item as CompanyInfo;
            // An item that is neither a bool nor a CompanyInfo is kept.
            return companyInfo == null || !companyInfo.IsArchived;
        }

        /// <summary>
        /// Refreshes this row from a saved company with the same id (the list forwards every
        /// save): its first e-mail address and phone number are those first in their order.
        /// </summary>
        public void OnObjectSaved(Company company)
        {
            // Saves of other companies leave this row untouched.
            if (company.Id != Id) return;

            Name = company.Name;
            IsArchived = company.IsArchived;
            FolderType = company.FolderType;
            // Folder takes the editor's stored text form, while FolderPath takes the company's
            // resolved path; these match what the constructor receives as folder and computes as
            // path.
            Folder = company.Folder.SiteFolderNameSLASHFolder;
            FolderPath = company.FolderPath;
            ABN = company.ABN;
            Website = company.Website;
            var emailAddress = company.EmailAddresses.OrderBy(e => e.SortOrder).FirstOrDefault();
            // A company with no e-mail addresses gets an empty string, not null; the same holds
            // for phone numbers below.
            EmailAddress = emailAddress == null ? string.Empty : emailAddress.Email;
            var phoneNumber = company.PhoneNumbers.OrderBy(p => p.SortOrder).FirstOrDefault();
            PhoneNumber = phoneNumber == null ? string.Empty : phoneNumber.Display;
            Tags = company.TagsNotes.TagsValueItem;
            Notes = company.TagsNotes.Notes;
            // Called after Name is updated, so the category properties are built from the new
            // name.
            SetCategoryProperties(company.Category, Name);
        }

        #endregion
        #region Constructors

        public CompanyInfo()
        {
        }

        public CompanyInfo(Guid id, string category, string name, bool isArchived, FolderTypeAF folderType, string folder,
            string abn, string website, string emailAddress, string phoneNumber, string tags = null, string notes = null)
        {
            Id = id;
            Name = name;
            IsArchived = isArchived;
            FolderType = folderType;
            Folder = folder;
            // Derived here from the folder type and folder text, whereas OnObjectSaved copies the
            // path ready-made from the company.
            FolderPath = folderType.GetPath(folder);
            ABN = abn;
            Website = website;
            EmailAddress = emailAddress;
            PhoneNumber = phoneNumber;
            // Null tags and notes become empty, so later reads of these two never return null.
            Tags = tags ?? string.Empty;
            Notes = notes ?? string.Empty;
            SetCategoryProperties(category, Name);
        }

        #endregion
    }
}
