/*
 * A child row for a review list. It shows one related file together with its document's number,
 * titles and category and that document's current revision, and only IsReviewRequired can be
 * edited. Child_Fetch fills it once from a DocumentRelatedFileReviewData, and every other property
 * has a private setter. ISelectable.Selected reads and writes the same flag, so selecting a row in
 * a list marks the file for review. Child_Update writes the related file row back using the Code,
 * FileName and LastChanged values read at fetch.
 */
using Csla;
using Dravidor.Business;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Csla.Rules;
using RalnoVel.TelriRex.Business;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DocumentRelatedFileReview
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	[Serializable]
	public class DocumentRelatedFileReview : CtBusinessBase<DocumentRelatedFileReview>, ISelectable
	{
		//-------------------------------------------------------------------------------------------
		// Constructor
		public DocumentRelatedFileReview()
		{ /* Require use of factory methods */ }

		#region Properties

		//-------------------------------------------------------------------------------------------
		public Guid DocumentId { get; private set; }

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<MultiValueSortItem> CategoryProperty = RP<MultiValueSortItem>(p => p.Category, StringsBiz.Category);
		/// <summary>
		/// Plain auto-property, not stored through GetProperty; its value is built by SetCategory
		/// from the category text and Number.
		/// </summary>
		public MultiValueSortItem Category { get; private set; }

		//-------------------------------------------------------------------------------------------
		public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
		public SortValueItem Number { get; private set; }

		//-------------------------------------------------------------------------------------------
		public SortValueItem AlternativeNumber { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string Title1 { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string Title2 { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string Title3 { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string Title4 { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string RevisionCode { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string RevisionDescription { get; private set; }

		//-------------------------------------------------------------------------------------------
		public DateTime RevisionDate { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string RevisionStatus { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string RevisionFileName { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string RevisionFilePath { get; private set; }

		//-------------------------------------------------------------------------------------------
		public Guid Id { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string Code { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string FileName { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string FilePath { get; private set; }

		//-------------------------------------------------------------------------------------------
		private void SetCategory(string category)
		{
			// Reads Number, so Number must already be assigned; Child_Fetch calls this last for
			// that reason.
			Category = DocumentInfo.GetCategorySort(category, Number);
		}

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets the parent DocumentRelatedFileReviews.
		/// </summary>
		public DocumentRelatedFileReviews DocumentRelatedFileReviews { get { return Parent as DocumentRelatedFileReviews; } }

		//-------------------------------------------------------------------------------------------
		public bool IsReviewRequired
		{
			// Read from the field so the value loaded in Child_Fetch is returned without a
			// property-manager copy.
			get { return GetProperty(IsReviewRequiredProperty, m_isReviewRequired); }
			set
			{
				// Returning early on an unchanged value keeps the object clean and raises no
				// notifications.
				if (m_isReviewRequired == value) return;

				// SetProperty marks the object dirty, and the extra "Selected" notification lets
				// bindings on the ISelectable view refresh as well.
				SetProperty(IsReviewRequiredProperty, ref m_isReviewRequired, value);
				OnPropertyChanged("Selected");
			}
		}
		/// <summary>
		/// Loaded directly in Child_Fetch, so a freshly fetched row starts clean.
		/// </summary>
		private bool m_isReviewRequired = false;
		public static readonly PropertyInfo<bool> IsReviewRequiredProperty = RP<bool>(p => p.IsReviewRequired, StringsCtb.ReviewRequired);

		#endregion Properties

		//-------------------------------------------------------------------------------------------
		public override string ToString()
		{
			// Shows the related file's code, not the document number.
			return Code;
		}

		//-------------------------------------------------------------------------------------------
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
		}

		//-------------------------------------------------------------------------------------------
		internal static DocumentRelatedFileReview GetDocumentRelatedFileReview(DocumentRelatedFileReviewData data) { return DataPortal.FetchChild<DocumentRelatedFileReview>(data); }

		//-------------------------------------------------------------------------------------------
		private void Child_Fetch(DocumentRelatedFileReviewData data)
		{
			// Every value is copied from the data object with no checks; the paths arrive already
			// combined with the collection folder.
			DocumentId = data.DocumentId;
			Number = data.Number;
			AlternativeNumber = data.AlternativeNumber;
			Title1 = data.Title1;
			Title2 = data.Title2;
			Title3 = data.Title3;
			Title4 = data.Title4;

			RevisionCode = data.RevisionCode;
			RevisionDescription = data.RevisionDescription;
			RevisionDate = data.RevisionDate;
			RevisionStatus = data.RevisionStatus;
			RevisionFileName = data.RevisionFileName;
			RevisionFilePath = data.RevisionFilePath;

			Id = data.Id;
			Code = data.Code;
			FileName = data.FileName;
			FilePath = data.FilePath;

			// Assigned to the field, not the property, so loading neither marks the object dirty
			// nor raises Selected.
			m_isReviewRequired = data.IsReviewRequired;

			// Kept so Child_Update can send the row's LastChanged back with the write.
			m_lastChanged = data.LastChanged;
			// Runs after Number has been assigned, since the category sort value depends on it.
			SetCategory(data.Category);
		}

		//-------------------------------------------------------------------------------------------
		private void Child_Update()
		{
			// Opens or reuses the context shared by the parent list's DataPortal_Update.
			using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
			{
				var context = manager.DbContext;
				// A new entity is built from the fetched values and attached as modified, so
				// DocumentId, Code and FileName are rewritten with what was read at fetch time,
				// along with the edited flag.
				var data = new RalnoVel.TelriRex.DalEf.DocumentRelatedFile();
				data.Id = Id;
				data.DocumentId = DocumentId;
				data.Code = Code;
				data.FileName = FileName;
				data.IsReviewRequired = m_isReviewRequired;
				data.LastChanged = m_lastChanged;
				context.AttachAsModified(data);
				context.SaveChanges();
				// Refreshed after saving so a later update sends the new LastChanged.
				m_lastChanged = data.LastChanged;
			}
		}

		//-------------------------------------------------------------------------------------------
		bool ISelectable.Selected
		{
			// Same field as IsReviewRequired; selection and review-required are one state.
			get { return m_isReviewRequired; }
			set
			{
				// Goes through IsReviewRequired so the change is tracked. Selected is then raised
				// again, even when the value did not change.
				IsReviewRequired = value;
				OnPropertyChanged("Selected");
			}
		}

		//-------------------------------------------------------------------------------------------
		protected override string FriendlyNameSingular { get { return StringsCtb.RelatedFile; } }
		protected override string FriendlyNamePlural { get { return StringsCtb.RelatedFiles; } }

		/// <summary>
		/// Holds the row's LastChanged from Child_Fetch until Child_Update sends it back.
		/// </summary>
		private DateTime m_lastChanged;
	} // class DocumentRelatedFileReview
}
