using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Business.Csla;
using System;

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
			// Linear search; null when no row has that id.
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
			// Loads the reviews of all related files in one document collection.
			return DataPortal.Fetch<DocumentRelatedFileReviews>(documentCollectionId);
		}
		#endregion Factory Methods

		#region Data Access Portal

		//-------------------------------------------------------------------------------------------
		[RunLocal]
		private void DataPortal_Create(Guid documentCollectionId)
		{
			DocumentCollectionId = documentCollectionId;
		}

		//-------------------------------------------------------------------------------------------
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			// Opens the context manager first so every child update shares it and the transaction.
			using (var manager = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
			{
				Child_Update();
			}
		}
		#endregion Data Access Portal
	} // class DocumentRelatedFileReviews
}
