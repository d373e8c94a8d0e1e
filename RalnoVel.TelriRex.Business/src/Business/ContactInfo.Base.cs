/*
 * Builds and refreshes read-only contact summaries: names, department, job title, folder, tags,
 * notes, archive and operator flags, the first e-mail address, the first two phone numbers and the
 * company names. ContactInfoDto.Load turns an EF contact query into DTOs. It runs one query for
 * contacts joined to notes and operators, and separate queries for companies, e-mails and phones
 * grouped by contact id. Fetch then copies a DTO into the object. OnContactSaved refreshes an
 * existing summary from a saved editable contact instead of fetching again. Both paths build
 * SurnameSort before calling SetCategory, because SetCategory reads it.
 */
using RalnoVel.TelriRex.DalEf;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.Data.Ef;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// T is the concrete summary type itself, so the static RP registrations and the base-class
	/// members are typed to that subclass.
	/// </summary>
	[Serializable]
	public abstract class ContactInfoBase<T> : SelectableCategoryReadOnlyBase<T>, IContactInfo
		where T : ContactInfoBase<T>
	{
		#region Properties
		/// <summary>
		/// Each registration pairs a property with its display label. The labels come from the
		/// shared string resources.
		/// </summary>
		public static readonly PropertyInfo<string> SurnameProperty = RP<string>(p => p.Surname, Dravidor.Business.StringsBiz.Surname);
		public static readonly PropertyInfo<MultiValueSortItem> SurnameSortProperty = RP<MultiValueSortItem>(p => p.SurnameSort, Dravidor.Business.StringsBiz.Surname);
		public static readonly PropertyInfo<string> FirstNameProperty = RP<string>(p => p.FirstName, Dravidor.Business.StringsBiz.FirstName);
		public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, Dravidor.Business.StringsBiz.Folder);
		public static readonly PropertyInfo<string> FolderPathProperty = RP<string>(p => p.FolderPath, Dravidor.Business.StringsBiz.Folder);
		public static readonly PropertyInfo<TagsValueItem> TagsProperty = RP<TagsValueItem>(p => p.Tags, Dravidor.Business.StringsBiz.Tags);
		public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, Dravidor.Business.StringsBiz.Notes);
		public static readonly PropertyInfo<bool> IsArchivedProperty = RP<bool>(p => p.IsArchived, Dravidor.Business.StringsBiz.Archived);
		public static readonly PropertyInfo<bool> IsOperatorProperty = RP<bool>(p => p.IsOperator, StringsCtb.Operator);
		public static readonly PropertyInfo<string> EmailAddressProperty = RP<string>(p => p.EmailAddress, Dravidor.Business.StringsBiz.EmailAddress);
		public static readonly PropertyInfo<string> PhoneNumberDescriptionProperty = RP<string>(p => p.PhoneNumberDescription, StringsCtb.PhoneNumberDescription);
		public static readonly PropertyInfo<string> PhoneNumberProperty = RP<string>(p => p.PhoneNumber, Dravidor.Business.StringsBiz.PhoneNumber);
		/// <summary>
		/// The second phone pair reuses the first pair's labels with " 2" appended, for example
		/// "Phone number 2".
		/// </summary>
		public static readonly PropertyInfo<string> PhoneNumberDescription2Property = RP<string>(p => p.PhoneNumberDescription2, StringsCtb.PhoneNumberDescription + " 2");
		public static readonly PropertyInfo<string> PhoneNumber2Property = RP<string>(p => p.PhoneNumber2, Dravidor.Business.StringsBiz.PhoneNumber + " 2");
		public static readonly PropertyInfo<string> DepartmentProperty = RP<string>(p => p.Department, Dravidor.Business.StringsBiz.Department);
		public static readonly PropertyInfo<string> JobTitleProperty = RP<string>(p => p.JobTitle, Dravidor.Business.StringsBiz.JobTitle);

		public static readonly PropertyInfo<TagsValueItem> CompaniesProperty = RP<TagsValueItem>(p => p.Companies, Dravidor.Business.StringsBiz.Companies);

		/// <summary>
		/// These setters are private, so values change only through Fetch and OnContactSaved.
		/// </summary>
		public string Surname { get; private set; }
		public MultiValueSortItem SurnameSort { get; private set; }
		public string FirstName { get; private set; }
		public string Department { get; private set; }
		public string JobTitle { get; private set; }
		public FolderTypeAF FolderType { get; private set; }
		public string Folder { get; private set; }
		public string FolderPath { get; private set; }
		public TagsValueItem Tags { get; private set; }
		public string Notes { get; private set; }
		public bool IsArchived { get; private set; }
		public bool IsOperator { get; private set; }
		public string EmailAddress { get; private set; }
		public string PhoneNumberDescription { get; private set; }
		public string PhoneNumber { get; private set; }
		public string PhoneNumberDescription2 { get; private set; }
		public string PhoneNumber2 { get; private set; }
		public TagsValueItem Companies { get; private set; }

		/// <summary>
		/// Name formatting is delegated to the editable contact's static helpers, so summaries and
		/// editable contacts show names the same way.
		/// </summary>
		public string SurnameFirstName { get { return ContactBase<Contact>.FormatSurnameFirstName(this.Surname, this.FirstName); } }
		public string FirstNameSurname { get { return ContactBase<Contact>.FormatFirstNameSurname(this.FirstName, this.Surname); } }

		/// <summary>
		/// SetCategory passes SurnameSort to the base, so SurnameSort must already be built when it
		/// is called. Fetch and OnContactSaved both call it last.
		/// </summary>
		protected virtual void SetCategory(string category)
		{
			base.SetCategoryProperties(category, SurnameSort);
		}
		#endregion

		#region IsNew
		/// <summary>
		/// The only assignment in this code is in OnContactSaved, which sets it to false.
		/// </summary>
		public bool IsNew { get; private set; }
		#endregion

		#region Methods
		/// <summary>
		/// Copies the current state of a saved editable contact into this summary. An entry can
		/// then show its edits without a new fetch.
		/// </summary>
		public virtual void OnContactSaved(IContactBase contact)
		{
			this.IsNew = false;
			this.Id = contact.Id;
			this.Surname = contact.Surname;
			this.FirstName = contact.FirstName;
			this.Department = contact.Department;
			this.JobTitle = contact.JobTitle;
			// Here Folder is the folder's combined site/folder name and FolderPath is copied as
			// given. Fetch, by contrast, takes the folder text from the DTO and derives the path
			// itself.
			this.FolderType = contact.Folder.FolderTypeAF;
			this.Folder = contact.Folder.SiteFolderNameSLASHFolder;
			this.FolderPath = contact.FolderPath;
			this.Tags = contact.TagsNotes.Tags;
			this.Notes = contact.TagsNotes.Notes;
			this.IsArchived = contact.IsArchived;
			// Operator status comes from the runtime type of the saved contact, where Load tests
			// for a matching Operators row.
			this.IsOperator = (contact is Operator);
			this.SurnameSort = new MultiValueSortItem(this.Surname, this.FirstName);
			this.SetCategory(contact.Category);
			// With no phone entries, the previous phone values stay as they were instead of
			// being cleared. Fetch, by contrast, resets them to empty strings.
			if (contact.EmailAddresses.Count > 0)
			{
				// The entry first in sort order is used, the same choice Load makes by ordering on
				// SortOrder.
				var sortedEmails = contact.EmailAddresses.GetSortedItems();
				this.EmailAddress = sortedEmails[0].Email;
			}
			else this.EmailAddress = String.Empty;
			if (contact.PhoneNumbers.Count > 0)
			{
				var sortedPhones = contact.PhoneNumbers.GetSortedItems();
				this.PhoneNumberDescription = sortedPhones[0].Description;
				this.PhoneNumber = sortedPhones[0].Display;
				// The second phone pair is set only when a second phone exists. With one phone,
				// it is cleared to empty strings.
				if (sortedPhones.Count > 1)
				{
					this.PhoneNumberDescription2 = sortedPhones[1].Description;
					this.PhoneNumber2 = sortedPhones[1].Display;
				}
				else
				{
					this.PhoneNumberDescription2 = String.Empty;
					this.PhoneNumber2 = String.Empty;
				}
			}
			if (contact.Companies.Count > 0)
			{
				// Company names are sorted alphabetically, as Load does. The string array converts
				// to TagsValueItem on assignment.
				string[] companies = contact.Companies.OrderBy(c => c.Name).Select(c => c.Name).ToArray();
				this.Companies = companies;
			}
		}
		#endregion

		#region Data Access
		/// <summary>
		/// RunLocal keeps this root fetch in the calling process instead of sending it through a
		/// remote data portal.
		/// </summary>
		[RunLocal]
		private void DataPortal_Fetch(ContactInfoDto dto)
		{
			Fetch(dto);
		}

		private void Child_Fetch(ContactInfoDto dto)
		{
			Fetch(dto);
		}

		/// <summary>
		/// Virtual so a derived summary can read extra DTO fields. An override should still call
		/// this method, since it sets the category.
		/// </summary>
		protected virtual void Fetch(ContactInfoDto dto)
		{
			this.Id = dto.Id;
			this.Surname = dto.Surname;
			this.FirstName = dto.FirstName;
			this.Department = dto.Department;
			this.JobTitle = dto.JobTitle;
			this.FolderType = dto.FolderType;
			this.Folder = dto.Folder;
			// The path is derived from the folder type and the folder text, not read from the DTO.
			this.FolderPath = dto.FolderType.GetPath(this.Folder);
			this.Tags = dto.Tags;
			this.Notes = dto.Notes;
			this.IsArchived = dto.IsArchived;
			this.IsOperator = dto.IsOperator;

			this.SurnameSort = new MultiValueSortItem(this.Surname, this.FirstName);
			// A missing e-mail becomes an empty string, so EmailAddress is never null after Fetch.
			if (dto.EmailAddressDto != null) this.EmailAddress = dto.EmailAddressDto.Email; else this.EmailAddress = String.Empty;
			if (dto.PhoneNumberDto != null)
			{
				this.PhoneNumberDescription = dto.PhoneNumberDto.Description;
				this.PhoneNumber = dto.PhoneNumberDto.Display;
			}
			else
			{
				this.PhoneNumberDescription = String.Empty;
				this.PhoneNumber = String.Empty;
			}
			if (dto.PhoneNumberDto2 != null)
			{
				this.PhoneNumberDescription2 = dto.PhoneNumberDto2.Description;
				this.PhoneNumber2 = dto.PhoneNumberDto2.Display;
			}
			else
			{
				this.PhoneNumberDescription2 = String.Empty;
				this.PhoneNumber2 = String.Empty;
			}
			// A null company list becomes an empty TagsValueItem rather than null.
			if (dto.Companies != null) this.Companies = dto.Companies; else this.Companies = (TagsValueItem)new string[0];
			this.SetCategory(dto.Category);
		}
		#endregion
	}

	/// <summary>
	/// Flat data-access record that Load fills and Fetch consumes.
	/// </summary>
	[Serializable]
	public class ContactInfoDto
	{
		public Guid Id { get; set; }
		public string Category { get; set; }
		public string Surname { get; set; }
		public string FirstName { get; set; }
		public string Department { get; set; }
		public string JobTitle { get; set; }
		public FolderTypeAF FolderType { get; set; }
		public string Folder { get; set; }
		public string Tags { get; set; }
		public string Notes { get; set; }
		public bool IsArchived { get; set; }
		public bool IsOperator { get; set; }
		public EmailAddressDto EmailAddressDto { get; set; }
		public PhoneNumberDto PhoneNumberDto { get; set; }
		public PhoneNumberDto PhoneNumberDto2 { get; set; }
		public string[] Companies { get; set; }

		/// <summary>
		/// The given contacts by surname and first name, with their notes and companies, and their
		/// first e-mail address and first two phone numbers (by sort order) when asked for.
		/// </summary>
		internal static List<T> Load<T>(RalnoVel.TelriRex.DalEf.EfDbContext ctx, IQueryable<RalnoVel.TelriRex.DalEf.Contact> contacts, bool includeEmailAndPhoneNumbers = true)
			where T : ContactInfoDto, new()
		{
			var rows = (from c in contacts
						join n in ctx.ContactNotes on c.Id equals n.Id into ns
						from n in ns.DefaultIfEmpty()
						join o in ctx.Operators on c.Id equals o.Id into os
						from o in os.DefaultIfEmpty()
						orderby c.Surname, c.FirstName
						select new { c, n.Tags, n.Notes, IsOperator = o != null }).ToArray();
			var companies = (from x in ctx.CompanyContacts
							 join c in contacts on x.ContactId equals c.Id
							 select new { x.ContactId, x.Company.Name }).ToArray()
							.ToLookup(x => x.ContactId, x => x.Name);
			ILookup<Guid, EmailAddressDto> emails = null;
			ILookup<Guid, PhoneNumberDto> phones = null;
			if (includeEmailAndPhoneNumbers)
			{
				// The rows are ordered by SortOrder before ToLookup, and a lookup keeps source
				// order within each key. FirstOrDefault below therefore takes the lowest sort
				// order.
				emails = (from x in ctx.ContactEmailAddresses
						  join c in contacts on x.ContactId equals c.Id
						  orderby x.EmailAddress.SortOrder
						  select new { x.ContactId, x.EmailAddress.Description, x.EmailAddress.Email }).ToArray()
						 .ToLookup(x => x.ContactId, x => new EmailAddressDto(x.Description, x.Email));
				// The phone rows use the same ordering, so Take(2) yields the two lowest sort
				// orders. For example, sort orders 3, 1, 2 give phone 1 and phone 2.
				phones = (from x in ctx.ContactPhoneNumbers
						  join c in contacts on x.ContactId equals c.Id
						  orderby x.PhoneNumber.SortOrder
						  select new { x.ContactId, p = x.PhoneNumber }).ToArray()
						 .ToLookup(x => x.ContactId, x => new PhoneNumberDto(x.p.Description, x.p.CountryCode, x.p.AreaCode, x.p.Number, x.p.Extension));
			}

			var dtos = new List<T>();
			foreach (var r in rows)
			{
				// r holds the contact, the note's Tags and Notes, and IsOperator. Tags and Notes
				// are null when the left join found no ContactNotes row. IsOperator is true when
				// an Operators row has the contact's Id.
				var c = r.c;
				// Indexing a lookup with a contact that has no companies gives an empty sequence,
				// so Companies is an empty array, never null.
				var dto = new T
				{
					Id = c.Id,
					Category = c.Category,
					Surname = c.Surname,
					FirstName = c.FirstName,
					Department = c.Department,
					JobTitle = c.JobTitle,
					FolderType = (FolderTypeAF)c.FolderType,
					Folder = c.Folder,
					Tags = r.Tags ?? string.Empty,
					Notes = r.Notes ?? string.Empty,
					IsArchived = c.IsArchived,
					IsOperator = r.IsOperator,
					Companies = companies[c.Id].OrderBy(name => name).ToArray()
				};
				// When e-mails and phones are not requested, both lookups stay null and are not
				// read. The DTO fields stay null, and Fetch turns them into empty strings.
				if (includeEmailAndPhoneNumbers)
				{
					dto.EmailAddressDto = emails[c.Id].FirstOrDefault();
					var contactPhones = phones[c.Id].Take(2).ToArray();
					dto.PhoneNumberDto = contactPhones.FirstOrDefault();
					// With only one phone, Skip(1) is empty and PhoneNumberDto2 stays null.
					dto.PhoneNumberDto2 = contactPhones.Skip(1).FirstOrDefault();
				}
				dtos.Add(dto);
			}
			return dtos;
		}
	}
}
