/*
 * Provides a site configuration business object whose report header settings pick one company
 * address, phone, fax and email by id, plus a read-only list of company contacts. The static
 * Instance and GetInstanceAsync share one cached SiteConfiguration, which is dropped when the
 * current site name changes or InvalidateCache is called, and loaded through the Csla data portal
 * by site name. The report header text is built on each read from Company.MyCompany and the stored
 * ids. Fetch, insert, update and delete run through Entity Framework, calling the base class DAL
 * methods for the shared part before or after handling this type's own row. CompanyContactList
 * queries company-contact links and builds one CompanyContactInfo child per company and contact
 * pair.
 */
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Csla;
using Csla.Serialization;
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Csla.Data.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    #region SiteConfiguration

    /// <summary>
    /// CTB-specific SiteConfiguration wrapper that provides access to CTB's
    /// AddressId, PhoneNumberId, FaxNumberId, EmailAddressId and ReportHeader
    /// </summary>
    [Serializable]
    public class SiteConfiguration : SiteConfigurationBase<SiteConfiguration>
    {
        #region Universal Singleton

        /// <summary>
        /// Static cache shared by Instance and GetInstanceAsync; its Name is compared with the
        /// current site name on every access.
        /// </summary>
        private static SiteConfiguration s_instance = null;

        /// <summary>
        /// Returns the SiteConfiguration for this site,
        /// otherwise returns the Site Configuration for the Default site.
        /// </summary>
        /// <remarks>
        /// The instance returned is cached.
        /// </remarks>
        public static SiteConfiguration Instance
        {
            get
            {
                // Runs before the null test, so a cached configuration for another site is cleared
                // and reloaded for the current one.
                CheckCurrentSiteConfiguration();
                if (s_instance == null)
                {
                    string name = Dravidor.Cooperative.Business.CurrentSiteConfiguration.Instance.Name;
                    // Falls back to the default name when the current site has no stored
                    // configuration, so the fetch looks up a name that exists.
                    if (!Dravidor.Cooperative.Business.SiteConfigurationBase.Exists(name)) name = Dravidor.Cooperative.Business.SiteConfigurationBase.NAME_DEFAULT;
                    s_instance = GetSiteConfiguration(name);
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Returns the SiteConfiguration for this site,
        /// otherwise returns the Site Configuration for the Default site.
        /// </summary>
        /// <remarks>
        /// The instance returned is cached.
        /// </remarks>
        public async static Task<SiteConfiguration> GetInstanceAsync()
        {
            CheckCurrentSiteConfiguration();
            if (s_instance == null)
            {
                string name = Dravidor.Cooperative.Business.CurrentSiteConfiguration.Instance.Name;
                // Same steps as Instance, with the existence check and the fetch awaited.
                bool exists = await Dravidor.Cooperative.Business.SiteConfigurationBase.ExistsAsync(name);
                if (!exists) name = Dravidor.Cooperative.Business.SiteConfigurationBase.NAME_DEFAULT;
                s_instance = await GetSiteConfigurationAsync(name);
            }
            return s_instance;
        }

        /// <summary>
        /// Example: the cached configuration is for site "A" and the current site becomes "B"; the
        /// names differ, the cache is cleared, and the caller's null test then loads "B".
        /// </summary>
        private static void CheckCurrentSiteConfiguration()
        {
            if (s_instance == null) return;
            if (s_instance.Name != Dravidor.Cooperative.Business.CurrentSiteConfiguration.Instance.Name) s_instance = null;
        }

        /// <summary>
        /// Invalidates the current cached SiteConfiguration.
        /// </summary>	
        /// <remarks>
        /// Invalidating the <see cref="SiteConfiguration"/> will cause the current
        /// running software to re-read the settings from the persisted store.
        /// </remarks>
        public static void InvalidateCache()
        {
            // Only the static reference is cleared; objects already returned to callers keep their
            // values, and the next Instance or GetInstanceAsync call fetches again.
            s_instance = null;
        }

        #endregion Universal Singleton

        #region Fields

        // AddressId PropertyInfo<Guid>
        public static readonly PropertyInfo<System.Guid> AddressIdProperty = RP<System.Guid>(p => p.AddressId, StringsBiz.Address);

        /// <summary>
        /// Guid.Empty means no selection; SetData writes these ids through ToNullable, and the
        /// report line getters treat Empty as unset.
        /// </summary>
        private Guid m_addressId = Guid.Empty;

        // PhoneNumberId PropertyInfo<Guid>
        public static readonly PropertyInfo<System.Guid> PhonePhoneNumberIdProperty = RP<System.Guid>(p => p.PhonePhoneNumberId, StringsBiz.Phone);

        private Guid m_phonePhoneNumberId = Guid.Empty;

        // FaxNumberId PropertyInfo<Guid>
        public static readonly PropertyInfo<System.Guid> FaxPhoneNumberIdProperty = RP<System.Guid>(p => p.FaxPhoneNumberId, StringsBiz.Fax);

        private Guid m_faxPhoneNumberId = Guid.Empty;

        // EmailAddressId PropertyInfo<Guid>
        public static readonly PropertyInfo<System.Guid> EmailAddressIdProperty = RP<System.Guid>(p => p.EmailAddressId, StringsBiz.Email);

        private Guid m_emailAddressId = Guid.Empty;

        // IncludeWebsite PropertyInfo<bool>
        public static readonly PropertyInfo<bool> IncludeWebsiteProperty = RP<bool>(p => p.IncludeWebsite, StringsCtb.IncludeWebsite);

        /// <summary>
        /// The website is left out of the email and website line until this is set.
        /// </summary>
        private bool m_includeWebsite = false;

        /// <summary>
        /// This field is not loaded since it is a calculated property.
        /// </summary>
        public static readonly PropertyInfo<string> ReportHeaderPreviewProperty = RP<string>(p => p.ReportHeaderPreview);

        /// <summary>
        /// Filled by each fetch, insert and update; DataPortal_Update copies it onto the entity it
        /// attaches, so it carries the value last read or saved.
        /// </summary>
        private DateTime m_thisLastChanged;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The Address in the Company's Addresses to use for the ReportHeaderPreview
        /// and the ReportHeader
        /// </summary>
        public Guid AddressId
        {
            get
            {
                return GetProperty<Guid>(AddressIdProperty, m_addressId);
            }
            // ReportHeaderPreview has no backing field and is computed from these ids, so each
            // setter raises its change notification or a bound preview would stay stale.
            set
            {
                SetProperty<Guid>(AddressIdProperty, ref m_addressId, value);

                OnPropertyChanged(ReportHeaderPreviewProperty);
            }
        }

        /// <summary>
        /// The PhoneNumber to use for the ReportHeaderPreview and the ReportHeader
        /// </summary>
        /// <remarks>
        /// Use > Reports
        /// </remarks>
        public Guid PhonePhoneNumberId
        {
            get
            {
                return GetProperty<Guid>(PhonePhoneNumberIdProperty, m_phonePhoneNumberId);
            }
            set
            {
                // Raises the preview change for the same reason as the AddressId setter.
                SetProperty<Guid>(PhonePhoneNumberIdProperty, ref m_phonePhoneNumberId, value);

                OnPropertyChanged(ReportHeaderPreviewProperty);
            }
        }

        /// <summary>
        /// The FaxNumber to use for the ReportHeaderPreview and the ReportHeader.
        /// </summary>
        /// <remarks>
        /// Use > Reports
        /// </remarks>
        public Guid FaxPhoneNumberId
        {
            get
            {
                return GetProperty<Guid>(FaxPhoneNumberIdProperty, m_faxPhoneNumberId);
            }
            set
            {
                // Raises the preview change for the same reason as the AddressId setter.
                SetProperty<Guid>(FaxPhoneNumberIdProperty, ref m_faxPhoneNumberId, value);

                OnPropertyChanged(ReportHeaderPreviewProperty);
            }
        }

        /// <summary>
        /// The EmailAddress to use for the ReportHeader.
        /// </summary>
        public Guid EmailAddressId
        {
            get
            {
                return GetProperty<Guid>(EmailAddressIdProperty, m_emailAddressId);
            }
            set
            {
                // Raises the preview change, since the email and website line is part of the
                // contact details.
                SetProperty<Guid>(EmailAddressIdProperty, ref m_emailAddressId, value);

                OnPropertyChanged(ReportHeaderPreviewProperty);
            }
        }

        /// <summary>
        /// Is website to be included in the report header
        /// </summary>
        public bool IncludeWebsite
        {
            get { return GetProperty<bool>(IncludeWebsiteProperty, m_includeWebsite); }
            set
            {
                // Raises the preview change, since this flag decides whether the website is
                // appended to the email line.
                SetProperty<bool>(IncludeWebsiteProperty, ref m_includeWebsite, value);

                OnPropertyChanged(ReportHeaderPreviewProperty);
            }
        }

        /// <summary>
        /// Gets a preview of how the ReportHeader may look.
        /// </summary>
        public string ReportHeaderPreview
        {
            get
            {
                // Example: company name "Company A" with contact details "X" gives "Company A", a
                // newline, then "X"; with empty details only "Company A" is returned.
                string companyName = Company.MyCompany.Name;
                string contactDetails = this.ReportContactDetails;
                if (contactDetails != string.Empty) return companyName + System.Environment.NewLine + contactDetails;
                else return companyName;
            }
        }

        /// <summary>
        /// Gets the ContactDetails part of the value for the ReportHeader.
        /// </summary>
        public string ReportContactDetails
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                string addressOneLine = this.ReportContactDetailsAddressOneLine;
                string phoneAndFaxOneLine = this.ReportContactDetailsPhoneAndFaxOneLine;
                string emailWebsiteOneLine = this.ReportContactDetailsEmailWebsiteOneLine;
                string miscellaneousOneLine = this.ReportContactDetailsMiscellaneousOneLine;

                // Parts go to the helper in a fixed order: address, phone and fax, email and
                // website, then miscellaneous.
                sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(addressOneLine);
                sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(phoneAndFaxOneLine);
                sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(emailWebsiteOneLine);
                sb.AppendLineIfStringBuilderIsNotEmptyAndValueIfNotEmpty(miscellaneousOneLine);

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the ReportContactDetailsAddressOneLine.  Returns
        /// string.Empty if AddressId is Guid.Empty or if the CompanyAddress is not found.
        /// </summary>
        public string ReportContactDetailsAddressOneLine
        {
            get
            {
                // Reads the backing field directly; an empty id, a missing company or an address
                // id not found in the company's addresses each give string.Empty, otherwise the
                // address's Display text.
                if (m_addressId.IsEmpty()) return string.Empty;
                Company myCompany = Company.MyCompany;
                if (myCompany == null) return string.Empty;
                CompanyAddress companyAddress = myCompany.Addresses.GetAddress(m_addressId);
                if (companyAddress == null) return string.Empty;
                return companyAddress.Display;
            }
        }

        private const string SPACE_BAR_SPACE = " | ";

        /// <summary>
        /// Gets the ReportContactDetailsPhoneAndFaxOneLine value.  Returns string.Empty
        /// if neither PhonePhoneNumberId nor FaxPhoneNumberId is set or if the CompanyPhoneNumber(s) are not found.
        /// </summary>
        public string ReportContactDetailsPhoneAndFaxOneLine
        {
            get
            {
                Company myCompany = Company.MyCompany;
                string result = string.Empty;
                CompanyPhoneNumbers companyPhoneNumbers = myCompany.PhoneNumbers;
                // prefixPhoneAddSpacer stays true only when a phone id is set and found; it
                // decides whether the separator goes before the fax part.
                bool prefixPhoneAddSpacer = m_phonePhoneNumberId.IsNotEmpty();
                bool prefixPhoneIfBoth = m_faxPhoneNumberId.IsNotEmpty();
                if (prefixPhoneAddSpacer)
                {
                    CompanyPhoneNumber companyPhoneNumber = companyPhoneNumbers.GetPhoneNumber(m_phonePhoneNumberId);
                    // Example: phone found as "1" and fax found as "2" gives the Phone label, "
                    // 1", " | ", the Fax label, " 2"; with no phone id only the fax part is
                    // written, with no separator.
                    if (companyPhoneNumber != null) result = result + StringsBiz.Phone + " " + companyPhoneNumber.Display;
                    else prefixPhoneAddSpacer = false;
                }
                if (prefixPhoneIfBoth)
                {
                    if (prefixPhoneAddSpacer) result += SPACE_BAR_SPACE;
                    CompanyPhoneNumber companyPhoneNumber = companyPhoneNumbers.GetPhoneNumber(m_faxPhoneNumberId);
                    if (companyPhoneNumber != null) result = result + StringsBiz.Fax + " " + companyPhoneNumber.Display;
                }

                // Trim removes leading and trailing whitespace only.
                return result.Trim();
            }
        }

        /// <summary>
        /// Gets the ReportContactDetailsEmailWebsiteOneLine.  Returns string.Empty
        /// if the selected EmailAddress is not set, and a website is not included. Or
        /// if the CompanyEmailAddress is not found.
        /// </summary>
        public string ReportContactDetailsEmailWebsiteOneLine
        {
            get
            {
                Company myCompany = Company.MyCompany;
                string result = string.Empty;
                // emailSet is cleared when the id is not found, so the website is then written
                // without a leading separator.
                bool emailSet = m_emailAddressId.IsNotEmpty();
                if (emailSet)
                {
                    var emailAddress = myCompany.EmailAddresses.GetEmailAddress(m_emailAddressId);
                    if (emailAddress != null) result += emailAddress.Email;
                    else emailSet = false;
                }
                if (m_includeWebsite)
                {
                    // Example: email "E" with the website "W" included gives "E | W"; a missing
                    // email gives "W"; IncludeWebsite false gives "E" alone.
                    if (emailSet) result += SPACE_BAR_SPACE;
                    result += myCompany.Website;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the ReportContactDetailsMiscellaneousOneLine. Returns string.Empty
        /// if the Company Miscellaneous is empty or blank.
        /// </summary>
        public string ReportContactDetailsMiscellaneousOneLine
        {
            get
            {
                string[] miscellaneous = "".Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string result = string.Empty;
                // Each entry is trimmed and blank ones are skipped; the separator follows every
                // entry except the one at the last index, so "A", "B", "C" give "A | B | C".
                for (int j = 0; j <= miscellaneous.Length - 1; j++)
                {
                    string item = miscellaneous[j].Trim();
                    if (item == string.Empty)
                    {
                        continue;
                    }

                    result += item;
                    if (j != miscellaneous.Length - 1)
                        result += SPACE_BAR_SPACE;
                }
                return result;
            }
        }

        #endregion Properties

        #region Event Handlers



        #endregion Event Handlers

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // Adds no rules beyond those of the base class.
            base.AddBusinessRules();
        }

        #endregion Validation Rules

        #region Factory Methods

        public static SiteConfiguration NewSiteConfiguration()
        {
            // Csla creates the object through the data portal.
            return DataPortal.Create<SiteConfiguration>();
        }

        public static SiteConfiguration GetSiteConfiguration(Guid id)
        {
            // Csla matches the criteria type to a DataPortal_Fetch overload, so a Guid goes to the
            // id fetch and a string to the name fetch.
            return DataPortal.Fetch<SiteConfiguration>(id);
        }

        public static async Task<SiteConfiguration> GetSiteConfigurationAsync(Guid id)
        {
            return await DataPortal.FetchAsync<SiteConfiguration>(id);
        }

        public static SiteConfiguration GetSiteConfiguration(string name)
        {
            return DataPortal.Fetch<SiteConfiguration>(name);
        }

        public static async Task<SiteConfiguration> GetSiteConfigurationAsync(string name)
        {
            return await DataPortal.FetchAsync<SiteConfiguration>(name);
        }

        public static void DeleteSiteConfiguration(Guid id)
        {
            // Routed by the data portal to DataPortal_Delete(Guid).
            DataPortal.Delete<SiteConfiguration>(id);
        }

        public static async Task DeleteSiteConfigurationAsync(Guid id)
        {
            await DataPortal.DeleteAsync<SiteConfiguration>(id);
        }

        #endregion Factory Methods

        #region Data Access

        private void DataPortal_Fetch(Guid id)
        {
            // The manager supplies the EF context for this connection string and is disposed at
            // the end of the using block.
            using (var dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Loads the row together with its base entity; Single throws when no row or more
                // than one row matches.
                var data = (from s in dbContextManager.DbContext.SiteConfigurations
                            where s.Id == id
                            select new { SiteConfiguration = s, SiteConfigurationBase = s.SiteConfigurationBase }).Single();
                // The base part, with its folders turned into an array, is loaded by DAL_Fetch
                // before this type's own fields are read.
                Dravidor.Cooperative.DalEf.SiteConfigurationFolder[] folders = data.SiteConfigurationBase.SiteConfigurationFolders.ToArray();
                DAL_Fetch(data.SiteConfigurationBase, folders);

                var siteConfiguration = data.SiteConfiguration;

                // Nullable id columns are turned back into Guid values, the reverse of ToNullable
                // in SetData.
                m_addressId = (Guid)siteConfiguration.AddressId.ToValue();
                m_phonePhoneNumberId = (Guid)siteConfiguration.PhonePhoneNumberId.ToValue();
                m_faxPhoneNumberId = (Guid)siteConfiguration.FaxPhoneNumberId.ToValue();
                m_emailAddressId = (Guid)siteConfiguration.EmailAddressId.ToValue();
                m_includeWebsite = siteConfiguration.IncludeWebsite;

                // Save last changed value if we can edit this object type.
                m_thisLastChanged = siteConfiguration.LastChanged;
            }
        }

        /// <summary>
        /// Same as the id fetch except that it matches the base entity's Name; a field added to one
        /// overload must be added to the other.
        /// </summary>
        private void DataPortal_Fetch(string name)
        {
            using (var dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var data = (from s in dbContextManager.DbContext.SiteConfigurations
                            where s.SiteConfigurationBase.Name == name
                            select new { SiteConfiguration = s, SiteConfigurationBase = s.SiteConfigurationBase }).Single();
                Dravidor.Cooperative.DalEf.SiteConfigurationFolder[] folders = data.SiteConfigurationBase.SiteConfigurationFolders.ToArray();
                DAL_Fetch(data.SiteConfigurationBase, folders);

                var siteConfiguration = data.SiteConfiguration;

                m_addressId = (Guid)siteConfiguration.AddressId.ToValue();
                m_phonePhoneNumberId = (Guid)siteConfiguration.PhonePhoneNumberId.ToValue();
                m_faxPhoneNumberId = (Guid)siteConfiguration.FaxPhoneNumberId.ToValue();
                m_emailAddressId = (Guid)siteConfiguration.EmailAddressId.ToValue();
                m_includeWebsite = siteConfiguration.IncludeWebsite;

                // Save last changed value if we can edit this object type.
                m_thisLastChanged = siteConfiguration.LastChanged;
            }
        }

        /// <summary>
        /// Csla runs this in a TransactionScope, so the base insert and this row commit or roll
        /// back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext dbContext = dbContextManager.DbContext;
                // The base part is written through the same context before this type's row, which
                // shares its id through SetData.
                DAL_Insert(dbContext);

                RalnoVel.TelriRex.DalEf.SiteConfiguration data = new RalnoVel.TelriRex.DalEf.SiteConfiguration();

                SetData(data);

                dbContext.SiteConfigurations.Add(data);
                dbContext.SaveChanges();

                // Save last changed value.
                m_thisLastChanged = data.LastChanged;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext dbContext = dbContextManager.DbContext;
                DAL_Update(dbContext);

                // A fresh entity is attached as modified instead of being read first, so every
                // column SetData sets is written over the stored row.
                RalnoVel.TelriRex.DalEf.SiteConfiguration data = new RalnoVel.TelriRex.DalEf.SiteConfiguration();

                SetData(data);

                // Carries the LastChanged value from the last fetch or save onto the attached
                // entity.
                data.LastChanged = m_thisLastChanged;
                dbContext.AttachAsModified(data);
                dbContext.SaveChanges();

                // Save last changed value.
                m_thisLastChanged = data.LastChanged;
            }
        }

        private void SetData(RalnoVel.TelriRex.DalEf.SiteConfiguration data)
        {
            // Uses the same id as the base part, so both rows stay linked.
            data.Id = m_id;
            data.AddressId = m_addressId.ToNullable();
            data.PhonePhoneNumberId = m_phonePhoneNumberId.ToNullable();
            data.FaxPhoneNumberId = m_faxPhoneNumberId.ToNullable();
            data.EmailAddressId = m_emailAddressId.ToNullable();
            data.IncludeWebsite = m_includeWebsite;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by this object's own id through the id-based delete.
            DataPortal_Delete(m_id);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var dbContextManager = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                RalnoVel.TelriRex.DalEf.EfDbContext dbContext = dbContextManager.DbContext;
                // Deletion is left to the static base DAL_Delete with this context and id.
                SiteConfigurationBase<SiteConfiguration>.DAL_Delete(dbContext, id);
            }
        }

        #endregion Data Access

        #region Invalidate Cache and Static service methods
        #endregion Invalidate Cache and Static service methods
    }
    #endregion SiteConfiguration

    #region CompanyAddressInfoDto


    /// <summary>
    /// Plain address data with no behaviour of its own besides None.
    /// </summary>
    public class CompanyAddressInfoDto
    {
        public Guid Id { get; set; }

        public Guid CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string Description { get; set; }

        public string Line1 { get; set; }

        public string Line2 { get; set; }

        public string Line3 { get; set; }

        public string Locality { get; set; }

        public string State { get; set; }

        public string PostCode { get; set; }

        public string CountryCode { get; set; }

        public static CompanyAddressInfoDto None
        {
            get
            {
                // A new object on every call, so callers can change it without affecting others;
                // all strings are empty and both ids stay Guid.Empty.
                CompanyAddressInfoDto none = new CompanyAddressInfoDto
                {
                    CompanyName = string.Empty,
                    Description = string.Empty,
                    Line1 = string.Empty,
                    Line2 = string.Empty,
                    Line3 = string.Empty,
                    Locality = string.Empty,
                    State = string.Empty,
                    PostCode = string.Empty,
                    CountryCode = string.Empty
                };
                return none;
            }
        }
    }

    #endregion CompanyAddressInfoDto

    #region CompanyContactInfo

    /// <summary>
    /// Read-only contact row tied to one company; its company fields are set only in Child_Fetch.
    /// </summary>
    [Serializable]
    public class CompanyContactInfo : ContactInfoBase<CompanyContactInfo>

    {
        #region Constructor

        #endregion Constructor

        #region Fields and properties

        public static readonly PropertyInfo<System.Guid> CompanyIdProperty
            = RegisterProperty<Guid>(p => p.CompanyId);

        public Guid CompanyId
        {
            get { return ReadProperty(CompanyIdProperty); }
            // LoadProperty sets the value without rule checks, and the private setter limits
            // writes to this class.
            private set { LoadProperty(CompanyIdProperty, value); }
        }

        public static readonly PropertyInfo<string> CompanyNameProperty
            = RegisterProperty<string>(p => p.CompanyName, StringsBiz.Company);

        [DisplayBizAttribute(DisplayBizAttribute.ResourceName.Company)]
        public string CompanyName
        {
            get { return ReadProperty(CompanyNameProperty); }
            private set { LoadProperty(CompanyNameProperty, value); }
        }

        protected override void SetCategory(string category)
        {
            // With no company name only the category is passed on; otherwise the company name and
            // SurnameSort go with it.
            if (CompanyName == null)
                base.SetCategory(category);
            else
                base.SetCategoryProperties(category, CompanyName, SurnameSort);
        }

        public override string ToString()
        {
            // A new contact shows the shared new-contact name; others show surname then first
            // name.
            if (IsNew)
                return ContactBase<Contact>.NewContactDisplayName;

            return ContactBase<Contact>.FormatSurnameFirstName(Surname, FirstName);
        }
        #endregion Fields and properties

        #region Validation

        #endregion Validation

        #region Factory Methods

        private void Child_Fetch(CompanyContactInfoDto dto)
        {
            // The base fields load first and SetCategory runs last, because it reads CompanyName
            // set just before it.
            base.Fetch(dto);
            CompanyId = dto.CompanyId;
            CompanyName = dto.CompanyName;
            SetCategory(dto.Category);
        }

        #endregion Factory Methods

        #region Data Access

        #endregion Data Access

        #region Invalidate Cache and Static service methods
        #endregion Invalidate Cache and Static service methods

        #region Friendly names

        protected override string FriendlyNameSingular
        {
            // Singular and plural display names reuse the general contact strings.
            get { return StringsBiz.Contact; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.Contacts; }
        }

        #endregion Friendly names
    }

    #endregion CompanyContactInfo

    #region CompanyContactInfoDto

    [Serializable]
    public class CompanyContactInfoDto : ContactInfoDto
    {
        /// <summary>
        /// The list overwrites these two fields for each company before each child fetch.
        /// </summary>
        public Guid CompanyId { get; set; }

        public string CompanyName { get; set; }
    }

    #endregion CompanyContactInfoDto

    #region CompanyContactList

    [Serializable]
    public class CompanyContactList : SelectableCategoryReadOnlyListBase<CompanyContactList, CompanyContactInfo>
    {
        #region Criteria Class

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public System.Guid[] CompanyIds { get; private set; }
            public bool IncludeArchived { get; private set; }
            public Criteria(System.Guid[] companyIds, bool includeArchived)
            {
                IncludeArchived = includeArchived;
                CompanyIds = companyIds;
            }
        }

        #endregion Criteria Class

        #region Factory Methods

        public static CompanyContactList GetList(Guid[] companyIds, bool includeArchived)
        {
            Criteria criteria = new Criteria(companyIds, includeArchived);
            // Routed by the data portal to DataPortal_Fetch(Criteria).
            return DataPortal.Fetch<CompanyContactList>(criteria);
        }

        #endregion Factory Methods

        #region Data Access

        public async static Task<CompanyContactList> GetListAsync(Guid[] companyIds, bool includeArchived)
        {
            Criteria criteria = new Criteria(companyIds, includeArchived);
            // Async form of GetList with the same criteria.
            return await DataPortal.FetchAsync<CompanyContactList>(criteria);
        }

        /// <summary>
        /// One row per contact of each given company (archived contacts only when asked for).
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Change events are stopped and the read-only flag is lifted so Add can run during
            // loading; both are restored at the end.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(ConnectionStringHelper.ConnectionString))
            {
                // One set of queries per batch of ids returned by GuidArraySplitter.SplitIfGT2000.
                foreach (var ids in GuidArraySplitter.SplitIfGT2000(criteria.CompanyIds))
                {
                    var links = ctx.CompanyContacts.Where(x => ids.Contains(x.CompanyId));
                    if (!criteria.IncludeArchived)
                        links = links.Where(x => !x.Contact.IsArchived);
                    // The pairs are read into memory, ordered by company name and grouped by
                    // contact id; a lookup keeps that order within each key.
                    var pairs = links.Select(x => new { x.ContactId, x.CompanyId, CompanyName = x.Company.Name }).ToArray()
                        .OrderBy(x => x.CompanyName).ToLookup(x => x.ContactId);
                    // Only contacts with at least one matching link are loaded.
                    var contacts = ctx.Contacts.Where(c => links.Any(x => x.ContactId == c.Id));
                    foreach (var dto in ContactInfoDto.Load<CompanyContactInfoDto>(ctx, contacts))
                    {
                        // The same contact in two of the companies gives two rows.
                        foreach (var pair in pairs[dto.Id])
                        {
                            // The same dto is reused for each pair; Child_Fetch copies CompanyId
                            // and CompanyName into the new child, so earlier rows keep their
                            // values. Example: a contact linked to "Beta" and "Alpha" gives two
                            // rows, "Alpha" first.
                            dto.CompanyId = pair.CompanyId;
                            dto.CompanyName = pair.CompanyName;
                            Add(DataPortal.FetchChild<CompanyContactInfo>(dto));
                        }
                    }
                }
            }
            // Restored only after loading ends, so consumers receive the finished list as
            // read-only.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion Data Access
    }

    #endregion CompanyContactList
}
