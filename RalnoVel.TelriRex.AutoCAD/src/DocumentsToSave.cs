/*
 * Queues documents whose save is put off, then saves them in one pass, each to its own file name.
 * Drawings without a model id are saved right away instead of being queued. In the batch save, a
 * failure adds an entry to the shared Errors list and drops that document from the
 * DocumentsToClose passed in. The loop then goes on to the remaining documents.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    internal class DocumentsToSave : Dictionary<Document, Document>
    {
        public void Add(Document document)
        {
            // Assigning through the indexer makes re-adding the same document a no-op, where
            // Dictionary.Add would throw on a duplicate key.
            this[document] = document;
        }

        public Error TrySaveOrAddIfIsPaperSpace(Document document, Drawing drawing)
        {
            if (!drawing.HasModelId)
                return Manager.SaveAs(document.Database, drawing);

            Add(document);
            return null;
        }

        public void TrySaveAll(Errors errors, DocumentsToClose documentsToClose)
        {
            DocumentCollection docs = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            foreach (Document d in Keys)
            {
                try
                {
                    // Each document is made active before it is saved, and it is saved inside a
                    // DocumentLocker scope.
                    docs.MdiActiveDocument = d;
                    using (new DocumentLocker())
                    {
                        Autodesk.AutoCAD.DatabaseServices.Database db = d.Database;
                        db.SaveAs(d.Name, true, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current, db.SecurityParameters);
                    }
                }
                catch (System.Exception x)
                {
                    documentsToClose.Remove(d);
                    errors.Add(new Error(d.Name, x, StringsCta.DwgSaveFailed, d.Name));
                }
            }
        }
    }
}
