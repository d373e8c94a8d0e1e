/*
 * Renumbers a stored document that is open in an Office application. After an operator login and a
 * check that fields can be updated, a dialog collects the new number, category and folder. The
 * current revision is superseded, number and category change, fields are refreshed and the file is
 * saved under its new path. The old file and stale PDF are then removed and the saved document is
 * returned, while a cancel or failure returns null.
 */
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.IO;

namespace RalnoVel.TelriRex.WindowsUI
{
	public static class OfficeDocumentRenumberer
	{
		public static Document Renumber(IDocumentApplication application,
			object applicationDocument, Guid id)
		{
			// Without an operator login nothing is changed.
			if (!OperatorHelper.LogIn(true))
				return null;

			try
			{
				Document documentOriginal = Document.GetDocument(id);
				if (documentOriginal == null)
					return null;
			
				if (!application.CanUpdateFields(applicationDocument, documentOriginal))
				{
					FormMessage.Show(StringsCto.CantUpdateFields);
					return null;
				}

				DocumentRevision revisionOriginal = documentOriginal.Revision;

				DocumentRenumberer renumberer =
					DocumentRenumberer.GetDocumentRenumberer(id);
				FormDocumentRenumber frm = new FormDocumentRenumber(renumberer);
				if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return null;

				// Supersede first; afterwards documentOriginal.Revision is the superseding
				// revision, whose file is the one renamed.
				DocumentSuperseder.SupersedeFiles(documentOriginal, revisionOriginal, false);

				DocumentRevision revisionSuperseder = documentOriginal.Revision;

				// Captured before Number and Category change, since MakeFilePath builds the new
				// path from them.
				string filePathRevisionOld = revisionSuperseder.FilePath;
				string fileExtension = documentOriginal.FileExtension;

				documentOriginal.Number = renumberer.NewNumber;
				documentOriginal.Category = renumberer.Category;

				string filePathRevisionNew = documentOriginal.MakeFilePath(
					renumberer.Folder, revisionSuperseder.Code, fileExtension);
				revisionSuperseder.FileName = filePathRevisionNew;

				application.UpdateAllFields(applicationDocument,
					documentOriginal, revisionSuperseder);

				// Skipped when both paths name the same file, where deleting the old path would
				// remove the only copy.
				if (!PathHelper.IsSameFile(filePathRevisionOld, filePathRevisionNew))
				{
					application.SaveAs(filePathRevisionOld, filePathRevisionNew,
						applicationDocument);
					File.Delete(filePathRevisionOld);
				}

				// Called even when the path is unchanged.
				OfficeFileLock.OnFileRenamed(filePathRevisionOld,
					filePathRevisionNew, true);

				string filePathRevisionNewPdf =
					Path.ChangeExtension(filePathRevisionNew, ".pdf");

				if (renumberer.SaveAsPdf)
					application.SaveAsPdf(filePathRevisionNew, filePathRevisionNewPdf);

				string filePathRevisionOldPdf =
					Path.ChangeExtension(filePathRevisionOld, ".pdf");

				// A PDF just written to the same path is kept.
				if (!PathHelper.IsSameFile(filePathRevisionOldPdf, filePathRevisionNewPdf))
				{
					if (File.Exists(filePathRevisionOldPdf))
						File.Delete(filePathRevisionOldPdf);
				}
				
				return documentOriginal.Save();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			
			return null;
		}
	}
}
