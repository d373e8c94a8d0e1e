/*
 * Connects an open Word document to a stored document and revision through two GUID custom
 * properties. StoreIds writes them, and GetDocument, GetDocumentRevision and CanUpdateFields read
 * them back, so lookups only succeed after the ids have been stored. UpdateAllFields writes the
 * revision's values into document properties and refreshes Word fields only when something
 * changed. Anything other than a Word document gets a default result or no action.
 */
namespace RalnoVel.TelriRex.Office
{
	using RalnoVel.TelriRex.Business;
	using RalnoVel.TelriRex.DocumentManagement;
	using Microsoft.Office.Interop.Word;
	using Dravidor.Office;
	using System;
	using Document = RalnoVel.TelriRex.DocumentManagement.Document;
	using WordDocument = Microsoft.Office.Interop.Word.Document;

	public class WordDocumentApplication : IDocumentApplication
	{
		public Application Application { get; private set; }

		/// <summary>
		/// The application may be left null; it is only handed on to the SaveAs and SaveAsPdf
		/// helpers.
		/// </summary>
		public WordDocumentApplication(Application application = null) => this.Application = application;

		public int ApplicationType { get => 1; }

		public string DefaultExtension { get => ".docx"; }

		public void SaveAs(string oldFileName, string newFileName, object applicationDocument) => WordExtensions.SaveAs(oldFileName, newFileName, this.Application, applicationDocument);

		public void SaveAsPdf(string fileName, string pdfFileName) => WordExtensions.SaveAsPdf(fileName, pdfFileName, this.Application);

		public bool UpdateAllFields(object applicationDocument, Document document, DocumentRevision revision)
		{
			if (applicationDocument is WordDocument wordDocument)
			{
				if (document != null)
				{
					var values = document.GetAllValues(revision);
					bool updated = OfficeField.UpdateProperties(wordDocument, values);
					// Fields are refreshed only when UpdateProperties reports a change, and that
					// same flag is returned to the caller.
					if (updated) WordExtensions.UpdateAllFields(wordDocument);
					return updated;
				}
			}
			return false;
		}

		public bool CanUpdateFields(object applicationDocument, Document document)
		{
			if (applicationDocument is WordDocument wordDocument)
			{
				if (document != null)
				{
					Guid? revisionId = wordDocument.GetCustomGuidProperty("CT_RevisionId");
					// A stored revision id must equal the document's current revision id; with no
					// stored id, control falls through and updating is allowed.
					if (revisionId.HasValue) return revisionId.Value == document.Revision.Id;
				}
			}
			return true;
		}

		public static Document GetDocument(WordDocument wordDocument)
		{
			var documentId = wordDocument.GetCustomGuidProperty("CT_DocumentId");
			if (documentId.HasValue)
			{
				// Checking Exists first means an id with no matching record yields null instead of
				// reaching GetDocument.
				if (Document.Exists(documentId.Value))
					return Document.GetDocument(documentId.Value);
			}
			return null;
		}

		public static DocumentRevision GetDocumentRevision(WordDocument wordDocument, Document document)
		{
			var revisionId = wordDocument.GetCustomGuidProperty("CT_RevisionId");
			// When no revision id is stored, null is returned without using the document argument.
			if (revisionId is null) return null;
			return document.Revisions.GetDocumentRevision(revisionId.Value);
		}

		public DocumentRevision GetDocumentRevision(object applicationDocument)
		{
			if (applicationDocument is WordDocument wordDocument)
			{
				var document = WordDocumentApplication.GetDocument(wordDocument);
				if (document != null) return WordDocumentApplication.GetDocumentRevision(wordDocument, document);
			}
			return null;
		}

		public string GetFilePath(object applicationDocument)
		{
			if (applicationDocument is WordDocument wordDocument)
				return wordDocument.FullName;

			return string.Empty;
		}

		public void StoreIds(object applicationDocument, Guid documentId, Guid revisionId)
		{
			if (applicationDocument is WordDocument wordDocument)
			{
				// Both ids are written together, so the later lookups resolve a matching document
				// and revision pair.
				wordDocument.SetCustomGuidProperty("CT_DocumentId", documentId);
				wordDocument.SetCustomGuidProperty("CT_RevisionId", revisionId);
			}
		}

		public bool IsReadOnly(object applicationDocument)
		{
			if (applicationDocument is WordDocument wordDocument)
				return wordDocument.ReadOnly;

			return false;
		}
	}
}
