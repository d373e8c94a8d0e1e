using Csla;
using Dravidor.Business.Csla;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable disable // Handle all uninitialized fields

namespace RalnoVel.TelriRex.Business {

	[Serializable]
	public class EmailList
		: SelectableCategoryReadOnlyListBase<EmailList, EmailInfo> {

		#region Data Access

		[Serializable]
		private class Criteria : CriteriaBase<Criteria> {

			public Guid EmailBoxId { get; private set; }

			public bool IncludeArchived { get; private set; }

			public Criteria(Guid emailBoxId, bool includeArchived) {
				EmailBoxId = emailBoxId;
				IncludeArchived = includeArchived;
			}

		}

		/// <summary>
		/// Search criteria carrying only the free text to match.
		/// </summary>
		[Serializable]
		private class CriteriaSearch : CriteriaBase<Criteria> {

			public string SearchText { get; private set; }

			public CriteriaSearch(string searchText) {
				SearchText = searchText;
			}

		}

		private class EmailRecipientDto {

			public Guid EmailId { get; set; }

			public string Name { get; set; }

			public string Address { get; set; }

		}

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

			// A linear scan over the loaded list, so each call costs one pass; a caller checking
			// many names repeats that pass per name.
			foreach (EmailInfo email in this) {
				// Only the file name part of the stored path is compared, so emails in different
				// folders with the same file name match the first one found.
				string p = System.IO.Path.GetFileName(email.FilePath);
				// Case is ignored using the current culture, so results can differ between
				// machines with different culture settings.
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
			// Casting to object forces a reference null check, bypassing any equality operator
			// defined on EmailInfo.
			return (object)GetEmailInfo(fileName) != null;
		}

		#region Get List by Email Box

		public static EmailList GetList(Guid emailBoxId, bool includeArchived = false) {
			var criteria = new Criteria(emailBoxId, includeArchived);
			return DataPortal.Fetch<EmailList>(criteria);
		}

		public static async Task<EmailList> GetListAsync(Guid emailBoxId, bool includeArchived = false) {
			var criteria = new Criteria(emailBoxId, includeArchived);
			return await DataPortal.FetchAsync<EmailList>(criteria);
		}

		/// <summary>
		/// Fetches through the data portal with the search option itself as the criteria object.
		/// </summary>
		public static EmailList GetList(EmailSearchOption searchOption) {
			return DataPortal.Fetch<EmailList>(searchOption);
		}

		public static async Task<EmailList> GetListAsync(EmailSearchOption searchOption) {
			return await DataPortal.FetchAsync<EmailList>(searchOption);
		}

		#endregion

		#endregion

		#region Data Portal

		#region Load Owner Data

		public void LoadOwnerData() {

			// Ids are collected first so owner data is fetched in one command rather than once per
			// email.
			var ids = GetEmailBoxIds();
			var dictionary = GetOwnerDatas(ids);
			LoadOwnerData(dictionary);
		}

		public async Task LoadOwnerDataAsync() {

			var emailBoxIds = GetEmailBoxIds();
			var dictionary = await GetOwnerDatasAsync(emailBoxIds);
			LoadOwnerData(dictionary);
		}

		private void LoadOwnerData(Dictionary<Guid, EmailBoxOwnerDto> dictionary) {

			foreach (var item in this) {
				// Emails whose mailbox has no owner entry are left unchanged rather than failing.
				if (dictionary.TryGetValue(item.EmailBoxId, out var ownerInfo))
					item.LoadOwnerData(ownerInfo);
			}
		}

		/// <summary>
		/// Collects each mailbox id once, so the command receives no duplicates even when many
		/// emails share a mailbox.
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

		[Serializable]
		private class CommandGetOwnerDtos : CslaCommandBase<CommandGetOwnerDtos> {

			public Guid[] EmailBoxIds { get; private set; }

			public Dictionary<Guid, EmailBoxOwnerDto> Result { get; private set; }

			public static Dictionary<Guid, EmailBoxOwnerDto> Execute(Guid[] emailBoxIds) {
				var cmd = new CommandGetOwnerDtos(emailBoxIds);
				// The data portal returns the executed command instance, so the result must be
				// read from the returned object, not the one created here.
				cmd = DataPortal.Execute(cmd);
				return cmd.Result;
			}

			public static async Task<Dictionary<Guid, EmailBoxOwnerDto>> ExecuteAsync(Guid[] emailBoxIds) {
				var cmd = new CommandGetOwnerDtos(emailBoxIds);
				cmd = await DataPortal.ExecuteAsync(cmd);
				return cmd.Result;
			}

			/// <summary>
			/// Public parameterless constructor kept for the data portal, which creates and
			/// serializes command instances.
			/// </summary>
			public CommandGetOwnerDtos() {
			}

			private CommandGetOwnerDtos(Guid[] emailBoxIds) {
				Create(emailBoxIds);
			}

			private void Create(Guid[] emailBoxIds) {
				EmailBoxIds = emailBoxIds;
			}
		}
		#endregion


		#endregion

		#endregion
	}
}
