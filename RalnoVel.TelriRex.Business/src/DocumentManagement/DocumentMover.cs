using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace RalnoVel.TelriRex.DocumentManagement
{
	//===========================================================================================
	// DocumentMover
	//===========================================================================================

	//-------------------------------------------------------------------------------------------
	public class DocumentMover : BackgroundWorker
	{
		/// <summary>
		/// Each document is moved on its own, so a failure in one does not stop the rest of the
		/// batch.
		/// </summary>
		public DocumentInfo[] DocumentsToMove { get; private set; }
		public Business.IDocumentCollection TargetCollection { get; private set; }
		public List<Document> SavedDocuments { get; private set; }

		//-------------------------------------------------------------------------------------------
		public DocumentMover(DocumentInfo[] documentsToMove, Business.IDocumentCollection targetCollection)
		{
			WorkerReportsProgress = true;
			WorkerSupportsCancellation = true;

			DocumentsToMove = documentsToMove;
			TargetCollection = targetCollection;
			SavedDocuments = new List<Document>();
		}

		//-------------------------------------------------------------------------------------------
		protected override void OnDoWork(DoWorkEventArgs e)
		{
			base.OnDoWork(e);
			MoveDocuments();
		}

		//-------------------------------------------------------------------------------------------
		private void MoveDocuments()
		{
			// Progress could be different because the work doesn't neccessarily take the same time.
			for (int i = 0; i < DocumentsToMove.Length; i++)
			{
				// Cancellation is only checked between documents, so a document whose move has
				// started always runs to its save.
				if (CancellationPending) return;

				DocumentInfo documentInfo = DocumentsToMove[i];
				try
				{
					// The changes to the database are not cancellable.
					MoveDocument(documentInfo);
					// Progress is the share of documents handled so far, e.g. the 3rd of 8 reports
					// 300/8 = 37 percent; integer division rounds down, and the last one always
					// reports 100.
					ReportProgress(((100 * (i + 1)) / DocumentsToMove.Length), documentInfo);
				}
				catch (Exception ex)
				{
					// Note: this could be different because the work doesn't neccessarily take the same time.
					ReportProgress(((100 * (i + 1)) / DocumentsToMove.Length), ex);
				}
			}
		}

		//-------------------------------------------------------------------------------------------
		private void MoveDocument(DocumentInfo documentInfo)
		{
			// Are the collections different?
			var collectionId = documentInfo.DocumentCollectionId;
			// A document already in the target collection is skipped without a progress error; it
			// is still counted in the progress.
			if (collectionId == TargetCollection.Id) return;

			// Get the document to be moved.
			Document document = Document.GetDocument(documentInfo.Id);
			// A document that may not be moved is skipped quietly; it is not added to
			// SavedDocuments and no exception is reported.
			if (!CanMoveToAnotherCollection(document)) return;

			// The old paths are captured before the collection changes, because the revision
			// FilePath is derived from the collection folder and would then point at the target.
			var revisionFileInfos = GetRevisionFileNames(document);

			// Move the document.
			document.ChangeDocumentCollection(TargetCollection);

			// Move the revision files. This changes the FileName for the revisions.
			MoveRevisionFiles(revisionFileInfos);

			// Save the document. Try not to cancel this; it would leave the files in an unusable state.
			document = document.Save();
			// Only documents that were actually saved end up here, so callers can tell moved
			// documents from skipped or failed ones.
			SavedDocuments.Add(document);
		}

		//-------------------------------------------------------------------------------------------
		private List<RevisionFileInfo> GetRevisionFileNames(Document document)
		{
			List<RevisionFileInfo> revisionFileInfos = new List<RevisionFileInfo>();
			foreach (DocumentRevision revision in document.Revisions)
			{
				RevisionFileInfo revisionFileInfo = new RevisionFileInfo(document, revision);
				revisionFileInfos.Add(revisionFileInfo);
			}
			return revisionFileInfos;
		}

		//-------------------------------------------------------------------------------------------
		private bool CanMoveToAnotherCollection(Document document)
		{
			// Only restrict moving project documents.
			if (document.OwnerType != OwnerType.Project) return true;

			// Has this document been issued?
			bool isIssued = Document.HasAnyRevisionBeenIssued(document.Id);
			// An issued project document may only move between collections of the same project.
			if (isIssued)
			{
				// Only allow moving to another collection for the same project.
				return document.OwnerId == TargetCollection.OwnerId;
			}

			// Has this document been sent in a transmittal?
			bool hasBeenSent = Document.HasAnyRevisionBeenLinkedToInTransmittal(document.Id);
			// The same restriction applies to documents sent in a transmittal, even if they were
			// never issued.
			if (hasBeenSent)
			{
				// Only allow moving to another collection for the same project.
				return document.OwnerId == TargetCollection.OwnerId;
			}

			// Any other project document may be moved to another collection.
			return true;
		}

		//-------------------------------------------------------------------------------------------
		private void MoveRevisionFiles(List<RevisionFileInfo> revisionFileInfos)
		{
			foreach (RevisionFileInfo revisionFileInfo in revisionFileInfos)
				MoveRevisionFiles(revisionFileInfo);
		}

		//-------------------------------------------------------------------------------------------
		private class RevisionFileInfo
		{
			public string FilePath { get; private set; }
			public string FileName { get; private set; }
			public DocumentRevision Revision { get; private set; }
			public Document Document { get; private set; }

			//-------------------------------------------------------------------------------------------
			public RevisionFileInfo(Document document, DocumentRevision revision)
			{
				Document = document;
				Revision = revision;
				FilePath = revision.FilePath;
				FileName = revision.FileName;
			}
		} // class RevisionFileInfo


		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// Moves the revision files. This changes the FileName for the revision.
		/// </summary>
		/// <param name="revisionFileInfo"></param>
		private void MoveRevisionFiles(RevisionFileInfo revisionFileInfo)
		{
			// If the file doesn't exist, do nothing.
			DocumentRevision revision = revisionFileInfo.Revision;
			// FilePath and FileName are the values captured before the collection change, not the
			// revision's current ones.
			string filePath = revisionFileInfo.FilePath;
			if (!File.Exists(filePath)) return;

			// Determine the target directory.
			string fileName = revisionFileInfo.FileName;
			// Despite the name, this is the folder of the target collection.
			string sourceDirectory = TargetCollection.FolderPath;
			string fileNameToMove = Path.GetFileName(filePath);
			string targetFileName = fileNameToMove;
			// When FileName differs from the full path it holds a relative name, so any subfolders
			// under the collection folder are kept; otherwise only the bare file name is placed in
			// the target folder.
			if (fileName != filePath) targetFileName = Path.Combine(sourceDirectory, fileName);
			else targetFileName = Path.Combine(sourceDirectory, fileNameToMove);

			// Nothing is moved when source and target are the same file, so the revision keeps its
			// file name.
			if (PathHelper.IsSameFile(filePath, targetFileName)) return;
			string targetDirectory = Path.GetDirectoryName(targetFileName);

			// Create the target directory.
			Directory.CreateDirectory(targetDirectory);

			// Check if the file exists in the target directory.
			if (File.Exists(targetFileName))
			{
				string extension = Path.GetExtension(targetFileName);
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(targetFileName);
				// On a name clash the revision id is appended in braces, e.g. "A100.dwg" becomes
				// "A100 {id}.dwg"; an older file already carrying that suffixed name is deleted
				// and replaced.
				fileNameToMove = fileNameWithoutExtension + " {" + revision.Id.ToString() + "}" + extension;
				targetFileName = Path.Combine(targetDirectory, fileNameToMove);
				if (File.Exists(targetFileName)) File.Delete(targetFileName);
			}

			// Do the move.
			File.Move(filePath, targetFileName);

			// Move the pdf (if exists).
			if (Path.GetExtension(filePath) != ".pdf")
			{
				// A matching PDF beside a non-PDF file follows it under the same new base name; a
				// PDF already at the target is kept and the source PDF then stays where it is.
				string sourcePdf = Path.ChangeExtension(filePath, ".pdf");
				if (File.Exists(sourcePdf))
				{
					string targetPdf = Path.ChangeExtension(targetFileName, ".pdf");
					if (!File.Exists(targetPdf)) File.Move(sourcePdf, targetPdf);
				}
			}

			// Assign the new filename (This will trigger the delayed handling).
			revision.FileName = targetFileName;
		}
	} // class DocumentMover
} // namespace RalnoVel.TelriRex.DocumentManagement
