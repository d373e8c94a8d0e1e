/*
 * Declares the private backing fields behind the Document business object's properties, and the
 * starting value each field has before any data is loaded. Most text metadata starts as an empty
 * string and most numbers start at zero. Each optional date except the archive date is paired with
 * a bool flag that starts false. The archive date is paired with m_isArchived instead. A few
 * fields hold helper objects or loading state for collection data and out-issue history rather
 * than stored metadata.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DalEf;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using System;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.DocumentManagement
{
	public partial class Document : CtCategoryOwnedFolderItemBase<Document>, IHasFileExtension, ITagsNotes, IHasDocumentRevisionCodeScheme, IAuthorisationCanEdit
	{
		#region Properties

		/// <summary>
		/// Numeric fields in this block start at zero, not at a sentinel value.
		/// </summary>
		private int m_applicationType = 0;
		private string m_number = string.Empty;
		private string m_alternativeNumber = string.Empty;
		private string m_type = string.Empty;
		private string m_title1 = string.Empty;
		private string m_title2 = string.Empty;
		private string m_title3 = string.Empty;
		private string m_title4 = string.Empty;
		private string m_tags = string.Empty;
		private string m_notes = string.Empty;
		/// <summary>
		/// Pairs with m_dateArchived, which has no has-flag of its own.
		/// </summary>
		private bool m_isArchived = false;
		/// <summary>
		/// DateTime.Today is local midnight, and ToUniversalTime shifts it to UTC. On a UTC+10
		/// machine this gives 14:00 UTC on the previous day, so the stored value is not midnight
		/// unless local time is UTC.
		/// </summary>
		private DateTime m_dateArchived = System.DateTime.Today.ToUniversalTime();
		private string m_createdBy = string.Empty;
		/// <summary>
		/// This is one of the paired flags. The created and drawn dates below start from
		/// DateTime2.UtcNow0, while the other dated roles in the group start from the
		/// local-midnight-to-UTC value.
		/// </summary>
		private bool m_hasCreatedDate = false;
		private System.DateTime m_createdDate = DateTime2.UtcNow0;
		private string m_createdCertification = string.Empty;
		private string m_createdSignature = string.Empty;
		private string m_drawnBy = string.Empty;
		private bool m_hasDrawnDate = false;
		private System.DateTime m_drawnDate = DateTime2.UtcNow0;
		private string m_drawnCertification = string.Empty;
		private string m_drawnSignature = string.Empty;
		/// <summary>
		/// Checked, approved, designed, verified, directed and authorised each repeat the same
		/// five-field pattern as created and drawn: a name, a has-date flag, a date, a
		/// certification and a signature.
		/// </summary>
		private string m_checkedBy = string.Empty;
		private bool m_hasCheckedDate = false;
		private DateTime m_checkedDate = System.DateTime.Today.ToUniversalTime();
		private string m_checkedCertification = string.Empty;
		private string m_checkedSignature = string.Empty;
		private string m_approvedBy = string.Empty;
		private bool m_hasApprovedDate = false;
		private DateTime m_approvedDate = System.DateTime.Today.ToUniversalTime();
		private string m_approvedCertification = string.Empty;
		private string m_approvedSignature = string.Empty;
		private string m_designedBy = string.Empty;
		private bool m_hasDesignedDate = false;
		private DateTime m_designedDate = System.DateTime.Today.ToUniversalTime();
		private string m_designedCertification = string.Empty;
		private string m_designedSignature = string.Empty;
		private string m_verifiedBy = string.Empty;
		private bool m_hasVerifiedDate = false;
		private DateTime m_verifiedDate = System.DateTime.Today.ToUniversalTime();
		private string m_verifiedCertification = string.Empty;
		private string m_verifiedSignature = string.Empty;
		private string m_directedBy = string.Empty;
		private bool m_hasDirectedDate = false;
		private DateTime m_directedDate = System.DateTime.Today.ToUniversalTime();
		private string m_directedCertification = string.Empty;
		private string m_directedSignature = string.Empty;
		private string m_authorisedBy = string.Empty;
		private bool m_hasAuthorisedDate = false;
		private DateTime m_authorisedDate = System.DateTime.Today.ToUniversalTime();
		private string m_authorisedCertification = string.Empty;
		private string m_authorisedSignature = string.Empty;
		/// <summary>
		/// Sheet number and sheet total both start at 0, so a new document carries no sheet
		/// position until one is assigned.
		/// </summary>
		private int m_sheetNumber = 0;
		private int m_sheetTotal = 0;
		private int m_quantity = 0;
		private int m_integerNumber = 0;
		/// <summary>
		/// Decimal and money values are held as double, so they carry binary floating-point
		/// rounding.
		/// </summary>
		private double m_decimalNumber = 0;
		private double m_cost = 0;
		private double m_price = 0;
		private double m_amount = 0;
		private double m_amountPaid = 0;
		private double m_subtotal = 0;
		private double m_tax = 0;
		private double m_total = 0;
		private bool m_isAssigned = false;
		private bool m_isFlagged = false;
		private bool m_isReleased = false;
		/// <summary>
		/// These release and submission dates follow the same has-flag pattern, and each flag
		/// starts false.
		/// </summary>
		private bool m_hasDateAccepted = false;
		private DateTime m_dateAccepted = System.DateTime.Today.ToUniversalTime();
		private bool m_hasDateCopyrighted = false;
		private DateTime m_dateCopyrighted = System.DateTime.Today.ToUniversalTime();
		private bool m_hasDateReleased = false;
		private DateTime m_dateReleased = System.DateTime.Today.ToUniversalTime();
		private bool m_hasDateSubmitted = false;
		private DateTime m_dateSubmitted = System.DateTime.Today.ToUniversalTime();
		private bool m_hasDateTaken = false;
		private DateTime m_dateTaken = System.DateTime.Today.ToUniversalTime();
		/// <summary>
		/// From here on, descriptive metadata fields are plain strings. This includes ones whose
		/// names suggest dates or numbers, such as m_issued, m_modified, m_year and m_trackNumber,
		/// so no parsing or range check is implied by their types.
		/// </summary>
		private string m_abstract = string.Empty;
		private string m_account = string.Empty;
		private string m_album = string.Empty;
		private string m_alternative = string.Empty;
		private string m_artist = string.Empty;
		private string m_author = string.Empty;
		private string m_available = string.Empty;
		private string m_cast = string.Empty;
		private string m_classification = string.Empty;
		private string m_client = string.Empty;
		private string m_comment = string.Empty;
		private string m_compilation = string.Empty;
		private string m_composer = string.Empty;
		private string m_contact = string.Empty;
		private string m_contributor = string.Empty;
		private string m_copyright = string.Empty;
		private string m_coverage = string.Empty;
		private string m_department = string.Empty;
		private string m_description = string.Empty;
		private string m_discipline = string.Empty;
		private string m_discNumber = string.Empty;
		private string m_division = string.Empty;
		private string m_episodeNumber = string.Empty;
		private string m_episodeId = string.Empty;
		private string m_event = string.Empty;
		private string m_extent = string.Empty;
		private string m_format = string.Empty;
		private string m_genre = string.Empty;
		private string m_grouping = string.Empty;
		private string m_identifier = string.Empty;
		private string m_importance = string.Empty;
		private string m_issued = string.Empty;
		private string m_label = string.Empty;
		private string m_language = string.Empty;
		private string m_license = string.Empty;
		private string m_location = string.Empty;
		private string m_mediator = string.Empty;
		private string m_medium = string.Empty;
		private string m_modified = string.Empty;
		private string m_month = string.Empty;
		private string m_multilineText = string.Empty;
		private string m_network = string.Empty;
		private string m_orientation = string.Empty;
		private string m_priority = string.Empty;
		private string m_producer = string.Empty;
		private string m_provenance = string.Empty;
		private string m_publisher = string.Empty;
		private string m_references = string.Empty;
		private string m_relation = string.Empty;
		private string m_remark = string.Empty;
		private string m_replaces = string.Empty;
		private string m_rights = string.Empty;
		private string m_rightsHolder = string.Empty;
		private string m_scale = string.Empty;
		private string m_screenwriter = string.Empty;
		private string m_season = string.Empty;
		private string m_sensitivity = string.Empty;
		private string m_show = string.Empty;
		private string m_subject = string.Empty;
		private string m_source = string.Empty;
		private string m_spatial = string.Empty;
		private string m_summary = string.Empty;
		private string m_temporal = string.Empty;
		private string m_time = string.Empty;
		private string m_trackNumber = string.Empty;
		private string m_url = string.Empty;
		private string m_valid = string.Empty;
		private string m_workflowStatus = string.Empty;
		private string m_year = string.Empty;
		private string m_yearMonth = string.Empty;
		private string m_yearReleased = string.Empty;
		/// <summary>
		/// The sort-value and tag helper objects start as null rather than as empty instances, so
		/// code reading them must allow for null.
		/// </summary>
		private SortValueItem m_numberSort = null;
		private SortValueItem m_alternativeNumberSort = null;
		private TagsValueItem m_tagsValueItem = null;

		/// <summary>
		/// Unlike the metadata strings, this starts as null rather than an empty string, so null
		/// and "" are distinct states here.
		/// </summary>
		private string m_sortValue = null;

		/// <summary>
		/// This flag starts false on every new instance.
		/// </summary>
		private bool m_isLoadedDocumentCollectionData = false;

		// Document Out Issue History List
		[Csla.NotUndoable]

		private OutIssueHistoryList m_outIssueHistory = null;
		/// <summary>
		/// NonSerialized keeps this flag out of serialized copies, so a deserialized Document has
		/// it at its default of false. The history list above is marked Csla.NotUndoable, so CSLA's
		/// n-level undo neither snapshots it nor restores it.
		/// </summary>
		[NonSerialized]
		private bool m_isLoadingOutIssueHistory = false;

		#endregion
	}
}
