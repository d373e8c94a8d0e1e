/*
 * A root CSLA list of DocumentRelatedFileReview rows for one document collection. DataPortal_Fetch
 * runs a single EF query over the related files of that collection's documents. Each file is
 * projected with its document, the revision with the highest SortOrder, and the owner folders, and
 * becomes one review row. Saving goes through DataPortal_Update inside a TransactionScope, which
 * holds one DbContextManager open while Child_Update saves the children. Each child's own
 * GetManager call can therefore reuse that context.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Business.Csla;
using System;
using System.Linq;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DocumentRelatedFileReviews
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	[Serializable]
	public class DocumentRelatedFileReviews : CoreBusinessListBase<DocumentRelatedFileReviews, DocumentRelatedFileReview>
	{
		#region Properties
		/// <summary>
		/// Gets the DocumentCollectionId.
		/// </summary>
		public Guid DocumentCollectionId { get; private set; }

		/// <summary>
		/// Gets the PathData.
		/// </summary>
		public PathDataProject PathData { get; private set; }
		#endregion Properties

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets an item.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The item.</returns>
		public DocumentRelatedFileReview GetDocumentRelatedFileReview(Guid id)
		{
			// Linear search that returns the first row with the id, or null.
			foreach (DocumentRelatedFileReview documentRevisionReview in this)
				if (documentRevisionReview.Id == id) return documentRevisionReview;
			return null;
		}

		#region Factory Methods

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets the DocumentRelatedFileReviews by collection identifier.
		/// </summary>
		/// <param name="documentCollectionId">The DocumentCollection identifier.</param>
		/// <returns>The DocumentRelatedFileReviews.</returns>
		public static DocumentRelatedFileReviews GetDocumentRelatedFileReviews(Guid documentCollectionId)
		{
			// DataPortal.Fetch routes the id to DataPortal_Fetch.
			return DataPortal.Fetch<DocumentRelatedFileReviews>(documentCollectionId);
		}
		#endregion Factory Methods

		#region Data Access Portal

		//-------------------------------------------------------------------------------------------
		[RunLocal]
		private void DataPortal_Create(Guid documentCollectionId)
		{
			// Only records the collection id; the list starts empty.
			DocumentCollectionId = documentCollectionId;
		}

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// The related files of the collection's documents, each with its document's values and
		/// current (last sorted) revision, in document number and code order.
		/// </summary>
		private void DataPortal_Fetch(Guid documentCollectionId)
		{
			// Change notifications are off during the bulk Add and turned back on after the loop.
			RaiseListChangedEvents = false;
			DocumentCollectionId = documentCollectionId;
			using (var context = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
			{
				// Filters on the document's collection and sorts by document number, then file
				// code. ToArray runs the query once, before any business objects are built.
				var rows = context.DocumentRelatedFiles
					.Where(f => f.Document.DocumentCollectionId == documentCollectionId)
					.OrderBy(f => f.Document.Number).ThenBy(f => f.Code)
					.Select(f => new
					{
						File = f,
						Document = f.Document,
						Revision = f.Document.DocumentRevisions.OrderByDescending(r => r.SortOrder).FirstOrDefault(),
						CollectionFolderType = f.Document.DocumentCollection.FolderType,
						CollectionFolder = f.Document.DocumentCollection.Folder,
						ProjectFolderType = (byte?)f.Document.DocumentCollection.Project.ProjectBase.FolderType,
						ProjectFolder = f.Document.DocumentCollection.Project.ProjectBase.Folder,
						CompanyFolder = f.Document.DocumentCollection.Company.Folder,
						ContactFolder = f.Document.DocumentCollection.Contact.Folder,
					}).ToArray();
				foreach (var r in rows)
				{
					var d = r.Document;
					// A missing project folder type becomes 0. A missing revision gives null code,
					// description and status, default(DateTime) and an empty file name, so the
					// folder path can still be combined.
					Add(DocumentRelatedFileReview.GetDocumentRelatedFileReview(new DocumentRelatedFileReviewData(d.Id,
						(Dravidor.Cooperative.Business.FolderTypeAR)r.CollectionFolderType, r.CollectionFolder,
						(Dravidor.Cooperative.Business.FolderTypeAF)(r.ProjectFolderType ?? 0), r.ProjectFolder, r.CompanyFolder, r.ContactFolder,
						d.Category, d.Number, d.AlternativeNumber, d.Title1, d.Title2, d.Title3, d.Title4,
						r.Revision?.Code, r.Revision?.Description, r.Revision?.Date ?? default(DateTime), r.Revision?.Status, r.Revision?.FileName ?? string.Empty,
						r.File.Id, r.File.Code, r.File.FileName, r.File.IsReviewRequired, r.File.LastChanged)));
				}
			}
			// Notifications are restored once all rows are in the list.
			RaiseListChangedEvents = true;
		}

		//-------------------------------------------------------------------------------------------
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// The manager stays open around Child_Update so every child save shares one context,
			// and the TransactionScope makes all those saves commit together.
			using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
			{
				Child_Update();
			}
		}
		#endregion Data Access Portal
	} // class DocumentRelatedFileReviews
}
