/*
 * Carries one e-mail's stored fields, plus the folder type and folder of its box and of the box's
 * project, company and contact, from the list fetch in EmailList into the EmailInfo child fetch.
 */
using Dravidor.Cooperative.Business;
using System;

#nullable disable // Handle all uninitialized fields

namespace RalnoVel.TelriRex.Business {
	[Serializable]
	public class EmailInfoDto {

		public Guid Id { get; set; }

		public Guid EmailBoxId { get; set; }

		/// <summary>
		/// Taken from the e-mail's box, which every row has.
		/// </summary>
		public FolderTypeARF EmailBoxFolderType { get; set; }

		public string EmailBoxFolder { get; set; }

		/// <summary>
		/// Set to zero when the box has no project, together with a null ProjectFolder; the company
		/// and contact pairs follow the same rule.
		/// </summary>
		public FolderTypeAF ProjectFolderType { get; set; }

		public string ProjectFolder { get; set; }

		public FolderTypeAF CompanyFolderType { get; set; }

		public string CompanyFolder { get; set; }

		public FolderTypeAF ContactFolderType { get; set; }

		public string ContactFolder { get; set; }

		public string Category { get; set; }

		public string Subject { get; set; }

		public string FromAddress { get; set; }

		public string FromName { get; set; }

		public string Body { get; set; }

		public string FileName { get; set; }

		public DateTime DateReceivedUtc { get; set; }

		public string Tags { get; set; }

		public string Notes { get; set; }

		public bool IsArchived { get; set; }

		/// <summary>
		/// One entry per recipient: the name, or the address when the name is empty.
		/// </summary>
		public string[] ToNamesOrAddresses { get; set; }

		public string[] Attachments { get; set; }

	}

}
