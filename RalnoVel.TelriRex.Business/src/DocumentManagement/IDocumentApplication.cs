/*
 * Abstracts a host application that edits files: most members take the application's own document
 * as an untyped object for implementations to interpret, and some tie it to Document and
 * DocumentRevision records. It covers saving, PDF export, field updates and storing ids.
 */
using System;

namespace RalnoVel.TelriRex.DocumentManagement
{
	public interface IDocumentApplication
	{
		int ApplicationType { get; }

		void SaveAs(string oldFileName, string newFileName, object applicationDocument);

		void SaveAsPdf(string fileName, string pdfFileName);

		bool UpdateAllFields(object applicationDocument, Document document, DocumentRevision revision);

		bool CanUpdateFields(object applicationDocument, Document document);

		bool GetDocumentAndRevision(object applicationDocument, out Document document, out DocumentRevision revision);

		string GetFilePath(object applicationDocument);

		void StoreIds(object applicationDocument, Guid documentId, Guid revisionId);

		string DefaultExtension { get; }

		bool IsReadOnly(object applicationDocument);
	}
}
