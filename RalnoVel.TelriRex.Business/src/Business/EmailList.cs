/*
 * Loads a read-only list of e-mails, either one box's e-mails or those matching a search option in
 * the boxes the user may view, and gives each e-mail its box's owner text on request. Both fetches
 * narrow an Entity Framework query and then pass it to one shared Fetch. That method reads the
 * rows in date order and loads their recipients and attachments in bulk. It then builds an
 * EmailInfoDto per row for the EmailInfo child fetch. Owner data is not part of the fetch: callers
 * run LoadOwnerData afterwards, which collects the box ids and resolves them with one command.
 */
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DocumentManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EfDbContext = RalnoVel.TelriRex.DalEf.EfDbContext;

#nullable disable // Handle all uninitialized fields

namespace RalnoVel.TelriRex.Business {

	/// <summary>
	/// Locked as read-only except while Fetch adds items.
	/// </summary>
	[Serializable]
	public class EmailList
		: SelectableCategoryReadOnlyListBase<EmailList, EmailInfo> {

		#region Data Access

		/// <summary>
		/// Picks the DataPortal_Fetch(Criteria) overload: one box, with or without its archived
		/// e-mails.
		/// </summary>
		[Serializable]
		private class Criteria : CriteriaBase<Criteria> {

			public Guid EmailBoxId { get; private set; }

			public bool IncludeArchived { get; private set; }

			public Criteria(Guid emailBoxId, bool includeArchived) {
				EmailBoxId = emailBoxId;
				IncludeArchived = includeArchived;
			}

		}

		[Serializable]
		private class CriteriaSearch : CriteriaBase<Criteria> {

			public string SearchText { get; private set; }

			public CriteriaSearch(string searchText) {
				SearchText = searchText;
			}

		}

		/// <summary>
		/// Recipient rows loaded in bulk by Fetch and grouped by EmailId into display strings.
		/// </summary>
		private class EmailRecipientDto {

			public Guid EmailId { get; set; }

			public string Name { get; set; }

			public string Address { get; set; }

		}

		/// <summary>
		/// Attachment rows loaded in bulk by Fetch and grouped by EmailId.
		/// </summary>
		private class EmailAttachmentDto {

			public Guid EmailId { get; set; }

			public string FileName { get; set; }

		}

		#endregion

		#region Factory Methods

		// This method returns the email with the file name passed as an argument.
		// If the email with the specified file name does not exist, then this method
		// will return null.
		//
		public EmailInfo GetEmailInfo(string fileName) {

			// A linear scan that compares only the file-name part of FilePath, ignoring case in
			// the current culture, and returns the first match.
			foreach (EmailInfo email in this) {
				string p = System.IO.Path.GetFileName(email.FilePath);
				if (p.Equals(fileName, StringComparison.CurrentCultureIgnoreCase)) {
					return email;
				}
			}

			return null;

		}

		// This method returns true if the email with the file name passed as 
		// an argument already exists in the email box.
		//
		public bool Contains(string fileName) {
			// The cast to object makes this a plain reference test against null, whatever
			// operators EmailInfo may define.
			return (object)GetEmailInfo(fileName) != null;
		}

		#region Get List by Email Box

		public static EmailList GetList(Guid emailBoxId, bool includeArchived = false) {
			var criteria = new Criteria(emailBoxId, includeArchived);
			// The data portal routes the Criteria to DataPortal_Fetch(Criteria).
			return DataPortal.Fetch<EmailList>(criteria);
		}

		public static async Task<EmailList> GetListAsync(Guid emailBoxId, bool includeArchived = false) {
			var criteria = new Criteria(emailBoxId, includeArchived);
			return await DataPortal.FetchAsync<EmailList>(criteria);
		}

		public static EmailList GetList(EmailSearchOption searchOption) {
			// The data portal routes the option to DataPortal_Fetch(EmailSearchOption).
			return DataPortal.Fetch<EmailList>(searchOption);
		}

		public static async Task<EmailList> GetListAsync(EmailSearchOption searchOption) {
			return await DataPortal.FetchAsync<EmailList>(searchOption);
		}

		#endregion

		#endregion

		#region Data Portal

		#region Load Owner Data

		/// <summary>
		/// Run after a fetch, because the fetch leaves owner data unset; it makes one command call
		/// for all boxes rather than one call per e-mail.
		/// </summary>
		public void LoadOwnerData() {

			var ids = GetEmailBoxIds();
			var dictionary = GetOwnerDatas(ids);
			LoadOwnerData(dictionary);
		}

		public async Task LoadOwnerDataAsync() {

			var emailBoxIds = GetEmailBoxIds();
			var dictionary = await GetOwnerDatasAsync(emailBoxIds);
			LoadOwnerData(dictionary);
		}

		/// <summary>
		/// E-mails whose box id has no entry in the dictionary keep their current owner data.
		/// </summary>
		private void LoadOwnerData(Dictionary<Guid, EmailBoxOwnerDto> dictionary) {

			foreach (var item in this) {
				if (dictionary.TryGetValue(item.EmailBoxId, out var ownerInfo))
					item.LoadOwnerData(ownerInfo);
			}
		}

		/// <summary>
		/// Adds the box id of each e-mail to the collector and returns the collector's contents as
		/// an array.
		/// </summary>
		private Guid[] GetEmailBoxIds() {

			var hs = new System.Collections.GuidCollector();
			foreach (var item in this) {
				hs.Add(item.EmailBoxId);
			}

			return hs.ToArray();
		}

		#region Command GetOwnerDtos

		private static Dictionary<Guid, EmailBoxOwnerDto> GetOwnerDatas(Guid[] emailBoxIds) {
			return CommandGetOwnerDtos.Execute(emailBoxIds);
		}

		private static async Task<Dictionary<Guid, EmailBoxOwnerDto>> GetOwnerDatasAsync(Guid[] emailBoxIds) {
			return await CommandGetOwnerDtos.ExecuteAsync(emailBoxIds);
		}

		/// <summary>
		/// Reads owner data for a set of boxes through the data portal; Execute and ExecuteAsync
		/// return the Result of the command the portal hands back, since that instance is the one
		/// DataPortal_Execute filled.
		/// </summary>
		[Serializable]
		private class CommandGetOwnerDtos : CslaCommandBase<CommandGetOwnerDtos> {

			public Guid[] EmailBoxIds { get; private set; }

			public Dictionary<Guid, EmailBoxOwnerDto> Result { get; private set; }

			public static Dictionary<Guid, EmailBoxOwnerDto> Execute(Guid[] emailBoxIds) {
				var cmd = new CommandGetOwnerDtos(emailBoxIds);
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public static async Task<Dictionary<Guid, EmailBoxOwnerDto>> ExecuteAsync(Guid[] emailBoxIds) {
				var cmd = new CommandGetOwnerDtos(emailBoxIds);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}

			public CommandGetOwnerDtos() {
			}

			private CommandGetOwnerDtos(Guid[] emailBoxIds) {
				Create(emailBoxIds);
			}

			private void Create(Guid[] emailBoxIds) {
				EmailBoxIds = emailBoxIds;
			}

			/// <summary>
			/// Each box's owner and name; Owner is the text the box shows for its owner (the
			/// project number and name, the company, the contact, or a general box's own owner).
			/// </summary>
			protected override void DataPortal_Execute() {
				Result = new Dictionary<Guid, EmailBoxOwnerDto>();
				using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {
					// The ids are queried in the chunks the splitter yields, and each chunk's
					// results are merged into Result.
					foreach (var ids in GuidArraySplitter.SplitIfGT2000(EmailBoxIds)) {
						var dtos = ctx.EmailBoxes.Where(b => ids.Contains(b.Id)).Select(b => new EmailBoxOwnerDto {
							Id = b.Id,
							ProjectId = b.ProjectId,
							CompanyId = b.CompanyId,
							ContactId = b.ContactId,
							ProjectNumber = b.Project.ProjectBase.Number,
							ProjectName = b.Project.ProjectBase.Name,
							ProjectInternalName = b.Project.ProjectBase.InternalName,
							IsProjectArchived = b.Project != null && b.Project.ProjectBase.IsArchived,
							CompanyName = b.Company.Name,
							ContactSurname = b.Contact.Surname,
							ContactFirstName = b.Contact.FirstName,
							Owner = b.Owner,
							Name = b.Name,
						}).ToArray();
						// The box's stored Owner is replaced by a derived text, with a project
						// taking precedence over a company and a company over a contact; a box
						// with none of the three keeps its stored Owner.
						foreach (var dto in dtos) {
							if (dto.ProjectId.HasValue)
								dto.Owner = ProjectBase.GetNumberAndName(false, dto.ProjectNumber, dto.ProjectName, dto.ProjectInternalName);
							else if (dto.CompanyId.HasValue)
								dto.Owner = dto.CompanyName;
							else if (dto.ContactId.HasValue)
								dto.Owner = ContactBase<Contact>.FormatSurnameFirstName(dto.ContactSurname, dto.ContactFirstName);
							// Writing through the indexer means that a repeated id overwrites the
							// earlier entry instead of throwing.
							Result[dto.Id] = dto;
						}
					}
				}
			}
		}
		#endregion

		#region Fetch

		/// <summary>
		/// The e-mails of one box, without the archived ones unless they are asked for.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria) {
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {
				// The criteria values are copied into locals, so the query expression captures
				// plain values rather than the criteria object.
				Guid emailBoxId = criteria.EmailBoxId;
				bool includeArchived = criteria.IncludeArchived;
				Fetch(ctx, ctx.Emails.Where(e => e.EmailBoxId == emailBoxId && (includeArchived || !e.IsArchived)));
			}
		}

		/// <summary>
		/// The e-mails that match the search option, in the boxes the operator may view (only the
		/// selected boxes when the option says so).
		/// </summary>
		private void DataPortal_Fetch(EmailSearchOption searchOption) {
			using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString)) {
				var boxes = ctx.EmailBoxes.AsQueryable();
				if (searchOption.SearchSelectedEmailBoxesOnly) {
					// A null selection becomes an empty array, which matches no box and so yields
					// an empty list.
					var selected = searchOption.SelectedEmailBoxIds ?? new Guid[0];
					boxes = boxes.Where(b => selected.Contains(b.Id));
				}
				var boxIds = boxes.Select(b => b.Id).ToArray();
				// Reads the role grants for the candidate boxes; the authorisations dictionary
				// then decides per box id whether the current user may view it.
				var grants = ctx.EmailBoxAuthorisations.Where(a => boxIds.Contains(a.EmailBoxId)).Select(a => new RecordAuthorisation {
					RecordId = a.EmailBoxId,
					RoleId = a.Authorisation.RoleId,
					CanView = a.Authorisation.CanView,
					CanCreate = a.Authorisation.CanCreate,
					CanDelete = a.Authorisation.CanDelete,
				}).ToArray();
				var authorisations = new RecordAuthorisationsDictionary(grants);
				var viewable = boxIds.Where(authorisations.CanView).ToArray();

				var emails = ctx.Emails.Where(e => viewable.Contains(e.EmailBoxId));
				// Unless the option asks for all e-mails, the predicate built from the option
				// narrows the e-mails of the viewable boxes.
				if (!searchOption.IncludeAllEmails)
					emails = emails.Where(SearchOptionFilter.GetPredicate<DalEf.Email>(searchOption));
				Fetch(ctx, emails);
			}
		}

		private void Fetch(EfDbContext ctx, IQueryable<DalEf.Email> query) {
			// List-changed events are suppressed and the read-only lock is lifted so that Add
			// works during loading; both are restored at the end.
			RaiseListChangedEvents = false;
			IsReadOnly = false;

			// Rows come oldest first. The byte? casts let a box without a project, company or
			// contact yield null folder types instead of failing; these are mapped to zero below.
			var rows = query.OrderBy(e => e.DateReceived).Select(e => new {
				Email = e,
				EmailBoxFolderType = e.EmailBox.FolderType,
				EmailBoxFolder = e.EmailBox.Folder,
				ProjectFolderType = (byte?)e.EmailBox.Project.ProjectBase.FolderType,
				ProjectFolder = e.EmailBox.Project.ProjectBase.Folder,
				CompanyFolderType = (byte?)e.EmailBox.Company.FolderType,
				CompanyFolder = e.EmailBox.Company.Folder,
				ContactFolderType = (byte?)e.EmailBox.Contact.FolderType,
				ContactFolder = e.EmailBox.Contact.Folder,
			}).ToArray();

			var recipients = new List<EmailRecipientDto>();
			var attachments = new List<EmailAttachmentDto>();
			// Recipients and attachments are read in chunks of e-mail ids rather than with one
			// query per e-mail; recipients come in ToCcBcc order and attachments in file-name
			// order.
			foreach (var ids in GuidArraySplitter.SplitIfGT2000(rows.Select(r => r.Email.Id))) {
				recipients.AddRange(ctx.EmailRecipients.Where(r => ids.Contains(r.EmailId)).OrderBy(r => r.ToCcBcc)
					.Select(r => new EmailRecipientDto { EmailId = r.EmailId, Name = r.Name, Address = r.Address }).ToArray());
				attachments.AddRange(ctx.EmailAttachments.Where(a => ids.Contains(a.EmailId)).OrderBy(a => a.FileName)
					.Select(a => new EmailAttachmentDto { EmailId = a.EmailId, FileName = a.FileName }).ToArray());
			}
			// A recipient with an empty Name is shown by its Address.
			var recipientsByEmail = recipients.ToLookup(r => r.EmailId, r => string.IsNullOrEmpty(r.Name) ? r.Address : r.Name);
			var attachmentsByEmail = attachments.ToLookup(a => a.EmailId, a => a.FileName);

			foreach (var r in rows) {
				var e = r.Email;
				// A lookup returns an empty sequence for a missing key, so an e-mail without
				// recipients or attachments gets empty arrays, not null.
				Add(DataPortal.FetchChild<EmailInfo>(new EmailInfoDto {
					Id = e.Id,
					EmailBoxId = e.EmailBoxId,
					EmailBoxFolderType = (FolderTypeARF)r.EmailBoxFolderType,
					EmailBoxFolder = r.EmailBoxFolder,
					ProjectFolderType = (FolderTypeAF)(r.ProjectFolderType ?? 0),
					ProjectFolder = r.ProjectFolder,
					CompanyFolderType = (FolderTypeAF)(r.CompanyFolderType ?? 0),
					CompanyFolder = r.CompanyFolder,
					ContactFolderType = (FolderTypeAF)(r.ContactFolderType ?? 0),
					ContactFolder = r.ContactFolder,
					Category = e.Category,
					Subject = e.Subject,
					FromAddress = e.FromAddress,
					FromName = e.FromName,
					Body = e.Body,
					FileName = e.FileName,
					DateReceivedUtc = e.DateReceived,
					Tags = e.Tags,
					Notes = e.Notes,
					IsArchived = e.IsArchived,
					ToNamesOrAddresses = recipientsByEmail[e.Id].ToArray(),
					Attachments = attachmentsByEmail[e.Id].ToArray(),
				}));
			}

			// Locks the list again and re-enables change events once all items are added.
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}

		#endregion


		#endregion

		#endregion
	}
}
