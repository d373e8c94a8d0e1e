/*
 * Models one email recipient of an outgoing issue as a child business object, either linked to a
 * stored address record or holding a typed-in address. The delivery choice (To, Cc, Bcc or none)
 * lives in one field that the To, Cc and Bcc flags read and write, and the advice-only and
 * web-portal flags adjust each other and that choice from their setters. Objects come from the
 * factory methods and the data portal Child_Create overloads, or are read back from a
 * RecipientEmailDto in Child_Fetch. Insert and Update copy the fields into an
 * OutIssueRecipientEmail row through SetData, and the IRecipient members give display and sort
 * values for recipient lists.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Csla;
using Csla.Serialization;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;

using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data;
using Dravidor.Data.Ef;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
	[Serializable()]
	public class RecipientEmail : RecipientBase<RecipientEmail>, IRecipientEmail
	{
		#region Properties

		/// <summary>
		/// There is no setter: the address record is only assigned in Child_Create or Child_Fetch.
		/// </summary>
		public static readonly PropertyInfo<EmailAddressInfo> EmailAddressInfoProperty = RP<EmailAddressInfo>(p => p.EmailAddressInfo, StringsCtb.EmailAddressInfo);
        /// <summary>
        /// Null for a recipient made from a typed-in address; every getter below that reads the
        /// record checks for null and falls back to an empty value, Guid.Empty or false.
        /// </summary>
        private EmailAddressInfo m_emailAddressInfo = null;

		/// <summary>
		/// Guid.Empty marks a typed-in address; RecipientsEmail relies on this to tell such
		/// recipients apart in CopyFrom and GetRecipientByEmail.
		/// </summary>
		public Guid EmailAddressId
		{
			get
			{
				if (m_emailAddressInfo == null) return Guid.Empty;
				return m_emailAddressInfo.Id;
			}
		}

		public EmailAddressInfo EmailAddressInfo
		{
			get { return GetProperty(EmailAddressInfoProperty, m_emailAddressInfo); }
		}

        public static readonly PropertyInfo<string> EmailProperty = RP<string>(p => p.Email, StringsBiz.EmailAddress);
        [Required]
        [StringLength(255)]
        public string Email
        {
            get { return GetProperty(EmailProperty, m_email); }
            set { SetProperty(EmailProperty, ref m_email, value); }
        }
        /// <summary>
        /// The address actually sent to: copied from the address record on create and written to
        /// each row, so typed-in recipients have one too.
        /// </summary>
        private string m_email = string.Empty;

        public static readonly PropertyInfo<EmailToCcBcc> EmailToCcBccProperty = RP<EmailToCcBcc>(p => p.EmailToCcBcc, StringsCtb.EmailToCcBcc);

        public EmailToCcBcc EmailToCcBcc
		{
            get { return GetProperty(EmailToCcBccProperty, m_emailToCcBcc); }
            set
            {
                // Returning early on no change keeps the notifications and the None side effect
                // below from firing again.
                if (m_emailToCcBcc == value) return;
                if (!IsNew) return; // Can only be set if new, otherwise set to readonly via DataGridView 
                
                SetProperty(EmailToCcBccProperty, ref m_emailToCcBcc, value);
                // To, Cc and Bcc are all computed from the same field, so bound views must be told
                // that all three may have changed.
                OnPropertyChanged(ToProperty); 
                OnPropertyChanged(CcProperty); 
                OnPropertyChanged(BccProperty);    

                // Advice-only needs a delivery choice, so clearing the choice also clears that
                // flag; the recipient is new at this point, so the IsAdviceOnly setter accepts the
                // change.
                if (value == EmailToCcBcc.None) IsAdviceOnly = false; // setting a property within its setter
            }
		}
		private EmailToCcBcc m_emailToCcBcc = EmailToCcBcc.None;

        public static readonly PropertyInfo<bool> ToProperty = RP<bool>(p => p.To, StringsBiz.To);

        /// <summary>
        /// Each of the three flags maps to one enum value. Setting one true picks that value;
        /// setting any of them false sets None, whichever value was chosen, e.g. with Bcc chosen,
        /// To = false gives None. Writes go through EmailToCcBcc, so they are ignored on saved
        /// recipients.
        /// </summary>
        public bool To
        {
            get { return m_emailToCcBcc == EmailToCcBcc.To; }
            set { EmailToCcBcc = (value ? EmailToCcBcc.To : EmailToCcBcc.None); }
        }

        public static readonly PropertyInfo<bool> CcProperty = RP<bool>(p => p.Cc, "Cc");

        public bool Cc
        {
            get { return m_emailToCcBcc == EmailToCcBcc.Cc; }
            set { EmailToCcBcc = (value ? EmailToCcBcc.Cc : EmailToCcBcc.None); }
        }

        public static readonly PropertyInfo<bool> BccProperty = RP<bool>(p => p.Bcc, "Bcc");

        public bool Bcc
        {
            get { return m_emailToCcBcc == EmailToCcBcc.Bcc; }
            set { EmailToCcBcc = (value ? EmailToCcBcc.Bcc : EmailToCcBcc.None); }
        }

        public static readonly PropertyInfo<bool> IsIsEmailToCcOrBccProperty = RP<bool>(p => p.IsEmailToCcOrBcc);

        public bool IsEmailToCcOrBcc
        {
            get { return m_emailToCcBcc != EmailToCcBcc.None; }
        }

        public static readonly PropertyInfo<bool> IsAdviceOnlyProperty = RP<bool>(p => p.IsAdviceOnly, StringsCtb.AdviceOnly);

		public bool IsAdviceOnly
		{
            get { return GetProperty(IsAdviceOnlyProperty, m_isAdviceOnly); }
            // Changes are accepted only while the recipient is new; on a saved recipient the
            // assignment is silently dropped.
            set
            {
                if (IsNew)
                {
                    SetProperty(IsAdviceOnlyProperty, ref m_isAdviceOnly, value);
                    if (value == true)
                    {
                        // An advice-only recipient must have a delivery choice, so Cc is picked
                        // when none is set; an existing To or Bcc is kept.
                        if (m_emailToCcBcc == EmailToCcBcc.None) Cc = true; // setting a property within its setter
                        // Advice-only and web-portal recipient exclude each other; assigning false
                        // here does not call back into IsAdviceOnly, because that setter reacts
                        // only to true.
                        IsWebPortalRecipient = false; // setting a property within its setter
                    }
                }
            }
		}
        private bool m_isAdviceOnly = false;

        public override bool CanHaveReceipts
        {
            // Advice-only recipients cannot have receipts.
            get { return !m_isAdviceOnly; }
        }

        public static readonly PropertyInfo<bool> IsWebPortalRecipientProperty = RP<bool>(p => p.IsWebPortalRecipient, StringsCtb.WebPortalRecipient);
        public bool IsWebPortalRecipient
        {
            get { return GetProperty(IsWebPortalRecipientProperty, m_isWebPortalRecipient); }
            set
            {
                if (m_isWebPortalRecipient == value) return;
                // Turning the flag on needs an address record marked as a web portal account, so
                // typed-in addresses never qualify; turning it off is always allowed, and unlike
                // the other flags this one is not limited to new recipients.
                if (!IsWebPortalAccount && value == true) return;
                
                SetProperty(IsWebPortalRecipientProperty, ref m_isWebPortalRecipient, value);
                if (value == true)
                {
                    // Web-portal recipients default to To; on a saved recipient this assignment
                    // has no effect, because EmailToCcBcc ignores changes once the recipient is
                    // saved.
                    if (m_emailToCcBcc == EmailToCcBcc.None) To = true; // setting a property within its setter
                    IsAdviceOnly = false; // setting a property within its setter
                } 
            }
        }
        private bool m_isWebPortalRecipient = false;

        public Guid? WebPortalUserId { get; set; }

        public static readonly PropertyInfo<Guid> WebPortalLinkIdProperty = RP<Guid>(p => p.WebPortalLinkId);
        private Guid m_webPortalLinkId;

        public Guid WebPortalLinkId
        {
            get { return GetProperty(WebPortalLinkIdProperty, m_webPortalLinkId); }
            set { SetProperty(WebPortalLinkIdProperty, ref m_webPortalLinkId, value); }
        }

        public static readonly PropertyInfo<MultiValueSortItem> CompanyNameSortProperty = RP<MultiValueSortItem>(p => p.CompanyNameSort, StringsBiz.Company);

        public MultiValueSortItem CompanyNameSort
        {
            get
            {
                // Typed-in addresses sort on a blank first value followed by the email;
                // RecipientsEmail.Child_Fetch uses this value as its SortedList key.
                if (m_emailAddressInfo == null) return new MultiValueSortItem(" ", m_email);
                return m_emailAddressInfo.CompanySort;
            }
        }

        public override string CompanyName
        {
            get 
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.CompanyName;
                return string.Empty;
            }
        }

        public Guid CompanyId
        {
            get 
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.CompanyId;
                return Guid.Empty;
            }
        }

        public Guid ContactId
        {
            get
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.ContactId;
                return Guid.Empty;
            }
        }

        public string Surname
        {
            get 
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.Surname;
                return string.Empty;
            }
        }

        public string FirstName
        {
            get 
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.FirstName;
                return string.Empty;
            }
        }

        public string FirstNameOrCompanyName
        {
            get
            {
                // The first name is used only for a contact address, and only when its trimmed
                // form is neither empty nor a lone dot. For example, FirstName " Ann " gives
                // "Ann", while "." or a company address gives CompanyName.
                if (ContactId.IsNotEmpty())
                {
                    var name = FirstName.Trim();
                    if ((name != string.Empty) && (name != ".")) return name;
                }
                return CompanyName;
             }
        }

        public static readonly PropertyInfo<string> SurnameFirstnameProperty = RP<string>(p => p.SurnameFirstName, StringsBiz.Contact);

        public string SurnameFirstName
        {
            get
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.SurnameFirstName;
                return string.Empty;
            }
        }

        public string FirstNameSurname
        {
            get
            {
                if (m_emailAddressInfo != null) return EmailAddressInfo.FirstNameSurname;
                return string.Empty;
            }
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);

        public string Description
        {
            get 
            {
                if (m_emailAddressInfo != null) return m_emailAddressInfo.Description;
                return string.Empty;
            }
        }

        public string DisplayName
        {
            get 
            {

                // Company addresses show the company name and contact addresses show the
                // surname-first name; typed-in addresses have an empty ContactId, so they show the
                // empty company name.
                if (ContactId.IsEmpty()) return CompanyName;
                return SurnameFirstName;
            }
        }

        public static readonly PropertyInfo<bool> IsWebPortalAccountProperty = RP<bool>(p => p.IsWebPortalAccount, StringsCtb.WebPortalAccount);

        public bool IsWebPortalAccount
        {
            get
            {
                if (m_emailAddressInfo != null) return m_emailAddressInfo.IsWebPortalAccount;
                return false;
            }
        }

        public static readonly PropertyInfo<string> IsWebPortalAccountDisplayProperty = RP<string>(p => p.IsWebPortalAccountDisplay, StringsCtb.WebPortalAccount);

        public string IsWebPortalAccountDisplay
        {
            // Renders the account flag as yes/no text for display columns.
            get { return IsWebPortalAccount.ToYesOrNo(); }
        }

        #endregion

        #region Client

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Adds email address validation for Email on top of the inherited rules.
            BusinessRules.AddRule(new ValidateEmailAddressRule(EmailProperty));
        }

        /// <summary>
        /// The data portal picks the Child_Create overload that matches the argument type.
        /// </summary>
        internal static RecipientEmail NewRecipientEmail(EmailAddressInfo emailAddressInfo)
        {
            return DataPortal.CreateChild<RecipientEmail>(emailAddressInfo);
        }

        internal static RecipientEmail NewRecipientEmail(string email)
        {
            return DataPortal.CreateChild<RecipientEmail>(email);
        }

        /// <summary>
        /// Handled by Child_Fetch(RecipientEmailDto) below.
        /// </summary>
        internal static RecipientEmail GetRecipientEmail(RecipientEmailDto dto)
        {
            return DataPortal.FetchChild<RecipientEmail>(dto);
        }

        #endregion

        #region Server

        private void Child_Create(EmailAddressInfo emailAddressInfo)
        {
            // Keeping the record links the recipient to it for SetData, and its email becomes the
            // editable address.
            m_emailAddressInfo = emailAddressInfo;
            m_email = emailAddressInfo.Email;

            base.Child_Create();
        }

        private void Child_Create(string email)
        {
            // Leaves the address record null, so EmailAddressId is Guid.Empty and the name and
            // company getters return empty values.
            m_email = email;

            base.Child_Create();
        }

        private void Child_Fetch(RecipientEmailDto dto)
        {
            // The base part receives the row id, the issue id and the receipts first.
            Child_Fetch(dto.Id, dto.OutIssueId, dto.OutTransmittalReceipts);
            // The dto derives from EmailAddressInfoDto, so the same object also supplies the
            // address record.
            m_emailAddressInfo = DataPortal.FetchChild<EmailAddressInfo>(dto);
            // Fields are written directly so the setters' new-only checks and cross-flag changes
            // do not alter stored values.
            m_emailToCcBcc = dto.EmailToCcBcc;
            m_email = dto.Email;
            m_isAdviceOnly = dto.IsAdviceOnly;
            m_isWebPortalRecipient = dto.IsWebPortalRecipient;
            // ToValue turns the nullable link id into a plain Guid; SetData converts it back with
            // ToNullable.
            m_webPortalLinkId = dto.WebPortalLinkId.ToValue();                       
        }

        protected override void Insert()
        {
            // Takes the managed EfDbContext for the configured connection string and hands the row
            // built by SetData to its batch processor as an insert; Update does the same as an
            // update.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                var cmd = new OutIssueRecipientEmail();
                SetData(cmd);
                dbContext.BatchProcessor.AppendInsertCommand(cmd);
            }
        }

        protected override void Update()
        {
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var dbContext = ctx.DbContext;
                var cmd = new OutIssueRecipientEmail();
                SetData(cmd);
                dbContext.BatchProcessor.AppendUpdateCommand(cmd);
            }
        }

        private void SetData(OutIssueRecipientEmail data)
        {
            // Id is the recipient row key held by the base class.
            data.OutIssueRecipientId = Id;
            // The row refers either to a company address or to a contact address, never both,
            // depending on whether the address record has a contact; a typed-in address (read back
            // with an empty address id) refers to neither.
            if (m_emailAddressInfo != null && !m_emailAddressInfo.Id.IsEmpty())
            {
                if (m_emailAddressInfo.ContactId.IsEmpty())
                {
                    data.CompanyId = m_emailAddressInfo.CompanyId;
                    data.CompanyEmailAddressId = m_emailAddressInfo.Id;
                }
                else
                {
                    data.ContactId = m_emailAddressInfo.ContactId;
                    data.ContactEmailAddressId = m_emailAddressInfo.Id;
                }
            }
            data.Email = m_email;
            // Stored as a byte; Child_Fetch reads it back from the dto as the enum.
            data.EmailToCcBcc = (byte)m_emailToCcBcc;
            data.IsAdviceOnly = m_isAdviceOnly;
            data.IsWebPortalRecipient = m_isWebPortalRecipient;
            data.WebPortalLinkId = m_webPortalLinkId.ToNullable();
        }

        #endregion

        #region IRecipient

        public override string ContactName
        {
            // The contact column shows DisplayName, so company addresses show their company name.
            get { return DisplayName; }
        }

        public override string AddressDescription
        {
            get
            {
                return Description;
            }
        }

        public override string Address
        {
            get { return Email; }
        }

        public override int DeliveryMethodSort
        {
            get
            {
                // To sorts first, then Cc, then Bcc; None gets Int32.MaxValue, so unselected
                // recipients sort after all others.
                switch (m_emailToCcBcc)
                {
                    case EmailToCcBcc.To:
                        return 0;
                    case EmailToCcBcc.Cc:
                        return 1;
                    case EmailToCcBcc.Bcc:
                        return 2;
                    default:
                        return Int32.MaxValue;
                }
            }
        }

        public override string DeliveryMethod
        {
            get 
            {
                return GetDeliveryMethod(m_emailToCcBcc, m_isAdviceOnly);
            }
        }

        public static string GetDeliveryMethod(EmailToCcBcc emailToCcBcc, bool isAdviceOnly)
        {
            // No delivery choice gives empty text. Otherwise the enum name is followed by the
            // lowercased full-issue or issue-advice label in parentheses; for example, Cc with
            // advice-only gives "Cc (" plus the lowercased advice label plus ")".
            if (emailToCcBcc == EmailToCcBcc.None) return string.Empty;

            var viewType = GetFullIssueOrIssueAdvice(isAdviceOnly);

            return emailToCcBcc.ToString() + " (" + viewType.ToLower() + ")";
        }

        public override string FullIssueOrIssueAdvice
        {
            get { return GetFullIssueOrIssueAdvice(m_isAdviceOnly);}
        }

        /// <summary>
        /// Static, so callers can label a choice without a recipient object.
        /// </summary>
        public static string GetFullIssueOrIssueAdvice(bool isAdviceOnly)
        {
            if (isAdviceOnly) return StringsCtb.IssueAdvice;
            return StringsCtb.FullIssue;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.RecipientEmail; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.RecipientsEmail; }
        }

        #endregion
    }

    /// <summary>
    /// Carries one fetched recipient row: the base supplies the address record fields, and these
    /// add the row id, issue id, delivery choice, flags, link id and receipts.
    /// </summary>
    [Serializable]
    internal class RecipientEmailDto : EmailAddressInfoDto
    {
        public Guid Id { get; set; }
        public Guid OutIssueId { get; set; }
        public EmailToCcBcc EmailToCcBcc { get; set; }
        public bool IsAdviceOnly { get; set; }
        public bool IsWebPortalRecipient { get; set; }
        public Guid? WebPortalLinkId { get; set; }
        public RalnoVel.TelriRex.DalEf.OutTransmittalReceipt[] OutTransmittalReceipts { get; set; }
    }
}
