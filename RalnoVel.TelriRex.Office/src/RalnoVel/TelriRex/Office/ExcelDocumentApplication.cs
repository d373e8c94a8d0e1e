/*
 * Adapts an Excel workbook to the document-management interface: each instance method takes the
 * open document as an object and acts only when it is an Excel Workbook, returning a neutral
 * result otherwise. Workbooks are linked to stored documents through two custom GUID properties,
 * CT_DocumentId and CT_RevisionId. StoreIds writes them, and GetDocument, GetDocumentRevision and
 * CanUpdateFields read them back. UpdateAllFields pushes a revision's values into the workbook's
 * named ranges, text boxes and built-in properties.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Dravidor.Business;
using Dravidor.Office;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;

namespace RalnoVel.TelriRex.Office
{
	public class ExcelDocumentApplication : IDocumentApplication
	{
		#region Constructors
		/// <summary>
		/// The Excel instance may be null; it is stored as given and passed through to the save
		/// helpers.
		/// </summary>
		public ExcelDocumentApplication(Microsoft.Office.Interop.Excel.Application application = null)
		{
			Application = application;
		}
		#endregion // Constructors

		#region Properties
		public Microsoft.Office.Interop.Excel.Application Application { get; private set; }
		public int ApplicationType { get { return 2; } }
		public string DefaultExtension { get { return ".xlsx"; } }
		#endregion // Properties

		#region Methods
		public void SaveAs(string oldFileName, string newFileName, object applicationDocument)
		{
			ExcelExtensions.SaveAs(oldFileName, newFileName, Application, applicationDocument);
		}

		public void SaveAsPdf(string fileName, string pdfFileName)
		{
			ExcelExtensions.SaveAsPdf(fileName, pdfFileName, Application);
		}
		
		/// <summary>
		/// Builds the field map from the workbook, fills it from the revision's values, then writes
		/// it back. Built-in properties are updated even when the field step has already reported a
		/// change. Returns false without touching the workbook when the object is not a Workbook or
		/// document is null.
		/// </summary>
		public bool UpdateAllFields(object applicationDocument, Document document, DocumentRevision revision)
        {
			if (!(applicationDocument is Workbook workbook))
				return false;

			if (document == null)
				return false;

			var documentValues = document.GetAllValues(revision);
			bool anyChanges = false;

			ExcelFieldsDictionary excelFields = new ExcelFieldsDictionary();
			excelFields.BuildAll(workbook);
			excelFields.UpdateValues(documentValues);
			if (excelFields.StoreFields(workbook))
				anyChanges = true;

			if (UpdateBuiltinProperties(workbook, documentValues))
				anyChanges = true;

			return anyChanges;
		}

		public static bool UpdateBuiltinProperties(Workbook workbook, DocumentFieldTypeValueDictionary values)
		{
			var properties = (Microsoft.Office.Core.DocumentProperties)workbook.BuiltinDocumentProperties;
			return OfficeField.UpdateBuiltinProperties(properties, values);
		}

		/// <summary>
		/// Returns false only when the workbook carries a CT_RevisionId that differs from the
		/// document's current revision. Non-workbooks, a null document and a workbook with no
		/// stored revision id all allow updating.
		/// </summary>
		public bool CanUpdateFields(object applicationDocument, Document document)
		{
			if (!(applicationDocument is Workbook workbook))
				return true;
			
			if (document != null)
			{
				Guid? revisionDocumentId = workbook.GetCustomGuidProperty("CT_RevisionId");
				if (revisionDocumentId.HasValue)
					return (revisionDocumentId.Value == document.Revision.Id);
			}

			return true;
		}

		public static Document GetDocument(Microsoft.Office.Interop.Excel.Workbook workbook)
		{
			Guid? documentId = workbook.GetCustomGuidProperty("CT_DocumentId");
			if (documentId != null)
			{
				if (Document.Exists(documentId.Value))
					return Document.GetDocument(documentId.Value);
			}
			return null;
		}

		/// <summary>
		/// document must not be null, since its Revisions collection is read whenever the workbook
		/// has a revision id.
		/// </summary>
		public static DocumentRevision GetDocumentRevision(Microsoft.Office.Interop.Excel.Workbook workbook, Document document)
		{
			Guid? revisionId = workbook.GetCustomGuidProperty("CT_RevisionId");
			if (revisionId == null)
				return null;

			return document.Revisions.GetDocumentRevision(revisionId.Value);
		}

		/// <summary>
		/// Resolves the document first, so a workbook whose CT_DocumentId is missing or unknown
		/// yields null even if it has a revision id.
		/// </summary>
		public DocumentRevision GetDocumentRevision(object applicationDocument)
		{
			if (!(applicationDocument is Microsoft.Office.Interop.Excel.Workbook workbook))
				return null;

			var document = GetDocument(workbook);
			if (document != null)
				return GetDocumentRevision(workbook, document);

			return null;
		}
		
		public string GetFilePath(object applicationDocument)
		{
			if (applicationDocument is Microsoft.Office.Interop.Excel.Workbook workbook)
				return workbook.FullName;
			return String.Empty;
		}
		
		public void StoreIds(object applicationDocument, Guid documentId, Guid revisionId)
		{
			if (applicationDocument is Microsoft.Office.Interop.Excel.Workbook workbook)
			{
				workbook.SetCustomGuidProperty("CT_DocumentId", documentId);
				workbook.SetCustomGuidProperty("CT_RevisionId", revisionId);
			}
		}
		
		public bool IsReadOnly(object applicationDocument)
		{
			if (applicationDocument is Microsoft.Office.Interop.Excel.Workbook workbook)
				return workbook.ReadOnly;
			return false;
		}

		#endregion // Methods
	}
}
