/*
 * A recipient that receives an issue by post at a company address, optionally addressed to a
 * contact. It is created from a CompanyAddressInfo or fetched from an OutIssueRecipient row. On
 * fetch, the row's company-address child supplies company, contact and address data, which are
 * rebuilt into info objects through DTOs and the child data portal. The base class drives saving:
 * it calls Insert or Update, and both build an OutIssueRecipientCompanyAddress through SetData and
 * queue it on the shared batch processor. Most address getters read straight from the held address
 * info.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

namespace RalnoVel.TelriRex.Business
{
	[Serializable]
	public class RecipientCompanyAddress : RecipientBase<RecipientCompanyAddress>
	{
		public static readonly PropertyInfo<CompanyAddressInfo> CompanyAddressInfoProperty = RP<CompanyAddressInfo>(p => p.CompanyAddressInfo, StringsCtb.AddressInfo);
		public static readonly PropertyInfo<ContactInfo> ContactInfoProperty = RP<ContactInfo>(p => p.ContactInfo, StringsCtb.ContactInfo);
		public static readonly PropertyInfo<string> ConNoteNumberProperty = RP<string>(p => p.ConNoteNumber, StringsCtb.ConNoteNumber);
		public static readonly PropertyInfo<MultiValueSortItem> CompanyNameSortProperty = RP<MultiValueSortItem>(p => p.CompanyNameSort, StringsBiz.Company);
		public static readonly PropertyInfo<string> AddressDescriptionProperty = RP<string>(p => p.AddressDescription, StringsBiz.Description);
		public static readonly PropertyInfo<string> AddressProperty = RP<string>(p => p.Address, StringsBiz.Address);

		/// <summary>
		/// Set only on create or fetch; CompanyAddressInfo has no setter, so the address cannot be
		/// swapped on an existing recipient.
		/// </summary>
		private CompanyAddressInfo m_addressInfo;
		private ContactInfo m_contactInfo;
		private string m_conNoteNumber = string.Empty;

		/// <summary>
		/// Excluded from undo snapshots because it is a cache derived from the address info rather
		/// than edited state.
		/// </summary>
		[NotUndoable]
		private MultiValueSortItem m_sortValue = null;

		public CompanyAddressInfo CompanyAddressInfo
		{
			get { return GetProperty(CompanyAddressInfoProperty, m_addressInfo); }
		}

		public ContactInfo ContactInfo
		{
			get { return GetProperty(ContactInfoProperty, m_contactInfo); }
			set { SetProperty(ContactInfoProperty, ref m_contactInfo, value); }
		}

		/// <summary>
		/// CSLA picks up this attribute as a validation rule, so a longer value marks the object
		/// invalid rather than being cut.
		/// </summary>
		[System.ComponentModel.DataAnnotations.StringLength(30)]
		public string ConNoteNumber
		{
			get { return GetProperty(ConNoteNumberProperty, m_conNoteNumber); }
			set { SetProperty(ConNoteNumberProperty, ref m_conNoteNumber, value); }
		}

		public MultiValueSortItem CompanyNameSort
		{
			get
			{
				// Built on first read and reused, pairing company name with address description so
				// recipients at one company sort by address.
				if (m_sortValue == null)
					m_sortValue = new MultiValueSortItem(CompanyName, AddressDescription);

				return m_sortValue;
			}
		}

		/// <summary>
		/// These members assume the address info is set, which happens on both create and fetch;
		/// otherwise they throw.
		/// </summary>
		public override string CompanyName
		{
			get { return m_addressInfo.CompanyName; }
		}

		public System.Guid CompanyId => m_addressInfo.CompanyId;
		public Guid AddressId => m_addressInfo.Id;
		public override string AddressDescription => m_addressInfo.Description;
		public string Line1 => m_addressInfo.Line1;
		public string Line2 => m_addressInfo.Line2;
		public string Line3 => m_addressInfo.Line3;
		public string Locality => m_addressInfo.Locality;
		public string State => m_addressInfo.State;
		public string PostCode => m_addressInfo.PostCode;
		public string CountryCode => m_addressInfo.CountryCode;

		public override string Address
		{
			get { return m_addressInfo.Display; }
		}

		/// <summary>
		/// Null when no contact is linked, unlike the name properties below.
		/// </summary>
		public Guid? ContactId => m_contactInfo?.Id;

		/// <summary>
		/// With no contact, the contact name properties return empty strings rather than null.
		/// </summary>
		public string ContactSurname => m_contactInfo != null ? m_contactInfo.Surname : string.Empty;
		public string ContactFirstName => m_contactInfo != null ? m_contactInfo.FirstName : string.Empty;
		public string ContactSurnameFirstName => m_contactInfo != null ? m_contactInfo.SurnameFirstName : string.Empty;
		public string ContactFirstNameSurname => m_contactInfo != null ? m_contactInfo.FirstNameSurname : string.Empty;

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		internal static RecipientCompanyAddress NewRecipientCompanyAddress(CompanyAddressInfo companyAddressInfo)
		{
			// CreateChild routes to the Child_Create overload below that takes the address info.
			return DataPortal.CreateChild<RecipientCompanyAddress>(companyAddressInfo);
		}

		internal static RecipientCompanyAddress GetRecipientCompanyAddress(DalEf.OutIssueRecipient data)
		{
			// FetchChild runs the base Child_Fetch, which loads the Id, the issue Id and the
			// receipts and then calls Fetch below.
			return DataPortal.FetchChild<RecipientCompanyAddress>(data);
		}

		private void Child_Create(CompanyAddressInfo companyAddressInfo)
		{
			// Called first so the new Id exists and the rules are checked before the address is
			// attached.
			base.Child_Create();
			m_addressInfo = companyAddressInfo;
		}

		protected override void Fetch(DalEf.OutIssueRecipient outIssueRecipient)
		{
			// Assumes the company-address child and its company, address and CompanyAddress
			// navigations were loaded with the row; a missing one throws here.
			DalEf.OutIssueRecipientCompanyAddress companyAddressData = outIssueRecipient.OutIssueRecipientCompanyAddress;
			DalEf.Company company = companyAddressData.Company;
			DalEf.Contact contact = companyAddressData.Contact;
			DalEf.Address address = companyAddressData.CompanyAddress.Address;
			
			ContactInfoDto contactDto;
			// The contact is optional, and the contact info stays null when no contact is linked.
			if (contact != null)
			{
				// Fields the row does not supply (tags, notes, operator flag) get fixed defaults.
				contactDto = new ContactInfoDto
				{
					Id = contact.Id,
					Category = contact.Category,
					Surname = contact.Surname,
					FirstName = contact.FirstName,
					Department = contact.Department,
					JobTitle = contact.JobTitle,
					FolderType = (FolderTypeAF)contact.FolderType,
					Folder = contact.Folder,
					Tags = string.Empty,
					Notes = string.Empty,
					IsOperator = false,
					IsArchived = contact.IsArchived
				};
				m_contactInfo = DataPortal.FetchChild<ContactInfo>(contactDto);
			}

			var addressInfoDto = new CompanyAddressInfoDto
			{
				Id = address.Id,
				CompanyId = company.Id,
				CompanyName = company.Name,
				Description = address.Description,
				Line1 = address.Line1,
				Line2 = address.Line2,
				Line3 = address.Line3,
				Locality = address.Locality,
				State = address.State,
				PostCode = address.PostCode,
				CountryCode = address.CountryCode
			};

			m_addressInfo = DataPortal.FetchChild<CompanyAddressInfo>(addressInfoDto);

			m_conNoteNumber = companyAddressData.ConNoteNumber;
		}

		protected override void Insert()
		{
			// The base Child_Insert calls this after queuing the recipient row, so the subtype row
			// lands in the same batch behind the row it references.
			using (var db = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = new DalEf.OutIssueRecipientCompanyAddress();
				SetData(data);
				db.DbContext.BatchProcessor.AppendInsertCommand(data);
			}
		}

		protected override void Update()
		{
			// Only this recipient's own fields are checked; receipts are saved separately by the
			// base class.
			if (!IsSelfDirty)
				return;

			using (var db = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
			{
				var data = new DalEf.OutIssueRecipientCompanyAddress();
				SetData(data);
				// The whole row is rebuilt from current fields and sent as an update, not only the
				// changed columns.
				db.DbContext.BatchProcessor.AppendUpdateCommand(data);
			}
		}

		private void SetData(DalEf.OutIssueRecipientCompanyAddress data)
		{
			// The recipient Id doubles as the key of this subtype row, linking it to the base
			// recipient row.
			data.OutIssueRecipientId = Id;
			data.CompanyId = m_addressInfo.CompanyId;
			data.AddressId = m_addressInfo.Id;
			data.ConNoteNumber = m_conNoteNumber;
			// With no contact, ContactId is left at the default for the new data object.
			if (m_contactInfo != null)
				data.ContactId = m_contactInfo.Id;
		}

		public override int DeliveryMethodSort
		{
			// Zero places postal delivery first when recipients are sorted by delivery method.
			get { return 0; }
		}

		public override string DeliveryMethod
		{
			get { return StringsCtb.Postal; }
		}

		public override string ContactName
		{
			// Surname-first form, so it is an empty string when no contact is set.
			get { return ContactSurnameFirstName; }
		}

		protected override string FriendlyNameSingular
		{
			get { return StringsCtb.RecipientCompanyAddress; }
		}

		protected override string FriendlyNamePlural
		{
			get { return StringsCtb.RecipientCompanyAddresses; }
		}
	}
}
