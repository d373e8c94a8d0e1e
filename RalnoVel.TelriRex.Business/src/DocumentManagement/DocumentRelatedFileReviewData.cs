/*
 * An immutable carrier for one row of the review query.
 * DocumentRelatedFileReviews.DataPortal_Fetch builds it, and DocumentRelatedFileReview.Child_Fetch
 * copies it. The constructor wraps the number texts in SortValueItem and passes AlternativeNumber
 * and Title2 to Title4 through ToStringEmpty, while Title1 and Number go through unchanged. It
 * converts the revision date from UTC to local time and picks the collection folder path from
 * whichever owner folder is present. Both file names are then combined onto that folder to give
 * RevisionFilePath and FilePath.
 */
using Csla;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using System;
using System.IO;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DocumentRelatedFileReviewData
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	// A helper class to allow child fetch to pass data to collection.
	// Serves as a model for the resultset.
	internal class DocumentRelatedFileReviewData
	{
		//-------------------------------------------------------------------------------------------
		public DocumentRelatedFileReviewData(Guid documentId,
			FolderTypeAR documentCollectionFolderType, string documentCollectionFolder,
			FolderTypeAF projectFolderType, string projectFolder, string companyFolder, string contactFolder,
			string category, string number, string alternativeNumber, string title1, string title2, string title3, string title4,
			string revisionCode, string revisionDescription, DateTime revisionDateUtc, string revisionStatus, string revisionFileName,
			Guid id, string code, string fileName, bool isReviewRequired, DateTime lastChanged)
		{
			// All values are set once here, and every property has a private setter.
			DocumentId = documentId;
			Number = new SortValueItem(number);
			// Number is wrapped as given, but the alternative number first goes through
			// ToStringEmpty.
			AlternativeNumber = new SortValueItem(alternativeNumber.ToStringEmpty());
			Title1 = title1;
			Title2 = title2.ToStringEmpty();
			Title3 = title3.ToStringEmpty();
			Title4 = title4.ToStringEmpty();

			// Kept as raw text; DocumentRelatedFileReview turns it into a sort item together with
			// Number.
			Category = category;

			RevisionCode = revisionCode;
			RevisionDescription = revisionDescription;
			// The fetch passes default(DateTime) for a document with no revision. ToLocalTime
			// treats that Unspecified value as UTC and shifts it by the local offset.
			RevisionDate = revisionDateUtc.ToLocalTime();
			RevisionStatus = revisionStatus;
			RevisionFileName = revisionFileName;

			Id = id;
			Code = code;
			FileName = fileName;

			IsReviewRequired = isReviewRequired;
			LastChanged = lastChanged;

			// Precedence is project folder, then company folder, then contact folder. For example,
			// when both a project and a company folder are present, only the project folder is
			// used.
			if (!string.IsNullOrEmpty(projectFolder))
			{
				// The project folder is first resolved through its own folder type, and the result
				// becomes the base for the collection folder.
				string projectFolderPath = projectFolderType.GetPath(projectFolder);
				DocumentCollectionFolderPath = documentCollectionFolderType.GetPath(documentCollectionFolder, projectFolderPath);
			}
			else if (!string.IsNullOrEmpty(companyFolder))
				DocumentCollectionFolderPath = documentCollectionFolderType.GetPath(documentCollectionFolder, companyFolder);
			else if (!string.IsNullOrEmpty(contactFolder))
				DocumentCollectionFolderPath = documentCollectionFolderType.GetPath(documentCollectionFolder, contactFolder);
			else
				DocumentCollectionFolderPath = documentCollectionFolder;

			// When a document has no revision, the file name arrives empty, and
			// Path.Combine(folder, "") returns just the folder. A rooted file name replaces the
			// folder entirely.
			RevisionFilePath = Path.Combine(DocumentCollectionFolderPath, RevisionFileName);
			FilePath = Path.Combine(DocumentCollectionFolderPath, FileName);
		}

		//-------------------------------------------------------------------------------------------
		public Guid DocumentId { get; private set; }

		//-------------------------------------------------------------------------------------------
		public string DocumentCollectionFolderPath { get; private set; }

		//-------------------------------------------------------------------------------------------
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
		public string Category { get; private set; }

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
		public bool IsReviewRequired { get; private set; }

		//-------------------------------------------------------------------------------------------
		public DateTime LastChanged { get; private set; }
	} // class DocumentRelatedFileReviewData
}
